/*
 * Turns the fingerprint POCO into a category variant. The constructor stops four inherited members
 * from converting in either direction and registers Fingerprints for import with no ImportInfo.
 * AsReferenceObject builds a light reference that carries the ID, display name and schema name.
 */
using MelvoRa.Gemini.Poco;

namespace TC.Poco
{
	public class FingerPrintCategory : FingerPrint
	{
		public FingerPrintCategory() : base(false) 
        {
			Comment_Gemini2Poco_Ignore = true;
			Extension_Gemini2Poco_Ignore = true;
			HasBinaryPattern_Gemini2Poco_Ignore = true;
			MatchBoth_Gemini2Poco_Ignore = true;
			ImportReferenceHandling[TC.FingerPrintCategory.MemberSchema.Fingerprints] = null;
			Comment_Poco2Gemini_Ignore = true;
			Extension_Poco2Gemini_Ignore = true;
			HasBinaryPattern_Poco2Gemini_Ignore = true;
			MatchBoth_Poco2Gemini_Ignore = true;
		}
		public FingerPrintCategory.ReferenceObject AsReferenceObject()
		{
			return new FingerPrintCategory.ReferenceObject(this);
		}
		public new class ReferenceObject : FingerPrint.ReferenceObject
		{
			/// <summary>
			/// The schema name is written under the JSON key "_SchemaName" and left out of the
			/// output when it is null.
			/// </summary>
			[Newtonsoft.Json.JsonProperty("_SchemaName", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
			public string SchemaName { get; private set; }
			public ReferenceObject() 
            {
            }
			public ReferenceObject(FingerPrintCategory fingerPrintCategory)
			{
				this.ObjectID = fingerPrintCategory.ID;
				this.DisplayName = fingerPrintCategory.DisplayName;
				this.SchemaName = fingerPrintCategory._SchemaName;
			}
		}
	}
}
