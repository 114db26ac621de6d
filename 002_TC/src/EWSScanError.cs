/*
 * Defines a persisted error record with three text fields and a single reference to an
 * EWSScanResultDatabase, whose schema names the reverse side of that reference "Errors".
 * InitSchema builds a static schema lazily, and GetRFLClassSchema and ClassSchema reach it. The
 * property setters report each change through SetChanged, keyed by the MemberSchema elements that
 * InitSchema fills in. The reference is stored only as a numeric ID and is resolved against
 * DBContext each time it is read.
 */
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC
{
	public class EWSScanError : SellenorDBEntityTC
	{
		#region Field Members

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrDetails = "";

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrMessage = "";

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrSource = "";

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refEWSScanResultDatabaseError = 0;
		#endregion Field Members

		#region Schema
		private static SellenorRFLSchema _schema;

		//initialization
		private static void InitSchema(bool ignoreInitialization)
		{
			// The first phase creates the schema object once, even when ignoreInitialization is
			// true, so another class can refer to it before its members are added.
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "ewsscnerr", "EWSScanError", "urn:schemas:group-ag:content-classes:ewsscanerror", "EWSScanError", typeof(EWSScanError).Namespace);
			}

			// The second phase runs only once, because Complete is set at its end; the parent
			// schema is requested with false, so the parent is completed first.
			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "ewsscnerr";
				MemberSchema.Details = _schema.AddSchemaElement(typeof(string), nameof(Details), 0);
				MemberSchema.Message = _schema.AddSchemaElement(typeof(string), nameof(Message), 0);
				MemberSchema.Source = _schema.AddSchemaElement(typeof(string), nameof(Source), 0);
				// The target schema is fetched with true, so only its object is created here, not
				// its members.
				MemberSchema.EWSScanResultDatabaseError = _schema.AddRelationSchemaElement(typeof(EWSScanResultDatabase), "EWSScanResultDatabaseError_RefID", EWSScanResultDatabase.GetRFLClassSchema(true), "Errors");
				MemberSchema.EWSScanResultDatabaseError.Tags["gemini::generated"] = "true";
				MemberSchema.EWSScanResultDatabaseError.Tags["gemini::reftype"] = "single";
				MemberSchema.EWSScanResultDatabaseError.Tags["gemini::reversereftype"] = "multi";
				_schema.Complete = true;
			}
		}

		/// <summary>
		/// Static handles to this class's schema elements, filled by InitSchema and passed by the
		/// setters to SetChanged.
		/// </summary>
		public class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			public static SellenorRFLSchemaElement Details
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement Message
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement Source
			{
				get;
				internal set;
			}

			public static SellenorRFLSchemaElement EWSScanResultDatabaseError
			{
				get;
				internal set;
			}
		}
		#endregion Schema

		#region Properties

		public string Details
		{
			get
			{
				return m_wstrDetails;
			}

			set
			{
				// The old value is read before the field is overwritten, so SetChanged receives
				// both the previous and the new value.
				SetChanged(MemberSchema.Details, m_wstrDetails, value);
				m_wstrDetails = value;
			}
		}

		public string Message
		{
			get
			{
				return m_wstrMessage;
			}

			set
			{
				SetChanged(MemberSchema.Message, m_wstrMessage, value);
				m_wstrMessage = value;
			}
		}

		public string Source
		{
			get
			{
				return m_wstrSource;
			}

			set
			{
				SetChanged(MemberSchema.Source, m_wstrSource, value);
				m_wstrSource = value;
			}
		}

		public EWSScanResultDatabase EWSScanResultDatabaseError
		{
			get
			{
				// The instance is resolved from the stored ID on every read; nothing is cached
				// here.
				return Contexts.GetInstance<EWSScanResultDatabase>(DBContext, m_refEWSScanResultDatabaseError);
			}

			set
			{
				// The value is reduced to its object ID before it is stored; for example, linking
				// a database whose ID is 42 stores 42, and EWSScanResultDatabaseError_RefID then
				// reads 42.
				long lngNotBoxed = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.EWSScanResultDatabaseError, m_refEWSScanResultDatabaseError, lngNotBoxed);
				m_refEWSScanResultDatabaseError = lngNotBoxed;
			}
		}

		/// <summary>
		/// This is a raw-ID view of the same link; it reports changes under the same schema element
		/// as EWSScanResultDatabaseError, so either setter marks that one member as changed.
		/// </summary>
		public long EWSScanResultDatabaseError_RefID
		{
			get
			{
				return m_refEWSScanResultDatabaseError;
			}

			set
			{
				SetChanged(MemberSchema.EWSScanResultDatabaseError, m_refEWSScanResultDatabaseError, value);
				m_refEWSScanResultDatabaseError = value;
			}
		}

		#endregion Properties



		#region Constructor, Copy Cosntructor
		public EWSScanError() : base()
		{
		}

		public EWSScanError(EWSScanError other) : base(other)
		{
			m_wstrDetails = other.m_wstrDetails;
			m_wstrMessage = other.m_wstrMessage;
			m_wstrSource = other.m_wstrSource;
		}
		#endregion Constructor, Copy Cosntructor

		#region class functions - ClassSchema, Schema, Clone

		public static SellenorRFLSchema ClassSchema => GetRFLClassSchema(false);

		public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Returns the static field without calling InitSchema, so it is null until
		/// GetRFLClassSchema or ClassSchema has run.
		/// </summary>
		public override SellenorRFLSchema Schema => _schema;

		/// <summary>
		/// Hides the base Clone with a typed result; the cast holds because CloneRFL here returns a
		/// new EWSScanError built by the copy constructor.
		/// </summary>
		public new EWSScanError Clone()
		{
			return (EWSScanError)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new EWSScanError(this);
		}

		/// <summary>
		/// This is the factory handed to the schema in InitSchema, so instances can be created from
		/// the schema.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new EWSScanError();
		}
		#endregion class functions - ClassSchema, Schema, Clone
	}
}
