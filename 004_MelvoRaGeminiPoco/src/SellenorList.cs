/*
 * Holds poco entities in a list that is always created, copying any given sequence in order.
 * Create re-types a list of a derived poco type, and Protect and Unprotect pass the whole list on
 * to the data protector extensions.
 */
using System.Collections.Generic;

using MelvoRa.Cymerel;

using MelvoRa.Gemini.Poco.Framework.Extensions;

namespace MelvoRa.Gemini.Poco
{
	public class SellenorList<TPoco> where TPoco : IPocoEntity
	{
		public static readonly SellenorList<TPoco> Empty = new SellenorList<TPoco>();


		public SellenorList(IEnumerable<TPoco> lst = null)
		{
			Entities = new List<TPoco>();

			if (lst != null)
			{
				Entities.AddRange(lst);
			}
		}


		/// <summary>
		/// This is the name of TPoco itself, not of each entity, so SellenorList&lt;IPocoEntity&gt;
		/// reports "IPocoEntity".
		/// </summary>
		public string _SchemaName => typeof(TPoco).Name;

		/// <summary>
		/// Gives 0 if Entities was set to null.
		/// </summary>
		public int Count => Entities?.Count ?? 0;

		public List<TPoco> Entities { get; internal set; }


		public static SellenorList<TPoco> Create<TOtherPoco>(SellenorList<TOtherPoco> lst) where TOtherPoco : TPoco
		{
			var list = new SellenorList<TPoco>();

			foreach (TOtherPoco poco in lst.Entities)
			{
				list.Entities.Add(poco);
			}

			return list;
		}


		public void Protect(IDataProtector dataProtector)
		{
			// Protect data in list
			Entities.Protect(dataProtector);
		}

		public void Unprotect(IDataProtector dataProtector)
		{
			// Unprotect data in list
			Entities.Unprotect(dataProtector);
		}
	}
}
