/*
 * Base stored chain entity with a comment, a template flag and a one-to-many set of jobs; the
 * ChainMaster types derive from it. Its static schema is created on the first GetRFLClassSchema
 * call and completed once, after its parent, with two value elements and the Jobs relation.
 * Subclasses complete it by fetching it with false as their parent. Scalar values live in private
 * fields and changes are reported through SetChanged. Jobs are found in the DB context by matching
 * their Chain element to this ObjectID.
 */
using System.Diagnostics;

namespace TC
{
	#region Class Definition

	public class ChainBase
		: SellenorDBEntityTC
	{
		#region Schema Information

		private static MelvoRa.Gemini.SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL), "chba", "ChainBase", "urn:schemas:group-ag:content-classes:chainbase", "ChainBase", typeof(ChainBase).Namespace);
			}

			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "chba";
				MemberSchema.Comment = _schema.AddSchemaElement(typeof(string), "Comment", 0);
				MemberSchema.IsTemplate = _schema.AddSchemaElement(typeof(bool), "IsTemplate", 0);
				// JobBase's schema is fetched with true, so only its object is created here.
				// Unlike the CfgManip relations, no containment or opposite-reference tags are set
				// on Jobs.
				MemberSchema.Jobs = _schema.AddPureRelationElement("Jobs", JobBase.GetRFLClassSchema(true), "Chain", string.Empty);
				MemberSchema.Jobs.Tags["gemini::reftype"] = "multi";
				MemberSchema.Jobs.Tags["gemini::reversereftype"] = "single";
				_schema.Complete = true;
			}
		}

		/// <summary>
		/// Derived MemberSchema classes inherit these elements. They stay null until InitSchema has
		/// completed this schema.
		/// </summary>
		public new class MemberSchema
			: SellenorDBEntityTC.MemberSchema
		{
#pragma warning disable CS0109
			public static new MelvoRa.Gemini.SellenorRFLSchemaElement Comment
			{
				get; internal set;
			}

			public static new MelvoRa.Gemini.SellenorRFLSchemaElement IsTemplate
			{
				get; internal set;
			}

			public static new MelvoRa.Gemini.SellenorRFLSchemaElement Jobs
			{
				get; internal set;
			}
#pragma warning restore CS0109
		}

		#endregion
		#region Member Variables

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrComment;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnIsTemplate;

		#endregion
		#region Properties

		public new string Comment
		{
			get	{ return m_wstrComment; }
			// SetChanged runs before the assignment so it receives both the old and the new value.
			set	{ SetChanged(MemberSchema.Comment, m_wstrComment, value); m_wstrComment = value; }
		}

		public new bool IsTemplate
		{
			get	{ return m_blnIsTemplate; }
			set	{ SetChanged(MemberSchema.IsTemplate, m_blnIsTemplate, value); m_blnIsTemplate = value; }
		}

		public new MelvoRa.Gemini.SellenorDBCollection<JobBase> Jobs
		{
			// Looks up the JobBase instances whose Chain element equals this ObjectID.
			get	{ return MelvoRa.Gemini.Contexts.GetInstances<JobBase>(this.DBContext, JobBase.MemberSchema.Chain, this.ObjectID); }
			set	{ MelvoRa.Gemini.Contexts.MaintainInstances<JobBase>(this.DBContext, value, JobBase.GetRFLClassSchema(true), JobBase.MemberSchema.Chain, this.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Set); }
		}

		/// <summary>
		/// JobsAdd, JobsRemove and the Jobs setter make one MaintainInstances call each and differ
		/// only in MaintenanceMode.
		/// </summary>
		public void JobsAdd(MelvoRa.Gemini.SellenorDBCollection<JobBase> others)
		{
			MelvoRa.Gemini.Contexts.MaintainInstances<JobBase>(this.DBContext, others, JobBase.GetRFLClassSchema(true), JobBase.MemberSchema.Chain, this.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
		}

		public void JobsRemove(MelvoRa.Gemini.SellenorDBCollection<JobBase> others)
		{
			MelvoRa.Gemini.Contexts.MaintainInstances<JobBase>(this.DBContext, others, JobBase.GetRFLClassSchema(true), JobBase.MemberSchema.Chain, this.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
		}

		#endregion
		#region Constructors

		/// <summary>
		/// A new chain starts with an empty comment and IsTemplate false.
		/// </summary>
		public ChainBase()
		{
			m_wstrComment = "";
			m_blnIsTemplate = false;
			m_blnIsTemplate = false;
		}

		/// <summary>
		/// Copies the two fields after the base copy. Jobs are not copied, since they are looked up
		/// by ObjectID.
		/// </summary>
		public ChainBase(ChainBase other)
			: base(other)
		{
			m_wstrComment = other.m_wstrComment;
			m_blnIsTemplate = other.m_blnIsTemplate;
		}

		#endregion
		#region RFL Overrides

		public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
		{
			get	{ return ChainBase.GetRFLClassSchema(false); }
		}

		public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			ChainBase.InitSchema(ignoreInitialization);
			return _schema;
		}

		public override MelvoRa.Gemini.SellenorRFLSchema Schema
		{
			get	{ return _schema; }
		}

		public new ChainBase Clone()
		{
			return (ChainBase) this.CloneRFL();
		}

		public override MelvoRa.Gemini.SellenorReflection CloneRFL()
		{
			return new ChainBase(this);
		}

		private static MelvoRa.Gemini.SellenorReflection CreateRFL()
		{
			return new ChainBase();
		}

		#endregion
	}

	#endregion
}
