using MelvoRa.Gemini;
using Newtonsoft.Json;
using MelvoRa.Gemini.Poco;

namespace DBSchema.Poco
{
    /// <summary>
    /// This class is the POCO side of the entity "UserlistRestrictedSender".
    /// </summary>
    public partial class UserlistRestrictedSender
    {

        [JsonIgnore]
        protected bool Address_Poco2Gemini_Ignore {get;set;}

        [JsonIgnore]
        protected bool Deleted_Poco2Gemini_Ignore {get;set;}

        protected void DeactivateAllPoco2Gemini() {
            Address_Poco2Gemini_Ignore = true;
            Deleted_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// Export the primitive attributes back into the gemini object. All other references and
        /// embedded data are not transfered by this base method, but in the other ExportReferencedObjects.
        /// The attributes listed here will only be transfered, if the corresponding directive is active.
        /// </summary>
        /// <param name="entity">The gemini entity.</param>
        public override void ExportToGeminiObject (MelvoRa.Gemini.SellenorDBEntity entity)
        {      
            var dest = (DBSchema.UserlistRestrictedSender)entity;
            base.ExportToGeminiObject (entity);
            // A null Address is skipped, so the stored value stays.
            if (!Address_Poco2Gemini_Ignore && Address != null) {
                dest.Address = Address;
            }
            if (!Deleted_Poco2Gemini_Ignore && Deleted.HasValue) {
                dest.Deleted = Deleted.Value;
            }
        }
        
        /// <summary>
        /// Export the reference attributes back into the gemini object. The primitive members
        /// are not transfered by this method, but in ExportToGeminiObject.
        /// The attributes listed here will only be transfered, if the corresponding directive is active.
        /// </summary>
        /// <param name="ctx">The database context.</param>
        /// <param name="entity">The gemini entity.</param>
        public override void ExportReferencedObjects (SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
        {      
            var dest = (DBSchema.UserlistRestrictedSender)entity;
            base.ExportReferencedObjects (ctx, entity);
            // Without a key, Entries are not written. Non-null details write the embedded list,
            // and null details write Entries_Ref.
            if (ExportReferenceHandling.ContainsKey(DBSchema.UserlistRestrictedSender.MemberSchema.Entries)) {
                var details = ExportReferenceHandling[DBSchema.UserlistRestrictedSender.MemberSchema.Entries];
                if (details != null) {
                    if (Entries != null) {
                        // The change log is written before the collection is set, and
                        // LogAsReference decides whether it records objects or references.
                        Services.SetChangeLogObject<DBSchema.Poco.UserlistRestrictedSender, DBSchema.Poco.UserlistEntry>(this, DBSchema.UserlistRestrictedSender.MemberSchema.Entries, Entries, details.LogAsReference);
                        Services.SetMultiObject<UserlistEntry, DBSchema.UserlistEntry>(ctx, Entries, dest, DBSchema.UserlistRestrictedSender.MemberSchema.Entries, IsCreating(dest), details);
                    }
                } else if (Entries_Ref != null) {
                     Services.SetChangeLogReference<DBSchema.Poco.UserlistRestrictedSender, DBSchema.Poco.UserlistEntry.ReferenceObject>(this, DBSchema.UserlistRestrictedSender.MemberSchema.Entries, Entries_Ref);
                     Services.SetMultiReference<UserlistEntry.ReferenceObject, DBSchema.UserlistEntry>(ctx, Entries_Ref, dest, DBSchema.UserlistRestrictedSender.MemberSchema.Entries);
                }
           }                           
       }

        
        /// <summary>
        /// A reference target object of the class UserlistRestrictedSender.
        /// It may be used as element of a collection, when referenced
        /// objects of the primitive object are imported.
        /// </summary>
        public class ReferenceObject : SellenorDBEntity.ReferenceObject
        {

            /// <summary>
            /// Adds nothing beyond the base reference data.
            /// </summary>
            protected override void FillAutomatically (MelvoRa.Gemini.SellenorDBEntity e)
            {
               var src = (DBSchema.UserlistRestrictedSender)e;
               base.FillAutomatically (e);
            } 
        
        }
            
    } // End of partial class DBSchema.Poco.UserlistRestrictedSender
    
} // End of namespace DBSchema.Poco
#pragma warning restore 1591
