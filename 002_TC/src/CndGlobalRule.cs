/*
 * Holds a condition that refers to a GlobalRule, storing only the rule's object ID. InitSchema
 * registers that reference as a relation element tagged single on this side and multi on the
 * reverse side. The Rule property resolves the stored ID to an instance through Contexts and the
 * current DBContext, while Rule_RefID reads and writes the raw ID; both record changes under the
 * same element.
 */
namespace TC
{
	using MelvoRa.Gemini;

	using MelvoRa.Cymerel;

	public class CndGlobalRule : ConditionBase
	{
		public class MemberSchema : ConditionBase.MemberSchema
		{
			public static SellenorRFLSchemaElement Rule { get; internal set; } = null;
		}



		#region Member variables

#pragma warning disable 0414		// Disable compiler warning
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refRule = 0L;
#pragma warning restore 0414		// Re-enable compiler warning

		#endregion

		private static SellenorRFLSchema _schema = null;
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(CreateRFL, "coglrule", "CndGlobalRule", "urn:schemas:group-ag:content-classes:cndglobalrule", "CndGlobalRule", typeof(CndGlobalRule).Namespace);

			if ((!ignoreInitialization) && (!_schema.Complete))
			{
				_schema.Parent = ConditionBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "coglrule";

				// GlobalRule's schema is fetched with ignoreInitialization true, the mode that, in
				// the classes built this way, only creates the schema object without registering
				// its elements.
				MemberSchema.Rule = _schema.AddRelationSchemaElement(typeof(GlobalRule), "Rule_RefID", GlobalRule.GetRFLClassSchema(true), "REVERSEREF_CndGlobalRule_Rule");
				MemberSchema.Rule.Tags["gemini::reftype"] = "single";
				MemberSchema.Rule.Tags["gemini::reversereftype"] = "multi";

				_schema.Complete = true;
			}
		}

		public GlobalRule Rule
		{
			// Looks up the rule on every read, using this object's DBContext and the stored ID, so
			// no instance is kept in the field.
			get { return Contexts.GetInstance<GlobalRule>(DBContext, m_refRule); }
			set
			{
				// Converts the assigned rule to its ID first, so the field and SetChanged both
				// work with the ID rather than the object.
				long lngID = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.Rule, m_refRule, lngID);
				m_refRule = lngID;
			}
		}

		public long Rule_RefID
		{
			get { return m_refRule; }
			set
			{
				// Uses the same element as the Rule setter, so changing the ID directly is
				// recorded in the same way as assigning a rule.
				SetChanged(MemberSchema.Rule, m_refRule, value);
				m_refRule = value;
			}
		}

		public CndGlobalRule()
			:base()
		{
			// From schema defaults
			m_refRule = 0L;
		}

		public CndGlobalRule(CndGlobalRule other)
			:base(other)
		{
		}

		public new static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema
		{
			get { return _schema; }
		}

		public new CndGlobalRule Clone()
		{
			return (CndGlobalRule) this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new CndGlobalRule(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new CndGlobalRule();
		}
	}
}
