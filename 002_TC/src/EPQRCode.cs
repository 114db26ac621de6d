/*
 * Holds three numeric settings for an external QR code program as a reflected record chained under
 * the ExternalProgram schema. InitSchema builds the static schema once and registers the Dpi,
 * Margin and PixelSize elements. Each setter reports old and new values to SetChanged before
 * storing, and cloning goes through the copy constructor.
 */
using System.Diagnostics;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace TC
{
	public class EPQRCode : ExternalProgram
	{
		public new class MemberSchema : ExternalProgram.MemberSchema
		{
			public static SellenorRFLSchemaElement Dpi { get; internal set; }

			public static SellenorRFLSchemaElement Margin { get; internal set; }

			public static SellenorRFLSchemaElement PixelSize { get; internal set; }
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngDpi;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngMargin;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngPixelSize;

		private static SellenorRFLSchema _schema;

		/// <summary>
		/// The parent is fetched with false, so ExternalProgram's schema is completed first.
		/// Complete is set only after the three elements are added, so repeated calls with false do
		/// nothing.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
            if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "epqrc", "EPQRCode", "urn:schemas:group-ag:content-classes:epqrcode",
					"EPQRCode", typeof(EPQRCode).Namespace);
			}
			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = ExternalProgram.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "epqrc";
				MemberSchema.Dpi = _schema.AddSchemaElement(typeof(long), "Dpi", 0L);
				MemberSchema.Margin = _schema.AddSchemaElement(typeof(long), "Margin", 0L);
				MemberSchema.PixelSize = _schema.AddSchemaElement(typeof(long), "PixelSize", 0L);
				_schema.Complete = true;
			}
		}

		/// <summary>
		/// Stored as a plain long with no range check; it starts at 0.
		/// </summary>
		public long Dpi
		{
			get
			{
				return m_lngDpi;
			}
			set
			{
				// The old value is passed before the field is overwritten, the same order every
				// setter here keeps.
				SetChanged(MemberSchema.Dpi, m_lngDpi, value);
				m_lngDpi = value;
			}
		}

		public long Margin
		{
			get
			{
				return m_lngMargin;
			}
			set
			{
				SetChanged(MemberSchema.Margin, m_lngMargin, value);
				m_lngMargin = value;
			}
		}

		public long PixelSize
		{
			get
			{
				return m_lngPixelSize;
			}
			set
			{
				SetChanged(MemberSchema.PixelSize, m_lngPixelSize, value);
				m_lngPixelSize = value;
			}
		}

		public EPQRCode()
		{
			m_lngDpi = 0L;
			m_lngMargin = 0L;
			m_lngPixelSize = 0L;
		}

		/// <summary>
		/// Copies all three values directly, not through the setters, after the base constructor
		/// copies the ExternalProgram part.
		/// </summary>
		public EPQRCode(EPQRCode other)
			: base((ExternalProgram)other)
		{
			m_lngDpi = other.m_lngDpi;
			m_lngMargin = other.m_lngMargin;
			m_lngPixelSize = other.m_lngPixelSize;
		}

		public static SellenorRFLSchema ClassSchema => GetRFLClassSchema(false);

		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			EPQRCode.InitSchema(ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema => _schema;

        /// <summary>
        /// Hides the base Clone to return EPQRCode; the cast holds because CloneRFL builds an
        /// EPQRCode.
        /// </summary>
        public new EPQRCode Clone()
		{
			return (EPQRCode)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new EPQRCode(this);
		}

	    /// <summary>
	    /// Factory passed to SellenorRFLSchema.Create, used by the schema to create empty instances.
	    /// </summary>
	    private static SellenorReflection CreateRFL()
	    {
	        return new EPQRCode();
	    }
	}
}
