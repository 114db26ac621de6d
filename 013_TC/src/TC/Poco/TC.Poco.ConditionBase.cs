/*
 * Carries the data of any concrete condition type between the stored TC condition entities and
 * JSON, using one flat set of nullable fields that all condition types share. FillAutomatically
 * reads an entity into the object. It tests the entity against each condition subtype in turn and
 * copies only the fields that subtype has. ExportToGeminiObject writes the scalar fields back, and
 * ExportReferencedObjects writes the linked objects and child conditions. Linked members in both
 * directions are steered by the ImportReferenceHandling and ExportReferenceHandling dictionaries:
 * a missing key skips the member, a null value selects a reference object, and a non-null value
 * selects an embedded full copy. ProtectAutomatically and UnprotectAutomatically follow the same
 * dictionaries to pass embedded copies to the data protector.
 */
using System;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using System.Collections.Generic;  // needed for Lists

namespace TC.Poco
{
    using OBDALIA.Poco;
    /// <summary>
    /// auto-generated class to exchange TC.ConditionBase instances
    /// </summary>
    public class ConditionBase : SellenorDBEntityTC
    {
        #region Properties

        /// <summary>
        /// Shared by CndVariable, CndTag, CndRawTag, CndHeader, CndHasVariable, CndHasTag,
        /// CndHasRawTag, CndHasHeader and CndADField. FillAutomatically copies it from whichever of
        /// these the entity is. A null value keeps it out of the JSON.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Name;

        /// <summary>
        /// Holds the string value of CndVariable, CndTag, CndSubject, CndRawTag, CndOrigStringRec,
        /// CndOrigStringSnd, CndHeader, CndCommand and CndADField. The CndPriority value goes to
        /// the separate Value_enu field instead.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Value_wstr;

        /// <summary>
        /// The entity's operator is cast to long? when read, so Newtonsoft writes it as a JSON
        /// number. It is used by CndVariable, CndTag, CndOrigStringRec, CndOrigStringSnd,
        /// CndLogical, CndHeader and CndADField.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? Operator;

        /// <summary>
        /// Only CndUserlist fills or reads this field, as a number cast from the entity's ListType.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? ListType;

        /// <summary>
        /// Only CndTimeframe uses this field.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ActiveTimes;

        /// <summary>
        /// Only CndRandom uses this field. It holds a number cast from the entity's Percentage, and
        /// this class applies no range check in either direction.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? Percentage;

        /// <summary>
        /// Only CndQuarantineMail uses this flag value.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? QuarantineMailActionFlag;

        /// <summary>
        /// a "special" object reference; means you get EITHER
        /// - the full object (a copy), WITH an ID, if hasID == true
        /// - the full object (a copy), WITHOUT an ID, if hasID == false
        /// - a reference object which allows to set a reference to the object, provided we are creating a new one
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public LocationBase Location;
        /// <summary>
        /// Filled instead of Location when the import options for the location key are null.
        /// ExportReferencedObjects uses it only when the export options for that key are null. Only
        /// CndQuarantineMail uses either field.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public LocationBase.ReferenceObject Location_Ref;

        /// <summary>
        /// The CndPriority value stored as a number. It is kept apart from Value_wstr, which only
        /// ever holds string values.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? Value_enu;

        /// <summary>
        /// Used by CndOrigStringRec and, among the CndADField types, only by CndADFieldRecipient.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? Split;

        /// <summary>
        /// a "special" object reference; means you get EITHER
        /// - the full object (a copy), WITH an ID, if hasID == true
        /// - the full object (a copy), WITHOUT an ID, if hasID == false
        /// - a reference object which allows to set a reference to the object, provided we are creating a new one
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public JobBase Job;
        /// <summary>
        /// Job and Job_Ref are shared by CndLogical and CndJobExecuted, and each fills them under
        /// its own member schema key. The _Ref form is used when the matching import or export
        /// options are null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public JobBase.ReferenceObject Job_Ref;

        /// <summary>
        /// a "special" object reference; means you get EITHER
        /// - the full object (a copy), WITH an ID, if hasID == true
        /// - the full object (a copy), WITHOUT an ID, if hasID == false
        /// - a reference object which allows to set a reference to the object, provided we are creating a new one
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public GlobalRule GlobalRule;
        /// <summary>
        /// Only CndLogical fills GlobalRule. CndGlobalRule uses the separate Rule field for its own
        /// rule link.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public GlobalRule.ReferenceObject GlobalRule_Ref;

        /// <summary>
        /// a list type object reference; means you get ONE OF
        /// - a list of the full objects (a copy), either WITH or WITHOUT an ID (see importId/hasId), or
        /// - a list of reference objects which allows to set a reference to the objects, provided we are creating the new owning object
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<ConditionBase> Conditions;
        /// <summary>
        /// Filled only for a CndLogical entity that has at least one child. With no children, both
        /// this list and Conditions stay null and are left out of the JSON.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<ConditionBase.ReferenceObject> Conditions_Ref;
        /// <summary>
        /// Used by CndHeader and CndHasHeader, always together with NameIsRegex.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? IncludeParts;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? NameIsRegex;

        /// <summary>
        /// a "special" object reference; means you get EITHER
        /// - the full object (a copy), WITH an ID, if hasID == true
        /// - the full object (a copy), WITHOUT an ID, if hasID == false
        /// - a reference object which allows to set a reference to the object, provided we are creating a new one
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public GlobalRule Rule;
        /// <summary>
        /// Rule and Rule_Ref belong only to CndGlobalRule, under CndGlobalRule.MemberSchema.Rule.
        /// They are separate from GlobalRule and GlobalRule_Ref, which CndLogical uses.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public GlobalRule.ReferenceObject Rule_Ref;

        /// <summary>
        /// Only CndDateSentBefore uses this field. SentAfter is the matching field for
        /// CndDateSentAfter.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? SentBefore;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? SentAfter;

        /// <summary>
        /// Only CndCommand uses this field.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? KeepIfNoExec;

        /// <summary>
        /// Unlike the other scalars, Invert is read and written for every condition whatever its
        /// subtype, because it is accessed directly on TC.ConditionBase.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? Invert;


        /// <summary>
        /// a "special" object reference; means you get EITHER
        /// - the full object (a copy), WITH an ID, if hasID == true
        /// - the full object (a copy), WITHOUT an ID, if hasID == false
        /// - a reference object which allows to set a reference to the object, provided we are creating a new one
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ConditionBase ParentCondition;
        /// <summary>
        /// The parent link is read from the entity's ParentCondition, which is typed TC.CndLogical,
        /// and it applies to every condition type. No handling key is registered for it by default.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ConditionBase.ReferenceObject ParentCondition_Ref;

        #endregion Properties

        #region Constructor

        /// <summary>
        /// auto-generated constructor setting the default reference handling
        /// </summary>
        public ConditionBase()
        {
            // set default options for creating referenced objects/filling this class
            this.ImportReferenceHandling[TC.CndLogical.MemberSchema.Conditions] = new ImportInfo();
            // Only the Conditions key gets defaults. The non-null ImportInfo makes
            // FillAutomatically embed full child copies, and this ExportInfo makes
            // ExportReferencedObjects send them through SetMultiObject. Every other linked member
            // has no key and is skipped in both directions until a caller adds one.
            this.ExportReferenceHandling[TC.CndLogical.MemberSchema.Conditions] = new ExportInfo { CreateMissing = true, DeleteUnused = true, ExportData = true };

        }

        #endregion Constructor

        /// <summary>
        /// No condition-specific check is made here: creation is always allowed and the message is
        /// left null.
        /// </summary>
        public override bool CanCreate(out string msg)
        {
            msg = null;
            return true;
        }

        /// <summary>
        /// Copies the entity's fields into this object. The checks below are independent ifs, not
        /// else-ifs. An entity that matches several of the tested types is filled by each matching
        /// block in order, and a later block overwrites any Name, Value_wstr or Operator set by an
        /// earlier one. Fields that the entity's type does not have keep their current values.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            TC.ConditionBase castedEnitity;
            // This cast throws InvalidCastException for an entity that is not a TC.ConditionBase,
            // before anything is copied.
            castedEnitity = (TC.ConditionBase)e;

            // The base fill runs first, so base fields are set even for an entity that matches
            // none of the subtype checks.
            base.FillAutomatically(castedEnitity, noid);

            // When an _Gemini2Poco_Ignore flag is set, the field it names is left as it is. All
            // flags start false, so by default every field the subtype has is copied.
            if (castedEnitity is CndVariable)
            {
                TC.CndVariable var = castedEnitity as CndVariable;
                // A CndVariable copies its name, string value and operator. Other fields are left
                // untouched.
                if (!this.Name_Gemini2Poco_Ignore) { this.Name = var.Name; }
                if (!this.Value_wstr_Gemini2Poco_Ignore) { this.Value_wstr = var.Value; }
                if (!this.Operator_Gemini2Poco_Ignore) { this.Operator = (long?)var.Operator; }
            }
            if (castedEnitity is CndUserlist)
            {
                CndUserlist ctu = castedEnitity as CndUserlist;
                // The list type is stored as its numeric value.
                if (!this.ListType_Gemini2Poco_Ignore) { this.ListType = (long?)ctu.ListType; }
            }
            if (castedEnitity is CndTimeframe)
            {
                CndTimeframe ctf = castedEnitity as CndTimeframe;
                // The JSON form of ActiveTimes is whatever ConvertSellenorTimer produces. On export the
                // string is read back with the same helper, so a client must send it in that form.
                if (!this.ActiveTimes_Gemini2Poco_Ignore) { this.ActiveTimes = PocoEntity.ConvertSellenorTimer(ctf.ActiveTimes); }
            }

            if (castedEnitity is CndTag)
            {
                TC.CndTag tag = castedEnitity as CndTag;
                if (!this.Name_Gemini2Poco_Ignore) { this.Name = tag.Name; }
                if (!this.Value_wstr_Gemini2Poco_Ignore) { this.Value_wstr = tag.Value; }
                if (!this.Operator_Gemini2Poco_Ignore) { this.Operator = (long?)tag.Operator; }
            }

            // CndSubject only has a string value, so Value_wstr is the only field filled for it.
            if (castedEnitity is CndSubject)
            {
                CndSubject ctu = castedEnitity as CndSubject;
                if (!this.Value_wstr_Gemini2Poco_Ignore) { this.Value_wstr = ctu.Value; }
            }
            if (castedEnitity is CndRawTag)
            {
                CndRawTag ctu = castedEnitity as CndRawTag;
                // CndRawTag has no operator, so Operator is not touched for it.
                if (!this.Name_Gemini2Poco_Ignore) { this.Name = ctu.Name; }
                if (!this.Value_wstr_Gemini2Poco_Ignore) { this.Value_wstr = ctu.Value; }
            }
            if (castedEnitity is CndRandom)
            {
                CndRandom ctu = castedEnitity as CndRandom;
                // No range is enforced here; the number is copied as it comes.
                if (!this.Percentage_Gemini2Poco_Ignore) { this.Percentage = (long?)ctu.Percentage; }
            }
            if (castedEnitity is CndQuarantineMail)
            {
                TC.CndQuarantineMail qm = castedEnitity as CndQuarantineMail;
                if (!this.QuarantineMailActionFlag_Gemini2Poco_Ignore) { this.QuarantineMailActionFlag = (long?)qm.QuarantineMailActionFlag; }

                // Location is filled only if the caller has put the location key into
                // ImportReferenceHandling; the constructor does not, so by default it is skipped.
                // A null location on the entity leaves both Location and Location_Ref untouched.
                if (this.ImportReferenceHandling.ContainsKey(TC.CndQuarantineMail.MemberSchema.Location))
                {
                    // we have to set this importer!
                    // if this instance "borrowed" one of it's members: now create a new instance of the same class:
                    // this might have side effects, yet are considered "okay"

                    if (qm.Location != null)
                    {
                        TC.LocationBase c = qm.Location;

                        ImportInfo importOptions = this.ImportReferenceHandling[TC.CndQuarantineMail.MemberSchema.Location];

                        // A null ImportInfo selects the reference form: only a ReferenceObject
                        // filled from the entity is kept, not the location's data.
                        if (importOptions == null)
                        {
                            this.Location_Ref = new LocationBase.ReferenceObject();
                            this.Location_Ref.Fill(c);
                        }
                        else
                        {

                            // A non-null ImportInfo selects a full embedded copy. noid and the
                            // options are passed on, so the copy follows the same ID rule as this
                            // object.
                            this.Location = new LocationBase();
                            this.Location.FillEmbedded(c, noid, importOptions);
                        }
                    }
                }
            }
            if (castedEnitity is CndPriority)
            {
                CndPriority ctu = castedEnitity as CndPriority;
                // The priority goes to Value_enu as a number, not to Value_wstr.
                if (!this.Value_enu_Gemini2Poco_Ignore) { this.Value_enu = (long?)ctu.Value; }
            }
            if (castedEnitity is CndOrigStringRec)
            {
                CndOrigStringRec ctu = castedEnitity as CndOrigStringRec;
                if (!this.Value_wstr_Gemini2Poco_Ignore) { this.Value_wstr = ctu.Value; }
                if (!this.Operator_Gemini2Poco_Ignore) { this.Operator = (long?)ctu.Operator; }
                if (!this.Split_Gemini2Poco_Ignore) { this.Split = ctu.Split; }
            }
            if (castedEnitity is CndOrigStringSnd)
            {
                CndOrigStringSnd ctu = castedEnitity as CndOrigStringSnd;
                if (!this.Value_wstr_Gemini2Poco_Ignore) { this.Value_wstr = ctu.Value; }
                if (!this.Operator_Gemini2Poco_Ignore) { this.Operator = (long?)ctu.Operator; }
            }
            // CndLogical carries an operator plus three links: Job, GlobalRule and its child
            // Conditions. Each link is handled with the same key-then-options pattern used for
            // Location.
            if (castedEnitity is CndLogical)
            {
                CndLogical ctu = castedEnitity as CndLogical;
                if (!this.Operator_Gemini2Poco_Ignore) { this.Operator = (long?)ctu.Operator; }

                if (this.ImportReferenceHandling.ContainsKey(TC.CndLogical.MemberSchema.Job))
                {
                    // we have to set this importer!
                    // if this instance "borrowed" one of it's members: now create a new instance of the same class:
                    // this might have side effects, yet are considered "okay"

                    if (ctu.Job != null)
                    {
                        TC.JobBase c = ctu.Job;

                        ImportInfo importOptions = this.ImportReferenceHandling[TC.CndLogical.MemberSchema.Job];

                        if (importOptions == null)
                        {
                            this.Job_Ref = new JobBase.ReferenceObject();
                            this.Job_Ref.Fill(c);
                        }
                        else
                        {

                            this.Job = new JobBase();
                            this.Job.FillEmbedded(c, noid, importOptions);
                        }
                    }
                }
                if (this.ImportReferenceHandling.ContainsKey(TC.CndLogical.MemberSchema.GlobalRule))
                {
                    // we have to set this importer!
                    // if this instance "borrowed" one of it's members: now create a new instance of the same class:
                    // this might have side effects, yet are considered "okay"

                    if (ctu.GlobalRule != null)
                    {
                        TC.GlobalRule c = ctu.GlobalRule;

                        ImportInfo importOptions = this.ImportReferenceHandling[TC.CndLogical.MemberSchema.GlobalRule];

                        if (importOptions == null)
                        {
                            this.GlobalRule_Ref = new GlobalRule.ReferenceObject();
                            this.GlobalRule_Ref.Fill(c);
                        }
                        else
                        {

                            this.GlobalRule = new GlobalRule();
                            this.GlobalRule.FillEmbedded(c, noid, importOptions);
                        }
                    }
                }
                // The constructor always registers this key, so for a CndLogical this branch runs
                // unless a caller has removed the key.
                if (this.ImportReferenceHandling.ContainsKey(TC.CndLogical.MemberSchema.Conditions))
                {
                    // we have to set this importer!

                    TC.CndLogical castedImport = castedEnitity as TC.CndLogical;
                    // With zero children nothing is created, so Conditions and Conditions_Ref both
                    // stay null. For example, an empty logical condition serializes to JSON
                    // without either list.
                    if (castedImport.Conditions.Count > 0)
                    {

                        // By default this is the non-null ImportInfo from the constructor, so the
                        // else branch below runs and the children are embedded as full copies.
                        ImportInfo importOptions = this.ImportReferenceHandling[TC.CndLogical.MemberSchema.Conditions];

                        // we "ping" the peers:
                        if (importOptions == null)
                        // references
                        {
                            // import as a one-2-many collection of references
                            this.Conditions_Ref = new List<ConditionBase.ReferenceObject>();

                            // Reference form: one ReferenceObject is built per child, in the
                            // entity's order.
                            foreach (TC.ConditionBase loop in castedImport.Conditions)
                            {
                                ConditionBase.ReferenceObject elem = new ConditionBase.ReferenceObject();
                                elem.Fill(loop);
                                this.Conditions_Ref.Add(elem);
                            }

                        }
                        else
                        // importAndDeleteIfUnused
                        {
                            // if we have a Collection member, "Fill" it as well!
                            this.Conditions = new List<ConditionBase>();

                            foreach (TC.ConditionBase loop in castedImport.Conditions)
                            {

                                // Each child is a new ConditionBase whose constructor registers
                                // the same default Conditions handling. It is then filled through
                                // FillEmbedded with the same noid and importOptions used for this
                                // object.
                                ConditionBase e2ImportTo = new ConditionBase();
                                e2ImportTo.FillEmbedded(loop, noid, importOptions);
                                this.Conditions.Add(e2ImportTo);
                            }
                        }

                    }
                }

            }
            // CndJobExecuted writes to the same Job and Job_Ref fields as CndLogical, but looks
            // them up under its own schema key.
            if (castedEnitity is CndJobExecuted)
            {
                TC.CndJobExecuted jx = castedEnitity as CndJobExecuted;
                if (this.ImportReferenceHandling.ContainsKey(TC.CndJobExecuted.MemberSchema.Job))
                {
                    // we have to set this importer!
                    // if this instance "borrowed" one of it's members: now create a new instance of the same class:
                    // this might have side effects, yet are considered "okay"

                    if (jx.Job != null)
                    {
                        TC.JobBase c = jx.Job;

                        ImportInfo importOptions = this.ImportReferenceHandling[TC.CndJobExecuted.MemberSchema.Job];

                        if (importOptions == null)
                        {
                            this.Job_Ref = new JobBase.ReferenceObject();
                            this.Job_Ref.Fill(c);
                        }
                        else
                        {

                            this.Job = new JobBase();
                            this.Job.FillEmbedded(c, noid, importOptions);
                        }
                    }
                }
            }
            // CndHeader fills the most scalar fields of any type here: name, value, operator and
            // both header flags.
            if (castedEnitity is CndHeader)
            {
                CndHeader ctu = castedEnitity as CndHeader;
                if (!this.Name_Gemini2Poco_Ignore) { this.Name = ctu.Name; }
                if (!this.Value_wstr_Gemini2Poco_Ignore) { this.Value_wstr = ctu.Value; }
                if (!this.Operator_Gemini2Poco_Ignore) { this.Operator = (long?)ctu.Operator; }
                if (!this.IncludeParts_Gemini2Poco_Ignore) { this.IncludeParts = ctu.IncludeParts; }
                if (!this.NameIsRegex_Gemini2Poco_Ignore) { this.NameIsRegex = ctu.NameIsRegex; }
            }
            // The CndHas types carry only a name. CndHasHeader also carries the two header flags.
            if (castedEnitity is CndHasVariable)
            {
                CndHasVariable chd = castedEnitity as CndHasVariable;
                if (!this.Name_Gemini2Poco_Ignore) { this.Name = chd.Name; }
            }
            if (castedEnitity is CndHasTag)
            {
                CndHasTag cht = castedEnitity as CndHasTag;
                if (!this.Name_Gemini2Poco_Ignore) { this.Name = cht.Name; }
            }
            if (castedEnitity is CndHasRawTag)
            {
                CndHasRawTag chrt = castedEnitity as CndHasRawTag;
                if (!this.Name_Gemini2Poco_Ignore) { this.Name = chrt.Name; }
            }
            if (castedEnitity is CndHasHeader)
            {
                CndHasHeader chd = castedEnitity as CndHasHeader;
                if (!this.Name_Gemini2Poco_Ignore) { this.Name = chd.Name; }
                if (!this.IncludeParts_Gemini2Poco_Ignore) { this.IncludeParts = chd.IncludeParts; }
                if (!this.NameIsRegex_Gemini2Poco_Ignore) { this.NameIsRegex = chd.NameIsRegex; }
            }
            // CndGlobalRule fills Rule and Rule_Ref, not GlobalRule. This keeps a CndLogical rule
            // link and a CndGlobalRule rule link in separate JSON fields.
            if (castedEnitity is CndGlobalRule)
            {
                CndGlobalRule cgr = castedEnitity as CndGlobalRule;
                if (this.ImportReferenceHandling.ContainsKey(TC.CndGlobalRule.MemberSchema.Rule))
                {
                    // we have to set this importer!
                    // if this instance "borrowed" one of it's members: now create a new instance of the same class:
                    // this might have side effects, yet are considered "okay"

                    if (cgr.Rule != null)
                    {
                        TC.GlobalRule c = cgr.Rule;

                        ImportInfo importOptions = this.ImportReferenceHandling[TC.CndGlobalRule.MemberSchema.Rule];

                        // The same rule applies as for the other links: null options give
                        // Rule_Ref, and non-null options give an embedded Rule.
                        if (importOptions == null)
                        {
                            this.Rule_Ref = new GlobalRule.ReferenceObject();
                            this.Rule_Ref.Fill(c);
                        }
                        else
                        {

                            this.Rule = new GlobalRule();
                            this.Rule.FillEmbedded(c, noid, importOptions);
                        }
                    }
                }
            }
            if (castedEnitity is CndDateSentBefore)
            {
                CndDateSentBefore cdr = castedEnitity as CndDateSentBefore;
                // Dates go through ConvertSellenorDateTime both ways. SentBefore and SentAfter are each
                // filled only for their own condition type.
                if (!this.SentBefore_Gemini2Poco_Ignore) { this.SentBefore = PocoEntity.ConvertSellenorDateTime(cdr.SentBefore); }
            }
            if (castedEnitity is CndDateSentAfter)
            {
                CndDateSentAfter cdr = castedEnitity as CndDateSentAfter;
                if (!this.SentAfter_Gemini2Poco_Ignore) { this.SentAfter = PocoEntity.ConvertSellenorDateTime(cdr.SentAfter); }
            }
            // CndCommand carries a string value and the KeepIfNoExec flag.
            if (castedEnitity is CndCommand)
            {
                CndCommand cdr = castedEnitity as CndCommand;
                if (!this.Value_wstr_Gemini2Poco_Ignore) { this.Value_wstr = cdr.Value; }
                if (!this.KeepIfNoExec_Gemini2Poco_Ignore) { this.KeepIfNoExec = cdr.KeepIfNoExec; }
            }
            // The entity is handled as a CndADField. The extra as-cast picks out a
            // CndADFieldRecipient, which also carries Split. For any other CndADField the as-cast
            // yields null and Split is left unchanged.
            if (castedEnitity is CndADField)
            {
                CndADField ccadf = castedEnitity as CndADField;

                CndADFieldRecipient ccadfr = castedEnitity as CndADFieldRecipient;
                if (ccadfr != null)
                {
                    if (!this.Split_Gemini2Poco_Ignore) { this.Split = ccadfr.Split; }
                }

                if (!this.Name_Gemini2Poco_Ignore) { this.Name = ccadf.Name; }
                if (!this.Value_wstr_Gemini2Poco_Ignore) { this.Value_wstr = ccadf.Value; }
                if (!this.Operator_Gemini2Poco_Ignore) { this.Operator = (long?)ccadf.Operator; }
            }

            // Invert is copied for every condition, after all the subtype blocks have run.
            if (!this.Invert_Gemini2Poco_Ignore) { this.Invert = castedEnitity.Invert; }

            // The parent link is checked for every type, outside the subtype blocks, because
            // ParentCondition is read from TC.ConditionBase itself. No default key is registered
            // for it, so it is skipped unless a caller adds one.
            if (this.ImportReferenceHandling.ContainsKey(TC.ConditionBase.MemberSchema.ParentCondition))
            {
                // we have to set this importer!
                // if this instance "borrowed" one of it's members: now create a new instance of the same class:
                // this might have side effects, yet are considered "okay"

                if (castedEnitity.ParentCondition != null)
                {
                    // The entity's parent is typed TC.CndLogical, so only a logical condition can
                    // be filled in as a parent here.
                    TC.CndLogical c = castedEnitity.ParentCondition;

                    ImportInfo importOptions = this.ImportReferenceHandling[TC.ConditionBase.MemberSchema.ParentCondition];

                    if (importOptions == null)
                    {
                        this.ParentCondition_Ref = new ConditionBase.ReferenceObject();
                        this.ParentCondition_Ref.Fill(c);
                    }
                    else
                    {

                        // The parent is embedded as a plain ConditionBase filled from the
                        // TC.CndLogical, using the same options as any other embedded member.
                        this.ParentCondition = new ConditionBase();
                        this.ParentCondition.FillEmbedded(c, noid, importOptions);
                    }

                }
            }
        }

        /// <summary>
        /// Passes every embedded full copy to the data protector. For each linked member, the
        /// ImportReferenceHandling entry is checked first, and only when that key is missing does
        /// the ExportReferenceHandling entry decide. A non-null entry means the member holds a full
        /// copy, which is protected. A null entry means only a reference is held, and nothing is
        /// done. The null-conditional calls skip members that are null.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            if (this.ImportReferenceHandling.ContainsKey(TC.CndQuarantineMail.MemberSchema.Location))
            {
                if (this.ImportReferenceHandling[TC.CndQuarantineMail.MemberSchema.Location] != null)
                {
                    Location?.Protect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.CndQuarantineMail.MemberSchema.Location))
            {
                if (this.ExportReferenceHandling[TC.CndQuarantineMail.MemberSchema.Location] != null)
                {
                    Location?.Protect(dataProtector);
                }
            }

            // Job is checked under the CndLogical key here and again under the CndJobExecuted key
            // further down, because both condition types fill the same field.
            if (this.ImportReferenceHandling.ContainsKey(TC.CndLogical.MemberSchema.Job))
            {
                if (this.ImportReferenceHandling[TC.CndLogical.MemberSchema.Job] != null)
                {
                    Job?.Protect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.CndLogical.MemberSchema.Job))
            {
                if (this.ExportReferenceHandling[TC.CndLogical.MemberSchema.Job] != null)
                {
                    Job?.Protect(dataProtector);
                }
            }
            if (this.ImportReferenceHandling.ContainsKey(TC.CndLogical.MemberSchema.GlobalRule))
            {
                if (this.ImportReferenceHandling[TC.CndLogical.MemberSchema.GlobalRule] != null)
                {
                    GlobalRule?.Protect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.CndLogical.MemberSchema.GlobalRule))
            {
                if (this.ExportReferenceHandling[TC.CndLogical.MemberSchema.GlobalRule] != null)
                {
                    GlobalRule?.Protect(dataProtector);
                }
            }
            // A null list is skipped, and so is each null element inside a non-null list.
            if (Conditions != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.CndLogical.MemberSchema.Conditions))
                {
                    if (this.ImportReferenceHandling[TC.CndLogical.MemberSchema.Conditions] != null)
                    {
                        foreach (ConditionBase elem in Conditions)
                        {
                            elem?.Protect(dataProtector);
                        }
                    }
                }
                else if (this.ExportReferenceHandling.ContainsKey(TC.CndLogical.MemberSchema.Conditions))
                {
                    if (this.ExportReferenceHandling[TC.CndLogical.MemberSchema.Conditions] != null)
                    {
                        foreach (ConditionBase elem in Conditions)
                        {
                            elem?.Protect(dataProtector);
                        }
                    }
                }
            }
            if (this.ImportReferenceHandling.ContainsKey(TC.CndJobExecuted.MemberSchema.Job))
            {
                if (this.ImportReferenceHandling[TC.CndJobExecuted.MemberSchema.Job] != null)
                {
                    Job?.Protect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.CndJobExecuted.MemberSchema.Job))
            {
                if (this.ExportReferenceHandling[TC.CndJobExecuted.MemberSchema.Job] != null)
                {
                    Job?.Protect(dataProtector);
                }
            }
            if (this.ImportReferenceHandling.ContainsKey(TC.CndGlobalRule.MemberSchema.Rule))
            {
                if (this.ImportReferenceHandling[TC.CndGlobalRule.MemberSchema.Rule] != null)
                {
                    Rule?.Protect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.CndGlobalRule.MemberSchema.Rule))
            {
                if (this.ExportReferenceHandling[TC.CndGlobalRule.MemberSchema.Rule] != null)
                {
                    Rule?.Protect(dataProtector);
                }
            }
            // ParentCondition follows the same rule. By default neither dictionary has its key, so
            // it is not protected.
            if (this.ImportReferenceHandling.ContainsKey(TC.ConditionBase.MemberSchema.ParentCondition))
            {
                if (this.ImportReferenceHandling[TC.ConditionBase.MemberSchema.ParentCondition] != null)
                {
                    ParentCondition?.Protect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.ConditionBase.MemberSchema.ParentCondition))
            {
                if (this.ExportReferenceHandling[TC.ConditionBase.MemberSchema.ParentCondition] != null)
                {
                    ParentCondition?.Protect(dataProtector);
                }
            }
        }

        /// <summary>
        /// Reverses ProtectAutomatically with the same key order and the same import-before-export
        /// rule. A member protected by one method is therefore unprotected by the other, as long as
        /// the dictionaries do not change in between.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector) 
        {
            if (this.ImportReferenceHandling.ContainsKey(TC.CndQuarantineMail.MemberSchema.Location))
            {
                if (this.ImportReferenceHandling[TC.CndQuarantineMail.MemberSchema.Location] != null)
                {
                    Location?.Unprotect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.CndQuarantineMail.MemberSchema.Location))
            {
                if (this.ExportReferenceHandling[TC.CndQuarantineMail.MemberSchema.Location] != null)
                {
                    Location?.Unprotect(dataProtector);
                }
            }

            if (this.ImportReferenceHandling.ContainsKey(TC.CndLogical.MemberSchema.Job))
            {
                if (this.ImportReferenceHandling[TC.CndLogical.MemberSchema.Job] != null)
                {
                    Job?.Unprotect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.CndLogical.MemberSchema.Job))
            {
                if (this.ExportReferenceHandling[TC.CndLogical.MemberSchema.Job] != null)
                {
                    Job?.Unprotect(dataProtector);
                }
            }
            if (this.ImportReferenceHandling.ContainsKey(TC.CndLogical.MemberSchema.GlobalRule))
            {
                if (this.ImportReferenceHandling[TC.CndLogical.MemberSchema.GlobalRule] != null)
                {
                    GlobalRule?.Unprotect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.CndLogical.MemberSchema.GlobalRule))
            {
                if (this.ExportReferenceHandling[TC.CndLogical.MemberSchema.GlobalRule] != null)
                {
                    GlobalRule?.Unprotect(dataProtector);
                }
            }
            // Same guards as in ProtectAutomatically: a null list or a null element is skipped.
            if (Conditions != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.CndLogical.MemberSchema.Conditions))
                {
                    if (this.ImportReferenceHandling[TC.CndLogical.MemberSchema.Conditions] != null)
                    {
                        foreach (ConditionBase elem in Conditions)
                        {
                            elem?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (this.ExportReferenceHandling.ContainsKey(TC.CndLogical.MemberSchema.Conditions))
                {
                    if (this.ExportReferenceHandling[TC.CndLogical.MemberSchema.Conditions] != null)
                    {
                        foreach (ConditionBase elem in Conditions)
                        {
                            elem?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            // Second check of Job, under the CndJobExecuted key, matching the order in
            // ProtectAutomatically.
            if (this.ImportReferenceHandling.ContainsKey(TC.CndJobExecuted.MemberSchema.Job))
            {
                if (this.ImportReferenceHandling[TC.CndJobExecuted.MemberSchema.Job] != null)
                {
                    Job?.Unprotect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.CndJobExecuted.MemberSchema.Job))
            {
                if (this.ExportReferenceHandling[TC.CndJobExecuted.MemberSchema.Job] != null)
                {
                    Job?.Unprotect(dataProtector);
                }
            }
            if (this.ImportReferenceHandling.ContainsKey(TC.CndGlobalRule.MemberSchema.Rule))
            {
                if (this.ImportReferenceHandling[TC.CndGlobalRule.MemberSchema.Rule] != null)
                {
                    Rule?.Unprotect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.CndGlobalRule.MemberSchema.Rule))
            {
                if (this.ExportReferenceHandling[TC.CndGlobalRule.MemberSchema.Rule] != null)
                {
                    Rule?.Unprotect(dataProtector);
                }
            }
            if (this.ImportReferenceHandling.ContainsKey(TC.ConditionBase.MemberSchema.ParentCondition))
            {
                if (this.ImportReferenceHandling[TC.ConditionBase.MemberSchema.ParentCondition] != null)
                {
                    ParentCondition?.Unprotect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.ConditionBase.MemberSchema.ParentCondition))
            {
                if (this.ExportReferenceHandling[TC.ConditionBase.MemberSchema.ParentCondition] != null)
                {
                    ParentCondition?.Unprotect(dataProtector);
                }
            }
        }

        #region Gemini2Poco

        #region Gemini2Poco ignore handling

        /// <summary>
        /// Setting this to true stops FillAutomatically from overwriting Name. These flags are kept
        /// out of JSON and start false. Linked members have no such flags, because
        /// ImportReferenceHandling governs their copying.
        /// </summary>
        [JsonIgnore]
        protected bool Name_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Value_wstr_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Operator_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool ListType_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool ActiveTimes_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Percentage_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool QuarantineMailActionFlag_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Value_enu_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Split_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool IncludeParts_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool NameIsRegex_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool SentBefore_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool SentAfter_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool KeepIfNoExec_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Invert_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Sets every Gemini2Poco ignore flag, so a following FillAutomatically copies none of the
        /// scalar fields, Invert included. A caller can then clear single flags to copy just those
        /// fields. Linked members are not affected.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            this.Name_Gemini2Poco_Ignore = true;
            this.Value_wstr_Gemini2Poco_Ignore = true;
            this.Operator_Gemini2Poco_Ignore = true;
            this.ListType_Gemini2Poco_Ignore = true;
            this.ActiveTimes_Gemini2Poco_Ignore = true;
            this.Percentage_Gemini2Poco_Ignore = true;
            this.QuarantineMailActionFlag_Gemini2Poco_Ignore = true;
            this.Value_enu_Gemini2Poco_Ignore = true;
            this.Split_Gemini2Poco_Ignore = true;
            this.IncludeParts_Gemini2Poco_Ignore = true;
            this.NameIsRegex_Gemini2Poco_Ignore = true;
            this.SentBefore_Gemini2Poco_Ignore = true;
            this.SentAfter_Gemini2Poco_Ignore = true;
            this.KeepIfNoExec_Gemini2Poco_Ignore = true;
            this.Invert_Gemini2Poco_Ignore = true;
        }
        #endregion

        #region Poco2Gemini ignore handling

        /// <summary>
        /// Setting this to true stops ExportToGeminiObject from writing Name to the entity. Like
        /// the fill-side flags, these are kept out of JSON and start false.
        /// </summary>
        [JsonIgnore]
        protected bool Name_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Value_wstr_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Operator_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool ListType_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool ActiveTimes_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Percentage_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool QuarantineMailActionFlag_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Value_enu_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Split_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool IncludeParts_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool NameIsRegex_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool SentBefore_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool SentAfter_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool KeepIfNoExec_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Invert_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Sets every Poco2Gemini ignore flag, so ExportToGeminiObject leaves all scalar entity
        /// fields alone. Linked members written by ExportReferencedObjects are not covered.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            this.Name_Poco2Gemini_Ignore = true;
            this.Value_wstr_Poco2Gemini_Ignore = true;
            this.Operator_Poco2Gemini_Ignore = true;
            this.ListType_Poco2Gemini_Ignore = true;
            this.ActiveTimes_Poco2Gemini_Ignore = true;
            this.Percentage_Poco2Gemini_Ignore = true;
            this.QuarantineMailActionFlag_Poco2Gemini_Ignore = true;
            this.Value_enu_Poco2Gemini_Ignore = true;
            this.Split_Poco2Gemini_Ignore = true;
            this.IncludeParts_Poco2Gemini_Ignore = true;
            this.NameIsRegex_Poco2Gemini_Ignore = true;
            this.SentBefore_Poco2Gemini_Ignore = true;
            this.SentAfter_Poco2Gemini_Ignore = true;
            this.KeepIfNoExec_Poco2Gemini_Ignore = true;
            this.Invert_Poco2Gemini_Ignore = true;
        }
        #endregion

        /// <summary>
        /// Writes the scalar fields back onto the entity, using the same subtype checks as
        /// FillAutomatically. A field is written only if its ignore flag is clear and it has a
        /// value, so a field missing from the incoming JSON leaves the entity unchanged. As a
        /// result, no field can be cleared to null through this method. Linked objects are written
        /// in ExportReferencedObjects.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            TC.ConditionBase castedEntity;
            // This cast throws InvalidCastException for an entity that is not a TC.ConditionBase.
            castedEntity = (TC.ConditionBase)entity;

            base.ExportToGeminiObject(castedEntity);

            if (castedEntity is CndVariable)
            {
                TC.CndVariable var = castedEntity as CndVariable;
                if (!this.Name_Poco2Gemini_Ignore && this.Name != null) { var.Name = this.Name; }
                if (!this.Value_wstr_Poco2Gemini_Ignore && this.Value_wstr != null) { var.Value = this.Value_wstr; }
                // Operator.Value is read only when HasValue is true. For example, JSON that sets
                // Name but has no operator changes only the name of a CndVariable.
                if (!this.Operator_Poco2Gemini_Ignore && this.Operator.HasValue) { var.Operator = this.Operator.Value; }
            }
            if (castedEntity is CndUserlist)
            {
                CndUserlist ctu = castedEntity as CndUserlist;
                if (!this.ListType_Poco2Gemini_Ignore && this.ListType.HasValue) { ctu.ListType = this.ListType.Value; }
            }
            if (castedEntity is CndTimeframe)
            {
                CndTimeframe ctf = castedEntity as CndTimeframe;
                // The string is parsed back with ConvertSellenorTimer, the same helper that
                // produced it in FillAutomatically.
                if (!this.ActiveTimes_Poco2Gemini_Ignore && this.ActiveTimes != null) { ctf.ActiveTimes = PocoEntity.ConvertSellenorTimer(this.ActiveTimes); }
            }
            if (castedEntity is CndTag)
            {
                TC.CndTag tag = castedEntity as CndTag;
                if (!this.Name_Poco2Gemini_Ignore && this.Name != null) { tag.Name = this.Name; }
                if (!this.Value_wstr_Poco2Gemini_Ignore && this.Value_wstr != null) { tag.Value = this.Value_wstr; }
                if (!this.Operator_Poco2Gemini_Ignore && this.Operator.HasValue) { tag.Operator = this.Operator.Value; }
            }
            if (castedEntity is CndSubject)
            {
                CndSubject ctu = castedEntity as CndSubject;
                if (!this.Value_wstr_Poco2Gemini_Ignore && this.Value_wstr != null) { ctu.Value = this.Value_wstr; }
            }
            if (castedEntity is CndRawTag)
            {
                CndRawTag ctu = castedEntity as CndRawTag;
                if (!this.Name_Poco2Gemini_Ignore && this.Name != null) { ctu.Name = this.Name; }
                if (!this.Value_wstr_Poco2Gemini_Ignore && this.Value_wstr != null) { ctu.Value = this.Value_wstr; }
            }
            if (castedEntity is CndRandom)
            {
                CndRandom ctu = castedEntity as CndRandom;
                // Percentage is written as given, with no range check in this method.
                if (!this.Percentage_Poco2Gemini_Ignore && this.Percentage.HasValue) { ctu.Percentage = this.Percentage.Value; }
            }
            if (castedEntity is CndQuarantineMail)
            {
                // Only the action flag is written here; Location is written in
                // ExportReferencedObjects.
                CndQuarantineMail ctu = castedEntity as CndQuarantineMail;
                if (!this.QuarantineMailActionFlag_Poco2Gemini_Ignore && this.QuarantineMailActionFlag.HasValue) { ctu.QuarantineMailActionFlag = this.QuarantineMailActionFlag.Value; }
            }
            if (castedEntity is CndPriority)
            {
                CndPriority ctu = castedEntity as CndPriority;
                // The number in Value_enu is assigned to the entity's priority value.
                if (!this.Value_enu_Poco2Gemini_Ignore && this.Value_enu.HasValue) { ctu.Value = this.Value_enu.Value; }
            }
            if (castedEntity is CndOrigStringRec)
            {
                CndOrigStringRec ctu = castedEntity as CndOrigStringRec;
                if (!this.Value_wstr_Poco2Gemini_Ignore && this.Value_wstr != null) { ctu.Value = this.Value_wstr; }
                if (!this.Operator_Poco2Gemini_Ignore && this.Operator.HasValue) { ctu.Operator = this.Operator.Value; }
                if (!this.Split_Poco2Gemini_Ignore && this.Split.HasValue) { ctu.Split = this.Split.Value; }
            }
            if (castedEntity is CndOrigStringSnd)
            {
                CndOrigStringSnd ctu = castedEntity as CndOrigStringSnd;
                if (!this.Value_wstr_Poco2Gemini_Ignore && this.Value_wstr != null) { ctu.Value = this.Value_wstr; }
                if (!this.Operator_Poco2Gemini_Ignore && this.Operator.HasValue) { ctu.Operator = this.Operator.Value; }
            }
            // Only the operator is written for CndLogical here; Job, GlobalRule and Conditions are
            // written in ExportReferencedObjects.
            if (castedEntity is CndLogical)
            {
                CndLogical ctu = castedEntity as CndLogical;
                if (!this.Operator_Poco2Gemini_Ignore && this.Operator.HasValue) { ctu.Operator = this.Operator.Value; }
            }
            if (castedEntity is CndHeader)
            {
                CndHeader ctu = castedEntity as CndHeader;
                if (!this.Name_Poco2Gemini_Ignore && this.Name != null) { ctu.Name = this.Name; }
                if (!this.Value_wstr_Poco2Gemini_Ignore && this.Value_wstr != null) { ctu.Value = this.Value_wstr; }
                if (!this.Operator_Poco2Gemini_Ignore && this.Operator.HasValue) { ctu.Operator = this.Operator.Value; }
                if (!this.IncludeParts_Poco2Gemini_Ignore && this.IncludeParts.HasValue) { ctu.IncludeParts = this.IncludeParts.Value; }
                if (!this.NameIsRegex_Poco2Gemini_Ignore && this.NameIsRegex.HasValue) { ctu.NameIsRegex = this.NameIsRegex.Value; }
            }
            if (castedEntity is CndHasVariable)
            {
                CndHasVariable chd = castedEntity as CndHasVariable;
                if (!this.Name_Poco2Gemini_Ignore && this.Name != null) { chd.Name = this.Name; }
            }
            if (castedEntity is CndHasTag)
            {
                CndHasTag cht = castedEntity as CndHasTag;
                if (!this.Name_Poco2Gemini_Ignore && this.Name != null) { cht.Name = this.Name; }
            }
            if (castedEntity is CndHasRawTag)
            {
                CndHasRawTag chrt = castedEntity as CndHasRawTag;
                if (!this.Name_Poco2Gemini_Ignore && this.Name != null) { chrt.Name = this.Name; }
            }
            if (castedEntity is CndHasHeader)
            {
                CndHasHeader chd = castedEntity as CndHasHeader;
                if (!this.Name_Poco2Gemini_Ignore && this.Name != null) { chd.Name = this.Name; }
                if (!this.IncludeParts_Poco2Gemini_Ignore && this.IncludeParts.HasValue) { chd.IncludeParts = this.IncludeParts.Value; }
                if (!this.NameIsRegex_Poco2Gemini_Ignore && this.NameIsRegex.HasValue) { chd.NameIsRegex = this.NameIsRegex.Value; }
            }
            if (castedEntity is CndDateSentBefore)
            {
                CndDateSentBefore cdr = castedEntity as CndDateSentBefore;
                // The date is converted back with ConvertSellenorDateTime, matching
                // FillAutomatically.
                if (!this.SentBefore_Poco2Gemini_Ignore && this.SentBefore.HasValue) { cdr.SentBefore = PocoEntity.ConvertSellenorDateTime(this.SentBefore.Value); }
            }
            if (castedEntity is CndDateSentAfter)
            {
                CndDateSentAfter cdr = castedEntity as CndDateSentAfter;
                if (!this.SentAfter_Poco2Gemini_Ignore && this.SentAfter.HasValue) { cdr.SentAfter = PocoEntity.ConvertSellenorDateTime(this.SentAfter.Value); }
            }
            if (castedEntity is CndCommand)
            {
                CndCommand cdr = castedEntity as CndCommand;
                if (!this.Value_wstr_Poco2Gemini_Ignore && this.Value_wstr != null) { cdr.Value = this.Value_wstr; }
                if (!this.KeepIfNoExec_Poco2Gemini_Ignore && this.KeepIfNoExec.HasValue) { cdr.KeepIfNoExec = this.KeepIfNoExec.Value; }
            }
            if (castedEntity is CndADField)
            {
                CndADField ccadf = castedEntity as CndADField;

                // As in FillAutomatically, Split is written only when the entity is a
                // CndADFieldRecipient.
                CndADFieldRecipient ccadfr = castedEntity as CndADFieldRecipient;
                if (ccadfr != null)
                {
                    if (!this.Split_Poco2Gemini_Ignore && this.Split.HasValue) { ccadfr.Split = this.Split.Value; }
                }

                if (!this.Name_Poco2Gemini_Ignore && this.Name != null) { ccadf.Name = this.Name; }
                if (!this.Value_wstr_Poco2Gemini_Ignore && this.Value_wstr != null) { ccadf.Value = this.Value_wstr; }
                if (!this.Operator_Poco2Gemini_Ignore && this.Operator.HasValue) { ccadf.Operator = this.Operator.Value; }
            }
            // Invert applies to all condition types and is written last.
            if (!this.Invert_Poco2Gemini_Ignore && this.Invert.HasValue) { castedEntity.Invert = this.Invert.Value; }

        }

        /// <summary>
        /// Writes the linked objects onto the entity within ctx. Each member needs its
        /// ExportReferenceHandling key to be present. A non-null ExportInfo sends the embedded full
        /// object through SetSingleObject or SetMultiObject. A null ExportInfo sends the _Ref
        /// object through SetSingleReference or SetMultiReference. In each case a change-log call
        /// is made before the member is set, and a null source field leaves the member untouched.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TC.ConditionBase castedEntity;
            castedEntity = (TC.ConditionBase)entity;

            base.ExportReferencedObjects(ctx, castedEntity);

            if (castedEntity is CndQuarantineMail)
            {
                CndQuarantineMail ctu = castedEntity as CndQuarantineMail;
                // Without the location key in ExportReferenceHandling, nothing about Location is
                // written; the constructor does not add this key.
                if (this.ExportReferenceHandling.ContainsKey(TC.CndQuarantineMail.MemberSchema.Location))
                {
                    ExportInfo export = this.ExportReferenceHandling[TC.CndQuarantineMail.MemberSchema.Location];
                    if (export != null)
                    {
                        if (this.Location != null)
                        {
                            // The change-log call comes before the set call, and
                            // export.LogAsReference is passed on to it.
                            Services.SetChangeLogObject<ConditionBase, LocationBase>(this, TC.CndQuarantineMail.MemberSchema.Location, Location, export.LogAsReference);
                            // The result of IsCreating for the owning entity and the export
                            // options are passed to SetSingleObject along with the embedded
                            // object.
                            Services.SetSingleObject<LocationBase, TC.LocationBase>(ctx, this.Location, ctu, TC.CndQuarantineMail.MemberSchema.Location, IsCreating(ctu), export);
                        }
                    }
                    else
                    {
                        // Null export options select the reference form, which only acts if
                        // Location_Ref was filled.
                        if (this.Location_Ref != null)
                        {
                            Services.SetChangeLogReference<ConditionBase, LocationBase.ReferenceObject>(this, TC.CndQuarantineMail.MemberSchema.Location, Location_Ref);
                            Services.SetSingleReference<LocationBase.ReferenceObject, TC.LocationBase>(ctx, this.Location_Ref, ctu, TC.CndQuarantineMail.MemberSchema.Location);
                        }
                    }
                }
            }
            if (castedEntity is CndLogical)
            {
                CndLogical ctu = castedEntity as CndLogical;
                // The Job and GlobalRule keys are not registered by default, so for a CndLogical
                // only Conditions is written unless a caller adds them.
                if (this.ExportReferenceHandling.ContainsKey(TC.CndLogical.MemberSchema.Job))
                {
                    ExportInfo export = this.ExportReferenceHandling[TC.CndLogical.MemberSchema.Job];
                    if (export != null)
                    {
                        if (this.Job != null)
                        {
                            Services.SetChangeLogObject<ConditionBase, JobBase>(this, TC.CndLogical.MemberSchema.Job, Job, export.LogAsReference);
                            Services.SetSingleObject<JobBase, TC.JobBase>(ctx, this.Job, ctu, TC.CndLogical.MemberSchema.Job, IsCreating(ctu), export);
                        }
                    }
                    else
                    {
                        if (this.Job_Ref != null)
                        {
                            Services.SetChangeLogReference<ConditionBase, JobBase.ReferenceObject>(this, TC.CndLogical.MemberSchema.Job, Job_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, TC.JobBase>(ctx, this.Job_Ref, ctu, TC.CndLogical.MemberSchema.Job);
                        }
                    }
                }
                if (this.ExportReferenceHandling.ContainsKey(TC.CndLogical.MemberSchema.GlobalRule))
                {
                    ExportInfo export = this.ExportReferenceHandling[TC.CndLogical.MemberSchema.GlobalRule];
                    if (export != null)
                    {
                        if (this.GlobalRule != null)
                        {
                            Services.SetChangeLogObject<ConditionBase, GlobalRule>(this, TC.CndLogical.MemberSchema.GlobalRule, GlobalRule, export.LogAsReference);
                            Services.SetSingleObject<GlobalRule, TC.GlobalRule>(ctx, this.GlobalRule, ctu, TC.CndLogical.MemberSchema.GlobalRule, IsCreating(ctu), export);
                        }
                    }
                    else
                    {
                        if (this.GlobalRule_Ref != null)
                        {
                            Services.SetChangeLogReference<ConditionBase, GlobalRule.ReferenceObject>(this, TC.CndLogical.MemberSchema.GlobalRule, GlobalRule_Ref);
                            Services.SetSingleReference<GlobalRule.ReferenceObject, TC.GlobalRule>(ctx, this.GlobalRule_Ref, ctu, TC.CndLogical.MemberSchema.GlobalRule);
                        }
                    }
                }
                // By default this finds the constructor's ExportInfo, with CreateMissing,
                // DeleteUnused and ExportData set, so the children go through SetMultiObject.
                if (this.ExportReferenceHandling.ContainsKey(TC.CndLogical.MemberSchema.Conditions))
                {
                    ExportInfo export = this.ExportReferenceHandling[TC.CndLogical.MemberSchema.Conditions];
                    if (export != null)
                    {
                        // A null Conditions list skips the calls entirely, so a request without
                        // the list leaves the entity's children as they are. An empty but non-null
                        // list is still passed on.
                        if (Conditions != null)
                        {
                            Services.SetChangeLogObject<ConditionBase, ConditionBase>(this, TC.CndLogical.MemberSchema.Conditions, Conditions, export.LogAsReference);

                            // The whole list is handed over at once together with the options. Any
                            // handling of CreateMissing and DeleteUnused happens inside
                            // SetMultiObject.
                            Services.SetMultiObject<ConditionBase, TC.ConditionBase>(ctx, this.Conditions, ctu, TC.CndLogical.MemberSchema.Conditions, IsCreating(ctu), export);
                        }
                    }
                    else
                    {
                        // Reference form: this acts only if Conditions_Ref was filled, for example
                        // by a FillAutomatically run with null import options.
                        if (Conditions_Ref != null)
                        {
                            Services.SetChangeLogReference<ConditionBase, ConditionBase.ReferenceObject>(this, TC.CndLogical.MemberSchema.Conditions, Conditions_Ref);
                            Services.SetMultiReference<ConditionBase.ReferenceObject, TC.ConditionBase>(ctx, this.Conditions_Ref, ctu, TC.CndLogical.MemberSchema.Conditions);
                        }
                    }
                }
            }
            // CndJobExecuted writes Job under its own schema key, from the same Job and Job_Ref
            // fields that CndLogical uses.
            if (castedEntity is CndJobExecuted)
            {
                CndJobExecuted ctu = castedEntity as CndJobExecuted;
                if (this.ExportReferenceHandling.ContainsKey(TC.CndJobExecuted.MemberSchema.Job))
                {
                    ExportInfo export = this.ExportReferenceHandling[TC.CndJobExecuted.MemberSchema.Job];
                    if (export != null)
                    {
                        if (this.Job != null)
                        {
                            Services.SetChangeLogObject<ConditionBase, JobBase>(this, TC.CndJobExecuted.MemberSchema.Job, Job, export.LogAsReference);
                            Services.SetSingleObject<JobBase, TC.JobBase>(ctx, this.Job, ctu, TC.CndJobExecuted.MemberSchema.Job, IsCreating(ctu), export);
                        }
                    }
                    else
                    {
                        if (this.Job_Ref != null)
                        {
                            Services.SetChangeLogReference<ConditionBase, JobBase.ReferenceObject>(this, TC.CndJobExecuted.MemberSchema.Job, Job_Ref);
                            Services.SetSingleReference<JobBase.ReferenceObject, TC.JobBase>(ctx, this.Job_Ref, ctu, TC.CndJobExecuted.MemberSchema.Job);
                        }
                    }
                }
            }
            if (castedEntity is CndGlobalRule)
            {
                CndGlobalRule ctu = castedEntity as CndGlobalRule;
                if (this.ExportReferenceHandling.ContainsKey(TC.CndGlobalRule.MemberSchema.Rule))
                {
                    ExportInfo export = this.ExportReferenceHandling[TC.CndGlobalRule.MemberSchema.Rule];
                    if (export != null)
                    {
                        if (this.Rule != null)
                        {
                            Services.SetChangeLogObject<ConditionBase, GlobalRule>(this, TC.CndGlobalRule.MemberSchema.Rule, Rule, export.LogAsReference);
                            Services.SetSingleObject<GlobalRule, TC.GlobalRule>(ctx, this.Rule, ctu, TC.CndGlobalRule.MemberSchema.Rule, IsCreating(ctu), export);
                        }
                    }
                    else
                    {
                        if (this.Rule_Ref != null)
                        {
                            Services.SetChangeLogReference<ConditionBase, GlobalRule.ReferenceObject>(this, TC.CndGlobalRule.MemberSchema.Rule, Rule_Ref);
                            Services.SetSingleReference<GlobalRule.ReferenceObject, TC.GlobalRule>(ctx, this.Rule_Ref, ctu, TC.CndGlobalRule.MemberSchema.Rule);
                        }
                    }
                }
            }
            // The parent link is written for every condition type, outside the subtype checks, and
            // the services are given TC.CndLogical as the target type.
            if (this.ExportReferenceHandling.ContainsKey(TC.ConditionBase.MemberSchema.ParentCondition))
            {
                ExportInfo export = this.ExportReferenceHandling[TC.ConditionBase.MemberSchema.ParentCondition];
                if (export != null)
                {
                    if (this.ParentCondition != null)
                    {
                        Services.SetChangeLogObject<ConditionBase, ConditionBase>(this, TC.ConditionBase.MemberSchema.ParentCondition, ParentCondition, export.LogAsReference);
                        // Here the owner passed on is castedEntity itself, not a subtype-cast
                        // variable.
                        Services.SetSingleObject<ConditionBase, TC.CndLogical>(ctx, this.ParentCondition, castedEntity, TC.ConditionBase.MemberSchema.ParentCondition, IsCreating(castedEntity), export);
                    }
                }
                else
                {
                    if (this.ParentCondition_Ref != null)
                    {
                        Services.SetChangeLogReference<ConditionBase, ConditionBase.ReferenceObject>(this, TC.ConditionBase.MemberSchema.ParentCondition, ParentCondition_Ref);
                        Services.SetSingleReference<ConditionBase.ReferenceObject, TC.CndLogical>(ctx, this.ParentCondition_Ref, castedEntity, TC.ConditionBase.MemberSchema.ParentCondition);
                    }
                }
            }
        }

        #endregion Gemini2Poco

        /// <summary>
        /// Reference form of a condition, used by Conditions_Ref and ParentCondition_Ref. It adds
        /// no fields of its own.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                TC.ConditionBase castedEntity;
                // This cast throws InvalidCastException for an entity that is not a
                // TC.ConditionBase; otherwise all filling is left to the base class.
                castedEntity = (TC.ConditionBase)e;

                base.FillAutomatically(castedEntity);
            }

        }
    }
}
