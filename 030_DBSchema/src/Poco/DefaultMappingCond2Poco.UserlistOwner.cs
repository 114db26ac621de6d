using MelvoRa.Gemini;
using Newtonsoft.Json;
using MelvoRa.Gemini.Poco;

namespace DBSchema.Poco
{
    /// <summary>
    /// This class is the POCO side of the entity "UserlistOwner".
    /// </summary>
    public partial class UserlistOwner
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
            var dest = (DBSchema.UserlistOwner)entity;
            base.ExportToGeminiObject (entity);
            // A null Address never overwrites the stored one.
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
            var dest = (DBSchema.UserlistOwner)entity;
            base.ExportReferencedObjects (ctx, entity);
            // Non-null details write the embedded Entries list, and null details write
            // Entries_Ref. Without a key, Entries are not exported.
            if (ExportReferenceHandling.ContainsKey(DBSchema.UserlistOwner.MemberSchema.Entries)) {
                var details = ExportReferenceHandling[DBSchema.UserlistOwner.MemberSchema.Entries];
                if (details != null) {
                    if (Entries != null) {
                        // The change log is written before the collection is set.
                        Services.SetChangeLogObject<DBSchema.Poco.UserlistOwner, DBSchema.Poco.UserlistEntry>(this, DBSchema.UserlistOwner.MemberSchema.Entries, Entries, details.LogAsReference);
                        // SetMultiObject receives the whole list, and IsCreating marks a new
                        // destination record.
                        Services.SetMultiObject<UserlistEntry, DBSchema.UserlistEntry>(ctx, Entries, dest, DBSchema.UserlistOwner.MemberSchema.Entries, IsCreating(dest), details);
                    }
                } else if (Entries_Ref != null) {
                     Services.SetChangeLogReference<DBSchema.Poco.UserlistOwner, DBSchema.Poco.UserlistEntry.ReferenceObject>(this, DBSchema.UserlistOwner.MemberSchema.Entries, Entries_Ref);
                     Services.SetMultiReference<UserlistEntry.ReferenceObject, DBSchema.UserlistEntry>(ctx, Entries_Ref, dest, DBSchema.UserlistOwner.MemberSchema.Entries);
                }
           }                           
       }

        
        /// <summary>
        /// A reference target object of the class UserlistOwner.
        /// It may be used as element of a collection, when referenced
        /// objects of the primitive object are imported.
        /// </summary>
        public class ReferenceObject : SellenorDBEntity.ReferenceObject
        {

            /// <summary>
            /// No fields beyond the base reference data.
            /// </summary>
            protected override void FillAutomatically (MelvoRa.Gemini.SellenorDBEntity e)
            {
               var src = (DBSchema.UserlistOwner)e;
               base.FillAutomatically (e);
            } 
        
        }
            
    } // End of partial class DBSchema.Poco.UserlistOwner
    
} // End of namespace DBSchema.Poco
#pragma warning restore 1591
