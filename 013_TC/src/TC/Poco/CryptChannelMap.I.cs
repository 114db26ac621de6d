/*
 * Loads this object from a database entity, checks the two fields needed for creation, and
 * protects or unprotects the embedded Job. FillAutomatically mirrors ExportToGeminiObject but runs
 * in the other direction. It uses the Gemini2Poco switches and ImportReferenceHandling in place of
 * the Poco2Gemini switches and ExportReferenceHandling. The protect and unprotect methods touch
 * only an embedded Job; a Job_Ref is never processed.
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
        /// <summary>
        /// Priority is checked first. So when both Priority and Pattern are missing, msg reports
        /// only Priority. A Pattern made only of spaces fails the check just like a null one.
        /// </summary>
        public override bool CanCreate(out string msg)
        {
            if (!Priority.HasValue)
            {
                msg = "Priority is required.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(Pattern))
            {
                msg = "Pattern is required.";
                return false;
            }
            msg = null;
            return true;
        }
        
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            TC.CryptChannelMap ee = (TC.CryptChannelMap) e;
            
            base.FillAutomatically(ee, noid);
    
            // Unlike export, this copy does not check for null. A null in the entity overwrites
            // any value already held here, unless the switch is set.
            if(!Pattern_Gemini2Poco_Ignore)
            {
                Pattern = ee.Pattern;
            }
    
            if(!KeyID_Gemini2Poco_Ignore)
            {
                KeyID = ee.KeyID;
            }
    
            if(!Priority_Gemini2Poco_Ignore)
            {
                Priority = ee.Priority;
            }
    
            if(!Comment_Gemini2Poco_Ignore)
            {
                Comment = ee.Comment;
            }
    
            if(!DisplayName_Gemini2Poco_Ignore)
            {
                DisplayName = ee.DisplayName;
            }
    
            if(!Disabled_Gemini2Poco_Ignore)
            {
                Disabled = ee.Disabled;
            }
    
            if(ImportReferenceHandling.ContainsKey(TC.CryptChannelMap.MemberSchema.Job))
            {
                // If the entity has no Job, both Job and Job_Ref keep their earlier values instead
                // of being cleared.
                JobCryptOutgoing? entity = ee.Job;
                if(entity != null)
                {
                    ImportInfo? x = ImportReferenceHandling[TC.CryptChannelMap.MemberSchema.Job];
                    if(x != null) // embedded object
                    {
                        // Only one of Job and Job_Ref is filled per call. Which one depends on
                        // whether the ImportInfo entry is non-null (embedded) or null (reference).
                        Job = new JobBase();
                        Job.FillEmbedded(entity, noid, x);
                    }
                    else
                    {
                        Job_Ref = new JobBase.ReferenceObject();
                        Job_Ref.Fill(entity);
                    }
                }
            }
        }

        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            // Import handling wins. If it has a Job key whose entry is null, the export entry is
            // never looked at, and Job stays as it is.
            if(ImportReferenceHandling.ContainsKey(TC.CryptChannelMap.MemberSchema.Job))
            {
                ImportInfo? x = ImportReferenceHandling[TC.CryptChannelMap.MemberSchema.Job];
                if(x != null) // embedded object
                {
                    // The null-conditional call skips the step when no embedded Job was loaded.
                    Job?.Protect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.CryptChannelMap.MemberSchema.Job))
            {
                ExportInfo? x = ExportReferenceHandling[TC.CryptChannelMap.MemberSchema.Job];
                if(x != null) // embedded object
                {
                    Job?.Protect(dataProtector);
                }
            }
        }

        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            // The key lookup follows the same order as ProtectAutomatically, so the same Job is
            // unprotected that was protected.
            if(ImportReferenceHandling.ContainsKey(TC.CryptChannelMap.MemberSchema.Job))
            {
                ImportInfo? x = ImportReferenceHandling[TC.CryptChannelMap.MemberSchema.Job];
                if(x != null) // embedded object
                {
                    Job?.Unprotect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.CryptChannelMap.MemberSchema.Job))
            {
                ExportInfo? x = ExportReferenceHandling[TC.CryptChannelMap.MemberSchema.Job];
                if(x != null) // embedded object
                {
                    Job?.Unprotect(dataProtector);
                }
            }
        }
    }
}
