/*
 * Fills the base TextResolverMapping with LDAP-style aliases mapped to camelCase Graph user
 * property names. It has the seven aliases of TextResolver plus office, telephone and fax.
 */
using MelvoRa.Cymerel.Resolver;

namespace MelvoRa.Msx.Directory.Azure
{
	/// <summary>
	/// currently not used!
	/// </summary>
	public class TextResolverMappingAzure : TextResolverMapping
	{
		public TextResolverMappingAzure(ITextResolver parent) : base(parent)
		{
			Mapping["l"] = "city";
			Mapping["company"] = "companyName";
			Mapping["co"] = "country";
			Mapping["displayName"] = "displayName";
			Mapping["sn"] = "surname";
			Mapping["st"] = "state";
			Mapping["title"] = "jobTitle";
			Mapping["physicalDeliveryOfficeName"] = "officeLocation";
			Mapping["telephoneNumber"] = "businessPhones";
			Mapping["facsimileTelephoneNumber"] = "faxNumber";
		}
	}
}
