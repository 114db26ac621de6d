/*
 * Maps a Clerk.ClassId entity's KeyLetter and MaxId to a JSON-serializable POCO and back. Both
 * directions run the base mapping first. Each field copy is then gated by its own Gemini2Poco or
 * Poco2Gemini ignore flag, and these flags default to false.
 */
using Gemini = MelvoRa.Gemini;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace Clerk.Poco
{
	    public class ClassId: SellenorDBEntityClerk
    {
		    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		    public string KeyLetter;

		    /// <summary>
		    /// MaxId is nullable, so an unset value is left out of the JSON and is skipped on
		    /// export. A MaxId of 0 is still a value and is written back.
		    /// </summary>
		    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		    public long? MaxId;

		    protected override void FillAutomatically(SellenorDBEntity e, bool noid)
		    {
			    var a = (Clerk.ClassId) e;

			    base.FillAutomatically(a, noid);

			    if (!KeyLetter_Gemini2Poco_Ignore)
			    {
				    KeyLetter = a.KeyLetter;
			    }
			    if (!MaxId_Gemini2Poco_Ignore)
			    {
				    MaxId = a.MaxId;
			    }
		    }

		    protected override void ProtectAutomatically(IDataProtector dataProtector)
		    {
		    }

		    protected override void UnprotectAutomatically(IDataProtector dataProtector)
		    {
		    }

#region Deactivation of Gemini2Poco single clerk values

		    [JsonIgnore]
		    protected bool KeyLetter_Gemini2Poco_Ignore { get; set; }
		    [JsonIgnore]
		    protected bool MaxId_Gemini2Poco_Ignore { get; set; }

		    /// <summary>
		    /// Turns off all incoming copies; a subclass may then clear single flags to copy only
		    /// the fields it selects.
		    /// </summary>
		    protected void DeactivateAllGemini2Poco()
		    {
			    KeyLetter_Gemini2Poco_Ignore = true;
			    MaxId_Gemini2Poco_Ignore = true;
		    }

#endregion Deactivation of Gemini2Poco single clerk values

#region Deactivation of Poco2Gemini single clerk values

		    [JsonIgnore]
		    protected bool KeyLetter_Poco2Gemini_Ignore { get; set; }
		    [JsonIgnore]
		    protected bool MaxId_Poco2Gemini_Ignore { get; set; }

		    protected void DeactivateAllPoco2Gemini()
		    {
			    KeyLetter_Poco2Gemini_Ignore = true;
			    MaxId_Poco2Gemini_Ignore = true;
		    }

#endregion Deactivation of Poco2Gemini single clerk values

		    public override void ExportToGeminiObject(SellenorDBEntity entity)
		    {
			    var a = (Clerk.ClassId) entity;

			    base.ExportToGeminiObject(a);

			    if (!KeyLetter_Poco2Gemini_Ignore && KeyLetter != null)
			    {
				    a.KeyLetter = KeyLetter;
			    }
			    // Because the check is HasValue rather than a null test, a POCO without MaxId
			    // leaves the entity's stored maximum unchanged instead of resetting it.
			    if (!MaxId_Poco2Gemini_Ignore && MaxId.HasValue)
			    {
				    a.MaxId = MaxId.Value;
			    }
		    }

		    public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
		    {
			    var a = (Clerk.ClassId) entity;

			    base.ExportReferencedObjects(ctx, a);
		    }

		    /// <summary>
		    /// Only checks the entity type before the base fill; it maps neither KeyLetter nor
		    /// MaxId.
		    /// </summary>
		    public class ReferenceObject: SellenorDBEntityClerk.ReferenceObject
		    {
				protected override void FillAutomatically(SellenorDBEntity e) {
					var a = (Clerk.ClassId) e;

					base.FillAutomatically(a);
				}

		    }
	    }
}
