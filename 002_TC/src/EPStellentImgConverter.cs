/*
 * Describes an external program record with a single numeric Dpi column and a lazily built static
 * schema that registers that column under the ExternalProgram parent. The Dpi setter reports each
 * change through SetChanged before it stores the value, and the copy constructor used by CloneRFL
 * carries Dpi over to the copy.
 */
using System.Diagnostics;

using MelvoRa.Gemini;

namespace TC
{
	/// <summary>
	/// This class is a generated abstraction of DB table "EPStellentImgConverter".
	/// Direct context free instantiation is possible, but databinding requires a DBContext.
	/// </summary>
	public class EPStellentImgConverter : ExternalProgram
	{
		#region MemberSchema subclass

		new public class MemberSchema : ExternalProgram.MemberSchema
		{
			public static SellenorRFLSchemaElement Dpi { get; internal set; }
		}

		#endregion

		#region Schema definition

		private static SellenorRFLSchema _schema;

		/* static constructors are evil! */
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "epstic", "EPStellentImgConverter",
					"urn:schemas:group-ag:content-classes:epstellentimgconverter", 
					"EPStellentImgConverter", typeof(EPStellentImgConverter).Namespace);
			}

			// Members are added only on a full initialization, and only once, because Complete is
			// set at the end.
			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = ExternalProgram.GetRFLClassSchema(false);
				
				_schema.Tags["classkey"] = "epstic";

				// Registers Dpi as a long column; the element stored here is the key that the Dpi
				// setter hands to SetChanged.
				MemberSchema.Dpi = _schema.AddSchemaElement(typeof(long), "Dpi", 0L);

				_schema.Complete = true;
			}
		}

		#endregion

		#region Member Fields

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngDpi;

		#endregion

		#region Property Dpi

		public long Dpi
		{
			get { return m_lngDpi; }
			set 
			{ 
				// SetChanged reads the old value from the field, so it must run before the
				// assignment; swapping the two lines would report the new value as both old and
				// new.
				SetChanged(MemberSchema.Dpi, m_lngDpi, value); 
				m_lngDpi = value;
			}
		}

		#endregion

		#region Construction

		public EPStellentImgConverter() : base()
		{
			m_lngDpi = 0;
		}

		public EPStellentImgConverter(EPStellentImgConverter other) : base(other)
		{
			// Cloning copies Dpi directly from the field, so no change is reported for the copy.
			m_lngDpi = other.m_lngDpi;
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

		new public EPStellentImgConverter Clone()
		{
			return (EPStellentImgConverter)CloneRFL();
		}

		override public SellenorReflection CloneRFL()
		{
			return new EPStellentImgConverter(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new EPStellentImgConverter();
		}

		#endregion

	}
}
