/*
 * Defines a database entity that stores a file name pattern and its pattern type, the type held as
 * an Int64 enum value, plus a link to one FingerPrint. Its static schema is built on demand by
 * InitSchema, and MemberSchema exposes each element for the setters. Each setter passes its
 * element, old value and new value to SetChanged. The FingerPrint link is held as an ID and
 * resolved through Contexts on each read.
 */
using MelvoRa.Gemini;

namespace TC
{
	public class FileNamePattern : SellenorDBEntityTC
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private System.String m_wstrNamePattern;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private System.Int64 m_enuPatternType;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private System.Int64 m_refFingerPrint;

		/// <summary>
		/// One schema serves every FileNamePattern. It is null until GetRFLClassSchema creates it.
		/// </summary>
		private static SellenorRFLSchema _schema = null;

		/// <summary>
		/// defines the SellenorRFLSchema for this class.
		/// note that the SellenorReflection base class is not in the class schema.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "filnapat", "FileNamePattern", "urn:schemas:group-ag:content-classes:filenamepattern", "FileNamePattern", typeof(FileNamePattern).Namespace);
			}

			// With true, or once Complete is set, the call only ensures the schema object exists.
			if ((!ignoreInitialization) && (_schema.Complete == false))
			{
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);

				_schema.Tags["classkey"] = "filnapat";

				MemberSchema.NamePattern             = _schema.AddSchemaElement(typeof(System.String), "NamePattern", 0);
				MemberSchema.PatternType             = _schema.AddSchemaElement(typeof(System.Int64), "PatternType", 0);
				// Tags the Int64 member with the enum type name FileNamePatternType. No range
				// check is made on the value.
				MemberSchema.PatternType.Tags["gemini::enumtypename"]    = "FileNamePatternType";
				// NamePatterns names the member on the FingerPrint side. Passing true there avoids
				// completing FingerPrint's schema from here.
				MemberSchema.FingerPrint             = _schema.AddRelationSchemaElement(typeof(FingerPrint), "FingerPrint_RefID", TC.FingerPrint.GetRFLClassSchema(true), "NamePatterns");
				MemberSchema.FingerPrint.Tags["gemini::reftype"]    = "single";
				MemberSchema.FingerPrint.Tags["gemini::reversereftype"]    = "multi";

				_schema.Complete = true;
			}
		}

		#region member accessors

		public System.String NamePattern
		{
			get { return m_wstrNamePattern; }
			// SetChanged must see the previous value, so it runs before the field changes.
			set { SetChanged(MemberSchema.NamePattern, m_wstrNamePattern, value); m_wstrNamePattern = value; }
		}

		public System.Int64 PatternType
		{
			get { return m_enuPatternType; }
			set { SetChanged(MemberSchema.PatternType, m_enuPatternType, value); m_enuPatternType = value; }
		}

		public FingerPrint FingerPrint
		{
			get { return Contexts.GetInstance<FingerPrint>(DBContext, m_refFingerPrint); }
			// Stores only the ID of the given object. FingerPrint_RefID writes the same field
			// through the same schema element.
			set { System.Int64 refID = Contexts.GetObjectID(value); SetChanged(MemberSchema.FingerPrint, m_refFingerPrint, refID); m_refFingerPrint = refID; }
		}

		public System.Int64 FingerPrint_RefID
		{
			get { return m_refFingerPrint; }
			set { SetChanged(MemberSchema.FingerPrint, m_refFingerPrint, value); m_refFingerPrint = value; }
		}

		#endregion
		public class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			public static SellenorRFLSchemaElement NamePattern {get; internal set;}
			public static SellenorRFLSchemaElement PatternType {get; internal set;}
			public static SellenorRFLSchemaElement FingerPrint {get; internal set;}
		} // end of inner class MemberSchema


		/// <summary>
		/// Construct an initialized object.
		/// </summary>
		public FileNamePattern()
			:base() // Initialize inherited members.
		{
			// Defaults are an empty pattern, type 0 and reference ID 0.
			m_wstrNamePattern = "";
			m_enuPatternType = 0;
			m_refFingerPrint = 0;
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public FileNamePattern(FileNamePattern other)
			: base(other)
		{
			m_wstrNamePattern = other.m_wstrNamePattern;
			m_enuPatternType = other.m_enuPatternType;
		}

		public static SellenorRFLSchema ClassSchema
		{
			get { return GetRFLClassSchema(false); }
		}

		/// <summary>
		/// Each call runs InitSchema, which does nothing once the schema is complete.
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);

			return _schema;
		}

		public override SellenorRFLSchema Schema
		{
			get { return _schema; }
		}

		public FileNamePattern Clone()
		{
			return (FileNamePattern) ((TC.FileNamePattern) (CloneRFL()));
		}

		public override SellenorReflection CloneRFL()
		{
			// Copies are made through the copy constructor, so Clone's cast back to
			// FileNamePattern holds.
			return new TC.FileNamePattern(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new FileNamePattern();
		}
	} // end of class FileNamePattern
} // end of namespace TC
