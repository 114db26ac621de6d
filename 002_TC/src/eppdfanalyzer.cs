using System;
using MelvoRa.Gemini;




namespace TC
{
	/// <summary>
	/// External Program EPPdfAnalyzer
	/// </summary>
	public class EPPdfAnalyzer : ExternalProgram
	{
		private static SellenorRFLSchema _schema;
		/// <summary>
		/// This runs the same lazy two-step initialization as the other programs. Here the member
		/// is named CleanJobs but its element type is JobWDPdfProtect.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "eppdfana", "EPPdfAnalyzer", "urn:schemas:group-ag:content-classes:eppdfanalyzer", "EPPdfAnalyzer", typeof(EPPdfAnalyzer).Namespace);
			if (!(ignoreInitialization || _schema.Complete))
			{
				_schema.Parent = ExternalProgram.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "eppdfana";
				// The "language" tag is set here and in EPPdfCrypt2, but not in the other program
				// classes.
				_schema.Tags["language"] = "lss";
				// The jobs hold the link in their Engine member, with one analyzer for many jobs.
				// The related schema is requested with true so that registration does not recurse
				// into it.
				MemberSchema.CleanJobs = _schema.AddPureRelationElement("CleanJobs", JobWDPdfProtect.GetRFLClassSchema(true), "Engine", String.Empty);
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
		/// This reads the jobs whose Engine matches ObjectID. Assigning a collection goes through
		/// Assign mode instead of storing a list on this object.
		/// </summary>
		public SellenorDBCollection<JobWDPdfProtect> CleanJobs
		{
			get
			{
				return Contexts.GetInstances<JobWDPdfProtect>(DBContext, TC.JobWDPdfProtect.MemberSchema.Engine, ObjectID);
			}
			set
			{
				Contexts.MaintainInstances<TC.JobWDPdfProtect>(DBContext, value, TC.JobWDPdfProtect.GetRFLClassSchema(true), TC.JobWDPdfProtect.MemberSchema.Engine, ObjectID, Contexts.MaintenanceMode.Set);
			}
		}
		/// <summary>
		/// Add and Remove change only the given jobs' Engine links, through the same member as the
		/// property.
		/// </summary>
		public void CleanJobsAdd(SellenorDBCollection<JobWDPdfProtect> others)
		{
			Contexts.MaintainInstances<TC.JobWDPdfProtect>(DBContext, others, TC.JobWDPdfProtect.GetRFLClassSchema(true), TC.JobWDPdfProtect.MemberSchema.Engine, ObjectID, Contexts.MaintenanceMode.Add);
		}
		public void CleanJobsRemove(SellenorDBCollection<JobWDPdfProtect> others)
		{
			Contexts.MaintainInstances<TC.JobWDPdfProtect>(DBContext, others, TC.JobWDPdfProtect.GetRFLClassSchema(true), TC.JobWDPdfProtect.MemberSchema.Engine, ObjectID, Contexts.MaintenanceMode.Remove);
		}



	#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public EPPdfAnalyzer() : base()
		{
		}

			
		/// <summary>
		/// Copy constructor
		/// </summary>
		public EPPdfAnalyzer(EPPdfAnalyzer other) : base(other)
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
			// This is null until GetRFLClassSchema has been called at least once.
			get { return _schema; }
		}
		#endregion

		/// <summary>
		/// <see cref="No code analysis"/>
		/// </summary>
		public new EPPdfAnalyzer Clone()
		{
			return (EPPdfAnalyzer) CloneRFL();
		}

		/// <summary>
		/// <see cref="No code analysis"/>
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new EPPdfAnalyzer(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new EPPdfAnalyzer();
		}

		#region Methods




		#region MemberMap
		#endregion MemberMap

		#endregion Methods

	} // class EPPdfAnalyzer

} // namespace TC
