/*
 * Describes an external program record for URL scanning with three text parameters, a single
 * reference to an EPAntivirus engine and a many-to-many set of JobWDUrlScan jobs. A lazily built
 * static schema registers the columns, the reference and the link relation under the
 * ExternalProgram parent. The engine is kept as an ID and resolved through Contexts on each read.
 * The jobs have no field at all: they are read or rewritten through the MN_JOWDUS_EPUS link
 * schema, which matches its Scanner member against this object's ObjectID and follows its Job
 * member.
 */
using System.Diagnostics;

using MelvoRa.Gemini;

namespace TC
{
	/// <summary>
	/// This class is a generated abstraction of DB table "EPUrlScan".
	/// Direct context free instantiation is possible, but databinding requires a DBContext.
	/// </summary>
	public class EPUrlScan : ExternalProgram
	{
		#region MemberSchema subclass

		new public class MemberSchema : ExternalProgram.MemberSchema
		{
			public static SellenorRFLSchemaElement AdditionalScanParams { get; internal set; }
			public static SellenorRFLSchemaElement HiddenScanParams { get; internal set; }
			public static SellenorRFLSchemaElement TestUrl { get; internal set; }
			public static SellenorRFLSchemaElement AVEngine { get; internal set; }
			public static SellenorRFLSchemaElement Jobs { get; internal set; }
		}

		#endregion

		#region Schema definition

		private static SellenorRFLSchema _schema;

		/* static constructors are evil! */
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "epus", "EPUrlScan",
					"urn:schemas:group-ag:content-classes:epurlscan", 
					"EPUrlScan", typeof(EPUrlScan).Namespace);
			}

			// Member setup runs once, on the first call that asks for full initialization.
			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = ExternalProgram.GetRFLClassSchema(false);
				
				_schema.Tags["classkey"] = "epus";

				MemberSchema.AdditionalScanParams = _schema.AddSchemaElement(typeof(string), "AdditionalScanParams", 0L);
				MemberSchema.HiddenScanParams = _schema.AddSchemaElement(typeof(string), "HiddenScanParams", 0L);
				MemberSchema.TestUrl = _schema.AddSchemaElement(typeof(string), "TestUrl", 0L);
				// The opposite member is named UrlScanEngine both in this argument and in the
				// oppositereferencename tag below, so a rename has to change both.
				MemberSchema.AVEngine = _schema.AddRelationSchemaElement(typeof(EPAntivirus), "AVEngine_RefID", EPAntivirus.GetRFLClassSchema(true), "UrlScanEngine");
				MemberSchema.AVEngine.Tags["aggregate"] = "aggregate";
				MemberSchema.AVEngine.Tags["oppositereferencename"] = "UrlScanEngine";
				MemberSchema.AVEngine.Tags["gemini::reftype"] = "single";
				MemberSchema.AVEngine.Tags["gemini::reversereftype"] = "single";
				// A pure relation through the MN_JOWDUS_EPUS schema, in which Scanner is the link
				// member referring to this object and Job the member referring to the job; these
				// match the arguments the Jobs property passes to Contexts, and reversereftype mn
				// records the many-to-many shape.
				MemberSchema.Jobs = _schema.AddPureRelationElement("Jobs", MN_JOWDUS_EPUS.GetRFLClassSchema(true), "Scanner", "Job");
				MemberSchema.Jobs.Tags["mnreferencename"] = "Scanner";
				MemberSchema.Jobs.Tags["gemini::reftype"] = "multi";
				MemberSchema.Jobs.Tags["gemini::reversereftype"] = "mn";

				_schema.Complete = true;
			}
		}

		#endregion

		#region Member Fields

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrAdditionalScanParams;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrHiddenScanParams;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrTestUrl;
		/// <summary>
		/// ObjectID of the referenced engine, starting at 0 in a new instance; the engine object
		/// itself is never cached.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refAVEngine;

		#endregion

		#region Property AdditionalScanParams

		public string AdditionalScanParams
		{
			get { return m_wstrAdditionalScanParams; }
			set 
			{ 
				SetChanged(MemberSchema.AdditionalScanParams, m_wstrAdditionalScanParams, value); 
				m_wstrAdditionalScanParams = value;
			}
		}

		#endregion

		#region Property HiddenScanParams

		public string HiddenScanParams
		{
			get { return m_wstrHiddenScanParams; }
			set 
			{ 
				SetChanged(MemberSchema.HiddenScanParams, m_wstrHiddenScanParams, value); 
				m_wstrHiddenScanParams = value;
			}
		}

		#endregion

		#region Property TestUrl

		public string TestUrl
		{
			get { return m_wstrTestUrl; }
			set 
			{ 
				SetChanged(MemberSchema.TestUrl, m_wstrTestUrl, value); 
				m_wstrTestUrl = value;
			}
		}

		#endregion

		//
		// Relation Properties
		//

		#region Property AVEngine

		public EPAntivirus AVEngine
		{
			get
			{
				// Resolved from the stored ID on every read, so the result depends on the current
				// DBContext.
				return Contexts.GetInstance<EPAntivirus>(DBContext, m_refAVEngine);
			}
			set
			{
				// Stores only the engine's ID from Contexts.GetObjectID; SetChanged receives the
				// old and new IDs before the field moves.
				long lngID = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.AVEngine, m_refAVEngine, lngID);
				m_refAVEngine = lngID;
			}
		}

		// direct RefID access
		public long AVEngine_RefID
		{
			get { return m_refAVEngine; }
			set 
			{ 
				// Shares the AVEngine schema element with the object setter, so both paths record
				// their changes on one column.
				SetChanged(MemberSchema.AVEngine, m_refAVEngine, value); 
				m_refAVEngine = value;
			}
		}

		#endregion

		#region Property Jobs

		public SellenorDBCollection<JobWDUrlScan> Jobs
		{
			get
			{
				// Two-step lookup through the link schema: first the link rows whose Scanner
				// equals this ObjectID, then the JobWDUrlScan rows named by their Job member.
				return Contexts.GetInstancesMN<JobWDUrlScan, MN_JOWDUS_EPUS>(DBContext, MN_JOWDUS_EPUS.GetRFLClassSchema(true), MN_JOWDUS_EPUS.MemberSchema.Scanner, ObjectID, MN_JOWDUS_EPUS.MemberSchema.Job);
			}
			set
			{
				// Uses Set mode over the link schema; JobsAdd and JobsRemove below pass the same
				// arguments with Add and Remove instead.
				Contexts.MaintainInstancesMN<JobWDUrlScan>(DBContext, value, MN_JOWDUS_EPUS.GetRFLClassSchema(true), MN_JOWDUS_EPUS.MemberSchema.Scanner, ObjectID, MN_JOWDUS_EPUS.MemberSchema.Job, Contexts.MaintenanceMode.Set);
			}
		}

		public void JobsAdd(SellenorDBCollection<JobWDUrlScan> others)
		{
			Contexts.MaintainInstancesMN<JobWDUrlScan>(DBContext, others, MN_JOWDUS_EPUS.GetRFLClassSchema(true), MN_JOWDUS_EPUS.MemberSchema.Scanner, ObjectID, MN_JOWDUS_EPUS.MemberSchema.Job, Contexts.MaintenanceMode.Add);
		}

		public void JobsRemove(SellenorDBCollection<JobWDUrlScan> others)
		{
			Contexts.MaintainInstancesMN<JobWDUrlScan>(DBContext, others, MN_JOWDUS_EPUS.GetRFLClassSchema(true), MN_JOWDUS_EPUS.MemberSchema.Scanner, ObjectID, MN_JOWDUS_EPUS.MemberSchema.Job, Contexts.MaintenanceMode.Remove);
		}

		#endregion

		#region Construction

		public EPUrlScan() : base()
		{
			m_wstrAdditionalScanParams = "";
			m_wstrHiddenScanParams = "";
			m_wstrTestUrl = "";
			m_refAVEngine = 0;
		}

		public EPUrlScan(EPUrlScan other) : base(other)
		{
			// Copies the three parameter strings; the jobs are not held in a field, so nothing
			// here copies them.
			m_wstrAdditionalScanParams = other.m_wstrAdditionalScanParams;
			m_wstrHiddenScanParams = other.m_wstrHiddenScanParams;
			m_wstrTestUrl = other.m_wstrTestUrl;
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
			get { return _schema; }
		}

		new public EPUrlScan Clone()
		{
			// Hides the base Clone to return the concrete type; the cast holds because CloneRFL
			// always creates an EPUrlScan.
			return (EPUrlScan)CloneRFL();
		}

		override public SellenorReflection CloneRFL()
		{
			return new EPUrlScan(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new EPUrlScan();
		}

		#endregion

	}
}
