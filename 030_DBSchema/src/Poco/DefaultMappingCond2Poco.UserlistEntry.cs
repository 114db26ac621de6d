using System;
using MelvoRa.Gemini;
using Newtonsoft.Json;
using MelvoRa.Gemini.Poco;

namespace DBSchema.Poco
{
    /// <summary>
    /// This class is the POCO side of the entity "UserlistEntry".
    /// </summary>
    public partial class UserlistEntry
    {

        /// <summary>
        /// These flags stop single fields from being written back to the database. They are
        /// separate from the import flags.
        /// </summary>
        [JsonIgnore]
        protected bool Deleted_Poco2Gemini_Ignore {get;set;}

        [JsonIgnore]
        protected bool LastUsed_Poco2Gemini_Ignore {get;set;}

        [JsonIgnore]
        protected bool Type_Poco2Gemini_Ignore {get;set;}

        [JsonIgnore]
        protected bool UseCount_Poco2Gemini_Ignore {get;set;}

        /// <summary>
        /// After this call ExportToGeminiObject writes no primitive fields. Links are still
        /// exported through ExportReferenceHandling.
        /// </summary>
        protected void DeactivateAllPoco2Gemini() {
            Deleted_Poco2Gemini_Ignore = true;
            LastUsed_Poco2Gemini_Ignore = true;
            Type_Poco2Gemini_Ignore = true;
            UseCount_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// Export the primitive attributes back into the gemini object. All other references and
        /// embedded data are not transfered by this base method, but in the other ExportReferencedObjects.
        /// The attributes listed here will only be transfered, if the corresponding directive is active.
        /// </summary>
        /// <param name="entity">The gemini entity.</param>
        public override void ExportToGeminiObject (MelvoRa.Gemini.SellenorDBEntity entity)
        {      
            var dest = (DBSchema.UserlistEntry)entity;
            // The base export runs before the fields below, so these values win on any overlap.
            base.ExportToGeminiObject (entity);
            // Both a cleared flag and a value are needed. A null field never clears the database
            // value, so a field cannot be reset to null through this path.
            if (!Deleted_Poco2Gemini_Ignore && Deleted.HasValue) {
                dest.Deleted = Deleted.Value;
            }
            if (!LastUsed_Poco2Gemini_Ignore && LastUsed.HasValue) {
                // Converted back into the database date form to match the conversion in
                // FillAutomatically.
                dest.LastUsed = PocoEntity.ConvertSellenorDateTime(LastUsed.Value);
            }
            if (!Type_Poco2Gemini_Ignore && Type.HasValue) {
                dest.Type = Type.Value;
            }
            if (!UseCount_Poco2Gemini_Ignore && UseCount.HasValue) {
                dest.UseCount = UseCount.Value;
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
            var dest = (DBSchema.UserlistEntry)entity;
            // Links are written only when ExportReferenceHandling has a key for them. A null value
            // writes RestrictedSender_Ref as a reference, and a non-null value writes the embedded
            // object with those details.
            base.ExportReferencedObjects (ctx, entity);
            if (ExportReferenceHandling.ContainsKey(DBSchema.UserlistEntry.MemberSchema.RestrictedSender)) {
                var details = ExportReferenceHandling[DBSchema.UserlistEntry.MemberSchema.RestrictedSender];
                if (details != null) {
                    // When details are set but no embedded object is present, nothing is written,
                    // and RestrictedSender_Ref is ignored.
                    if (RestrictedSender != null) {
                        // The change log is written before the link is set, and LogAsReference
                        // decides whether it records the object or a reference.
                        Services.SetChangeLogObject<DBSchema.Poco.UserlistEntry, DBSchema.Poco.UserlistRestrictedSender>(this, DBSchema.UserlistEntry.MemberSchema.RestrictedSender, RestrictedSender, details.LogAsReference);
                        // IsCreating tells the service whether the destination record is new.
                        Services.SetSingleObject<UserlistRestrictedSender, DBSchema.UserlistRestrictedSender>(ctx, RestrictedSender, dest, DBSchema.UserlistEntry.MemberSchema.RestrictedSender, IsCreating(dest), details);
                    }
                } else if (RestrictedSender_Ref != null) {
                     Services.SetChangeLogReference<DBSchema.Poco.UserlistEntry, DBSchema.Poco.UserlistRestrictedSender.ReferenceObject>(this, DBSchema.UserlistEntry.MemberSchema.RestrictedSender, RestrictedSender_Ref);
                     Services.SetSingleReference<UserlistRestrictedSender.ReferenceObject, DBSchema.UserlistRestrictedSender>(ctx, RestrictedSender_Ref, dest, DBSchema.UserlistEntry.MemberSchema.RestrictedSender);
                }
           }

           // Owner follows the same export rules as RestrictedSender.
           if (ExportReferenceHandling.ContainsKey(DBSchema.UserlistEntry.MemberSchema.Owner)) {
                var details = ExportReferenceHandling[DBSchema.UserlistEntry.MemberSchema.Owner];
                if (details != null) {
                    if (Owner != null) {
                        Services.SetChangeLogObject<DBSchema.Poco.UserlistEntry, DBSchema.Poco.UserlistOwner>(this, DBSchema.UserlistEntry.MemberSchema.Owner, Owner, details.LogAsReference);
                        Services.SetSingleObject<UserlistOwner, DBSchema.UserlistOwner>(ctx, Owner, dest, DBSchema.UserlistEntry.MemberSchema.Owner, IsCreating(dest), details);
                    }
                } else if (Owner_Ref != null) {
                     Services.SetChangeLogReference<DBSchema.Poco.UserlistEntry, DBSchema.Poco.UserlistOwner.ReferenceObject>(this, DBSchema.UserlistEntry.MemberSchema.Owner, Owner_Ref);
                     Services.SetSingleReference<UserlistOwner.ReferenceObject, DBSchema.UserlistOwner>(ctx, Owner_Ref, dest, DBSchema.UserlistEntry.MemberSchema.Owner);
                }
           }
       }

        
        /// <summary>
        /// A reference target object of the class UserlistEntry.
        /// It may be used as element of a collection, when referenced
        /// objects of the primitive object are imported.
        /// </summary>
        public class ReferenceObject : SellenorDBEntity.ReferenceObject
        {

            /// <summary>
            /// Adds no fields beyond the base reference data. The cast only checks that the record
            /// has the right type.
            /// </summary>
            protected override void FillAutomatically (MelvoRa.Gemini.SellenorDBEntity e)
            {
               var src = (DBSchema.UserlistEntry)e;
               base.FillAutomatically (e);
            } 
        
        }
            
    } // End of partial class DBSchema.Poco.UserlistEntry
    
} // End of namespace DBSchema.Poco
#pragma warning restore 1591
