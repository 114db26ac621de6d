/*
 * Defines a stored job record holding a crypt method code, a tenant string and three links, two to
 * action sequences and one to an EPCrypt program, kept internally as long object IDs. Every setter
 * first hands the member's schema element with the old and new value to SetChanged, then stores
 * the value; the object-typed getters resolve the stored ID through the instance's DBContext on
 * each read. A static schema, built lazily through GetRFLClassSchema(false), chains to JobBase's
 * schema, registers each member with its tags and fills the MemberSchema elements that the setters
 * pass. Cloning copies only the two atomic values.
 */
using System.Diagnostics;

namespace TC
{
	public class JobCrypt: JobBase
	{
#region Constructor

		public JobCrypt() : base()
		{
			// The three reference fields start at 0, and Tenant starts as an empty string rather
			// than null.
			m_enuMethod = 0;
			m_wstrTenant = "";
			m_refASCryptSuccess = 0;
			m_refASError = 0;
			m_refProgram = 0;
		}
#endregion

#region Public properties
		public long Method
		{
			get { return m_enuMethod; }
			// SetChanged must run before the assignment so it still sees the previous value in the
			// field; swapping the two lines would report the new value as both old and new.
			set { SetChanged(JobCrypt.MemberSchema.Method, this.m_enuMethod, value);
				this.m_enuMethod = value;
			}
		}

		public string Tenant
		{
			get { return m_wstrTenant; }
			set { SetChanged(JobCrypt.MemberSchema.Tenant, this.m_wstrTenant, value);
				this.m_wstrTenant = value;
			}
		}

		public ActionSequence ASCryptSuccess
		{
			get
			{
				// Only the ID is stored, so each read looks the object up again in DBContext
				// instead of returning a cached instance.
				return MelvoRa.Gemini.Contexts.GetInstance<ActionSequence>(this.DBContext, this.m_refASCryptSuccess);
			}
			set
			{
				// The object is reduced to its ID here, so this setter and ASCryptSuccess_RefID
				// write the same field and report under the same schema element.
				long lngValueId = MelvoRa.Gemini.Contexts.GetObjectID(value);
				SetChanged(JobCrypt.MemberSchema.ASCryptSuccess, this.m_refASCryptSuccess, lngValueId);
				this.m_refASCryptSuccess = lngValueId;
			}
		}

		public long ASCryptSuccess_RefID
		{
			get { return this.m_refASCryptSuccess; }
			set { SetChanged(JobCrypt.MemberSchema.ASCryptSuccess, this.m_refASCryptSuccess, value);
				this.m_refASCryptSuccess = value;
			}
		}

		public ActionSequence ASError
		{
			get
			{
				return MelvoRa.Gemini.Contexts.GetInstance<ActionSequence>(this.DBContext, this.m_refASError);
			}
			set
			{
				long lngValueId = MelvoRa.Gemini.Contexts.GetObjectID(value);
				SetChanged(JobCrypt.MemberSchema.ASError, this.m_refASError, lngValueId);
				this.m_refASError = lngValueId;
			}
		}

		public long ASError_RefID
		{
			get { return this.m_refASError; }
			set { SetChanged(JobCrypt.MemberSchema.ASError, this.m_refASError, value);
				this.m_refASError = value;
			}
		}

		public EPCrypt Program
		{
			get
			{
				return MelvoRa.Gemini.Contexts.GetInstance<EPCrypt>(this.DBContext, this.m_refProgram);
			}
			set
			{
				long lngValueId = MelvoRa.Gemini.Contexts.GetObjectID(value);
				SetChanged(JobCrypt.MemberSchema.Program, this.m_refProgram, lngValueId);
				this.m_refProgram = lngValueId;
			}
		}

		public long Program_RefID
		{
			get { return this.m_refProgram; }
			set { SetChanged(JobCrypt.MemberSchema.Program, this.m_refProgram, value);
				this.m_refProgram = value;
			}
		}

#endregion

#region Privates
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuMethod;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrTenant;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refASCryptSuccess;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refASError;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refProgram;
#endregion

#region RFL
		#region Schema
		private static MelvoRa.Gemini.SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			// The schema object is created once and reused; the factory delegate lets the
			// framework build fresh JobCrypt instances from it.
			if (_schema == null)
			{
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(
					new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL),
					"jocy", "JobCrypt",
					"urn:schemas:group-ag:content-classes:jobcrypt",
					"JobCrypt",
					typeof(JobCrypt).Namespace
				);
			}

			// With ignoreInitialization set, the bare schema object is returned before any parent
			// or members are attached, which lets other classes obtain it without running this
			// setup.
			if (ignoreInitialization || _schema.Complete)
				return;

			// Members of JobBase are reached through this parent link rather than being registered
			// again here.
			_schema.Parent = JobBase.GetRFLClassSchema(false);
			_schema.Tags["classkey"] = "jocy";

			// Create the schema
			MemberSchema.Method = _schema.AddSchemaElement(
				typeof(long), "Method", 0	// Atomic member
			);

			// The value is stored as a long; this tag only names the enum type that interprets it.
			MemberSchema.Method.Tags["gemini::enumtypename"] = "CryptMethod";

			MemberSchema.Tenant = _schema.AddSchemaElement(
				typeof(string), "Tenant", 0	// Atomic member
			);

			// Passing true fetches the ActionSequence schema without running its own setup, so
			// building this schema does not trigger that class's full initialization.
			MemberSchema.ASCryptSuccess = _schema.AddRelationSchemaElement(
				typeof(ActionSequence), "ASCryptSuccess_RefID", ActionSequence.GetRFLClassSchema(true), "JobCryptSuccess"
			);

			MemberSchema.ASCryptSuccess.Tags["aggregate"] = "aggregate";
			// ASCryptSuccess and ASError carry the same XOR group tag.
			MemberSchema.ASCryptSuccess.Tags["XOR"] = "ActionSequence_group1";
			MemberSchema.ASCryptSuccess.Tags["oppositereferencename"] = "JobCryptSuccess";
			MemberSchema.ASCryptSuccess.Tags["poco"] = "custom_impl";
			MemberSchema.ASCryptSuccess.Tags["gemini::containment"] = "true";
			MemberSchema.ASCryptSuccess.Tags["gemini::reftype"] = "single";
			MemberSchema.ASCryptSuccess.Tags["gemini::reversereftype"] = "single";

			MemberSchema.ASError = _schema.AddRelationSchemaElement(
				typeof(ActionSequence), "ASError_RefID", ActionSequence.GetRFLClassSchema(true), "Crypt"
			);

			MemberSchema.ASError.Tags["aggregate"] = "aggregate";
			MemberSchema.ASError.Tags["XOR"] = "ActionSequence_group1";
			MemberSchema.ASError.Tags["oppositereferencename"] = "Crypt";
			MemberSchema.ASError.Tags["poco"] = "custom_impl";
			MemberSchema.ASError.Tags["gemini::containment"] = "true";
			MemberSchema.ASError.Tags["gemini::reftype"] = "single";
			MemberSchema.ASError.Tags["gemini::reversereftype"] = "single";

			MemberSchema.Program = _schema.AddRelationSchemaElement(
				typeof(EPCrypt), "Program_RefID", EPCrypt.GetRFLClassSchema(true), "Jobs"
			);

			// Program is single on this side and multi on the reverse side, so one EPCrypt program
			// may be referenced by many jobs.
			MemberSchema.Program.Tags["aggregate"] = "aggregate";
			MemberSchema.Program.Tags["gemini::reftype"] = "single";
			MemberSchema.Program.Tags["gemini::reversereftype"] = "multi";

			// Marking the schema complete makes later calls return early, so members are
			// registered only once.
			_schema.Complete = true;
		}

		/// <summary>Rfl schema information</summary>
		public class MemberSchema: JobBase.MemberSchema
		{
			/// <summary>Reflection information for the member Method</summary>
			public new static MelvoRa.Gemini.SellenorRFLSchemaElement Method { get; internal set; }

			/// <summary>Reflection information for the member Tenant</summary>
			public new static MelvoRa.Gemini.SellenorRFLSchemaElement Tenant { get; internal set; }

			/// <summary>Reflection information for the member ASCryptSuccess</summary>
			public new static MelvoRa.Gemini.SellenorRFLSchemaElement ASCryptSuccess { get; internal set; }

			/// <summary>Reflection information for the member ASError</summary>
			public new static MelvoRa.Gemini.SellenorRFLSchemaElement ASError { get; internal set; }

			/// <summary>Reflection information for the member Program</summary>
			public new static MelvoRa.Gemini.SellenorRFLSchemaElement Program { get; internal set; }
		} // MemberSchema

		/// <summary>Reflection information for the class</summary>
		public new static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
		{
			get { return GetRFLClassSchema(false); }
		}

		/// <summary>Access to the RFL schema in a special initialization mode</summary>
		/// <param name="ignoreInitialization">if set to <c>true</c> this method does not perform
		/// any schema initialization and returns always a <c>SellenorRFLSchema</c> instance that
		/// must not be modified.</param>
		/// <returns>the schema information for this class</returns>
		public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			// Every public schema access goes through here, so the first call with false also
			// fills the MemberSchema elements that the setters pass to SetChanged.
			JobCrypt.InitSchema(ignoreInitialization);
			return _schema;
		}
		#endregion

		#region Overrides

		/// <summary>Returns the reflection information for this object</summary>
		public override MelvoRa.Gemini.SellenorRFLSchema Schema
		{
			// Reads the static field directly without calling InitSchema.
			get { return _schema; }
		}

		/// <summary>Returns a new cloned instance of this object</summary>
		public new JobCrypt Clone()
		{
			return (JobCrypt) CloneRFL();
		}

		/// <summary>Creates a new copy of this object.</summary>
		/// <returns>a copy of this object. The returned type is a JobCrypt.</returns>
		public override MelvoRa.Gemini.SellenorReflection CloneRFL()
		{
			// The copy constructor does the work, so the copy is always a JobCrypt.
			return new JobCrypt(this);
		}

		/// <summary>Copy Constructor</summary>
		/// <remarks>Avoids the object information in the database context when copying the object</remarks>
		/// <param name="other">The object to copy</param>
		public JobCrypt(JobCrypt other) : base(other)
		{
				// Only the atomic members are copied; the three reference fields keep the default
				// value 0 in the copy, which matches the remark about leaving database context
				// information out.
				m_enuMethod = other.m_enuMethod;
				m_wstrTenant = other.m_wstrTenant;
		}
		#endregion

		#region Factory methods

		private static MelvoRa.Gemini.SellenorReflection CreateRFL()
		{
			return new JobCrypt();
		}
		#endregion

#endregion
	} // JobCrypt
}
