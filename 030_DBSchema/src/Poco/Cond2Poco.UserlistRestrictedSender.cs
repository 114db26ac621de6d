/*
 * Copies a database-side UserlistRestrictedSender into this serializable object, and protects or
 * unprotects its embedded entries. The fill runs the base fill, then assigns Address and Deleted
 * unless their ignore flags are set. It then maps the source Entries into either full
 * UserlistEntry objects or reference objects, according to the ImportReferenceHandling value for
 * Entries. The protect and unprotect methods give ImportReferenceHandling precedence over
 * ExportReferenceHandling and act only on embedded entries. Flags set after the fill have no
 * effect on it.
 */
#pragma warning disable 1591
using System.Collections.Generic;
using MelvoRa.Gemini;
using Newtonsoft.Json;
using MelvoRa.Gemini.Poco;
namespace DBSchema.Poco
{
	public partial class UserlistRestrictedSender : SellenorDBEntity {
	    
	    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	    public string Address;
	
	    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	    public bool? Deleted;
	
	    /// <summary>
	    /// Filled only when the import details for Entries are non-null; in that case Entries_Ref
	    /// is left as it was.
	    /// </summary>
	    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	    public List<UserlistEntry> Entries;
	
	    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	    public List<UserlistEntry.ReferenceObject> Entries_Ref;
	
	    protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid) {
	        DBSchema.UserlistRestrictedSender src = (DBSchema.UserlistRestrictedSender)e;
	        base.FillAutomatically(e, noid);
	        if (!Address_Gemini2Poco_Ignore) {
	            Address = src.Address;
	        }
	        if (!Deleted_Gemini2Poco_Ignore) {
	            Deleted = src.Deleted;
	        }
	    
	        // No key for Entries means the collection is not imported at all, whatever
	        // ExportReferenceHandling holds.
	        if (ImportReferenceHandling.ContainsKey(DBSchema.UserlistRestrictedSender.MemberSchema.Entries)) {
	            var x = src.Entries;
	            // An empty source collection creates no list. For two source entries with non-null
	            // details, Entries receives two new UserlistEntry objects, each filled by
	            // FillEmbedded with noid and these details.
	            if (x.Count != 0) {
	                var details = ImportReferenceHandling[DBSchema.UserlistRestrictedSender.MemberSchema.Entries];
	                // Null details build Entries_Ref from ReferenceObject.Fill, one reference
	                // object for each source entry, in order.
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
	        // A null Entries list ends the method at once. Entries_Ref holds only references and
	        // is not protected.
	        if (Entries != null) {
	            // The else-if means an import key with null details blocks the export check. So an
	            // entry of null in import and non-null in export protects nothing.
	            if (ImportReferenceHandling.ContainsKey(DBSchema.UserlistRestrictedSender.MemberSchema.Entries)) {                
	                if (ImportReferenceHandling [DBSchema.UserlistRestrictedSender.MemberSchema.Entries] != null) {
	                    // Null elements are skipped; every other embedded entry gets its own
	                    // Protect call with the same protector.
	                    foreach (var x in Entries) {                                  
	                        if (x == null) {
	                            continue;
	                        }
	                        x.Protect (dataProtector);
	                    }
	                }
	            } else if (ExportReferenceHandling.ContainsKey(DBSchema.UserlistRestrictedSender.MemberSchema.Entries)) {                
	                if (ExportReferenceHandling [DBSchema.UserlistRestrictedSender.MemberSchema.Entries] != null) {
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
	        // Reaches the same entries as ProtectAutomatically under unchanged handling
	        // dictionaries, and skips null lists and null elements the same way.
	        if (Entries != null) {
	            if (ImportReferenceHandling.ContainsKey(DBSchema.UserlistRestrictedSender.MemberSchema.Entries)) {                
	                if (ImportReferenceHandling [DBSchema.UserlistRestrictedSender.MemberSchema.Entries] != null) {
	                    foreach (var x in Entries) {                                  
	                        if (x == null) {
	                            continue;
	                        }
	                        x.Unprotect (dataProtector);
	                    }
	                }
	            } else if (ExportReferenceHandling.ContainsKey(DBSchema.UserlistRestrictedSender.MemberSchema.Entries)) {                
	                if (ExportReferenceHandling [DBSchema.UserlistRestrictedSender.MemberSchema.Entries] != null) {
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
		/// Marks Address and Deleted as ignored for every later fill; the Entries import is not
		/// affected.
		/// </summary>
		protected void DeactivateAllGemini2Poco() {
	 	    Address_Gemini2Poco_Ignore = true;
	 	    Deleted_Gemini2Poco_Ignore = true;
		}
	}

} // End of namespace DBSchema.Poco
