/*
 * Maps PDF attachment restrictions between a JSON-serializable object and the Gemini model entity
 * TC.PdfRestrictions, in both directions. FillAutomatically copies the three Deny flags from the
 * entity and loads the two job links, JobPdfCrypt2 and JobPdfCryptSigEnc. Whether each link is
 * loaded, and how, depends on ImportReferenceHandling: a null entry gives a lightweight reference,
 * a non-null entry gives an embedded JobBase. ExportToGeminiObject writes the flags back, and
 * ExportReferencedObjects writes the links back according to ExportReferenceHandling. Protect and
 * Unprotect pass through only to embedded jobs, and per-property Ignore flags can exclude single
 * flags from either direction.
 */
using Newtonsoft.Json;
using System;

namespace TC.Poco
{
    /// <summary>
    /// Beschränkungen für PDF-Anhänge
    /// </summary>
    public class PdfRestrictions : TC.Poco.SellenorDBEntityTC
    {
        /// <summary>
        /// Kopierschutz?
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<bool> DenyCopy;

        /// <summary>
        /// Textbearbeitung?
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<long> DenyEdit;

        /// <summary>
        /// Drucken?
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<bool> DenyPrint;

        /// <summary>
        /// Anderer Job auf der Anlage
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public JobBase JobPdfCrypt2;

        /// <summary>
        /// Anderer Job auf der Anlage
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public JobBase.ReferenceObject JobPdfCrypt2_Ref;

        /// <summary>
        /// Signatur und Verschlüsselung
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public JobBase JobPdfCryptSigEnc;

        /// <summary>
        /// Signatur und Verschlüsselung
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public JobBase.ReferenceObject JobPdfCryptSigEnc_Ref;

        /// <summary>
        /// Test auf Vorhandensein von noch nicht zugewiesenen, aber notwendigen Daten.
        /// </summary>
        /// <param name="msg">Fehlermeldung, wenn nicht angelegt werden kann.</param>
        /// <returns>true, wenn Anlegen möglich</returns>
        public override bool CanCreate(out string msg)
        {
            // There are no required fields to check, so creation is always allowed and no message
            // is produced.
            msg = null;
            return true;
        }

        /// <summary>
        /// Initialisierung mit einem Gemini-Objekt.
        /// </summary>
        /// <param name="e">Angelegtes ModelClass-Objekt.</param>
        /// <param name="noid">true, wenn inhaltsgleiche Objekte vorhanden sind, true unterdrückt die Übernahme der ID. Nebeneffekt: Das Laden von fremdreferenzierten Objekten wird auch unterdrückt.</param>
        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
            // The direct cast throws InvalidCastException if the passed entity is not a
            // TC.PdfRestrictions, so callers must pair this class with that entity type.
            var ModelClassObject = (TC.PdfRestrictions)e;
            //--------------------
            base.FillAutomatically(ModelClassObject, noid); // SellenorDBEntityTC
            //--------------------
            if (!this.DenyCopy_Gemini2Poco_Ignore)
            {
                // The Ignore flags default to false, so each flag is copied unless a subclass or
                // caller has set its Ignore property. Null values from the entity are copied as
                // they are.
                this.DenyCopy = ModelClassObject.DenyCopy;
            }
            if (!this.DenyEdit_Gemini2Poco_Ignore)
            {
                this.DenyEdit = ModelClassObject.DenyEdit;
            }
            if (!this.DenyPrint_Gemini2Poco_Ignore)
            {
                this.DenyPrint = ModelClassObject.DenyPrint;
            }
            // If the handling map has no key for this link, the job is not loaded at all, and both
            // JobPdfCrypt2 and JobPdfCrypt2_Ref keep their previous values.
            if (this.ImportReferenceHandling.ContainsKey(TC.PdfRestrictions.MemberSchema.JobPdfCrypt2))
            {
                TC.JobPdfCrypt2 _JobPdfCrypt2 = ModelClassObject.JobPdfCrypt2;
                if (_JobPdfCrypt2 != null)
                {
                    var HandlingInfo = this.ImportReferenceHandling[TC.PdfRestrictions.MemberSchema.JobPdfCrypt2];
                    // A key mapped to null means reference-only: only identifying data is stored
                    // in JobPdfCrypt2_Ref, and the embedded field stays unset.
                    if (HandlingInfo == null)
                    {
                        this.JobPdfCrypt2_Ref = new JobBase.ReferenceObject();
                        this.JobPdfCrypt2_Ref.Fill(_JobPdfCrypt2);
                    }
                    else
                    {
                        // A non-null handling info means embedding: a full JobBase is filled from
                        // the entity, and noid and the handling info are passed on so nested
                        // references follow the same rules.
                        this.JobPdfCrypt2 = new JobBase();
                        this.JobPdfCrypt2.FillEmbedded(_JobPdfCrypt2, noid, HandlingInfo);
                    }
                }
            }
            if (this.ImportReferenceHandling.ContainsKey(TC.PdfRestrictions.MemberSchema.JobPdfCryptSigEnc))
            {
                TC.JobPdfCryptSigEnc _JobPdfCryptSigEnc = ModelClassObject.JobPdfCryptSigEnc;
                if (_JobPdfCryptSigEnc != null)
                {
                    var HandlingInfo = this.ImportReferenceHandling[TC.PdfRestrictions.MemberSchema.JobPdfCryptSigEnc];
                    if (HandlingInfo == null)
                    {
                        this.JobPdfCryptSigEnc_Ref = new JobBase.ReferenceObject();
                        this.JobPdfCryptSigEnc_Ref.Fill(_JobPdfCryptSigEnc);
                        // This returns early because it is the last step of the method, so
                        // skipping the embedded branch is the only effect.
                        return;
                    }
                    this.JobPdfCryptSigEnc = new JobBase();
                    this.JobPdfCryptSigEnc.FillEmbedded(_JobPdfCryptSigEnc, noid, HandlingInfo);
                }
            }
        }

        /// <summary>
        /// Verschlüsselt alle entsprechend markierten Stringfelder mit dem angegebenen DataProtector. Rekursiv für embedded und obendrauf bei der Liste.
        /// </summary>
        /// <param name="dataProtector">Implementierung des Verschlüsselungsalgorithmus</param>
        protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            // Protection is applied only when the link is embedded. The import entry decides if
            // present; otherwise the export entry decides. For example, import key absent and
            // export entry non-null gives Protect; import entry present but null gives nothing,
            // even if the export entry is non-null. Reference-only links hold no protected strings
            // here.
            if (this.ImportReferenceHandling.ContainsKey(TC.PdfRestrictions.MemberSchema.JobPdfCrypt2) ? this.ImportReferenceHandling[TC.PdfRestrictions.MemberSchema.JobPdfCrypt2] != null : (this.ExportReferenceHandling.ContainsKey(TC.PdfRestrictions.MemberSchema.JobPdfCrypt2) ? this.ExportReferenceHandling[TC.PdfRestrictions.MemberSchema.JobPdfCrypt2] != null : false))
            {
                this.JobPdfCrypt2?.Protect(dataProtector);
            }
            if (this.ImportReferenceHandling.ContainsKey(TC.PdfRestrictions.MemberSchema.JobPdfCryptSigEnc) ? this.ImportReferenceHandling[TC.PdfRestrictions.MemberSchema.JobPdfCryptSigEnc] != null : (this.ExportReferenceHandling.ContainsKey(TC.PdfRestrictions.MemberSchema.JobPdfCryptSigEnc) ? this.ExportReferenceHandling[TC.PdfRestrictions.MemberSchema.JobPdfCryptSigEnc] != null : false))
            {
                this.JobPdfCryptSigEnc?.Protect(dataProtector);
            }
        }

        /// <summary>
        /// Entschlüsselt alle entsprechend markierten Stringfelder mit dem angegebenen DataProtector. Rekursiv für embedded und obendrauf bei der Liste.
        /// </summary>
        /// <param name="dataProtector">Implementierung des Entschlüsselungsalgorithmus.</param>
        protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            // Uses the same import-then-export decision as ProtectAutomatically, so a job
            // encrypted there is decrypted here under the same handling maps.
            if (this.ImportReferenceHandling.ContainsKey(TC.PdfRestrictions.MemberSchema.JobPdfCrypt2) ? this.ImportReferenceHandling[TC.PdfRestrictions.MemberSchema.JobPdfCrypt2] != null : (this.ExportReferenceHandling.ContainsKey(TC.PdfRestrictions.MemberSchema.JobPdfCrypt2) ? this.ExportReferenceHandling[TC.PdfRestrictions.MemberSchema.JobPdfCrypt2] != null : false))
            {
                this.JobPdfCrypt2?.Unprotect(dataProtector);
            }
            if (this.ImportReferenceHandling.ContainsKey(TC.PdfRestrictions.MemberSchema.JobPdfCryptSigEnc) ? this.ImportReferenceHandling[TC.PdfRestrictions.MemberSchema.JobPdfCryptSigEnc] != null : (this.ExportReferenceHandling.ContainsKey(TC.PdfRestrictions.MemberSchema.JobPdfCryptSigEnc) ? this.ExportReferenceHandling[TC.PdfRestrictions.MemberSchema.JobPdfCryptSigEnc] != null : false))
            {
                this.JobPdfCryptSigEnc?.Unprotect(dataProtector);
            }
        }

        #region Mapping
        #region Gemini2Poco
        #region Ignore
        /// <summary>
        /// DenyCopy wird bei der Übernahme ignoriert.
        /// </summary>
        [JsonIgnore]
        protected bool DenyCopy_Gemini2Poco_Ignore
        {
            set;
            get;
        }
        /// <summary>
        /// DenyEdit wird bei der Übernahme ignoriert.
        /// </summary>
        [JsonIgnore]
        protected bool DenyEdit_Gemini2Poco_Ignore
        {
            set;
            get;
        }
        /// <summary>
        /// DenyPrint wird bei der Übernahme ignoriert.
        /// </summary>
        [JsonIgnore]
        protected bool DenyPrint_Gemini2Poco_Ignore
        {
            set;
            get;
        }
        /// <summary>
        /// Deaktiviert alle Übernahmen von Gemini nach Poco.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            // Affects only the three Deny flags. The job links are controlled solely by
            // ImportReferenceHandling, not by these Ignore properties.
            DenyCopy_Gemini2Poco_Ignore = true;
            DenyEdit_Gemini2Poco_Ignore = true;
            DenyPrint_Gemini2Poco_Ignore = true;
        }
        #endregion  // Ignore
        #endregion  // Gemini2Poco
        #region Poco2Gemini
        #region Ignore
        /// <summary>
        /// DenyCopy wird bei der Erstellung des Gemini-Objekts ignoriert.
        /// </summary>
        [JsonIgnore]
        protected bool DenyCopy_Poco2Gemini_Ignore
        {
            set;
            get;
        }
        /// <summary>
        /// DenyEdit wird bei der Erstellung des Gemini-Objekts ignoriert.
        /// </summary>
        [JsonIgnore]
        protected bool DenyEdit_Poco2Gemini_Ignore
        {
            set;
            get;
        }
        /// <summary>
        /// DenyPrint wird bei der Erstellung des Gemini-Objekts ignoriert.
        /// </summary>
        [JsonIgnore]
        protected bool DenyPrint_Poco2Gemini_Ignore
        {
            set;
            get;
        }
        /// <summary>
        /// Deaktiviert alle Übernahmen von Poco nach Gemini.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            // Like its Gemini2Poco counterpart, this covers only the scalar flags. Job links on
            // export depend on ExportReferenceHandling.
            DenyCopy_Poco2Gemini_Ignore = true;
            DenyEdit_Poco2Gemini_Ignore = true;
            DenyPrint_Poco2Gemini_Ignore = true;
        }
        #endregion  // of Ignore
        #region ExportToGeminiObject
        /// <summary>
        /// Erstellt das Gemini-Objekt aus diesem Poco-Objekt.
        /// </summary>
        /// <param name="entity">Leeres Gemini-Objekt, das gefüllt werden soll.</param>
        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
        {
            // The base export runs first so inherited fields are set before the PDF-specific
            // flags.
            var ModelClassObject = (TC.PdfRestrictions)entity;
            //--------------------
            base.ExportToGeminiObject(ModelClassObject); // SellenorDBEntityTC
            //--------------------
            if (!this.DenyCopy_Poco2Gemini_Ignore && this.DenyCopy.HasValue)
            {
                // A null flag is skipped rather than written, so the entity keeps whatever value
                // it already had. This lets a partial JSON object update only the flags it
                // carries.
                ModelClassObject.DenyCopy = this.DenyCopy.Value;
            }
            if (!this.DenyEdit_Poco2Gemini_Ignore && this.DenyEdit.HasValue)
            {
                ModelClassObject.DenyEdit = this.DenyEdit.Value;
            }
            if (!this.DenyPrint_Poco2Gemini_Ignore && this.DenyPrint.HasValue)
            {
                ModelClassObject.DenyPrint = this.DenyPrint.Value;
            }
        }
        /// <summary>
        /// Erstellt die referenzierten Gemini-Objekte, die noch nicht in der DB vorhanden sind. Muss außerhalb einer Transaktion stattfinden!
        /// </summary>
        /// <param name="ctx">Gemini-DBContext</param>
        /// <param name="entity">Zugehöriges Gemini-Objekt.</param>
        public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
        {
            var ModelClassObject = (TC.PdfRestrictions)entity;
            //--------------------
            base.ExportReferencedObjects(ctx, ModelClassObject); // SellenorDBEntityTC
            //--------------------
            if (this.ExportReferenceHandling.ContainsKey(TC.PdfRestrictions.MemberSchema.JobPdfCrypt2))
            {
                // Mirrors the import rules: a non-null handling info exports the embedded JobBase,
                // and a null info exports the reference object. A missing key leaves the entity's
                // link untouched.
                var HandlingInfo = this.ExportReferenceHandling[TC.PdfRestrictions.MemberSchema.JobPdfCrypt2];
                if (HandlingInfo != null)
                {
                    if (this.JobPdfCrypt2 != null)
                    {
                        // The change-log entry is recorded before the object is set on the entity,
                        // passing LogAsReference from the handling info. IsCreating tells
                        // SetSingleObject whether the owning entity is new.
                        Services.SetChangeLogObject(this, TC.PdfRestrictions.MemberSchema.JobPdfCrypt2, this.JobPdfCrypt2, HandlingInfo.LogAsReference);
                        Services.SetSingleObject<JobBase, TC.JobPdfCrypt2>(ctx, this.JobPdfCrypt2, ModelClassObject, TC.PdfRestrictions.MemberSchema.JobPdfCrypt2, IsCreating(ModelClassObject), HandlingInfo);
                    }
                }
                else if (this.JobPdfCrypt2_Ref != null)
                {
                    // In the reference branch, only an existing job is linked through
                    // JobPdfCrypt2_Ref. If both the handling info and the reference are null,
                    // nothing happens.
                    Services.SetChangeLogReference(this, TC.PdfRestrictions.MemberSchema.JobPdfCrypt2, this.JobPdfCrypt2_Ref);
                    Services.SetSingleReference<JobBase.ReferenceObject, TC.JobPdfCrypt2>(ctx, this.JobPdfCrypt2_Ref, ModelClassObject, TC.PdfRestrictions.MemberSchema.JobPdfCrypt2);
                }
            }
            if (this.ExportReferenceHandling.ContainsKey(TC.PdfRestrictions.MemberSchema.JobPdfCryptSigEnc))
            {
                var HandlingInfo = this.ExportReferenceHandling[TC.PdfRestrictions.MemberSchema.JobPdfCryptSigEnc];
                if (HandlingInfo != null)
                {
                    if (this.JobPdfCryptSigEnc != null)
                    {
                        Services.SetChangeLogObject(this, TC.PdfRestrictions.MemberSchema.JobPdfCryptSigEnc, this.JobPdfCryptSigEnc, HandlingInfo.LogAsReference);
                        Services.SetSingleObject<JobBase, TC.JobPdfCryptSigEnc>(ctx, this.JobPdfCryptSigEnc, ModelClassObject, TC.PdfRestrictions.MemberSchema.JobPdfCryptSigEnc, IsCreating(ModelClassObject), HandlingInfo);
                        // This is the final step of the method, so returning here has the same
                        // effect as falling through.
                        return;
                    }
                }
                else if (this.JobPdfCryptSigEnc_Ref != null)
                {
                    Services.SetChangeLogReference(this, TC.PdfRestrictions.MemberSchema.JobPdfCryptSigEnc, this.JobPdfCryptSigEnc_Ref);
                    Services.SetSingleReference<JobBase.ReferenceObject, TC.JobPdfCryptSigEnc>(ctx, this.JobPdfCryptSigEnc_Ref, ModelClassObject, TC.PdfRestrictions.MemberSchema.JobPdfCryptSigEnc);
                }
            }
        }
        #endregion  // of ExportToGeminiObject
        #endregion  // Poco2Gemini
        #endregion  // Mapping
        #region Subclass
        /// <summary>
        /// Referenzobjekt
        /// </summary>
        public new class ReferenceObject : TC.Poco.SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// filling with a Gemini object.
            /// </summary>
            /// <param name="e">Created ModelClass object.</param>
            protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
            {
                // The reference object adds no fields of its own, so filling it only delegates to
                // the base after the cast to TC.PdfRestrictions.
                var ModelClassObject = (TC.PdfRestrictions)e;
                //--------------------
                base.FillAutomatically(ModelClassObject); // SellenorDBEntityTC
            }
        }
        #endregion  // Subclass
    }
    #region EmbeddedCollection
    #endregion  // EmbeddedCollection
    #region ListObject
    #endregion  // ListObject
}
