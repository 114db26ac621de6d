using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using System;
using static MelvoRa.Gemini.Poco.Services;

namespace TC.Poco
{
    /// <summary>
    /// Maps the key-management engine. For master entities that allow it, this includes a
    /// per-tenant override record.
    /// </summary>
    public class EPKMS : ExternalProgram, IOverridable
    {
        public EPKMS()
            : base()
        {
            // IsTemplate is never transferred in either direction.
            IsTemplate_Gemini2Poco_Ignore = true;
            IsTemplate_Poco2Gemini_Ignore = true;

            PrepareRelation(TC.EPKMS.MemberSchema.KeyRing, true);
            PrepareRelation(TC.ExternalProgram.MemberSchema.Updater, true);
            PrepareRelation(TC.EPKMS.MemberSchema.WebServicePrivate, true);
            PrepareRelation(TC.EPKMS.MemberSchema.SMIMECache, false);
        }

        /// <summary>
        /// A null value means an ordinary fill. PrepareForOverride is the only shown place that
        /// sets it.
        /// </summary>
        protected OverrideOption? OverrideOption { get; set; }

        /// <summary>
        /// Wird nur benötigt um ein Exportobjekt mit dem korrekten Aktiv-Status zu erhalten.
        /// Geimportiert werden hier nur die Daten der Tabelle.
        /// Die Bearbeitung erfolgt direkt über den Aktivenstatus des Datenobjektes.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? OverrideEnabled { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastModDateOverride { get; set; }

        /// <summary>
        /// Fuellt dieses Objekt mit Daten aus einem SellenorDBEntity
        /// </summary>
        /// <param name="noid">Gibt an ob ObjectID mitgefuellt werden soll</param>
        protected override void FillManually(SellenorDBEntity e, bool noid)
        {
            base.FillManually(e, noid);

            // Unterscheidung im Exportfall nötig
            var epkms = (TC.EPKMS)e;
            // Without an override record, OverrideEnabled and LastModDateOverride stay null and
            // are left out of the JSON.
            if (epkms.Override == null) return;

            // Set to false first, so the flag is present even when the next check returns early.
            OverrideEnabled = false;

            LastModDateOverride = GetPocoDateTime(epkms.Override.LastModDate);

            // Any option other than OverrideData returns here with the flag false. This happens
            // even if the stored override is enabled.
            if (OverrideOption.HasValue && OverrideOption.Value != Poco.OverrideOption.OverrideData) return;

            // A null option counts as OriginalData, so the stored Enabled flag alone decides.
            // OverrideData forces true.
            OverrideEnabled = epkms.Override.Enabled ||
                              (OverrideOption ?? Poco.OverrideOption.OriginalData) == Poco.OverrideOption.OverrideData;

            // Tenant values replace the master values only when the override is active.
            if (!OverrideEnabled.Value) return;

            Tenant = epkms.Override.Tenant;
            NoRetryOnPendingCertReq = epkms.Override.NoRetryOnPendingCertReq;
            CountExistingCertificates = epkms.Override.CountExistingCertificates;
        }

        public override void BeforeExportToGeminiObject(SellenorDBEntity entity)
        {
            base.BeforeExportToGeminiObject(entity);

            // Only master entities with AllowOverride get an override record.
            if (!entity.IsMasterEntity() ||
                !(entity is TC.EPKMS epkms) ||
                !epkms.AllowOverride) return;

            // The record is created on demand, so a later export always finds one.
            if (epkms.Override == null)
            {
                var o = Services.CreateEntity<TC.EPKMSOverride>(epkms.DBContext);
                epkms.Override = o;
                epkms.DBContext.UpdateEntity(o);
            }

            using (new SellenorDBEntity.KeepModificationDate(epkms.Override))
            {
                // A null flag leaves the stored Enabled value untouched. A newly created record
                // keeps its initial value.
                if (!OverrideEnabled.HasValue) return;
                epkms.Override.Enabled = OverrideEnabled.Value;
            }
        }

        public void PrepareForOverride(OverrideOption? overrideOption = null)
        {
            OverrideOption = overrideOption;

            // Export is limited to the Override relation as a containment, because every member
            // copy and every other relation is switched off.
            DeactivateAllPoco2Gemini();
            ExportReferenceHandling.Clear();
            ExportReferenceHandling[TC.EPKMS.MemberSchema.Override] = ExportInfo.CreateContainment();
        }

        /// <summary>
        /// Dieses Organisationsobjekt wird von der  <see cref="EPKMS"/> referenziert.
        /// <para>
        ///  Gemini-Name  Poco-Name
        ///  Attribut     Attribut
        /// </para>
        /// <para>
        /// Gemini        Poco
        /// =================
        /// </para>
        /// ObjectID      ObjectID
        /// DisplayName   DisplayName
        /// </summary>
        public new class ReferenceObject : ExternalProgram.ReferenceObject
        {
            public ReferenceObject()
                : base()
            {
            }

            /// <summary>
            /// Konstruktor zum Erzeugen von einem bereits existierendem
            /// <see cref="TC.EPKMS"/>.
            /// </summary>
            public ReferenceObject(TC.EPKMS e)
            {
                ObjectID = e.ObjectID;
                DisplayName = e.DisplayName;
            }

            protected override void FillAutomatically(SellenorDBEntity e)
            {
                // The cast throws for any entity that is not a TC.EPKMS.
                var z = (TC.EPKMS)e;
                base.FillAutomatically(z);
                ObjectID = z.ObjectID;
            }
        }
    }
}
