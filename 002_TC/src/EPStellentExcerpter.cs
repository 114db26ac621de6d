/*
 * Describes a database-bound external program record that has no scalar columns of its own and
 * owns three one-to-many relations to job records. A lazily built static schema registers those
 * relations under the ExternalProgram parent schema. Each relation property reads or rewrites the
 * related rows through Contexts, matching the rows' StellentExcerpter reference against this
 * object's ObjectID. The relation schema elements exist only after InitSchema has run with
 * ignoreInitialization false, which ClassSchema and GetRFLClassSchema(false) trigger on demand.
 * Cloning goes through the copy constructor, which passes on only the base state.
 */
using MelvoRa.Gemini;

namespace TC
{
	/// <summary>
	/// This class is a generated abstraction of DB table "EPStellentExcerpter".
	/// Direct context free instantiation is possible, but databinding requires a DBContext.
	/// </summary>
	public class EPStellentExcerpter : ExternalProgram
	{
		#region MemberSchema subclass

		/// <summary>
		/// Holds the schema elements for the relation members; they stay null until InitSchema runs
		/// with ignoreInitialization false.
		/// </summary>
		new public class MemberSchema : ExternalProgram.MemberSchema
		{
			public static SellenorRFLSchemaElement JobsAdvAction { get; internal set; }
			public static SellenorRFLSchemaElement JobsCWContent { get; internal set; }
			public static SellenorRFLSchemaElement JobsCWCreditCard { get; internal set; }
		}

		#endregion

		#region Schema definition

		/// <summary>
		/// Shared by every instance; it is created on the first InitSchema call and filled in once,
		/// guarded by its Complete flag.
		/// </summary>
		private static SellenorRFLSchema _schema;

		/* static constructors are evil! */
		private static void InitSchema(bool ignoreInitialization)
		{
			// Works in two phases: the schema object is created whenever it is missing, but the
			// parent and members are added only when ignoreInitialization is false, so callers
			// passing true get the schema object without triggering member setup.
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "epste", "EPStellentExcerpter",
					"urn:schemas:group-ag:content-classes:epstellentexcerpter", 
					"EPStellentExcerpter", typeof(EPStellentExcerpter).Namespace);
			}

			if (!ignoreInitialization && !_schema.Complete)
			{
				// The parent is fetched with false, so the ExternalProgram schema is fully built
				// before it is attached here.
				_schema.Parent = ExternalProgram.GetRFLClassSchema(false);
				
				_schema.Tags["classkey"] = "epste";

				// The related schema is requested with true, which in the shown classes only makes
				// sure the object exists without running its member setup; the last argument names
				// the member on JobSimpleAction that points back here, the same StellentExcerpter
				// member the getter queries.
				MemberSchema.JobsAdvAction = _schema.AddPureRelationElement("JobsAdvAction", JobSimpleAction.GetRFLClassSchema(true), "StellentExcerpter");
				MemberSchema.JobsAdvAction.Tags["gemini::reftype"] = "multi";
				MemberSchema.JobsAdvAction.Tags["gemini::reversereftype"] = "single";
				MemberSchema.JobsCWContent = _schema.AddPureRelationElement("JobsCWContent", JobCWContent.GetRFLClassSchema(true), "StellentExcerpter");
				MemberSchema.JobsCWContent.Tags["gemini::reftype"] = "multi";
				MemberSchema.JobsCWContent.Tags["gemini::reversereftype"] = "single";
				MemberSchema.JobsCWCreditCard = _schema.AddPureRelationElement("JobsCWCreditCard", JobCWCreditCard.GetRFLClassSchema(true), "StellentExcerpter");
				MemberSchema.JobsCWCreditCard.Tags["gemini::reftype"] = "multi";
				MemberSchema.JobsCWCreditCard.Tags["gemini::reversereftype"] = "single";

				// Set only after every element has been added, so later calls with false skip the
				// member setup entirely.
				_schema.Complete = true;
			}

		}

		#endregion

		//
		// Relation Properties
		//

		#region Property JobsAdvAction

		public SellenorDBCollection<JobSimpleAction> JobsAdvAction
		{
			get
			{
				// No local field backs this relation; the collection is looked up as the
				// JobSimpleAction rows in the current DBContext whose StellentExcerpter reference
				// equals this object's ObjectID.
				return Contexts.GetInstances<JobSimpleAction>(DBContext, JobSimpleAction.MemberSchema.StellentExcerpter, ObjectID);
			}
			set
			{
				// Assignment passes MaintenanceMode.Set, while JobsAdvActionAdd and
				// JobsAdvActionRemove pass Add and Remove for the same relation; all three depend
				// on DBContext and this object's ObjectID.
				Contexts.MaintainInstances<JobSimpleAction>(DBContext, value, JobSimpleAction.GetRFLClassSchema(true), JobSimpleAction.MemberSchema.StellentExcerpter, ObjectID, Contexts.MaintenanceMode.Set);
			}
		}

		public void JobsAdvActionAdd(SellenorDBCollection<JobSimpleAction> others)
		{
			Contexts.MaintainInstances<JobSimpleAction>(DBContext, others, JobSimpleAction.GetRFLClassSchema(true), JobSimpleAction.MemberSchema.StellentExcerpter, ObjectID, Contexts.MaintenanceMode.Add);
		}

		public void JobsAdvActionRemove(SellenorDBCollection<JobSimpleAction> others)
		{
			Contexts.MaintainInstances<JobSimpleAction>(DBContext, others, JobSimpleAction.GetRFLClassSchema(true), JobSimpleAction.MemberSchema.StellentExcerpter, ObjectID, Contexts.MaintenanceMode.Remove);
		}

		#endregion

		#region Property JobsCWContent

		public SellenorDBCollection<JobCWContent> JobsCWContent
		{
			get
			{
				// Same lookup as JobsAdvAction, but against JobCWContent rows and their
				// StellentExcerpter member.
				return Contexts.GetInstances<JobCWContent>(DBContext, JobCWContent.MemberSchema.StellentExcerpter, ObjectID);
			}
			set
			{
				Contexts.MaintainInstances<JobCWContent>(DBContext, value, JobCWContent.GetRFLClassSchema(true), JobCWContent.MemberSchema.StellentExcerpter, ObjectID, Contexts.MaintenanceMode.Set);
			}
		}

		public void JobsCWContentAdd(SellenorDBCollection<JobCWContent> others)
		{
			Contexts.MaintainInstances<JobCWContent>(DBContext, others, JobCWContent.GetRFLClassSchema(true), JobCWContent.MemberSchema.StellentExcerpter, ObjectID, Contexts.MaintenanceMode.Add);
		}

		public void JobsCWContentRemove(SellenorDBCollection<JobCWContent> others)
		{
			Contexts.MaintainInstances<JobCWContent>(DBContext, others, JobCWContent.GetRFLClassSchema(true), JobCWContent.MemberSchema.StellentExcerpter, ObjectID, Contexts.MaintenanceMode.Remove);
		}

		#endregion

		#region Property JobsCWCreditCard

		public SellenorDBCollection<JobCWCreditCard> JobsCWCreditCard
		{
			get
			{
				// Same lookup again, against JobCWCreditCard rows and their StellentExcerpter
				// member.
				return Contexts.GetInstances<JobCWCreditCard>(DBContext, JobCWCreditCard.MemberSchema.StellentExcerpter, ObjectID);
			}
			set
			{
				Contexts.MaintainInstances<JobCWCreditCard>(DBContext, value, JobCWCreditCard.GetRFLClassSchema(true), JobCWCreditCard.MemberSchema.StellentExcerpter, ObjectID, Contexts.MaintenanceMode.Set);
			}
		}

		public void JobsCWCreditCardAdd(SellenorDBCollection<JobCWCreditCard> others)
		{
			Contexts.MaintainInstances<JobCWCreditCard>(DBContext, others, JobCWCreditCard.GetRFLClassSchema(true), JobCWCreditCard.MemberSchema.StellentExcerpter, ObjectID, Contexts.MaintenanceMode.Add);
		}

		public void JobsCWCreditCardRemove(SellenorDBCollection<JobCWCreditCard> others)
		{
			Contexts.MaintainInstances<JobCWCreditCard>(DBContext, others, JobCWCreditCard.GetRFLClassSchema(true), JobCWCreditCard.MemberSchema.StellentExcerpter, ObjectID, Contexts.MaintenanceMode.Remove);
		}

		#endregion

		#region Construction

		public EPStellentExcerpter() : base()
		{
		}

		/// <summary>
		/// Only base state is passed on; the class has no fields of its own, and the relation
		/// collections are read from the database when accessed rather than copied.
		/// </summary>
		public EPStellentExcerpter(EPStellentExcerpter other) : base(other)
		{
		}

		#endregion

		#region Self Reflection Code

		public static SellenorRFLSchema ClassSchema
		{
			get { return GetRFLClassSchema(false); }
		}

		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		override public SellenorRFLSchema Schema
		{
			// Returns the cached field without calling InitSchema, so it is only as complete as
			// the last static schema access left it.
			get { return _schema; }
		}

		new public EPStellentExcerpter Clone()
		{
			// Hides the base Clone to return the concrete type; the cast holds because CloneRFL
			// below always builds an EPStellentExcerpter.
			return (EPStellentExcerpter)CloneRFL();
		}

		override public SellenorReflection CloneRFL()
		{
			return new EPStellentExcerpter(this);
		}

		/// <summary>
		/// This is the factory handed to SellenorRFLSchema.Create, so the schema can create blank
		/// instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new EPStellentExcerpter();
		}

		#endregion

	}
}
