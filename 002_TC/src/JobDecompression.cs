/*
 * Describes a persisted decompression job with a timeout value, a boolean stored beside it, and
 * two contained references, a file selector and an options record, each kept as a long object ID.
 * Schema setup runs lazily through ClassSchema or GetRFLClassSchema: it creates the schema, links
 * it to JobBase's schema, and registers one element per property in MemberSchema. Each setter
 * reports the old and new value to SetChanged against that element before storing. The reference
 * getters resolve IDs to objects through Contexts and DBContext on each read.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace TC
{
	public class JobDecompression
		: JobBase
	{
#pragma warning disable 0414
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngCallTimeout = 0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnUseCallTimeout = false;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refFileSelector = 0;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refOptions = 0;
#pragma warning restore 0414

		static SellenorRFLSchema _schema;

		static void InitSchema(bool ignoreInitialization)
		{
			// Creation and fill-in are separate steps. A call with ignoreInitialization true stops
			// after this one and returns a schema with no parent or elements, the form this class
			// itself requests from FPSlamaAttaDecomp and DecompressionOptions.
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(CreateRFL, "jodecomp", "JobDecompression", "urn:schemas:group-ag:content-classes:jobdecompression", "JobDecompression", typeof(JobDecompression).Namespace);
			if (!ignoreInitialization && !_schema.Complete)
			{
				// Requested with false, asking for the base schema in its completed form rather
				// than only its created object.
				_schema.Parent = JobBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "jodecomp";
				_schema.Tags["language"] = "lss";
				MemberSchema.CallTimeout = _schema.AddSchemaElement(typeof(long), "CallTimeout");
				MemberSchema.UseCallTimeout = _schema.AddSchemaElement(typeof(bool), "UseCallTimeout");
				// Both relations name JobDecomp as the opposite reference and carry the same
				// containment and single reference tags. Their element names end in _RefID to
				// match the ID properties.
				MemberSchema.FileSelector = _schema.AddRelationSchemaElement(typeof(FPSlamaAttaDecomp), "FileSelector_RefID", FPSlamaAttaDecomp.GetRFLClassSchema(true), "JobDecomp");
				MemberSchema.FileSelector.Tags["oppositereferencename"] = "JobDecomp";
				MemberSchema.FileSelector.Tags["LNDEmbedded"] = "true";
				MemberSchema.FileSelector.Tags["gemini::containment"] = "true";
				MemberSchema.FileSelector.Tags["gemini::reftype"] = "single";
				MemberSchema.FileSelector.Tags["gemini::reversereftype"] = "single";
				MemberSchema.Options = _schema.AddRelationSchemaElement(typeof(DecompressionOptions), "Options_RefID", DecompressionOptions.GetRFLClassSchema(true), "JobDecomp");
				MemberSchema.Options.Tags["oppositereferencename"] = "JobDecomp";
				MemberSchema.Options.Tags["LNDEmbedded"] = "true";
				MemberSchema.Options.Tags["gemini::containment"] = "true";
				MemberSchema.Options.Tags["gemini::reftype"] = "single";
				MemberSchema.Options.Tags["gemini::reversereftype"] = "single";
				// Set last, so the block above runs only while the schema is still incomplete.
				_schema.Complete = true;
			}
		}
		public class MemberSchema
			: JobBase.MemberSchema
		{
			/// <summary>
			/// Setters pass these to SetChanged, so the class schema should be initialized with
			/// ignoreInitialization false before any property is assigned; until then these holders
			/// are null.
			/// </summary>
			new static public SellenorRFLSchemaElement CallTimeout { get; internal set; }
			new static public SellenorRFLSchemaElement UseCallTimeout { get; internal set; }
			new static public SellenorRFLSchemaElement FileSelector { get; internal set; }
			new static public SellenorRFLSchemaElement Options { get; internal set; }
		}

		public long CallTimeout
		{
			get { return m_lngCallTimeout; }
			set
			{
				// SetChanged runs before the field is overwritten so that it sees the previous
				// timeout.
				SetChanged(MemberSchema.CallTimeout, m_lngCallTimeout, value);
				m_lngCallTimeout = value;
			}
		}
		public bool UseCallTimeout
		{
			get { return m_blnUseCallTimeout; }
			set
			{
				SetChanged(MemberSchema.UseCallTimeout, m_blnUseCallTimeout, value);
				m_blnUseCallTimeout = value;
			}
		}
		public FPSlamaAttaDecomp FileSelector
		{
			// Resolved on every read; the object itself is never stored on this instance.
			get { return Contexts.GetInstance<FPSlamaAttaDecomp>(DBContext, m_refFileSelector); }
			set
			{
				// The object and FileSelector_RefID views share m_refFileSelector and report
				// changes under the same element.
				long refInstanceId = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.FileSelector, m_refFileSelector, refInstanceId);
				m_refFileSelector = refInstanceId;
			}
		}
		public long FileSelector_RefID
		{
			get { return m_refFileSelector; }
			set
			{
				SetChanged(MemberSchema.FileSelector, m_refFileSelector, value);
				m_refFileSelector = value;
			}
		}
		public DecompressionOptions Options
		{
			get { return Contexts.GetInstance<DecompressionOptions>(DBContext, m_refOptions); }
			set
			{
				long refInstanceId = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.Options, m_refOptions, refInstanceId);
				m_refOptions = refInstanceId;
			}
		}
		public long Options_RefID
		{
			get { return m_refOptions; }
			set
			{
				SetChanged(MemberSchema.Options, m_refOptions, value);
				m_refOptions = value;
			}
		}
		public JobDecompression()
		{
			m_lngCallTimeout = 0;
			m_blnUseCallTimeout = false;
			m_refFileSelector = 0;
			m_refOptions = 0;
		}

		/// <summary>
		/// Copies the timeout and its flag only. The FileSelector and Options IDs stay 0, so the
		/// copy has no contained selector or options.
		/// </summary>
		public JobDecompression(JobDecompression other)
			: base(other)
		{
			m_lngCallTimeout = other.m_lngCallTimeout;
			m_blnUseCallTimeout = other.m_blnUseCallTimeout;
		}

		static public SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
		static public SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}
		/// <summary>
		/// Returns _schema as it is, without running InitSchema, unlike ClassSchema.
		/// </summary>
		override public SellenorRFLSchema Schema { get { return _schema; } }

		public JobDecompression Clone()
		{
			return (JobDecompression)CloneRFL();
		}

		override public SellenorReflection CloneRFL()
		{
			return new JobDecompression(this);
		}
		/// <summary>
		/// Factory handed to SellenorRFLSchema.Create for building empty instances.
		/// </summary>
		static SellenorReflection CreateRFL()
		{
			// Uses the parameterless constructor, so a new instance has timeout 0, flag false and
			// both IDs at 0.
			return new JobDecompression();
		}
	}
}
