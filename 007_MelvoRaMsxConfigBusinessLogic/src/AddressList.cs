/*
 * Creates, copies and deletes address lists, and the SLAMA objects that hold two of them.
 * Tool-domain lists are built by turning each pattern into one line of a newline-joined Patterns
 * string. Copying clones a list and saves it, and deleting detaches a list from its parent before
 * removing it.
 */
using MelvoRa.Gemini;
using System;
using System.Linq;
using TC;

namespace MelvoRa.Msx.Config.BusinessLogic
{
	public static class AddressList
	{
		public static TC.AddressList CreateToolDomainAddressList(SellenorDBContext context, TC.AddressList domainAddressList, string pattern)
		{
			// A null or blank pattern leaves the given list unchanged, and that list may be null.
			if (!String.IsNullOrWhiteSpace(pattern))
			{
				return CreateToolDomainAddressList(context, domainAddressList, new string[] { pattern });
			}
			else
			{
				return domainAddressList;
			}
		}

		public static TC.AddressList CreateToolDomainAddressList(SellenorDBContext context, TC.AddressList domainAddressList, string[] patterns)
		{
			if (patterns != null && patterns.Length > 0)
			{
				if (domainAddressList == null)
					domainAddressList = Contexts.CreateInstance<TC.AddressList>(context);

                // Blank entries are dropped, so for example {"a", " ", "b"} gives "04;a;;" and
                // "04;b;;" on separate lines. If every entry is blank, Patterns becomes an empty
                // string and ChildrenList is still replaced with an empty collection.
                var toolDomainPatterns = patterns
                    .Where(p => !String.IsNullOrWhiteSpace(p))
                    .Select(p => "04;" + p + ";;");

				domainAddressList.Patterns = string.Join(Environment.NewLine, toolDomainPatterns);
				domainAddressList.ChildrenList = new SellenorDBCollection<AddressListBase>();
				context.UpdateEntity(domainAddressList);
			}
			return domainAddressList;
		}

		public static void DeleteSlama(SellenorDBContext context, SLAMA slama)
		{
			if (slama != null)
			{
				if (slama.PList != null)
				{
					DeleteAddressList(context, slama.PList);
				}
				if (slama.EList != null)
				{
					DeleteAddressList(context, slama.EList);
				}
				context.DeleteEntity(slama);
			}
		}

		public static void DeleteAddressList(SellenorDBContext context, AddressListBase addressList)
		{
			if (addressList != null)
			{
				addressList.ParentListRemove(addressList.ParentList);
				context.DeleteEntity(addressList);
			}
		}

		public static TC.AddressList CopyAddressList(SellenorDBContext context, TC.AddressList addressList)
		{
			// A null source returns null, so CloneSLAMA passes a missing PList or EList through as
			// null.
			TC.AddressList aDList = null;

			if (addressList != null)
			{
				aDList = addressList.Clone();
				context.UpdateEntity(aDList);

				aDList.ChildrenList = addressList.ChildrenList;
				context.UpdateEntity(aDList);
            }

			return aDList;
		}

		public static SLAMA CloneSLAMA(SellenorDBContext context, SLAMA slamaSource)
		{
			SLAMA objRes = slamaSource.Clone();
			context.UpdateEntity(objRes);
			objRes.PList = CopyAddressList(context,slamaSource.PList);
			objRes.EList = CopyAddressList(context, slamaSource.EList);
			context.UpdateEntity(objRes);
			return objRes;
		}
	}
}
