/*
 * Copies a database-side UserlistEntry into this serializable object, and applies a data protector
 * to its nested objects. FillAutomatically runs the base fill first. It then copies the four
 * scalar fields unless their ignore flags are set, and last imports RestrictedSender and Owner as
 * ImportReferenceHandling directs. ProtectAutomatically and UnprotectAutomatically walk the same
 * two references, checking ImportReferenceHandling before ExportReferenceHandling. The ignore
 * flags are read only inside FillAutomatically, so they must be set, for example by
 * DeactivateAllGemini2Poco, before the fill to have any effect.
 */
#pragma warning disable 1591
using System;
using MelvoRa.Gemini;
using Newtonsoft.Json;
using MelvoRa.Gemini.Poco;
namespace DBSchema.Poco
{
	public partial class UserlistEntry : SellenorDBEntity {
	    
	    /// <summary>
	    /// Null-valued fields are left out of the JSON output, so a field that was ignored or never
	    /// filled does not appear at all.
	    /// </summary>
	    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	    public bool? Deleted;
	
	    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	    public Nullable<DateTime> LastUsed;
	
	    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	    public Nullable<long> Type;
	
	    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	    public Nullable<long> UseCount;
	
	    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	    public UserlistRestrictedSender RestrictedSender;
	
	    /// <summary>
	    /// A single fill assigns either this field or RestrictedSender, never both, depending on
	    /// the details stored for the member.
	    /// </summary>
	    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	    public UserlistRestrictedSender.ReferenceObject RestrictedSender_Ref;
	
	    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	    public UserlistOwner Owner;
	
	    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	    public UserlistOwner.ReferenceObject Owner_Ref;
	
	    protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid) {
	        DBSchema.UserlistEntry src = (DBSchema.UserlistEntry)e;
	        base.FillAutomatically(e, noid);
	        if (!Deleted_Gemini2Poco_Ignore) {
	            Deleted = src.Deleted;
	        }
	       if (!LastUsed_Gemini2Poco_Ignore) {
	            // Only LastUsed goes through PocoEntity.ConvertSellenorDateTime; the other three
	            // scalars are assigned as they are.
	            LastUsed = PocoEntity.ConvertSellenorDateTime(src.LastUsed);
	        }
	        if (!Type_Gemini2Poco_Ignore) {
	            Type = src.Type;
	        }
	        if (!UseCount_Gemini2Poco_Ignore) {
	            UseCount = src.UseCount;
	        }
	    
	        // A reference is imported only when its member is a key in ImportReferenceHandling. A
	        // missing key, or a null source reference, leaves both RestrictedSender and
	        // RestrictedSender_Ref as they were.
	        if (ImportReferenceHandling.ContainsKey(DBSchema.UserlistEntry.MemberSchema.RestrictedSender)) {
	            var x = src.RestrictedSender;
	            if (x != null) {
	                var details = ImportReferenceHandling[DBSchema.UserlistEntry.MemberSchema.RestrictedSender];
	                // Null details select the reference form, which is filled through
	                // ReferenceObject.Fill. Non-null details embed a full
	                // UserlistRestrictedSender, filled with the same noid flag and these details.
	                if (details == null) {
	                    RestrictedSender_Ref = new UserlistRestrictedSender.ReferenceObject();
	                    RestrictedSender_Ref.Fill(x);
	               } else {
	                    RestrictedSender = new UserlistRestrictedSender();
	                    RestrictedSender.FillEmbedded(x, noid, details);
	               }
	           }
	       }
	       // Owner follows the same rules: a missing key or a null source changes nothing, null
	       // details give Owner_Ref, and other details give an embedded Owner.
	       if (ImportReferenceHandling.ContainsKey(DBSchema.UserlistEntry.MemberSchema.Owner)) {
	            var x = src.Owner;
	            if (x != null) {
	                var details = ImportReferenceHandling[DBSchema.UserlistEntry.MemberSchema.Owner];
	                if (details == null) {
	                    Owner_Ref = new UserlistOwner.ReferenceObject();
	                    Owner_Ref.Fill(x);
	               } else {
	                    Owner = new UserlistOwner();
	                    Owner.FillEmbedded(x, noid, details);
	               }
	           }
	       }
	    }

	    protected override void ProtectAutomatically (IDataProtector dataProtector)
	    {
	        // An import entry takes precedence over an export entry. If the member is in
	        // ImportReferenceHandling with null details, the else branch is skipped, so even a
	        // non-null export entry leads to no protection. Only an embedded object is protected,
	        // and a null RestrictedSender is skipped by the null-conditional call.
	        if (ImportReferenceHandling.ContainsKey(DBSchema.UserlistEntry.MemberSchema.RestrictedSender)) {
	            if (ImportReferenceHandling [DBSchema.UserlistEntry.MemberSchema.RestrictedSender] != null) {
	                RestrictedSender?.Protect (dataProtector);
	            }
	        } else if (ExportReferenceHandling.ContainsKey(DBSchema.UserlistEntry.MemberSchema.RestrictedSender)) {
	            if (ExportReferenceHandling [DBSchema.UserlistEntry.MemberSchema.RestrictedSender] != null) {                
	                RestrictedSender?.Protect (dataProtector);                
	            }
	        }
	        if (ImportReferenceHandling.ContainsKey(DBSchema.UserlistEntry.MemberSchema.Owner)) {
	            if (ImportReferenceHandling [DBSchema.UserlistEntry.MemberSchema.Owner] != null) {
	                Owner?.Protect (dataProtector);
	            }
	        } else if (ExportReferenceHandling.ContainsKey(DBSchema.UserlistEntry.MemberSchema.Owner)) {
	            if (ExportReferenceHandling [DBSchema.UserlistEntry.MemberSchema.Owner] != null) {                
	                Owner?.Protect (dataProtector);                
	            }
	        }
	    }

	    protected override void UnprotectAutomatically (IDataProtector dataProtector)
	    {
	        // Uses the same selection as ProtectAutomatically, so the same embedded objects are
	        // reached as long as the handling dictionaries are unchanged.
	        if (ImportReferenceHandling.ContainsKey(DBSchema.UserlistEntry.MemberSchema.RestrictedSender)) {
	            if (ImportReferenceHandling [DBSchema.UserlistEntry.MemberSchema.RestrictedSender] != null) {
	                RestrictedSender?.Unprotect (dataProtector);
	            }
	        } else if (ExportReferenceHandling.ContainsKey(DBSchema.UserlistEntry.MemberSchema.RestrictedSender)) {
	            if (ExportReferenceHandling [DBSchema.UserlistEntry.MemberSchema.RestrictedSender] != null) {                
	                RestrictedSender?.Unprotect (dataProtector);                
	            }
	        }
	        if (ImportReferenceHandling.ContainsKey(DBSchema.UserlistEntry.MemberSchema.Owner)) {
	            if (ImportReferenceHandling [DBSchema.UserlistEntry.MemberSchema.Owner] != null) {
	                Owner?.Unprotect (dataProtector);
	            }
	        } else if (ExportReferenceHandling.ContainsKey(DBSchema.UserlistEntry.MemberSchema.Owner)) {
	            if (ExportReferenceHandling [DBSchema.UserlistEntry.MemberSchema.Owner] != null) {                
	                Owner?.Unprotect (dataProtector);                
	            }
	        }
	    }

	    /// <summary>
	    /// Kept out of JSON. It is false by default, so Deleted is copied during a fill unless this
	    /// flag is set.
	    /// </summary>
	    [JsonIgnore]
	    protected bool Deleted_Gemini2Poco_Ignore {get;set;}

	    [JsonIgnore]
	    protected bool LastUsed_Gemini2Poco_Ignore {get;set;}

	    [JsonIgnore]
	    protected bool Type_Gemini2Poco_Ignore {get;set;}

	    [JsonIgnore]
	    protected bool UseCount_Gemini2Poco_Ignore {get;set;}


		/// <summary>
		/// After this call, FillAutomatically copies none of Deleted, LastUsed, Type or UseCount,
		/// but still imports RestrictedSender and Owner, which no flag governs.
		/// </summary>
		protected void DeactivateAllGemini2Poco() {
	 	    Deleted_Gemini2Poco_Ignore = true;
	 	    LastUsed_Gemini2Poco_Ignore = true;
	 	    Type_Gemini2Poco_Ignore = true;
	 	    UseCount_Gemini2Poco_Ignore = true;
		}
	}

} // End of namespace DBSchema.Poco
