/*
 * Maps a location summary entity to a JSON-serializable object and back, copying seven nullable
 * fields in each direction. FillAutomatically reads the entity into this object and
 * ExportToGeminiObject writes this object's values onto an entity. Each field has two protected
 * flags, one for each direction, that can switch off its copy. A null field is left out of JSON
 * output and never written back onto the entity. Both copy methods run the base class step before
 * handling their own fields.
 */
using System;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using MelvoRa.Gemini;

namespace TC.Poco
{
    public class LocSummaryInfo : SellenorDBEntityTC
    {
        /// <summary>
        /// NullValueHandling.Ignore makes Newtonsoft.Json leave this member out of serialized
        /// output while it is null, and the same holds for every field below.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? SummaryId;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime? LastSummary;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime? LastColSumData;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ServerName;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string LocationKey;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? LastSeenObjectId;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? LastCommittedObjectId;

        /// <summary>
        /// Casts to TC.LocSummaryInfo, so any other entity type throws InvalidCastException before
        /// anything is copied.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            TC.LocSummaryInfo convtarget = (TC.LocSummaryInfo)e;
            base.FillAutomatically(convtarget, noid);

            // The flags default to false, so a field is copied unless something has set its
            // Gemini2Poco flag.
            if (!this.SummaryId_Gemini2Poco_Ignore) this.SummaryId = convtarget.SummaryId;
            if (!this.LastSummary_Gemini2Poco_Ignore) this.LastSummary = PocoEntity.ConvertSellenorDateTime(convtarget.LastSummary);
            if (!this.LastColSumData_Gemini2Poco_Ignore) this.LastColSumData = PocoEntity.ConvertSellenorDateTime(convtarget.LastColSumData);
            if (!this.ServerName_Gemini2Poco_Ignore) this.ServerName = convtarget.ServerName;
            if (!this.LocationKey_Gemini2Poco_Ignore) this.LocationKey = convtarget.LocationKey;
            if (!this.LastSeenObjectId_Gemini2Poco_Ignore) this.LastSeenObjectId = convtarget.LastSeenObjectId;
            if (!this.LastCommittedObjectId_Gemini2Poco_Ignore) this.LastCommittedObjectId = convtarget.LastCommittedObjectId;
        }

        /// <summary>
        /// There are no fields to protect, so both protection hooks are empty overrides.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        { }

        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        { }

        /// <summary>
        /// These flags are JsonIgnore, so they are never serialized and reset to false on any
        /// deserialized instance.
        /// </summary>
        [JsonIgnore]
        protected bool SummaryId_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool LastSummary_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool LastColSumData_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool ServerName_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool LocationKey_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool LastSeenObjectId_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool LastCommittedObjectId_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Turns off every inbound copy in one call, so FillAutomatically then copies only what the
        /// base class fills.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            SummaryId_Gemini2Poco_Ignore = true;
            LastSummary_Gemini2Poco_Ignore = true;
            LastColSumData_Gemini2Poco_Ignore = true;
            ServerName_Gemini2Poco_Ignore = true;
            LocationKey_Gemini2Poco_Ignore = true;
            LastSeenObjectId_Gemini2Poco_Ignore = true;
            LastCommittedObjectId_Gemini2Poco_Ignore = true;
        }

        [JsonIgnore]
        protected bool SummaryId_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool LastSummary_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool LastColSumData_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool ServerName_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool LocationKey_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool LastSeenObjectId_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool LastCommittedObjectId_Poco2Gemini_Ignore { get; set; }

        protected void DeactivateAllPoco2Gemini()
        {
            SummaryId_Poco2Gemini_Ignore = true;
            LastSummary_Poco2Gemini_Ignore = true;
            LastColSumData_Poco2Gemini_Ignore = true;
            ServerName_Poco2Gemini_Ignore = true;
            LocationKey_Poco2Gemini_Ignore = true;
            LastSeenObjectId_Poco2Gemini_Ignore = true;
            LastCommittedObjectId_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// A field is written only if its Poco2Gemini flag is clear and it holds a value, so null
        /// never clears data on the entity.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            TC.LocSummaryInfo convtarget = (TC.LocSummaryInfo)entity;
            base.ExportToGeminiObject(convtarget);

            // For example, with SummaryId null and the entity's SummaryId at 42, the entity keeps
            // 42.
            if (!this.SummaryId_Poco2Gemini_Ignore && this.SummaryId.HasValue) convtarget.SummaryId = this.SummaryId.Value;
            if (!this.LastSummary_Poco2Gemini_Ignore && this.LastSummary.HasValue) convtarget.LastSummary = PocoEntity.ConvertSellenorDateTime(this.LastSummary.Value);
            if (!this.LastColSumData_Poco2Gemini_Ignore && this.LastColSumData.HasValue) convtarget.LastColSumData = PocoEntity.ConvertSellenorDateTime(this.LastColSumData.Value);
            if (!this.ServerName_Poco2Gemini_Ignore && this.ServerName != null) convtarget.ServerName = this.ServerName;
            if (!this.LocationKey_Poco2Gemini_Ignore && this.LocationKey != null) convtarget.LocationKey = this.LocationKey;
            if (!this.LastSeenObjectId_Poco2Gemini_Ignore && this.LastSeenObjectId.HasValue) convtarget.LastSeenObjectId = this.LastSeenObjectId.Value;
            if (!this.LastCommittedObjectId_Poco2Gemini_Ignore && this.LastCommittedObjectId.HasValue) convtarget.LastCommittedObjectId = this.LastCommittedObjectId.Value;
        }

        /// <summary>
        /// This type has no reference members, so only the base export runs.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TC.LocSummaryInfo convtarget = (TC.LocSummaryInfo)entity;
            base.ExportReferencedObjects(ctx, convtarget);
        }

        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                TC.LocSummaryInfo convtarget = (TC.LocSummaryInfo)e;
                base.FillAutomatically(convtarget);
            }
        }
    }
}
