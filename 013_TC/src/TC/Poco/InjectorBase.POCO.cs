/*
 * Converts a stored injector entity into a JSON-serializable object and writes it back, covering a
 * verbose flag, a retry count and, for the SMTP subtype only, an original connection id and an
 * SMTP connection. Every subtype-specific step first casts the entity to TC.InjectorSMTP with as.
 * For any other subtype those steps are skipped and the related fields stay null. The connection
 * follows the same embedded-or-reference rule as other related members: a non-null import or
 * export info means the full object is used, a null info means only a reference.
 */
namespace TC.Poco
{
    using System;

    /// <summary>
    /// Serialization skips every null field, so SMTP-only fields do not appear in the JSON for
    /// other injector subtypes.
    /// </summary>
    public class InjectorBase : SellenorDBEntityTC
    {
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<long> OriginalConnectionId;

        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SMTPConnection Connection;

        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public SMTPConnection.ReferenceObject Connection_Ref;
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> Verbose;  //boolean

        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<long> RetryCount;


        /// <summary>
        /// Throws InvalidCastException if e is not a TC.InjectorBase. The SMTP part depends on the
        /// runtime type, while Verbose and RetryCount are copied for every subtype.
        /// </summary>
        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
            var x = (TC.InjectorBase)e;

            base.FillAutomatically(x, noid);
            var x_InjectorSMTP = x as TC.InjectorSMTP;
            if (null != x_InjectorSMTP)
            {
                if (!OriginalConnectionId_Gemini2Poco_Ignore)
                {
                    this.OriginalConnectionId = x_InjectorSMTP.OriginalConnectionId;
                }

                if (ImportReferenceHandling.ContainsKey(TC.InjectorSMTP.MemberSchema.Connection))
                {
                    var xConnection = x_InjectorSMTP.Connection;
                    if (null != xConnection)
                    {
                        var importInfo = this.ImportReferenceHandling[TC.InjectorSMTP.MemberSchema.Connection];
                        // A null import info produces a reference object only, and noid and the
                        // import settings are not passed on. A non-null info embeds a full
                        // connection that is filled with the same settings.
                        if (null == importInfo)
                        {
                            this.Connection_Ref = new TC.Poco.SMTPConnection.ReferenceObject();
                            this.Connection_Ref.Fill(xConnection);
                        }
                        else
                        {
                            this.Connection = new TC.Poco.SMTPConnection();
                            this.Connection.FillEmbedded(xConnection, noid, importInfo);
                        }
                    }
                }
            }
            // Verbose and RetryCount are copied as nullable values, so a null in the source stays
            // null here.
            if (!Verbose_Gemini2Poco_Ignore)
            {
                this.Verbose = x.Verbose;  //boolean
            }

            if (!RetryCount_Gemini2Poco_Ignore)
            {
                this.RetryCount = x.RetryCount;
            }
        }

        /// <summary>
        /// Uses the SMTP member key even when the instance holds a different subtype; then
        /// Connection is null and the call does nothing. The import map takes precedence over the
        /// export map, and reference-only connections are left untouched.
        /// </summary>
        protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            if (this.ImportReferenceHandling.ContainsKey(TC.InjectorSMTP.MemberSchema.Connection))
            {
                if (null != this.ImportReferenceHandling[TC.InjectorSMTP.MemberSchema.Connection])
                {
                    this.Connection?.Protect(dataProtector);

                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.InjectorSMTP.MemberSchema.Connection))
            {
                if (null != this.ExportReferenceHandling[TC.InjectorSMTP.MemberSchema.Connection])
                {
                    this.Connection?.Protect(dataProtector);

                }   
            }
        }

        /// <summary>
        /// Follows the same order of checks as ProtectAutomatically, so Unprotect reaches exactly
        /// the connection that Protect reached.
        /// </summary>
        protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            if (this.ImportReferenceHandling.ContainsKey(TC.InjectorSMTP.MemberSchema.Connection))
            {
                if (null != this.ImportReferenceHandling[TC.InjectorSMTP.MemberSchema.Connection])
                {
                    this.Connection?.Unprotect(dataProtector);

                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.InjectorSMTP.MemberSchema.Connection))
            {
                if (null != this.ExportReferenceHandling[TC.InjectorSMTP.MemberSchema.Connection])
                {
                    this.Connection?.Unprotect(dataProtector);

                }   
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        protected bool OriginalConnectionId_Gemini2Poco_Ignore { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        protected bool Verbose_Gemini2Poco_Ignore { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        protected bool RetryCount_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Turns off every scalar copy in FillAutomatically at once; the connection import is
        /// controlled only by the import handling map. No code here sets the flags back to false.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            this.OriginalConnectionId_Gemini2Poco_Ignore = true;
            this.Verbose_Gemini2Poco_Ignore = true;
            this.RetryCount_Gemini2Poco_Ignore = true;
        }

        [Newtonsoft.Json.JsonIgnore]
        protected bool OriginalConnectionId_Poco2Gemini_Ignore { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        protected bool Verbose_Poco2Gemini_Ignore { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        protected bool RetryCount_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// After this call, ExportToGeminiObject writes none of the scalar fields.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            this.OriginalConnectionId_Poco2Gemini_Ignore = true;
            this.Verbose_Poco2Gemini_Ignore = true;
            this.RetryCount_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// Nullable values without a value are skipped, so a missing Verbose or RetryCount leaves
        /// the entity's current value in place. For example, RetryCount null keeps the stored
        /// count, while RetryCount 3 writes 3.
        /// </summary>
        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
        {
            var x = (TC.InjectorBase)entity;
            base.ExportToGeminiObject(x);
            var x_InjectorSMTP = x as TC.InjectorSMTP;
            if (null != x_InjectorSMTP)
            {
                if (!this.OriginalConnectionId_Poco2Gemini_Ignore)
                {
                    if (this.OriginalConnectionId.HasValue)
                    {
                        x_InjectorSMTP.OriginalConnectionId = this.OriginalConnectionId.Value;
                    }
                }
            }
            if (!this.Verbose_Poco2Gemini_Ignore)
            {
                if (this.Verbose.HasValue)
                {
                    x.Verbose = this.Verbose.Value;  //Boolean
                }
            }

            if (!this.RetryCount_Poco2Gemini_Ignore)
            {
                if (this.RetryCount.HasValue)
                {
                    x.RetryCount = this.RetryCount.Value;  //Int64
                }
            }
        }

            /// <summary>
            /// Does nothing beyond the base export unless the entity is a TC.InjectorSMTP whose
            /// Connection key appears in the export handling map.
            /// </summary>
            public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
        {
            var x = (TC.InjectorBase)entity;
            base.ExportReferencedObjects(ctx, x);
            var x_InjectorSMTP = x as TC.InjectorSMTP;
            if (null != x_InjectorSMTP)
            {
                if (this.ExportReferenceHandling.ContainsKey(TC.InjectorSMTP.MemberSchema.Connection))
                {
                    var exportInfo = this.ExportReferenceHandling[TC.InjectorSMTP.MemberSchema.Connection];
                    if (null != exportInfo)
                    {
                        if (null != this.Connection)
                        {
                            // The change log entry is recorded before the connection is set on the
                            // SMTP entity. LogAsReference decides how the change log records the
                            // connection.
                            Services.SetChangeLogObject(this, TC.InjectorSMTP.MemberSchema.Connection, this.Connection, exportInfo.LogAsReference);
                            TC.Poco.Services.SetSingleObject<SMTPConnection, TC.SMTPConnection>(ctx, this.Connection, x_InjectorSMTP, TC.InjectorSMTP.MemberSchema.Connection, this.IsCreating(x_InjectorSMTP), exportInfo);
                        }
                    }
                    else if (null != this.Connection_Ref)
                    {
                        Services.SetChangeLogReference(this, TC.InjectorSMTP.MemberSchema.Connection, this.Connection_Ref);
                        TC.Poco.Services.SetSingleReference<SMTPConnection.ReferenceObject, TC.SMTPConnection>(ctx, this.Connection_Ref, x_InjectorSMTP, TC.InjectorSMTP.MemberSchema.Connection);
                    }
                }
            }
        }

        /// <summary>
        /// A reference object carries only what the base reference fill copies; the cast rejects
        /// any entity that is not a TC.InjectorBase.
        /// </summary>
        public class ReferenceObject : TC.Poco.SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
            {
                var x = (TC.InjectorBase)e;
                base.FillAutomatically(x);

            }
        }
    } // end of 'InjectorBase' class

} // end of 'TC.Poco' namespace
