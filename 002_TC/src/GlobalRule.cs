/*
 * Maps a rule record for the Gemini persistence layer: a display name, one aggregated CndLogical
 * condition held as an object id, and the CndGlobalRule records whose Rule member points back at
 * it. InitSchema builds a static schema lazily. Every setter reports the old and new value to
 * SetChanged against its schema element before storing. Object-valued members only store ids or
 * look them up through DBContext. The reverse collection is read and changed by querying on this
 * record's ObjectID.
 */
namespace TC
{
    public class GlobalRule: SellenorDBEntityTC
    {
        private static MelvoRa.Gemini.SellenorRFLSchema _schema;
        /// <summary>
        /// Builds the schema in two steps. The first call always creates the empty schema object.
        /// Members are added only when ignoreInitialization is false and the schema is not yet
        /// Complete. Related classes are asked for their schema with true, because only their
        /// schema object is needed here, not their members.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if(_schema == null)
            {
                _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "glrule", "GlobalRule", "urn:schemas:group-ag:content-classes:globalrule", "GlobalRule", typeof(GlobalRule).Namespace);
            }
            if(ignoreInitialization == false && _schema.Complete == false)
            {
                // The parent is requested with false so the base members exist before these are
                // added. Complete is set last, so a later call with false skips this block.
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "glrule";
                MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName",0);
                // The condition is stored in the Condition_RefID column, which holds the id of the
                // CndLogical object.
                MemberSchema.Condition = _schema.AddRelationSchemaElement(typeof(CndLogical), "Condition_RefID", CndLogical.GetRFLClassSchema(true), "GlobalRule");
                MemberSchema.Condition.Tags["aggregate"] = "aggregate";
                MemberSchema.Condition.Tags["gemini::reftype"] = "single";
                MemberSchema.Condition.Tags["gemini::reversereftype"] = "single";
                // This element has no field on this class. It names CndGlobalRule's Rule member,
                // which the REVERSEREF collection below queries.
                MemberSchema.REVERSEREF_CndGlobalRule_Rule = _schema.AddPureRelationElement("REVERSEREF_CndGlobalRule_Rule", CndGlobalRule.GetRFLClassSchema(true), "Rule", string.Empty);
                MemberSchema.REVERSEREF_CndGlobalRule_Rule.Tags["gemini::generated"] = "true"; 
                MemberSchema.REVERSEREF_CndGlobalRule_Rule.Tags["gemini::reftype"] = "multi"; 
                MemberSchema.REVERSEREF_CndGlobalRule_Rule.Tags["gemini::reversereftype"] = "single";
                _schema.Complete = true;
            }
        }


        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrDisplayName;
        public string DisplayName
        {
            get
            {
                return m_wstrDisplayName;
            }
            set
            {
                // SetChanged runs before the assignment because it needs the value still in the
                // field as the old value.
                SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);

                m_wstrDisplayName = value;
            }
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

        private long m_refCondition;
        /// <summary>
        /// Condition and Condition_RefID share m_refCondition and one schema element, so a change
        /// through either is tracked the same way. The getter resolves the id in DBContext on every
        /// call, and the setter keeps only the id that GetObjectID returns.
        /// </summary>
        public CndLogical Condition
        {
            get
            {
                return MelvoRa.Gemini.Contexts.GetInstance<CndLogical>(DBContext, m_refCondition);
            }
            set
            {
                 long LNGID = MelvoRa.Gemini.Contexts.GetObjectID(value);
                 SetChanged(MemberSchema.Condition, m_refCondition, LNGID);
                 // set id
                 m_refCondition =  LNGID;
            }
        }
        public long Condition_RefID
        {
            get
            {
                return m_refCondition;
            }
            set
            {
                SetChanged(MemberSchema.Condition, m_refCondition, value);
                m_refCondition = value;
            }
        }

        public MelvoRa.Gemini.SellenorDBCollection<CndGlobalRule> REVERSEREF_CndGlobalRule_Rule
        {
            get
            {
              // Returns the CndGlobalRule records in DBContext whose Rule member equals this
              // record's ObjectID.
              return MelvoRa.Gemini.Contexts.GetInstances<CndGlobalRule>(DBContext, CndGlobalRule.MemberSchema.Rule, base.ObjectID);
            }
            set
            {
                // Set mode makes the given collection the complete set of referencing
                // conditions.
                MelvoRa.Gemini.Contexts.MaintainInstances<CndGlobalRule>(DBContext, value, CndGlobalRule.GetRFLClassSchema(true), CndGlobalRule.MemberSchema.Rule, base.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Set);
            }
        }

        /// <summary>
        /// Add and Remove modes change only the records passed in, unlike the Set mode of the
        /// property setter.
        /// </summary>
        public void REVERSEREF_CndGlobalRule_RuleAdd(MelvoRa.Gemini.SellenorDBCollection<CndGlobalRule> others)
        {
            MelvoRa.Gemini.Contexts.MaintainInstances<CndGlobalRule>(DBContext, others, CndGlobalRule.GetRFLClassSchema(true), CndGlobalRule.MemberSchema.Rule, base.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
        }
        public void REVERSEREF_CndGlobalRule_RuleRemove(MelvoRa.Gemini.SellenorDBCollection<CndGlobalRule> others)
        {
            MelvoRa.Gemini.Contexts.MaintainInstances<CndGlobalRule>(DBContext, others, CndGlobalRule.GetRFLClassSchema(true), CndGlobalRule.MemberSchema.Rule, base.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
        }

        public GlobalRule()
        {
            m_wstrDisplayName = "";
            m_refCondition = 0;
        }

        /// <summary>
        /// Only the display name is copied, so m_refCondition keeps the C# default of 0 in the
        /// copy.
        /// </summary>
        public GlobalRule(GlobalRule other) : base(other)
        {
            m_wstrDisplayName = other.m_wstrDisplayName;
      }
        public static new MelvoRa.Gemini.SellenorRFLSchema ClassSchema
        {
            get {
                return GetRFLClassSchema(false);
            }
        }
        new public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema; 
        }
        /// <summary>
        /// Returns the static schema as it stands, without calling InitSchema.
        /// </summary>
        public override MelvoRa.Gemini.SellenorRFLSchema Schema
        {
            get {
                return _schema; 
            }
        }


        public GlobalRule Clone()
        {
            return (GlobalRule)CloneRFL();
        }
        public override MelvoRa.Gemini.SellenorReflection CloneRFL()
        {
            return new GlobalRule(this);
        }
        /// <summary>
        /// Passed to SellenorRFLSchema.Create as the factory for new instances.
        /// </summary>
        private static MelvoRa.Gemini.SellenorReflection CreateRFL()
        {
            return new GlobalRule();
        }

        /// <summary>
        /// Hides the base MemberSchema. Its elements stay null until InitSchema runs with
        /// ignoreInitialization false.
        /// </summary>
        public new class MemberSchema: SellenorDBEntityTC.MemberSchema
        {
            public static MelvoRa.Gemini.SellenorRFLSchemaElement DisplayName {get; internal set;}
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Condition {get; internal set;}
          public static MelvoRa.Gemini.SellenorRFLSchemaElement REVERSEREF_CndGlobalRule_Rule{get; internal set;}
        }
    }
}
