/*
 * Copies a database-side UserlistOwner into this serializable object, and applies a data protector
 * to its embedded entries. FillAutomatically runs the base fill, then copies Address and Deleted
 * unless their ignore flags are set. It then turns the source Entries collection into either a
 * list of full UserlistEntry objects or a list of reference objects, as ImportReferenceHandling
 * directs. ProtectAutomatically and UnprotectAutomatically visit only the embedded entries,
 * checking the import entry before the export entry. The ignore flags are read only during the
 * fill, so DeactivateAllGemini2Poco must run before it.
 */
#pragma warning disable 1591
using System.Collections.Generic;
using MelvoRa.Gemini;
using Newtonsoft.Json;
using MelvoRa.Gemini.Poco;
namespace DBSchema.Poco
{
	public partial class UserlistOwner : SellenorDBEntity {
	    
	    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	    public string Address;
	
	    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	    public bool? Deleted;
	
	    /// <summary>
	    /// A single fill builds either this list or Entries_Ref, depending on whether the details
	    /// for Entries are null.
	    /// </summary>
	    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	    public List<UserlistEntry> Entries;
	
	    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	    public List<UserlistEntry.ReferenceObject> Entries_Ref;
	
	    protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid) {
	        DBSchema.UserlistOwner src = (DBSchema.UserlistOwner)e;
	        base.FillAutomatically(e, noid);
	        if (!Address_Gemini2Poco_Ignore) {
	            Address = src.Address;
	        }
	        if (!Deleted_Gemini2Poco_Ignore) {
	            Deleted = src.Deleted;
	        }
	    
	        if (ImportReferenceHandling.ContainsKey(DBSchema.UserlistOwner.MemberSchema.Entries)) {
	            var x = src.Entries;
	            // An empty source collection builds neither list, so both keep their previous
	            // values. With three source entries and null details, Entries_Ref gets three
	            // reference objects in source order.
	            if (x.Count != 0) {
	                var details = ImportReferenceHandling[DBSchema.UserlistOwner.MemberSchema.Entries];
	                // Null details select reference objects. Otherwise the same details and noid
	                // are passed to each embedded UserlistEntry's FillEmbedded.
	                if (details == null) {
	                    Entries_Ref = new List<UserlistEntry.ReferenceObject>();
	                    foreach (var y in x) {
	                        var z = new UserlistEntry.ReferenceObject();
	                        z.Fill(y);
	                        Entries_Ref.Add(z);
	                    }
	               } else {
	                    Entries = new List<UserlistEntry>();
	                    foreach (var y in x) {
	                        var z = new UserlistEntry();
	                        z.FillEmbedded(y, noid, details);
	                        Entries.Add(z);                    
	                    }
	               }
	           }
	       }
	    }

	    protected override void ProtectAutomatically (IDataProtector dataProtector)
	    {
	        // Only the embedded Entries list is protected; Entries_Ref is never touched. A null
	        // list skips the whole method, and null elements are skipped one by one.
	        if (Entries != null) {
	            // An import key takes precedence: when it is present with null details,
	            // ExportReferenceHandling is not consulted, and nothing is protected.
	            if (ImportReferenceHandling.ContainsKey(DBSchema.UserlistOwner.MemberSchema.Entries)) {                
	                if (ImportReferenceHandling [DBSchema.UserlistOwner.MemberSchema.Entries] != null) {
	                    foreach (var x in Entries) {                                  
	                        if (x == null) {
	                            continue;
	                        }
	                        x.Protect (dataProtector);
	                    }
	                }
	            } else if (ExportReferenceHandling.ContainsKey(DBSchema.UserlistOwner.MemberSchema.Entries)) {                
	                if (ExportReferenceHandling [DBSchema.UserlistOwner.MemberSchema.Entries] != null) {
	                    foreach (var x in Entries) {                                  
	                        if (x == null) {
	                            continue;
	                        }
	                        x.Protect (dataProtector);
	                    }
	                }
	            }
	        }
	    }

	    protected override void UnprotectAutomatically (IDataProtector dataProtector)
	    {
	        // Uses the same selection as ProtectAutomatically, so the same entries are reached
	        // while the handling dictionaries are unchanged.
	        if (Entries != null) {
	            if (ImportReferenceHandling.ContainsKey(DBSchema.UserlistOwner.MemberSchema.Entries)) {                
	                if (ImportReferenceHandling [DBSchema.UserlistOwner.MemberSchema.Entries] != null) {
	                    foreach (var x in Entries) {                                  
	                        if (x == null) {
	                            continue;
	                        }
	                        x.Unprotect (dataProtector);
	                    }
	                }
	            } else if (ExportReferenceHandling.ContainsKey(DBSchema.UserlistOwner.MemberSchema.Entries)) {                
	                if (ExportReferenceHandling [DBSchema.UserlistOwner.MemberSchema.Entries] != null) {
	                    foreach (var x in Entries) {                                  
	                        if (x == null) {
	                            continue;
	                        }
	                        x.Unprotect (dataProtector);
	                    }
	                }
	            }
	        }
	    }

	    [JsonIgnore]
	    protected bool Address_Gemini2Poco_Ignore {get;set;}

	    [JsonIgnore]
	    protected bool Deleted_Gemini2Poco_Ignore {get;set;}


		/// <summary>
		/// Sets both scalar flags, so a later fill copies neither Address nor Deleted but still
		/// imports Entries.
		/// </summary>
		protected void DeactivateAllGemini2Poco() {
	 	    Address_Gemini2Poco_Ignore = true;
	 	    Deleted_Gemini2Poco_Ignore = true;
		}
	}

} // End of namespace DBSchema.Poco
