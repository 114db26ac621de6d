/*
 * Maps a statistic report between the TC.StatisticReport database entity and a JSON-serialisable
 * object whose fields are all nullable. FillAutomatically pulls values from the entity, and
 * ExportToGeminiObject pushes them back. Each field has two protected flags, one per direction,
 * that can stop the copy. All flags start false, so by default every field travels both ways. The
 * nested ReferenceObject carries only the base data plus DisplayName, for places that need to
 * point at a report without embedding it.
 */
using TC;
using System;
using Newtonsoft.Json;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;


namespace OBDALIA.Poco
{
    using TC.Poco;
    /// <summary>
    /// Data object for TC.StatisticReport. Every field is nullable so that null can mean "not
    /// supplied". Null fields are left out of the JSON and are skipped when exporting to the
    /// entity, so a partial object only overwrites the fields it carries.
    /// </summary>
    public class StatisticReport : SellenorDBEntityTC
    {

        #region Properties

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String DisplayName;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String ReportBaseName;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String QueryName;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String CSVFileName;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Nullable<System.Boolean> TimeRelevant;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String ParametersAsCSV;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Nullable<System.Boolean> Custom;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Nullable<System.Int64> StatsTimeWindow;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Nullable<System.Int64> TimeInterval;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Nullable<System.DateTime> StartDate;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Nullable<System.DateTime> EndDate;


        /// <summary>
        /// Import direction. It runs the base class's import first and then copies each field whose
        /// Gemini2Poco flag is clear. Unlike export, it copies nulls as well, so an entity value
        /// that is null stays null here.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            // The cast throws InvalidCastException if the entity is not a TC.StatisticReport, so
            // only matching entities can be passed in.
            var sellenorEntity = (TC.StatisticReport)e;
            // The base part, with the same noid value, is filled before any field of this type is
            // read.
            base.FillAutomatically(sellenorEntity, noid);

            // The flag defaults to false, so DisplayName is copied unless a subclass or
            // caller-side code has switched it on.
            if (!this.DisplayName_Gemini2Poco_Ignore)
            {
                this.DisplayName = sellenorEntity.DisplayName; 
            }

            if (!this.ReportBaseName_Gemini2Poco_Ignore)
            {
                this.ReportBaseName = sellenorEntity.ReportBaseName; 
            }

            if (!this.QueryName_Gemini2Poco_Ignore)
            {
                this.QueryName = sellenorEntity.QueryName; 
            }

            if (!this.CSVFileName_Gemini2Poco_Ignore)
            {
                this.CSVFileName = sellenorEntity.CSVFileName; 
            }

            if (!this.TimeRelevant_Gemini2Poco_Ignore)
            {
                // The boolean and number fields are cast to their nullable forms so they fit the
                // nullable fields of this object.
                this.TimeRelevant = (bool?)sellenorEntity.TimeRelevant;
            }

            if (!this.ParametersAsCSV_Gemini2Poco_Ignore)
            {
                this.ParametersAsCSV = sellenorEntity.ParametersAsCSV; 
            }

            if (!this.Custom_Gemini2Poco_Ignore)
            {
                this.Custom = (bool?)sellenorEntity.Custom;
            }

            if (!this.StatsTimeWindow_Gemini2Poco_Ignore)
            {
                this.StatsTimeWindow = (long?)sellenorEntity.StatsTimeWindow;
            }

            if (!this.TimeInterval_Gemini2Poco_Ignore)
            {
                this.TimeInterval = (long?)sellenorEntity.TimeInterval;
            }

            if (!this.StartDate_Gemini2Poco_Ignore)
            {
                // Dates pass through ConvertSellenorDateTime in both directions, so a change to that
                // conversion affects import and export alike.
                this.StartDate = (DateTime?)PocoEntity.ConvertSellenorDateTime(sellenorEntity.StartDate);
            }

            if (!this.EndDate_Gemini2Poco_Ignore)
            {
                this.EndDate = (DateTime?)PocoEntity.ConvertSellenorDateTime(sellenorEntity.EndDate);
            }

        }

        /// <summary>
        /// This type hands no member to the data protector, so protecting or unprotecting leaves
        /// every field of this level as it is.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
        }

        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
        }


        #region Custom2Poco_Ignore

        #region Gemini2Poco


        /// <summary>
        /// Gemini2Poco flags: true blocks the copy of that field from the entity into this object.
        /// JsonIgnore keeps these flags out of the JSON, so they are never transported with the
        /// data.
        /// </summary>
        [JsonIgnore]
        protected bool DisplayName_Gemini2Poco_Ignore { get; set; }


        [JsonIgnore]
        protected bool ReportBaseName_Gemini2Poco_Ignore { get; set; }


        [JsonIgnore]
        protected bool QueryName_Gemini2Poco_Ignore { get; set; }


        [JsonIgnore]
        protected bool CSVFileName_Gemini2Poco_Ignore { get; set; }


        [JsonIgnore]
        protected bool TimeRelevant_Gemini2Poco_Ignore { get; set; }


        [JsonIgnore]
        protected bool ParametersAsCSV_Gemini2Poco_Ignore { get; set; }


        [JsonIgnore]
        protected bool Custom_Gemini2Poco_Ignore { get; set; }


        [JsonIgnore]
        protected bool StatsTimeWindow_Gemini2Poco_Ignore { get; set; }


        [JsonIgnore]
        protected bool TimeInterval_Gemini2Poco_Ignore { get; set; }


        [JsonIgnore]
        protected bool StartDate_Gemini2Poco_Ignore { get; set; }


        [JsonIgnore]
        protected bool EndDate_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Turns off import for every field at once. After this call FillAutomatically fills only
        /// the base part. A subclass can then clear single flags again to import just those fields.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            this.DisplayName_Gemini2Poco_Ignore = true;
            this.ReportBaseName_Gemini2Poco_Ignore = true;
            this.QueryName_Gemini2Poco_Ignore = true;
            this.CSVFileName_Gemini2Poco_Ignore = true;
            this.TimeRelevant_Gemini2Poco_Ignore = true;
            this.ParametersAsCSV_Gemini2Poco_Ignore = true;
            this.Custom_Gemini2Poco_Ignore = true;
            this.StatsTimeWindow_Gemini2Poco_Ignore = true;
            this.TimeInterval_Gemini2Poco_Ignore = true;
            this.StartDate_Gemini2Poco_Ignore = true;
            this.EndDate_Gemini2Poco_Ignore = true;
        }



        #endregion
        #region Poco2Gemini



        /// <summary>
        /// Poco2Gemini flags: true blocks writing that field back to the entity, even when the
        /// field holds a value.
        /// </summary>
        [JsonIgnore]
        protected bool DisplayName_Poco2Gemini_Ignore { get; set; }


        [JsonIgnore]
        protected bool ReportBaseName_Poco2Gemini_Ignore { get; set; }


        [JsonIgnore]
        protected bool QueryName_Poco2Gemini_Ignore { get; set; }


        [JsonIgnore]
        protected bool CSVFileName_Poco2Gemini_Ignore { get; set; }


        [JsonIgnore]
        protected bool TimeRelevant_Poco2Gemini_Ignore { get; set; }


        [JsonIgnore]
        protected bool ParametersAsCSV_Poco2Gemini_Ignore { get; set; }


        [JsonIgnore]
        protected bool Custom_Poco2Gemini_Ignore { get; set; }


        [JsonIgnore]
        protected bool StatsTimeWindow_Poco2Gemini_Ignore { get; set; }


        [JsonIgnore]
        protected bool TimeInterval_Poco2Gemini_Ignore { get; set; }


        [JsonIgnore]
        protected bool StartDate_Poco2Gemini_Ignore { get; set; }


        [JsonIgnore]
        protected bool EndDate_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Turns off export for every field, so ExportToGeminiObject then writes only what the base
        /// export writes. Selected flags can be cleared afterwards.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            this.DisplayName_Poco2Gemini_Ignore = true;
            this.ReportBaseName_Poco2Gemini_Ignore = true;
            this.QueryName_Poco2Gemini_Ignore = true;
            this.CSVFileName_Poco2Gemini_Ignore = true;
            this.TimeRelevant_Poco2Gemini_Ignore = true;
            this.ParametersAsCSV_Poco2Gemini_Ignore = true;
            this.Custom_Poco2Gemini_Ignore = true;
            this.StatsTimeWindow_Poco2Gemini_Ignore = true;
            this.TimeInterval_Poco2Gemini_Ignore = true;
            this.StartDate_Poco2Gemini_Ignore = true;
            this.EndDate_Poco2Gemini_Ignore = true;
        }



        #endregion



        #endregion

        /// <summary>
        /// Export direction. It runs the base export, then writes each field whose flag is clear
        /// and whose value is not null. A null therefore never clears an entity value. For example,
        /// an object with only DisplayName set to "Daily" changes DisplayName and leaves the other
        /// ten fields of the entity untouched.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            var sellenorEntity = (TC.StatisticReport)entity;
            base.ExportToGeminiObject(sellenorEntity);

            // Both conditions must hold. An unset flag with a null value writes nothing, and a set
            // value with a set flag writes nothing either.
            if (!this.DisplayName_Poco2Gemini_Ignore && (this.DisplayName != null))
            {
                // directly use members
                sellenorEntity.DisplayName = DisplayName; 
            }

            if (!this.ReportBaseName_Poco2Gemini_Ignore && (this.ReportBaseName != null))
            {
                // directly use members
                sellenorEntity.ReportBaseName = ReportBaseName; 
            }

            if (!this.QueryName_Poco2Gemini_Ignore && (this.QueryName != null))
            {
                // directly use members
                sellenorEntity.QueryName = QueryName; 
            }

            if (!this.CSVFileName_Poco2Gemini_Ignore && (this.CSVFileName != null))
            {
                // directly use members
                sellenorEntity.CSVFileName = CSVFileName; 
            }

            // The null test above means the cast to a plain bool always has a value to unwrap.
            if (!this.TimeRelevant_Poco2Gemini_Ignore && (this.TimeRelevant != null))
            {
                // directly use members
                sellenorEntity.TimeRelevant = (bool)this.TimeRelevant;
            }

            if (!this.ParametersAsCSV_Poco2Gemini_Ignore && (this.ParametersAsCSV != null))
            {
                // directly use members
                sellenorEntity.ParametersAsCSV = ParametersAsCSV; 
            }

            if (!this.Custom_Poco2Gemini_Ignore && (this.Custom != null))
            {
                // directly use members
                sellenorEntity.Custom = (bool)this.Custom;
            }

            // A StatsTimeWindow sent as 0 is not null, so it is written, and it replaces whatever
            // the entity held.
            if (!this.StatsTimeWindow_Poco2Gemini_Ignore && (this.StatsTimeWindow != null))
            {
                // directly use members
                sellenorEntity.StatsTimeWindow = (long)this.StatsTimeWindow;
            }

            if (!this.TimeInterval_Poco2Gemini_Ignore && (this.TimeInterval != null))
            {
                // directly use members
                sellenorEntity.TimeInterval = (long)this.TimeInterval;
            }

            if (!this.StartDate_Poco2Gemini_Ignore && (this.StartDate != null))
            {
                // directly use members
                sellenorEntity.StartDate = PocoEntity.ConvertSellenorDateTime(this.StartDate.Value);
            }

            if (!this.EndDate_Poco2Gemini_Ignore && (this.EndDate != null))
            {
                // directly use members
                sellenorEntity.EndDate = PocoEntity.ConvertSellenorDateTime(this.EndDate.Value);
            }

        }

        /// <summary>
        /// This type has no referenced members of its own, so only the base class's referenced
        /// objects are exported.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            var sellenorEntity = (TC.StatisticReport)entity;
            base.ExportReferencedObjects(ctx, sellenorEntity);

        }


        #endregion
        #region Class ReferenceObject


        /// <summary>
        /// Light form of a report used when another object refers to it. Besides the base data it
        /// holds only DisplayName.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                var sellenorEntity = (TC.StatisticReport)e;
                base.FillAutomatically(sellenorEntity);

                // DisplayName is copied with no ignore flag and no null check, so a null name on
                // the entity gives a null name here.
                this.DisplayName = sellenorEntity.DisplayName;
            }
        }



        #endregion

    }
}
