/*
 * Writes this object's values back into a database entity, and attaches its Job either as an
 * embedded object or as a reference. A field is written only when its Poco2Gemini switch is clear
 * and its value is non-null. As a result, a null here means "leave as is", and export can never
 * set a stored field to null.
 */
namespace TC.Poco
{
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using MelvoRa.Gemini;
    using MelvoRa.Gemini.Poco;
    using Newtonsoft.Json;
    
    public partial class CryptChannelMap
    {
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            // The cast throws if the caller passes an entity of another type.
            TC.CryptChannelMap ee = (TC.CryptChannelMap) entity;
            
            // The base fields are written before the fields declared here.
            base.ExportToGeminiObject(ee);

            if(!Pattern_Poco2Gemini_Ignore && Pattern != null)
            {
                ee.Pattern = Pattern;
            }

            if(!KeyID_Poco2Gemini_Ignore && KeyID != null)
            {
                ee.KeyID = KeyID;
            }

            if(!Priority_Poco2Gemini_Ignore && Priority != null)
            {
                // The null check above makes .Value safe. For example, Priority 5 writes 5, while
                // a null Priority keeps the entity's current number.
                ee.Priority = Priority.Value;
            }

            if(!Comment_Poco2Gemini_Ignore && Comment != null)
            {
                ee.Comment = Comment;
            }

            if(!DisplayName_Poco2Gemini_Ignore && DisplayName != null)
            {
                ee.DisplayName = DisplayName;
            }

            if(!Disabled_Poco2Gemini_Ignore && Disabled != null)
            {
                ee.Disabled = Disabled.Value;
            }
        }

        /// <summary>
        /// Runs only when ExportReferenceHandling holds a Job key. A non-null ExportInfo means the
        /// full Job object is written into the entity. A null ExportInfo means only Job_Ref is
        /// linked.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TC.CryptChannelMap ee = (TC.CryptChannelMap) entity;

            base.ExportReferencedObjects(ctx, entity);
            
            if(ExportReferenceHandling.ContainsKey(TC.CryptChannelMap.MemberSchema.Job))
            {
                ExportInfo? x = ExportReferenceHandling[TC.CryptChannelMap.MemberSchema.Job];
                if(x != null) // embedded object
                {
                    if(Job != null)
                    {
                        // The change log is recorded before the entity is altered. Whether it logs
                        // the object or only a reference is decided by x.LogAsReference.
                        Services.SetChangeLogObject<CryptChannelMap, JobBase>(this, TC.CryptChannelMap.MemberSchema.Job, Job, x.LogAsReference);
                        Services.SetSingleObject<JobBase, JobCryptOutgoing>(ctx, Job, ee, TC.CryptChannelMap.MemberSchema.Job, base.IsCreating(ee), x);
                    }
                }
                else
                { // reference

                    // A null Job_Ref, like a null Job above, leaves the entity's Job link
                    // untouched.
                    if(Job_Ref != null)
                    {
                        Services.SetChangeLogReference<CryptChannelMap, JobBase.ReferenceObject>(this, TC.CryptChannelMap.MemberSchema.Job, Job_Ref);
                        Services.SetSingleReference<JobBase.ReferenceObject, JobCryptOutgoing>(ctx, Job_Ref, ee, TC.CryptChannelMap.MemberSchema.Job);
                    }
                }
            }
        }
    }
}
