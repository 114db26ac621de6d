/*
 * Carries four request settings of a TNT.UserRequestSettings entity plus its link to a tenant,
 * which travels either as an embedded Tenant or as a Tenant_Ref reference. ImportReferenceHandling
 * and ExportReferenceHandling, keyed by MemberSchema.Tenant, choose the form: a missing key skips
 * the link, a null entry means reference, and a non-null entry means an embedded copy with those
 * settings. FillAutomatically reads the entity and the protect hooks forward to an embedded
 * tenant. ExportToGeminiObject writes the scalar settings, and ExportReferencedObjects writes the
 * tenant link through Services.
 */
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using MemberSchema = TNT.UserRequestSettings.MemberSchema;
using System.Linq;

namespace TNT.Poco {
    public  class UserRequestSettings : SellenorDBEntityTenant
    {

        #region  Properties 
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UAQRequestMail;


        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UAQRequestMailInSubject;


        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string UAQMailbox;


        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UAQDeleteRequestMails;


        /// <summary>
        /// Set by import only in embedded mode; export sends it as a full object when the Tenant
        /// export entry is non-null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Tenant Tenant;


        /// <summary>
        /// Set by import only in reference mode; export writes it when the Tenant export entry is
        /// null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Tenant.ReferenceObject Tenant_Ref;

        #endregion
        #region ExportToGeminiObject

        [JsonIgnore] protected bool UAQRequestMail_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore] protected bool UAQRequestMailInSubject_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore] protected bool UAQMailbox_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore] protected bool UAQDeleteRequestMails_Gemini2Poco_Ignore { get; set; } = false;

        // Deactivate all assignments from Gemini to Poco.
        // This function should be used in subclasses in the constructor.
        // This behavior can be overriden in ExportToGeminiObject for each attribute individually.
        protected void DeactivateAllGemini2Poco()
        {
            UAQRequestMail_Gemini2Poco_Ignore = true;
            UAQRequestMailInSubject_Gemini2Poco_Ignore = true;
            UAQMailbox_Gemini2Poco_Ignore = true;
            UAQDeleteRequestMails_Gemini2Poco_Ignore = true;
        }

        #endregion
        #region ExportToGeminiObject

        [JsonIgnore] protected bool UAQRequestMail_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore] protected bool UAQRequestMailInSubject_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore] protected bool UAQMailbox_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore] protected bool UAQDeleteRequestMails_Poco2Gemini_Ignore { get; set; } = false;

        // Deactivate all assignments from Poco to Gemini.
        // This function should be used in subclasses in the constructor.
        // This behavior can be overriden in ExportToGeminiObject for each attribute individually.
        protected void DeactivateAllPoco2Gemini()
        {
            UAQRequestMail_Poco2Gemini_Ignore = true;
            UAQRequestMailInSubject_Poco2Gemini_Ignore = true;
            UAQMailbox_Poco2Gemini_Ignore = true;
            UAQDeleteRequestMails_Poco2Gemini_Ignore = true;
        }

        #endregion
        #region Import Gemini 2 Poco

        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            var p = (TNT.UserRequestSettings)e;
            base.FillAutomatically(p, noid);
            // Scalar settings are copied without a null check, so a null in the entity clears the
            // value held here unless that field's flag is set.
            if (!UAQRequestMail_Gemini2Poco_Ignore) UAQRequestMail = p.UAQRequestMail;
            if (!UAQRequestMailInSubject_Gemini2Poco_Ignore) UAQRequestMailInSubject = p.UAQRequestMailInSubject;
            if (!UAQMailbox_Gemini2Poco_Ignore) UAQMailbox = p.UAQMailbox;
            if (!UAQDeleteRequestMails_Gemini2Poco_Ignore) UAQDeleteRequestMails = p.UAQDeleteRequestMails;


            // Without a Tenant key the link is not imported; a null p.Tenant also leaves Tenant
            // and Tenant_Ref as they were.
            if (ImportReferenceHandling.ContainsKey(MemberSchema.Tenant))
            {
                if (p.Tenant  is {  } v)
                {
					// A null entry asks for a reference only; a non-null entry is passed to
					// FillEmbedded as the settings for the embedded copy.
					if (ImportReferenceHandling[MemberSchema.Tenant] is null)
                    {
						// Include
                        Tenant_Ref = new Tenant.ReferenceObject();
                        Tenant_Ref.Fill(v);
                    }
                    else
                    {
						// Embedd
                        var m = new Tenant();
                        Tenant = m;
                        m.FillEmbedded(v, noid, ImportReferenceHandling[MemberSchema.Tenant]);
                    }
                }
            }

        }

        #endregion

        #region Import Poco 2 Gemini

        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            // The import map decides whenever it has the Tenant key, even if that entry is null;
            // only without the key is the export map consulted.
            if (ImportReferenceHandling.ContainsKey(MemberSchema.Tenant))
            {
                if (ImportReferenceHandling[MemberSchema.Tenant] is { } info)
                {
                    // Only an embedded tenant is protected, and in reference mode nothing is;
                    // Tenant?. covers a tenant that was never filled.
                    Tenant?.Protect(dataProtector);
                }
            }
            else
            {
                if (ExportReferenceHandling.ContainsKey(MemberSchema.Tenant))
                {
                    if (ExportReferenceHandling[MemberSchema.Tenant] is { } info)
                    {
                        Tenant?.Protect(dataProtector);
                    }
                }
            }
        }


        /// <summary>
        /// Uses the same key checks as ProtectAutomatically, so the same maps select the same
        /// embedded tenant to unprotect.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(MemberSchema.Tenant))
            {
                if (ImportReferenceHandling[MemberSchema.Tenant] is { } info)
                {
                    Tenant?.Unprotect(dataProtector);
                }
            }
            else
            {
                if (ExportReferenceHandling.ContainsKey(MemberSchema.Tenant))
                {
                    if (ExportReferenceHandling[MemberSchema.Tenant] is { } info)
                    {
                        Tenant?.Unprotect(dataProtector);
                    }
                }
            }
        }


        /// <summary>
        /// This type has no checks: creation is always allowed and msg stays null.
        /// </summary>
        public override bool CanCreate(out string msg)
        {
            msg = null;
            return true;
        }

        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            var e = (TNT.UserRequestSettings)entity;
            base.ExportToGeminiObject(e);
            // Each nullable bool is written through .Value only when set. For example,
            // UAQRequestMail false is stored as false, while null leaves e.UAQRequestMail at its
            // stored value.
            if (!UAQRequestMail_Poco2Gemini_Ignore && UAQRequestMail is { } ) { e.UAQRequestMail = UAQRequestMail.Value; }
            if (!UAQRequestMailInSubject_Poco2Gemini_Ignore && UAQRequestMailInSubject is { } ) { e.UAQRequestMailInSubject = UAQRequestMailInSubject.Value; }
            if (!UAQMailbox_Poco2Gemini_Ignore && UAQMailbox is { }) { e.UAQMailbox = UAQMailbox; }
            if (!UAQDeleteRequestMails_Poco2Gemini_Ignore && UAQDeleteRequestMails is { } ) { e.UAQDeleteRequestMails = UAQDeleteRequestMails.Value; }

        }

        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            var e = (TNT.UserRequestSettings)entity;
            base.ExportReferencedObjects(ctx, e);

            // Runs after the base export; with no Tenant export key the tenant link on the entity
            // is left untouched.
            if (ExportReferenceHandling.ContainsKey(MemberSchema.Tenant))
            {
                if (ExportReferenceHandling[MemberSchema.Tenant] is { } info)
                {
                    // Embedded mode: the change log is set first, with info.LogAsReference, then
                    // SetSingleObject writes the tenant object; a null Tenant writes nothing.
                    if (Tenant is { } m)
                    {
                        Services.SetChangeLogObject(this, MemberSchema.Tenant, Tenant, info.LogAsReference);
                        Services.SetSingleObject<Tenant, TNT.Tenant>(ctx, Tenant, e, MemberSchema.Tenant, IsCreating(e), info);
                    }
                }
                else
                {
                    // Reference mode: only a set Tenant_Ref is logged and written, so a null
                    // leaves the entity's tenant link as it is.
                    if (Tenant_Ref is { } )
                    {
						Services.SetChangeLogReference(this, MemberSchema.Tenant, Tenant_Ref);
						Services.SetSingleReference<Tenant.ReferenceObject, TNT.Tenant>(ctx, Tenant_Ref, e, MemberSchema.Tenant);
                    }
                }
            }

        }
        #endregion

        public class ReferenceObject : SellenorDBEntityTenant.ReferenceObject
        {
            /// <summary>
            /// The cast rejects other entity types; the rest of the reference fill comes from the
            /// base.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                var p = (TNT.UserRequestSettings)e;


                base.FillAutomatically(p);


            }
        }
    }
}
