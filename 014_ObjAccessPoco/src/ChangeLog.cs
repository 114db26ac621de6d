using Newtonsoft.Json;

using System;
using System.Collections.Generic;

using MelvoRa.Gemini;

using objects = ObjAccess;

using ObjAccess;
using MelvoRa.Gemini.Poco;

namespace ObjAccess.Poco
{
    /// <summary>
    ///  Object access class for ChangeLog objects.
    /// </summary>
    public class ChangeLog : SellenorDBEntityObjAccess
    {
        // Properties

        #region Properties

        /// <summary>
        ///  The TenantIdentifier
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String TenantIdentifier;

        /// <summary>
        ///  The GeminiIdentifier
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String GeminiIdentifier;

        /// <summary>
        ///  The ContentType
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Int64? ContentType;

        /// <summary>
        ///  The Action
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Int64? Action;

        /// <summary>
        ///  The UserIdentifier
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String UserIdentifier;

        /// <summary>
        ///  The UserDisplayName
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String UserDisplayName;

        /// <summary>
        ///  The ModificationDate
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? ModificationDate;

        /// <summary>
        ///  The Changes
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String Changes;

        #endregion Properties

        #region Ctors

        /// <summary>
        ///  Default ctor.
        /// </summary>
        public ChangeLog() : base()
        {
            // GeminiIdentifier is never copied from the entity on fill unless a caller clears this
            // flag. On export it is still written back, because the Poco2Gemini flag stays false.
            GeminiIdentifier_Gemini2Poco_Ignore = true;
        }

        /// <summary>
        ///  Special ctor to transform from XML to JSON on import.
        /// </summary>
        /// <param name="convertXmlToJson"></param>
        public ChangeLog(MelvoRa.Gemini.Poco.PocoEntity.ChangeLogConversionFunctions convertXmlToJson) : this()
        {
            // This runs after the default ctor, so the GeminiIdentifier ignore flag is already
            // set. Leaving convertXmlToJson null is allowed; FillManually then leaves Changes
            // untouched.
            ConvertXmlToJson = convertXmlToJson;
        }

        #endregion Ctors

        #region Gemini Object References

        #region Fields

        #endregion Fields

        #region Properties

        /// <summary>
        /// This is null when the default ctor is used. FillManually treats null as "no conversion".
        /// </summary>
        internal PocoEntity.ChangeLogConversionFunctions ConvertXmlToJson { get; set; }

        #endregion Properties

        #endregion Object References

        #region FillAutomatically

        /// <summary>
        /// Changes is converted in place, so this relies on FillAutomatically having already copied
        /// ChangedObjectData into Changes. If Changes_Gemini2Poco_Ignore is set, the converter is
        /// applied to whatever Changes held before.
        /// </summary>
        protected override void FillManually(SellenorDBEntity e, bool noid)
        {
            var cl = (objects.ChangeLog)e;

            // The ContentType test reads the source entity, not this object's ContentType field.
            // So it still works when ContentType_Gemini2Poco_Ignore keeps that field from being
            // copied.
            if (cl.ContentType == 0L)
            {
                // Only entities whose ContentType is 0 have their Changes run through the
                // XML-to-JSON converter. If no conversion functions were supplied, or XmlToJson is
                // null, Changes is kept as it was. A null result from the converter also falls
                // back to the unconverted text.
                Changes = ConvertXmlToJson?.XmlToJson?.Invoke(Changes) ?? Changes;
            }
        }

        /// <summary>
        ///  Returns the complete change log in a list.
        /// </summary>
        /// <param name="changeLogs"></param>
        /// <param name="convert"></param>
        /// <returns></returns>
        public static List<ChangeLog> Import(IEnumerable<objects.ChangeLog> changeLogs, PocoEntity.ChangeLogConversionFunctions convert)
        {
            var results = new List<ChangeLog>();
            // A null source gives an empty list rather than an exception. The list allocated above
            // goes unused in that case.
            if (changeLogs == null) { return new List<ChangeLog>(); }
            foreach (var changeLog in changeLogs)
            {
                // Every record gets the same conversion functions instance. A new object per
                // record keeps ignore flags and field values from carrying over between records.
                var cl = new ChangeLog(convert);
                // The true argument is passed as noid to the fill methods.
                cl.Fill(changeLog, true);
                results.Add(cl);
            }
            return results;
        }

        /// <summary>
        /// This is function is added by GEMINI and filled in automatically.
        /// This function transfers the data from an ObjAccess.ChangeLog object to this object.
        /// </summary>
        /// <param name="e">an ObjAccess.ChangeLog object</param>
        /// <param name="noid">switch to indicate if the id is transferred or not</param>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            var x = (objects.ChangeLog)e;
            base.FillAutomatically(x, noid);

            if (TenantIdentifier_Gemini2Poco_Ignore == false)
            {
                TenantIdentifier = x.TenantIdentifier;
            }

            if (GeminiIdentifier_Gemini2Poco_Ignore == false)
            {
                GeminiIdentifier = x.GeminiIdentifier;
            }

            if (ContentType_Gemini2Poco_Ignore == false)
            {
                ContentType = x.ContentType;
            }

            if (Action_Gemini2Poco_Ignore == false)
            {
                Action = x.Action;
            }

            if (UserIdentifier_Gemini2Poco_Ignore == false)
            {
                UserIdentifier = x.UserIdentifier;
            }

            if (UserDisplayName_Gemini2Poco_Ignore == false)
            {
                UserDisplayName = x.UserDisplayName;
            }

            if (ModificationDate_Gemini2Poco_Ignore == false)
            {
                // ModificationDate passes through ConvertSellenorDateTime in both directions. A change
                // to one conversion needs a matching change to the other, or dates will not
                // round-trip.
                ModificationDate = PocoEntity.ConvertSellenorDateTime(x.ModificationDate);
            }

            if (Changes_Gemini2Poco_Ignore == false)
            {
                // The JSON field Changes maps to the entity's ChangedObjectData, not to a property
                // of the same name.
                Changes = x.ChangedObjectData;
            }
        }

        #endregion FillAutomatically

        #region ProtectAutomatically

        /// <summary>
        /// This protects all necessary properties of the object.
        /// </summary>
        /// <param name="dataProtector"></param>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
        }

        #endregion ProtectAutomatically

        #region UnprotectAutomatically

        /// <summary>
        /// This unprotects all necessary properties of the object.
        /// </summary>
        /// <param name="dataProtector"></param>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
        }

        #endregion UnprotectAutomatically

        #region Gemini2Poco

        #region Fields

        /// <summary>
        /// These flags are marked JsonIgnore so they never appear in the JSON data object. All
        /// default to false, meaning every field is copied unless a ctor or subclass sets a flag.
        /// </summary>
        [JsonIgnore]
        protected bool TenantIdentifier_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool GeminiIdentifier_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool ContentType_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Action_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool UserIdentifier_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool UserDisplayName_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool ModificationDate_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Changes_Gemini2Poco_Ignore { get; set; }

        #endregion Fields

        #region Methods

        /// <summary>
        ///  This method deactivates all properties that are mapped from Gemini to POCO.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            // After this call FillAutomatically copies nothing beyond what the base class fills.
            // Subclasses can then re-enable individual fields one by one.
            TenantIdentifier_Gemini2Poco_Ignore = true;
            GeminiIdentifier_Gemini2Poco_Ignore = true;
            ContentType_Gemini2Poco_Ignore = true;
            Action_Gemini2Poco_Ignore = true;
            UserIdentifier_Gemini2Poco_Ignore = true;
            UserDisplayName_Gemini2Poco_Ignore = true;
            ModificationDate_Gemini2Poco_Ignore = true;
            Changes_Gemini2Poco_Ignore = true;
        }

        #endregion Methods

        #endregion Gemini2Poco

        #region Poco2Gemini

        #region Fields

        [JsonIgnore]
        protected bool TenantIdentifier_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool GeminiIdentifier_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool ContentType_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Action_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool UserIdentifier_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool UserDisplayName_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool ModificationDate_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Changes_Poco2Gemini_Ignore { get; set; }

        #endregion Fields

        #region Methods

        /// <summary>
        ///  This method deactivates all properties that are mapped from POCO to Gemini.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            // After this call ExportToGeminiObject writes only what the base class exports.
            TenantIdentifier_Poco2Gemini_Ignore = true;
            GeminiIdentifier_Poco2Gemini_Ignore = true;
            ContentType_Poco2Gemini_Ignore = true;
            Action_Poco2Gemini_Ignore = true;
            UserIdentifier_Poco2Gemini_Ignore = true;
            UserDisplayName_Poco2Gemini_Ignore = true;
            ModificationDate_Poco2Gemini_Ignore = true;
            Changes_Poco2Gemini_Ignore = true;
        }

        #endregion Methods

        #endregion Poco2Gemini

        #region ExportToGemini

        /// <summary>
        /// This is function is added by GEMINI and filled in automatically.
        /// This function transfers the data from this object to an ObjAccess.ChangeLog object.
        /// </summary>
        /// <param name="entity">an ObjAccess.ChangeLog object</param>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            var x = (objects.ChangeLog)entity;
            base.ExportToGeminiObject(x);

            // Null or empty-valued POCO fields are skipped on export. So a partially filled object
            // only overwrites the entity fields it actually holds, and it can never clear an
            // existing value to null.
            if (TenantIdentifier_Poco2Gemini_Ignore == false && TenantIdentifier != null)
            {
                x.TenantIdentifier = TenantIdentifier;
            }

            if (GeminiIdentifier_Poco2Gemini_Ignore == false && GeminiIdentifier != null)
            {
                x.GeminiIdentifier = GeminiIdentifier;
            }

            // The entity ContentType and Action are set from .Value. On the entity side they are
            // non-nullable, so a missing value leaves the entity's current value in place.
            if (ContentType_Poco2Gemini_Ignore == false && ContentType.HasValue)
            {
                x.ContentType = ContentType.Value;
            }

            if (Action_Poco2Gemini_Ignore == false && Action.HasValue)
            {
                x.Action = Action.Value;
            }

            if (UserIdentifier_Poco2Gemini_Ignore == false && UserIdentifier != null)
            {
                x.UserIdentifier = UserIdentifier;
            }

            if (UserDisplayName_Poco2Gemini_Ignore == false && UserDisplayName != null)
            {
                x.UserDisplayName = UserDisplayName;
            }

            if (ModificationDate_Poco2Gemini_Ignore == false && ModificationDate != null)
            {
                x.ModificationDate = PocoEntity.ConvertSellenorDateTime(ModificationDate.Value);
            }

            if (Changes_Poco2Gemini_Ignore == false && Changes != null)
            {
                x.ChangedObjectData = Changes;
            }
        }

        #endregion ExportToGemini

        #region ReferenceObject

        public class ReferenceObject : SellenorDBEntityObjAccess.ReferenceObject
        {
            /// <summary>
            /// No ChangeLog-specific fields are filled here. The cast makes a wrong entity type
            /// fail with InvalidCastException.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                var x = (objects.ChangeLog)e;
                base.FillAutomatically(x);
            }
        }

        #endregion ReferenceObject

        #region Gemini Object References

        /// <summary>
        /// This function should be used to set the reference objects manually, f.sth is referenced more than once, or if it should not be transfered automatically.
        /// </summary>
        /// <param name="ctx">context to get the object from db, if neccessary</param>
        /// <param name="entity">The Gemini Object</param>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            // The cast throws InvalidCastException if the entity is not an ObjAccess.ChangeLog,
            // before the base export runs.
            var x = (objects.ChangeLog)entity;
            base.ExportReferencedObjects(ctx, x);
        }

        #endregion Gemini Object References

        #region Obsolete collections
        #endregion Obsolete collections
    }
}
