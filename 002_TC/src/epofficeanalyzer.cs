using System;
using MelvoRa.Gemini;




namespace TC
{
	/// <summary>
	/// External Program EPOfficeAnalyzer
	/// </summary>
	public class EPOfficeAnalyzer : ExternalProgram
	{
		private static SellenorRFLSchema _schema;
		/// <summary>
		/// Same two-step pattern: the bare schema is created once, and members are registered only
		/// on a call with false while the schema is not yet complete.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "epoffana", "EPOfficeAnalyzer", "urn:schemas:group-ag:content-classes:epofficeanalyzer", "EPOfficeAnalyzer", typeof(EPOfficeAnalyzer).Namespace);
			if (!(ignoreInitialization || _schema.Complete))
			{
				_schema.Parent = ExternalProgram.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "epoffana";
				// The clean jobs point back through their Engine member. "multi" on this side and
				// "single" in reverse means one analyzer has many jobs, and each job has one
				// analyzer.
				MemberSchema.CleanJobs = _schema.AddPureRelationElement("CleanJobs", JobWDCleanMacro.GetRFLClassSchema(true), "Engine", String.Empty);
				MemberSchema.CleanJobs.Tags["gemini::generated"] = "true";
				MemberSchema.CleanJobs.Tags["gemini::reftype"] = "multi";
				MemberSchema.CleanJobs.Tags["gemini::reversereftype"] = "single";
				_schema.Complete = true;
			}
		}

		/// <summary>
		/// Class member reflection
		/// </summary>
		public class MemberSchema : ExternalProgram.MemberSchema
		{
			/// <summary>
			/// Relational member schema element
			/// </summary>
			public static SellenorRFLSchemaElement CleanJobs { get; internal set; }
		}

		/// <summary>
		/// The getter queries the jobs whose Engine equals this ObjectID, so it reflects stored
		/// links and not a list held here. The setter uses Assign mode, which differs from the Add
		/// and Remove modes used below.
		/// </summary>
		public SellenorDBCollection<JobWDCleanMacro> CleanJobs
		{
			get
			{
				return Contexts.GetInstances<JobWDCleanMacro>(DBContext, TC.JobWDCleanMacro.MemberSchema.Engine, ObjectID);
			}
			set
			{
				Contexts.MaintainInstances<TC.JobWDCleanMacro>(DBContext, value, TC.JobWDCleanMacro.GetRFLClassSchema(true), TC.JobWDCleanMacro.MemberSchema.Engine, ObjectID, Contexts.MaintenanceMode.Set);
			}
		}
		/// <summary>
		/// This adds links for the given jobs, and CleanJobsRemove removes them, both through the
		/// jobs' Engine member. Neither method touches any field of this object.
		/// </summary>
		public void CleanJobsAdd(SellenorDBCollection<JobWDCleanMacro> others)
		{
			Contexts.MaintainInstances<TC.JobWDCleanMacro>(DBContext, others, TC.JobWDCleanMacro.GetRFLClassSchema(true), TC.JobWDCleanMacro.MemberSchema.Engine, ObjectID, Contexts.MaintenanceMode.Add);
		}
		public void CleanJobsRemove(SellenorDBCollection<JobWDCleanMacro> others)
		{
			Contexts.MaintainInstances<TC.JobWDCleanMacro>(DBContext, others, TC.JobWDCleanMacro.GetRFLClassSchema(true), TC.JobWDCleanMacro.MemberSchema.Engine, ObjectID, Contexts.MaintenanceMode.Remove);
		}



	#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public EPOfficeAnalyzer() : base()
		{
		}

			
		/// <summary>
		/// Copy constructor
		/// </summary>
		public EPOfficeAnalyzer(EPOfficeAnalyzer other) : base(other)
		{
		}

		#endregion







		#region Meta

		/// <summary>
		/// Class Schema. This is the root of this class' reflection. If IgnoreInitialization is set, this is not guaranteed to be initialized.
		/// </summary>
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		/// <summary>
		/// Gets the RFLENTITYSCHEMA. If IgnoreInitialization is not set, the function guarantees that the reflection is fully initialized.
		/// </summary>
		/// <param name="ignoreInitialization"></param>
		/// <returns></returns>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Class member reflection accessor.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			// This is uninitialized until GetRFLClassSchema has run once.
			get { return _schema; }
		}
		#endregion

		/// <summary>
		/// <see cref="No code analysis"/>
		/// </summary>
		public new EPOfficeAnalyzer Clone()
		{
			return (EPOfficeAnalyzer) CloneRFL();
		}

		/// <summary>
		/// <see cref="No code analysis"/>
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new EPOfficeAnalyzer(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new EPOfficeAnalyzer();
		}

		#region Methods




		#region MemberMap
		#endregion MemberMap

		#endregion Methods

	} // class EPOfficeAnalyzer

} // namespace TC
