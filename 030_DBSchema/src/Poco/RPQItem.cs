/*
 * Holds a JSON-serialisable set of nullable fields that mirror several DBSchema entity types, and
 * copies values between that form and a typed DBSchema.RPQItem in both directions.
 * FillAutomatically reads from the entity and ExportToGeminiObject writes back. Each tests the
 * entity's runtime type against RPQTop10Virus, RPQuery, RPQThroughput, RPQBase, RPQAction and
 * RPQAnalyse to decide which fields apply. Two sets of per-field flags, one for each direction,
 * let a derived class turn single copies off. All flags default to false, so every copy runs
 * unless a flag is set, and a field whose source type does not match keeps the value it had.
 */
using System;
using Newtonsoft.Json;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
namespace DBSchema.Poco 
{
    /// <summary>
    /// Every field is nullable, so one instance can represent whichever subtype it was filled from.
    /// Fields that subtype lacks stay null and, through NullValueHandling.Ignore, are left out of
    /// the JSON.
    /// </summary>
    public class RPQItem : SellenorDBEntity
    {
        #region  Accessors
        /// <summary>
        /// NullValueHandling.Ignore drops the member from serialized JSON when it is null and skips
        /// null values when reading, so an unset field and an absent one look the same.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime? Moment;
        /// <summary>
        /// Count and VirusName are filled only from an RPQTop10Virus.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Int64? Count;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String VirusName;
        /// <summary>
        /// ActionType through ActionSize are filled only when the entity is an RPQuery, an RPQBase
        /// and an RPQAction at once, because those type tests are nested.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Int64? ActionType;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String ActionName;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Int64? ActionCount;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Int64? ActionSize;
        /// <summary>
        /// JobDuration and the four Analyse fields come from RPQAnalyse, under the same RPQuery and
        /// RPQBase nesting.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Double? JobDuration;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Int64? AnalyseType;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String AnalyseName;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Int64? AnalyseCount;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Int64? AnalyseCost;
        /// <summary>
        /// Time through NameServer need the entity to be an RPQuery and an RPQBase, whatever its
        /// further type.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime? Time;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Int64? JobCount;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String JobName;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Int64? JobType;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String NameServer;
        /// <summary>
        /// MailsIN and MailsOUT need only the RPQuery test.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Int64? MailsIN;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Int64? MailsOUT;
        /// <summary>
        /// Unlike the fields above, SeriesName is a property with no ignore flags, and neither
        /// FillAutomatically nor ExportToGeminiObject reads or writes it.
        /// </summary>
        [JsonProperty("SeriesName", NullValueHandling = NullValueHandling.Ignore)]
        public String SeriesName { get; set; }
        #endregion

        #region  Automatic copies (MelvoRa.Gemini<-->Poco)

        /// <summary>
        /// Fills this instance with values from an instance of MelvoRa.Gemini.SellenorDBEntity.
        /// </summary>
        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
            // The hard cast throws InvalidCastException for any entity that is not a
            // DBSchema.RPQItem, before base fields are filled. The as-tests below then choose
            // which subtype sections run.
            var entity = (DBSchema.RPQItem)e;
            // Base fields are filled first, with the noid flag passed through unchanged.
            base.FillAutomatically(entity, noid);
            {
                // Each section is its own block, so the same local name can be reused. A failed
                // as-test yields null and skips the section without touching its fields.
                var partclass = entity as DBSchema.RPQTop10Virus;
                if(partclass != null)
                {
                    // This direction has no null check, so the entity's value is always taken
                    // unless the flag is set. The explicit Int64 cast converts it for the nullable
                    // field.
                    if(!Count_Gemini2Poco_Ignore)
                        Count = (Int64)partclass.Count;
                    if(!VirusName_Gemini2Poco_Ignore)
                        VirusName = partclass.VirusName;
                }
            }
            {
                var partclass = entity as DBSchema.RPQuery;
                if(partclass != null)
                {
                    {
                        // Example: for an RPQThroughput that is also an RPQuery but not an
                        // RPQBase, only Moment, MailsIN and MailsOUT are set. Count and the
                        // Action, Analyse and Job fields keep their earlier values, which are null
                        // on a new instance.
                        var partclass_partclass = entity as DBSchema.RPQThroughput;
                        if(partclass_partclass != null)
                        {
                            // ConvertSellenorDateTime turns the entity's date value into a
                            // DateTime, which is then wrapped in a nullable for the field.
                            if(!Moment_Gemini2Poco_Ignore)
                                Moment = (System.DateTime?) PocoEntity.ConvertSellenorDateTime(partclass_partclass.Moment);
                        }
                    }
                    {
                        // RPQAction and RPQAnalyse are checked independently of each other, so an
                        // entity matching both fills both groups.
                        var partclass_partclass = entity as DBSchema.RPQBase;
                        if(partclass_partclass != null)
                        {
                            {
                                var partclass_partclass_partclass = entity as DBSchema.RPQAction;
                                if(partclass_partclass_partclass != null)
                                {
                                    if(!ActionType_Gemini2Poco_Ignore)
                                        ActionType = (Int64)partclass_partclass_partclass.ActionType;
                                    if(!ActionName_Gemini2Poco_Ignore)
                                        ActionName = partclass_partclass_partclass.ActionName;
                                    if(!ActionCount_Gemini2Poco_Ignore)
                                        ActionCount = (Int64)partclass_partclass_partclass.ActionCount;
                                    if(!ActionSize_Gemini2Poco_Ignore)
                                        ActionSize = (Int64)partclass_partclass_partclass.ActionSize;
                                }
                            }
                            {
                                var partclass_partclass_partclass = entity as DBSchema.RPQAnalyse;
                                if(partclass_partclass_partclass != null)
                                {
                                    if(!JobDuration_Gemini2Poco_Ignore)
                                        JobDuration = (Double)partclass_partclass_partclass.JobDuration;
                                    if(!AnalyseType_Gemini2Poco_Ignore)
                                        AnalyseType = (Int64)partclass_partclass_partclass.AnalyseType;
                                    if(!AnalyseName_Gemini2Poco_Ignore)
                                        AnalyseName = partclass_partclass_partclass.AnalyseName;
                                    if(!AnalyseCount_Gemini2Poco_Ignore)
                                        AnalyseCount = (Int64)partclass_partclass_partclass.AnalyseCount;
                                    if(!AnalyseCost_Gemini2Poco_Ignore)
                                        AnalyseCost = (Int64)partclass_partclass_partclass.AnalyseCost;
                                }
                            }
                            // The shared RPQBase fields are copied after the subtype groups. The
                            // order has no effect, because no field is written twice.
                            if(!Time_Gemini2Poco_Ignore)
                                Time = (System.DateTime?) PocoEntity.ConvertSellenorDateTime(partclass_partclass.Time);
                            if(!JobCount_Gemini2Poco_Ignore)
                                JobCount = (Int64)partclass_partclass.JobCount;
                            if(!JobName_Gemini2Poco_Ignore)
                                JobName = partclass_partclass.JobName;
                            if(!JobType_Gemini2Poco_Ignore)
                                JobType = (Int64)partclass_partclass.JobType;
                            if(!NameServer_Gemini2Poco_Ignore)
                                NameServer = partclass_partclass.NameServer;
                        }
                    }
                    // The mail counters sit outside the RPQBase block, so any RPQuery supplies
                    // them.
                    if(!MailsIN_Gemini2Poco_Ignore)
                        MailsIN = (Int64)partclass.MailsIN;
                    if(!MailsOUT_Gemini2Poco_Ignore)
                        MailsOUT = (Int64)partclass.MailsOUT;
                }
            }
        }
        /// <summary>
        /// Empty override: none of this class's fields are passed to the data protector.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
        }

        /// <summary>
        /// Like ProtectAutomatically, this leaves every field as it is.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
        }

        #region  Ignores
        // Used to deactivate given properties. Activation has to be done in constructors.
        [JsonIgnore]
        protected bool Moment_Gemini2Poco_Ignore {get; set; } 
        /// <summary>
        /// Each flag is an auto-property that defaults to false. Setting it to true makes
        /// FillAutomatically leave that one field unchanged. JsonIgnore keeps the flags out of
        /// serialized output.
        /// </summary>
        [JsonIgnore]
        protected bool Count_Gemini2Poco_Ignore {get; set; } 
        [JsonIgnore]
        protected bool VirusName_Gemini2Poco_Ignore {get; set; } 
        [JsonIgnore]
        protected bool ActionType_Gemini2Poco_Ignore {get; set; } 
        [JsonIgnore]
        protected bool ActionName_Gemini2Poco_Ignore {get; set; } 
        [JsonIgnore]
        protected bool ActionCount_Gemini2Poco_Ignore {get; set; } 
        [JsonIgnore]
        protected bool ActionSize_Gemini2Poco_Ignore {get; set; } 
        [JsonIgnore]
        protected bool JobDuration_Gemini2Poco_Ignore {get; set; } 
        [JsonIgnore]
        protected bool AnalyseType_Gemini2Poco_Ignore {get; set; } 
        [JsonIgnore]
        protected bool AnalyseName_Gemini2Poco_Ignore {get; set; } 
        [JsonIgnore]
        protected bool AnalyseCount_Gemini2Poco_Ignore {get; set; } 
        [JsonIgnore]
        protected bool AnalyseCost_Gemini2Poco_Ignore {get; set; } 
        [JsonIgnore]
        protected bool Time_Gemini2Poco_Ignore {get; set; } 
        [JsonIgnore]
        protected bool JobCount_Gemini2Poco_Ignore {get; set; } 
        [JsonIgnore]
        protected bool JobName_Gemini2Poco_Ignore {get; set; } 
        [JsonIgnore]
        protected bool JobType_Gemini2Poco_Ignore {get; set; } 
        [JsonIgnore]
        protected bool NameServer_Gemini2Poco_Ignore {get; set; } 
        [JsonIgnore]
        protected bool MailsIN_Gemini2Poco_Ignore {get; set; } 
        [JsonIgnore]
        protected bool MailsOUT_Gemini2Poco_Ignore {get; set; } 
        /// <summary>
        /// Deactivates all automatic copies betweeen MelvoRa.Gemini and Poco.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            // Sets every Gemini2Poco flag, so a later FillAutomatically copies nothing at this
            // level, though base.FillAutomatically still runs. Single flags can be cleared again
            // afterwards to re-enable chosen fields.
            Moment_Gemini2Poco_Ignore = true;
            Count_Gemini2Poco_Ignore = true;
            VirusName_Gemini2Poco_Ignore = true;
            ActionType_Gemini2Poco_Ignore = true;
            ActionName_Gemini2Poco_Ignore = true;
            ActionCount_Gemini2Poco_Ignore = true;
            ActionSize_Gemini2Poco_Ignore = true;
            JobDuration_Gemini2Poco_Ignore = true;
            AnalyseType_Gemini2Poco_Ignore = true;
            AnalyseName_Gemini2Poco_Ignore = true;
            AnalyseCount_Gemini2Poco_Ignore = true;
            AnalyseCost_Gemini2Poco_Ignore = true;
            Time_Gemini2Poco_Ignore = true;
            JobCount_Gemini2Poco_Ignore = true;
            JobName_Gemini2Poco_Ignore = true;
            JobType_Gemini2Poco_Ignore = true;
            NameServer_Gemini2Poco_Ignore = true;
            MailsIN_Gemini2Poco_Ignore = true;
            MailsOUT_Gemini2Poco_Ignore = true;
        }
        // Used to deactivate given properties. Activation has to be done in constructors.
        [JsonIgnore]
        protected bool Moment_Poco2Gemini_Ignore {get; set; } 
        /// <summary>
        /// The Poco2Gemini flags guard ExportToGeminiObject in the same way and are independent of
        /// the Gemini2Poco set. A field can therefore be read in but never written back, or the
        /// reverse.
        /// </summary>
        [JsonIgnore]
        protected bool Count_Poco2Gemini_Ignore {get; set; } 
        [JsonIgnore]
        protected bool VirusName_Poco2Gemini_Ignore {get; set; } 
        [JsonIgnore]
        protected bool ActionType_Poco2Gemini_Ignore {get; set; } 
        [JsonIgnore]
        protected bool ActionName_Poco2Gemini_Ignore {get; set; } 
        [JsonIgnore]
        protected bool ActionCount_Poco2Gemini_Ignore {get; set; } 
        [JsonIgnore]
        protected bool ActionSize_Poco2Gemini_Ignore {get; set; } 
        [JsonIgnore]
        protected bool JobDuration_Poco2Gemini_Ignore {get; set; } 
        [JsonIgnore]
        protected bool AnalyseType_Poco2Gemini_Ignore {get; set; } 
        [JsonIgnore]
        protected bool AnalyseName_Poco2Gemini_Ignore {get; set; } 
        [JsonIgnore]
        protected bool AnalyseCount_Poco2Gemini_Ignore {get; set; } 
        [JsonIgnore]
        protected bool AnalyseCost_Poco2Gemini_Ignore {get; set; } 
        [JsonIgnore]
        protected bool Time_Poco2Gemini_Ignore {get; set; } 
        [JsonIgnore]
        protected bool JobCount_Poco2Gemini_Ignore {get; set; } 
        [JsonIgnore]
        protected bool JobName_Poco2Gemini_Ignore {get; set; } 
        [JsonIgnore]
        protected bool JobType_Poco2Gemini_Ignore {get; set; } 
        [JsonIgnore]
        protected bool NameServer_Poco2Gemini_Ignore {get; set; } 
        [JsonIgnore]
        protected bool MailsIN_Poco2Gemini_Ignore {get; set; } 
        [JsonIgnore]
        protected bool MailsOUT_Poco2Gemini_Ignore {get; set; } 
        /// <summary>
        /// Deactivates all automatic copies betweeen Poco and MelvoRa.Gemini.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            // After this call ExportToGeminiObject writes none of these fields, though
            // base.ExportToGeminiObject is still called.
            Moment_Poco2Gemini_Ignore = true;
            Count_Poco2Gemini_Ignore = true;
            VirusName_Poco2Gemini_Ignore = true;
            ActionType_Poco2Gemini_Ignore = true;
            ActionName_Poco2Gemini_Ignore = true;
            ActionCount_Poco2Gemini_Ignore = true;
            ActionSize_Poco2Gemini_Ignore = true;
            JobDuration_Poco2Gemini_Ignore = true;
            AnalyseType_Poco2Gemini_Ignore = true;
            AnalyseName_Poco2Gemini_Ignore = true;
            AnalyseCount_Poco2Gemini_Ignore = true;
            AnalyseCost_Poco2Gemini_Ignore = true;
            Time_Poco2Gemini_Ignore = true;
            JobCount_Poco2Gemini_Ignore = true;
            JobName_Poco2Gemini_Ignore = true;
            JobType_Poco2Gemini_Ignore = true;
            NameServer_Poco2Gemini_Ignore = true;
            MailsIN_Poco2Gemini_Ignore = true;
            MailsOUT_Poco2Gemini_Ignore = true;
        }
        #endregion
        /// <summary>
        /// Transfers all values from this instance into MelvoRa.Gemini instance entity. Called for each update of the database entity.
        /// </summary>
        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
        {
            // Same hard cast as in FillAutomatically: an entity that is not an RPQItem throws
            // before anything is written.
            var partclass = (DBSchema.RPQItem)entity;
            // Base values go out first, and the subtype sections then write onto the same entity.
            base.ExportToGeminiObject(partclass);
            {
                var partclass_partclass = entity as DBSchema.RPQTop10Virus;
                if(partclass_partclass != null)
                {
                    // Each write needs both a cleared flag and a non-null value, so a null field
                    // means keep the entity's value rather than clear it. Example: with Count = 5
                    // and VirusName = null, only Count is written and the entity keeps its old
                    // VirusName.
                    if(!Count_Poco2Gemini_Ignore && Count != null)
                        partclass_partclass.Count = (Int64)Count;
                    if(!VirusName_Poco2Gemini_Ignore && VirusName != null)
                        partclass_partclass.VirusName = VirusName;
                }
            }
            {
                // The nesting matches FillAutomatically, so a field filled from a given subtype is
                // written back to that same subtype.
                var partclass_partclass = entity as DBSchema.RPQuery;
                if(partclass_partclass != null)
                {
                    {
                        var partclass_partclass_partclass = entity as DBSchema.RPQThroughput;
                        if(partclass_partclass_partclass != null)
                        {
                            // The nullable value is converted back to SellenorDateTime only when
                            // present; null leaves the stored Moment as it is.
                            if(!Moment_Poco2Gemini_Ignore && Moment != null)
                                partclass_partclass_partclass.Moment = PocoEntity.ConvertSellenorDateTime((System.DateTime)Moment);
                        }
                    }
                    {
                        var partclass_partclass_partclass = entity as DBSchema.RPQBase;
                        if(partclass_partclass_partclass != null)
                        {
                            {
                                var partclass_partclass_partclass_partclass = entity as DBSchema.RPQAction;
                                if(partclass_partclass_partclass_partclass != null)
                                {
                                    // The null check comes first because explicitly casting a null
                                    // Int64? would throw InvalidOperationException.
                                    if(!ActionType_Poco2Gemini_Ignore && ActionType != null)
                                        partclass_partclass_partclass_partclass.ActionType = (Int64)ActionType;
                                    if(!ActionName_Poco2Gemini_Ignore && ActionName != null)
                                        partclass_partclass_partclass_partclass.ActionName = ActionName;
                                    if(!ActionCount_Poco2Gemini_Ignore && ActionCount != null)
                                        partclass_partclass_partclass_partclass.ActionCount = (Int64)ActionCount;
                                    if(!ActionSize_Poco2Gemini_Ignore && ActionSize != null)
                                        partclass_partclass_partclass_partclass.ActionSize = (Int64)ActionSize;
                                }
                            }
                            {
                                var partclass_partclass_partclass_partclass = entity as DBSchema.RPQAnalyse;
                                if(partclass_partclass_partclass_partclass != null)
                                {
                                    if(!JobDuration_Poco2Gemini_Ignore && JobDuration != null)
                                        partclass_partclass_partclass_partclass.JobDuration = (Double)JobDuration;
                                    if(!AnalyseType_Poco2Gemini_Ignore && AnalyseType != null)
                                        partclass_partclass_partclass_partclass.AnalyseType = (Int64)AnalyseType;
                                    if(!AnalyseName_Poco2Gemini_Ignore && AnalyseName != null)
                                        partclass_partclass_partclass_partclass.AnalyseName = AnalyseName;
                                    if(!AnalyseCount_Poco2Gemini_Ignore && AnalyseCount != null)
                                        partclass_partclass_partclass_partclass.AnalyseCount = (Int64)AnalyseCount;
                                    if(!AnalyseCost_Poco2Gemini_Ignore && AnalyseCost != null)
                                        partclass_partclass_partclass_partclass.AnalyseCost = (Int64)AnalyseCost;
                                }
                            }
                            // Time gets the same null-guarded conversion back to the entity's date
                            // type as Moment.
                            if(!Time_Poco2Gemini_Ignore && Time != null)
                                partclass_partclass_partclass.Time = PocoEntity.ConvertSellenorDateTime((System.DateTime)Time);
                            if(!JobCount_Poco2Gemini_Ignore && JobCount != null)
                                partclass_partclass_partclass.JobCount = (Int64)JobCount;
                            if(!JobName_Poco2Gemini_Ignore && JobName != null)
                                partclass_partclass_partclass.JobName = JobName;
                            if(!JobType_Poco2Gemini_Ignore && JobType != null)
                                partclass_partclass_partclass.JobType = (Int64)JobType;
                            if(!NameServer_Poco2Gemini_Ignore && NameServer != null)
                                partclass_partclass_partclass.NameServer = NameServer;
                        }
                    }
                    // MailsIN and MailsOUT are written for any RPQuery, independent of the RPQBase
                    // block.
                    if(!MailsIN_Poco2Gemini_Ignore && MailsIN != null)
                        partclass_partclass.MailsIN = (Int64)MailsIN;
                    if(!MailsOUT_Poco2Gemini_Ignore && MailsOUT != null)
                        partclass_partclass.MailsOUT = (Int64)MailsOUT;
                }
            }
        }
        /// <summary>
        /// Transfers the referenced objects of this instance into MelvoRa.Gemini instance entity.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
        {
            // Only the cast and the base call run here. The cast throws for an entity that is not
            // an RPQItem, and this class adds no referenced objects of its own.
            var partclass = (DBSchema.RPQItem)entity;
            base.ExportReferencedObjects(ctx, entity);
        }
        #endregion

        #region Referenceobjects

        /// <summary>
        /// Anchor for loading a database enity as reference object.
        /// 
        /// Instantiate this anchor, if you need a pointer to a database entity.
        /// </summary>
        public new class ReferenceObject : SellenorDBEntity.ReferenceObject
        {
            /// <summary>
            /// Fills this instance with values from an instance of MelvoRa.Gemini.SellenorDBEntity.
            /// </summary>
            protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
            {
                // This nested ReferenceObject hides the base one with new. Its fill casts to
                // RPQItem, which throws for other types, and takes all values from the base
                // implementation.
                var entity = (DBSchema.RPQItem)e;
                base.FillAutomatically(entity);
            }
        }
        #endregion
    }
}
