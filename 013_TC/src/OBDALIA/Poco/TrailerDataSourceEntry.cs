using TC;
namespace OBDALIA.Poco
{
    using TC.Poco;
    using MelvoRa.Gemini;
    using MelvoRa.Gemini.Poco;
    using Newtonsoft.Json;





    /// <summary>
    /// Transfer object for one user entry of a data source: a name and value pair tied to a user
    /// identifier, plus the data source key.
    /// </summary>
    public class TrailerDataSourceEntry : SellenorDBEntityTC
    {
        #region Property Mapping

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DataSourceKey;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string UserIdentifier;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Name;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Value;

        #endregion
        /// <summary>
        /// Column names that CanCreate requires to be set. DataSourceKey and UserIdentifier are not
        /// checked here.
        /// </summary>
        private static readonly string[] MANDATORY_MEMBERS = {
            TC.TrailerDataSourceEntry.MemberSchema.Name.ColumnName,
            TC.TrailerDataSourceEntry.MemberSchema.Value.ColumnName,};

        #region CONSTRUCTORS
        public TrailerDataSourceEntry() : base()
        {
            // DataSourceKey is neither filled from the record nor written back. Filling leaves it
            // out of the JSON, and an incoming value is dropped on export unless these flags are
            // cleared.
            DataSourceKey_Gemini2Poco_Ignore = true;
            DataSourceKey_Poco2Gemini_Ignore = true;
        }

        #region CanCreate

        /// <summary>
        /// Delegates to the base check with MANDATORY_MEMBERS; that check sets msg.
        /// </summary>
        public override bool CanCreate(out string msg)
        {
            return base.CheckMandatoryMembers(MANDATORY_MEMBERS, out msg);
        }

        #endregion

        #endregion

        #region AUTOFILL METHODS

        /// <summary>
        /// The base fields are filled first. Each own field is copied only while its Gemini2Poco
        /// ignore flag is false.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            TC.TrailerDataSourceEntry c = (TC.TrailerDataSourceEntry)e;
            base.FillAutomatically(c, noid);
            if (!this.DataSourceKey_Gemini2Poco_Ignore)
            {
                this.DataSourceKey = c.DataSourceKey;
            }

            if (!this.UserIdentifier_Gemini2Poco_Ignore)
            {
                this.UserIdentifier = c.UserIdentifier;
            }

            if (!this.Name_Gemini2Poco_Ignore)
            {
                this.Name = c.Name;
            }

            if (!this.Value_Gemini2Poco_Ignore)
            {
                this.Value = c.Value;
            }


        }

        #region PROTECTORS

        /// <summary>
        /// Nothing to protect or unprotect, because the entry has no nested members.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {


        }

        #endregion

        #region UNPROTECTORS

        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {


        }
        #endregion

        #endregion

        #region EXPORT METHODS

        #region IGNORE GEMINI 2 POCO

        /// <summary>
        /// Defines the ignoring status from Gemini 2 Poco conversion of properties
        /// </summary>
        [JsonIgnore]
        protected bool DataSourceKey_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Defines the ignoring status from Gemini 2 Poco conversion of properties
        /// </summary>
        [JsonIgnore]
        protected bool UserIdentifier_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Defines the ignoring status from Gemini 2 Poco conversion of properties
        /// </summary>
        [JsonIgnore]
        protected bool Name_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Defines the ignoring status from Gemini 2 Poco conversion of properties
        /// </summary>
        [JsonIgnore]
        protected bool Value_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Deactivates all Gemini 2 Poco properties, which means all
        /// properties are ignored!
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            this.DataSourceKey_Gemini2Poco_Ignore = true;
            this.UserIdentifier_Gemini2Poco_Ignore = true;
            this.Name_Gemini2Poco_Ignore = true;
            this.Value_Gemini2Poco_Ignore = true;
        }
        #endregion

        #region IGNORE POCO 2 GEMINI

        /// <summary>
        /// Defines the ignoring status from Poco 2 Gemini conversion of properties
        /// </summary>
        [JsonIgnore]
        protected bool DataSourceKey_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Defines the ignoring status from Poco 2 Gemini conversion of properties
        /// </summary>
        [JsonIgnore]
        protected bool UserIdentifier_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Defines the ignoring status from Poco 2 Gemini conversion of properties
        /// </summary>
        [JsonIgnore]
        protected bool Name_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Defines the ignoring status from Poco 2 Gemini conversion of properties
        /// </summary>
        [JsonIgnore]
        protected bool Value_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Deactivates all Poco 2 Gemini properties, which means all
        /// properties are ignored!
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            this.DataSourceKey_Poco2Gemini_Ignore = true;
            this.UserIdentifier_Poco2Gemini_Ignore = true;
            this.Name_Poco2Gemini_Ignore = true;
            this.Value_Poco2Gemini_Ignore = true;
        }
        #endregion


        #region Gemini Export
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            TC.TrailerDataSourceEntry nonGenericEntity = (TC.TrailerDataSourceEntry)entity;
            base.ExportToGeminiObject(nonGenericEntity);
            // Null fields are skipped rather than written, so a Name or Value missing from JSON
            // keeps the stored value.
            if (!this.DataSourceKey_Poco2Gemini_Ignore  && this.DataSourceKey != null)
            {
                nonGenericEntity.DataSourceKey = this.DataSourceKey;
            };
            if (!this.UserIdentifier_Poco2Gemini_Ignore  && this.UserIdentifier != null)
            {
                nonGenericEntity.UserIdentifier = this.UserIdentifier;
            };
            if (!this.Name_Poco2Gemini_Ignore  && this.Name != null)
            {
                nonGenericEntity.Name = this.Name;
            };
            if (!this.Value_Poco2Gemini_Ignore  && this.Value != null)
            {
                nonGenericEntity.Value = this.Value;
            };
        }

        /// <summary>
        /// The entry has no nested members, so only the base export runs.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TC.TrailerDataSourceEntry nonGenericEntity = (TC.TrailerDataSourceEntry)entity;
            base.ExportReferencedObjects(ctx, nonGenericEntity);
        }
        #endregion

        #endregion
        #region REFERENCE POCO

        /// <summary>
        /// The TrailerDataSourceEntry reference object implementation for quick reference, which will fill 
        /// the properties, that described through the MemberSchema.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// Reference objects carry only the base fields.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                TC.TrailerDataSourceEntry c = (TC.TrailerDataSourceEntry)e;
                base.FillAutomatically(c);
            }
            #region CONSTRUCTORS
            public ReferenceObject() : base() { }
            #endregion
        }

        #endregion
    }
}
