/*
 * Defines a job type derived from JobBase that stores a body-handling mode as an Int64 and a list
 * of header patterns, registered in a lazily built reflection schema. InitSchema creates the
 * schema once, and populates it with the JobBase parent and both members only when a complete
 * schema is requested. The setters report changes against the MemberSchema element handles that
 * this population fills.
 */
using System;
using MelvoRa.Gemini;
using MelvoRa.Cymerel;
using System.Diagnostics.CodeAnalysis;
namespace TC
{
	public class JobCWClean : TC.JobBase
	{
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	 private	Int64		m_enuBodyHandling;
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	 private	SellenorWStringArray		m_warrHeaderPatterns;
		private static SellenorRFLSchema _schema;
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
		_schema = 
		SellenorRFLSchema.Create (    JobCWClean.CreateRFL  ,
			"jocwcl"  ,
			"JobCWClean"  ,
			"urn:schemas:group-ag:content-classes:jobcwclean"  ,
			"JobCWClean"  ,
			typeof(JobCWClean).Namespace );
			}
			// Skipped when ignoreInitialization is true or Complete is already set; the parent is
			// requested with false, so it is fully populated first.
			if ((!ignoreInitialization) && (!_schema.Complete))
			{
		_schema.Parent = TC.JobBase .GetRFLClassSchema(false);

		_schema.Tags["classkey"] =  "jocwcl"  ;
		_schema.Tags["language"] =  "lss" ;


		MemberSchema.BodyHandling

          =

				_schema.AddSchemaElement(
		typeof( Int64 ),
		"BodyHandling",
		0 )
		;



		// The mode is stored as a plain Int64; this tag names the enum type, IncomingHandling, for
		// its values.
		MemberSchema.BodyHandling.Tags["gemini::enumtypename"] = "IncomingHandling";






		MemberSchema.HeaderPatterns

          =

				_schema.AddSchemaElement(
		typeof( SellenorWStringArray ),
		"HeaderPatterns",
		0 )
		;



		// Editing hint only; the stored value is still a SellenorWStringArray.
		MemberSchema.HeaderPatterns.Tags["EditHint"] = "MULTILINE";


				_schema.Complete = true;
			}
		}

		/// <summary>
		/// SetChanged is given the old value before the assignment overwrites it.
		/// </summary>
		public Int64 BodyHandling  { get { return m_enuBodyHandling; } set { SetChanged(MemberSchema.BodyHandling, m_enuBodyHandling, value ); m_enuBodyHandling = value; } }




		public SellenorWStringArray HeaderPatterns  { get { return m_warrHeaderPatterns; } set { SetChanged(MemberSchema.HeaderPatterns, m_warrHeaderPatterns, value ); m_warrHeaderPatterns = value; } }

		/// <summary>
		/// New jobs start with mode 0 and SellenorWStringArray.Empty rather than null, so HeaderPatterns
		/// reads non-null until something assigns null.
		/// </summary>
		public JobCWClean() : base()
		{
			m_enuBodyHandling  = 0;
			m_warrHeaderPatterns  = SellenorWStringArray.Empty;
		}

		/// <summary>
		/// Copies both member values from other.
		/// </summary>
		public JobCWClean(JobCWClean other) : base(other)
		{
			m_enuBodyHandling = other.m_enuBodyHandling;
			m_warrHeaderPatterns = other.m_warrHeaderPatterns;

		}


		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } } 

		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}
		
		/// <summary>
		/// Returns the static field without initializing it, so it is null until ClassSchema or
		/// GetRFLClassSchema has run.
		/// </summary>
		public override SellenorRFLSchema Schema { get { return _schema; } }
		
			#pragma warning disable 1591
		public new class MemberSchema : TC.JobBase.MemberSchema
		{
			public static SellenorRFLSchemaElement BodyHandling  { get; internal set; }
			public static SellenorRFLSchemaElement HeaderPatterns  { get; internal set; }
		}
		#pragma warning restore 1591


		/// <summary>
		/// Casts the result of CloneRFL, which builds the copy with the copy constructor.
		/// </summary>
		public  JobCWClean  Clone() { return (JobCWClean)this.CloneRFL(); }

		public override SellenorReflection CloneRFL() { return new JobCWClean(this); }

		private static SellenorReflection CreateRFL()  { return new JobCWClean(); }
	}
}
