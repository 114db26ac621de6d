/*
 * Maps a location record between the TC.LocLocation database entity and this JSON-serializable
 * object. It has fifteen scalar fields and no related objects, so ExportReferencedObjects and both
 * protect hooks add nothing beyond the base class. Each field has two ignore flags, one for
 * entity-to-object copying in FillAutomatically and one for object-to-entity copying in
 * ExportToGeminiObject. The DeactivateAll methods set a whole direction's flags at once. The
 * nested ReferenceObject adds DisplayName to the base reference data.
 */
using TC;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using System;

namespace OBDALIA.Poco
{
    using TC.Poco;
    public partial class LocLocation : SellenorDBEntityTC
    {
        /// <summary>
        /// Bemerkung
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Comment;

        /// <summary>
        /// Anzeigename
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayName;

        /// <summary>
        /// Typ
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? LocType;

        /// <summary>
        /// Anzahl Einträge
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? ContentCount;

        /// <summary>
        /// Standort-Key
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string LocationKey;

        /// <summary>
        /// Anzahl gelöschte Einträge
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? DeletedCount;

        /// <summary>
        /// Datenbankgröße in MegaBytes
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? DatabaseSize;

        /// <summary>
        /// Letzte Wartung
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastMaintenance;

        /// <summary>
        /// Zugelassene Label
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AllowedLabels;

        /// <summary>
        /// Zustand
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string State;

        /// <summary>
        /// Wieviel der Quarantänedatenbank ist genutzt ?
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? DatabaseUsage;

        /// <summary>
        /// Anzahl Quarantänebereichseinträge
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? SummaryCount;

        /// <summary>
        /// Zuletzt gemeldete Quarantänegröße
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? QuarantineSize;

        /// <summary>
        /// Zeige im Quarantänebereich für Absender
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? ShowInUserQuarantine;

        /// <summary>
        /// Zeige im Quarantänebereich für Administratoren
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? ShowInOutboundQuarantine;

        /// <summary>
        /// The entity must be a TC.LocLocation, or the cast throws InvalidCastException. The base
        /// fill runs first. Every field whose import flag is clear is overwritten, nulls included.
        /// For example, if Comment was "x" and t.Comment is null, Comment becomes null, and
        /// Newtonsoft then leaves it out of the JSON because of NullValueHandling.Ignore.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            TC.LocLocation t = (TC.LocLocation)e;
            base.FillAutomatically(t, noid);
            // Each line checks its own flag, so a derived partial class can keep any single field
            // from being overwritten by setting that flag before the fill runs.
            if (!Comment_Gemini2Poco_Ignore) Comment = t.Comment;
            if (!DisplayName_Gemini2Poco_Ignore) DisplayName = t.DisplayName;
            if (!LocType_Gemini2Poco_Ignore) LocType = t.LocType;
            if (!ContentCount_Gemini2Poco_Ignore) ContentCount = t.ContentCount;
            if (!LocationKey_Gemini2Poco_Ignore) LocationKey = t.LocationKey;
            if (!DeletedCount_Gemini2Poco_Ignore) DeletedCount = t.DeletedCount;
            if (!DatabaseSize_Gemini2Poco_Ignore) DatabaseSize = t.DatabaseSize;
            // Of all the fields, only the date goes through PocoEntity.ConvertSellenorDateTime;
            // the same helper is used on export, so both directions convert through one place.
            if (!LastMaintenance_Gemini2Poco_Ignore) LastMaintenance = PocoEntity.ConvertSellenorDateTime(t.LastMaintenance);
            if (!AllowedLabels_Gemini2Poco_Ignore) AllowedLabels = t.AllowedLabels;
            if (!State_Gemini2Poco_Ignore) State = t.State;
            if (!DatabaseUsage_Gemini2Poco_Ignore) DatabaseUsage = t.DatabaseUsage;
            if (!SummaryCount_Gemini2Poco_Ignore) SummaryCount = t.SummaryCount;
            if (!QuarantineSize_Gemini2Poco_Ignore) QuarantineSize = t.QuarantineSize;
            if (!ShowInUserQuarantine_Gemini2Poco_Ignore) ShowInUserQuarantine = t.ShowInUserQuarantine;
            if (!ShowInOutboundQuarantine_Gemini2Poco_Ignore) ShowInOutboundQuarantine = t.ShowInOutboundQuarantine;
        }

        /// <summary>
        /// No field of this type is passed to the data protector, so protecting or unprotecting
        /// leaves every value as it is.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
        }

        /// <summary>
        /// Left empty to match ProtectAutomatically, since there is nothing to unprotect.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
        }

        /// <summary>
        /// All import flags default to false, meaning every field is copied from the entity until a
        /// flag is set. They are marked JsonIgnore so they stay internal state and never appear in
        /// the serialized object.
        /// </summary>
        [JsonIgnore]
        protected bool Comment_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool DisplayName_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool LocType_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool ContentCount_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool LocationKey_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool DeletedCount_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool DatabaseSize_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool LastMaintenance_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool AllowedLabels_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool State_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool DatabaseUsage_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool SummaryCount_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool QuarantineSize_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool ShowInUserQuarantine_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool ShowInOutboundQuarantine_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Sets every import flag, after which FillAutomatically copies only base members. A caller
        /// can then clear single flags again to copy just a chosen subset of fields.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            Comment_Gemini2Poco_Ignore = true;
            DisplayName_Gemini2Poco_Ignore = true;
            LocType_Gemini2Poco_Ignore = true;
            ContentCount_Gemini2Poco_Ignore = true;
            LocationKey_Gemini2Poco_Ignore = true;
            DeletedCount_Gemini2Poco_Ignore = true;
            DatabaseSize_Gemini2Poco_Ignore = true;
            LastMaintenance_Gemini2Poco_Ignore = true;
            AllowedLabels_Gemini2Poco_Ignore = true;
            State_Gemini2Poco_Ignore = true;
            DatabaseUsage_Gemini2Poco_Ignore = true;
            SummaryCount_Gemini2Poco_Ignore = true;
            QuarantineSize_Gemini2Poco_Ignore = true;
            ShowInUserQuarantine_Gemini2Poco_Ignore = true;
            ShowInOutboundQuarantine_Gemini2Poco_Ignore = true;
        }

        /// <summary>
        /// The export flags mirror the import flags field by field but are independent, so a field
        /// can be read from the entity yet never written back, or the reverse.
        /// </summary>
        [JsonIgnore]
        protected bool Comment_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool DisplayName_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool LocType_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool ContentCount_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool LocationKey_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool DeletedCount_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool DatabaseSize_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool LastMaintenance_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool AllowedLabels_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool State_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool DatabaseUsage_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool SummaryCount_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool QuarantineSize_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool ShowInUserQuarantine_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool ShowInOutboundQuarantine_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Sets every export flag, after which ExportToGeminiObject writes only what the base
        /// export writes.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            Comment_Poco2Gemini_Ignore = true;
            DisplayName_Poco2Gemini_Ignore = true;
            LocType_Poco2Gemini_Ignore = true;
            ContentCount_Poco2Gemini_Ignore = true;
            LocationKey_Poco2Gemini_Ignore = true;
            DeletedCount_Poco2Gemini_Ignore = true;
            DatabaseSize_Poco2Gemini_Ignore = true;
            LastMaintenance_Poco2Gemini_Ignore = true;
            AllowedLabels_Poco2Gemini_Ignore = true;
            State_Poco2Gemini_Ignore = true;
            DatabaseUsage_Poco2Gemini_Ignore = true;
            SummaryCount_Poco2Gemini_Ignore = true;
            QuarantineSize_Poco2Gemini_Ignore = true;
            ShowInUserQuarantine_Poco2Gemini_Ignore = true;
            ShowInOutboundQuarantine_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// The entity must be a TC.LocLocation. A field is written only when its flag is clear and
        /// it holds a value, so null or empty fields leave the entity's current value in place
        /// rather than clearing it.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            TC.LocLocation t = (TC.LocLocation)entity;
            base.ExportToGeminiObject(t);
            if (!Comment_Poco2Gemini_Ignore && Comment != null) t.Comment = Comment;
            if (!DisplayName_Poco2Gemini_Ignore && DisplayName != null) t.DisplayName = DisplayName;
            // Nullable numbers are unwrapped through .Value. For example, LocType 3 sets t.LocType
            // to 3, while a null LocType leaves t.LocType untouched.
            if (!LocType_Poco2Gemini_Ignore && LocType.HasValue) t.LocType = LocType.Value;
            if (!ContentCount_Poco2Gemini_Ignore && ContentCount.HasValue) t.ContentCount = ContentCount.Value;
            if (!LocationKey_Poco2Gemini_Ignore && LocationKey != null) t.LocationKey = LocationKey;
            if (!DeletedCount_Poco2Gemini_Ignore && DeletedCount.HasValue) t.DeletedCount = DeletedCount.Value;
            if (!DatabaseSize_Poco2Gemini_Ignore && DatabaseSize.HasValue) t.DatabaseSize = DatabaseSize.Value;
            // The nullable date is unwrapped and then converted with the same helper used on
            // import.
            if (!LastMaintenance_Poco2Gemini_Ignore && LastMaintenance.HasValue) t.LastMaintenance = PocoEntity.ConvertSellenorDateTime(LastMaintenance.Value);
            if (!AllowedLabels_Poco2Gemini_Ignore && AllowedLabels != null) t.AllowedLabels = AllowedLabels;
            if (!State_Poco2Gemini_Ignore && State != null) t.State = State;
            if (!DatabaseUsage_Poco2Gemini_Ignore && DatabaseUsage.HasValue) t.DatabaseUsage = DatabaseUsage.Value;
            if (!SummaryCount_Poco2Gemini_Ignore && SummaryCount.HasValue) t.SummaryCount = SummaryCount.Value;
            if (!QuarantineSize_Poco2Gemini_Ignore && QuarantineSize.HasValue) t.QuarantineSize = QuarantineSize.Value;
            // Booleans follow the same rule: false is written as false, while null writes nothing.
            if (!ShowInUserQuarantine_Poco2Gemini_Ignore && ShowInUserQuarantine.HasValue) t.ShowInUserQuarantine = ShowInUserQuarantine.Value;
            if (!ShowInOutboundQuarantine_Poco2Gemini_Ignore && ShowInOutboundQuarantine.HasValue) t.ShowInOutboundQuarantine = ShowInOutboundQuarantine.Value;
        }

        /// <summary>
        /// No related objects exist on this type, so only the base class's referenced objects are
        /// exported.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TC.LocLocation t = (TC.LocLocation)entity;
            base.ExportReferencedObjects(ctx, t);
        }

        /// <summary>
        /// Besides the base reference data, a location reference carries DisplayName, so holders of
        /// a reference can show the location without loading it.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                TC.LocLocation t = (TC.LocLocation)e;
                base.FillAutomatically(t);
                DisplayName = t.DisplayName;
            }

        }
    }
}
