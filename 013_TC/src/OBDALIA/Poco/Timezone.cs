/*
 * Copies timezone data between a TC.Timezone entity and this JSON-serializable object, in both
 * directions. FillAutomatically reads each field from the entity, and ExportToGeminiObject writes
 * the set fields back; both pass the two offsets through ConvertSellenorDuration instead of
 * copying them raw. Each direction has its own protected per-field ignore flags, so a subclass can
 * skip fields one by one or all at once, but the flags only matter if set before the fill or
 * export runs. The nested ReferenceObject carries only DisplayName on top of its base fields.
 */
using TC;
namespace OBDALIA.Poco
{
    using TC.Poco;
    using System;
    using System.ComponentModel.DataAnnotations;
    using MelvoRa.Gemini;
    using MelvoRa.Gemini.Poco;
    using Newtonsoft.Json;

    /// <summary>
    /// Die Poco-Timezone repräsentativ
    /// </summary>
    public class Timezone : SellenorDBEntityTC
    {
         #region Nodes

        #endregion Nodes


        #region Child poco objects

        #endregion Child poco Objects


        #region Standard properties

        /// <summary>
        /// DisplayName Gemini-Value
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayName;

        /// <summary>
        /// StandardName Gemini-Value
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string StandardName;

        /// <summary>
        /// OffsetStandard Gemini-Value
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string OffsetStandard;

        /// <summary>
        /// DaylightName Gemini-Value
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DaylightName;

        /// <summary>
        /// OffsetDaylight Gemini-Value
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string OffsetDaylight;

        /// <summary>
        /// IsDaylightSaving Gemini-Value
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsDaylightSaving;


        #endregion Standard properties


        #region Gemini2Poco fill and protect procedures

        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            // Throws InvalidCastException if the entity is not a TC.Timezone.
            var referenceObject = (TC.Timezone)e;

            // The cast above runs first, so an entity of the wrong type fails before any field is
            // touched; the base fields are then filled before this class's own.
            base.FillAutomatically(referenceObject, noid);

            if (!DisplayName_Gemini2Poco_Ignore)
            {
                DisplayName = referenceObject.DisplayName;
            }

            if (!StandardName_Gemini2Poco_Ignore)
            {
                StandardName = referenceObject.StandardName;
            }

            if (!OffsetStandard_Gemini2Poco_Ignore)
            {
                // The offset is stored as the string that ConvertSellenorDuration returns, not as
                // the entity's value itself.
                OffsetStandard = PocoEntity.ConvertSellenorDuration(referenceObject.OffsetStandard);
            }

            if (!DaylightName_Gemini2Poco_Ignore)
            {
                DaylightName = referenceObject.DaylightName;
            }

            if (!OffsetDaylight_Gemini2Poco_Ignore)
            {
                OffsetDaylight = PocoEntity.ConvertSellenorDuration(referenceObject.OffsetDaylight);
            }

            if (!IsDaylightSaving_Gemini2Poco_Ignore)
            {
                // A skipped flag leaves IsDaylightSaving at its current value, which is null on a
                // fresh object, so Json.NET then omits it.
                IsDaylightSaving = referenceObject.IsDaylightSaving;
            }

        }


        /// <summary>
        /// None of this class's fields are protected, so both hooks are empty and only the base
        /// class's handling applies.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {

        }

        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {

        }

        #region Gemini2Poco-Ignores

        [JsonIgnore]
        protected bool DisplayName_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool StandardName_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool OffsetStandard_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool DaylightName_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool OffsetDaylight_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool IsDaylightSaving_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// After this call FillAutomatically still runs the base fill but leaves all six of this
        /// class's fields as they were.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            DisplayName_Gemini2Poco_Ignore = true;
            StandardName_Gemini2Poco_Ignore = true;
            OffsetStandard_Gemini2Poco_Ignore = true;
            DaylightName_Gemini2Poco_Ignore = true;
            OffsetDaylight_Gemini2Poco_Ignore = true;
            IsDaylightSaving_Gemini2Poco_Ignore = true;
        }

        #endregion Gemini2Poco-Ignores


        #endregion Gemini2Poco fill and protect procedures


        #region Poco2Gemini export procedures

        #region Poco2Gemini-Ignores

        [JsonIgnore]
        protected bool DisplayName_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool StandardName_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool OffsetStandard_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool DaylightName_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool OffsetDaylight_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool IsDaylightSaving_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// After this call ExportToGeminiObject still runs the base export but writes none of the
        /// six fields to the entity.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            DisplayName_Poco2Gemini_Ignore = true;
            StandardName_Poco2Gemini_Ignore = true;
            OffsetStandard_Poco2Gemini_Ignore = true;
            DaylightName_Poco2Gemini_Ignore = true;
            OffsetDaylight_Poco2Gemini_Ignore = true;
            IsDaylightSaving_Poco2Gemini_Ignore = true;
        }

        #endregion Poco2Gemini-Ignores

        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            // Throws InvalidCastException when the entity is not a TC.Timezone, before the base
            // export runs.
            var referenceObject = (TC.Timezone)entity;

            base.ExportToGeminiObject(referenceObject);

            // A null field is skipped rather than written, so export can set a value but never
            // clear one: with DisplayName null, the entity keeps its existing name.
            if (!DisplayName_Poco2Gemini_Ignore && DisplayName != null)
            {
                referenceObject.DisplayName = DisplayName;
            }

            if (!StandardName_Poco2Gemini_Ignore && StandardName != null)
            {
                referenceObject.StandardName = StandardName;
            }

            if (!OffsetStandard_Poco2Gemini_Ignore && OffsetStandard != null)
            {
                // The string offset goes back through a ConvertSellenorDuration overload that
                // takes the string form.
                referenceObject.OffsetStandard = ConvertSellenorDuration(OffsetStandard);
            }

            if (!DaylightName_Poco2Gemini_Ignore && DaylightName != null)
            {
                referenceObject.DaylightName = DaylightName;
            }

            if (!OffsetDaylight_Poco2Gemini_Ignore && OffsetDaylight != null)
            {
                referenceObject.OffsetDaylight = ConvertSellenorDuration(OffsetDaylight);
            }

            if (!IsDaylightSaving_Poco2Gemini_Ignore && IsDaylightSaving != null)
            {
                // The cast cannot fail here because the null check above has already passed.
                referenceObject.IsDaylightSaving = (Boolean)IsDaylightSaving;
            }

        }

        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            // Timezone adds no references of its own, so this only checks the type and forwards to
            // the base class.
            var referenceObject = (TC.Timezone)entity;

            base.ExportReferencedObjects(ctx, referenceObject);
        }

        #endregion Poco2Gemini export procedures


        /// <summary>
        /// Lighter form of a timezone for use where another object points at one; it keeps the base
        /// reference data plus the display name.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                var referenceObject = (TC.Timezone)e;

                base.FillAutomatically(referenceObject);

                // Unlike the outer fill, this copy has no ignore flag and always runs.
                DisplayName = referenceObject.DisplayName;

            }
        }
    }
}
