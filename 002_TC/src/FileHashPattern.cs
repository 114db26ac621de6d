/*
 * Defines a database entity that stores a hash to compare against, a comment, a hash type held as
 * an Int64 enum value, and a link to one FingerPrint. InitSchema builds one static schema shared
 * by all instances and records each member's element in MemberSchema. Setters pass that element,
 * with the old and new value, to SetChanged. The FingerPrint link is held only as an ID and
 * resolved through Contexts whenever it is read.
 */
using MelvoRa.Gemini;

namespace TC
{
	public class FileHashPattern : SellenorDBEntityTC
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private System.String m_wstrComment;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private System.String m_wstrCompareHash;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private System.Int64 m_enuHashType;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private System.Int64 m_refFingerPrint;

		/// <summary>
		/// Shared by all instances and null until the first GetRFLClassSchema call.
		/// </summary>
		private static SellenorRFLSchema _schema = null;

		/// <summary>
		/// defines the SellenorRFLSchema for this class.
		/// note that the SellenorReflection base class is not in the class schema.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			// Creating the object apart from filling it lets another class fetch this schema with
			// true before its members are added.
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "filhapat", "FileHashPattern", "urn:schemas:group-ag:content-classes:filehashpattern", "FileHashPattern", typeof(FileHashPattern).Namespace);
			}

			// Complete is set only after all elements and tags are in place, so this block runs at
			// most once.
			if ((!ignoreInitialization) && (_schema.Complete == false))
			{
				// The base schema is completed first by passing false.
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);

				_schema.Tags["classkey"] = "filhapat";

				MemberSchema.Comment                 = _schema.AddSchemaElement(typeof(System.String), "Comment", 0);
				MemberSchema.CompareHash             = _schema.AddSchemaElement(typeof(System.String), "CompareHash", 0);
				MemberSchema.HashType                = _schema.AddSchemaElement(typeof(System.Int64), "HashType", 0);
				// The tag names FileHashType for the schema, but the field stays a plain Int64.
				// The setter stores any value, not only defined enum members.
				MemberSchema.HashType.Tags["gemini::enumtypename"]    = "FileHashType";
				// FingerPrint's schema is requested with true, so it is not filled from here.
				// HashPatterns names the reverse member on the FingerPrint side.
				MemberSchema.FingerPrint             = _schema.AddRelationSchemaElement(typeof(FingerPrint), "FingerPrint_RefID", TC.FingerPrint.GetRFLClassSchema(true), "HashPatterns");
				MemberSchema.FingerPrint.Tags["gemini::reftype"]    = "single";
				MemberSchema.FingerPrint.Tags["gemini::reversereftype"]    = "multi";

				_schema.Complete = true;
			}
		}

		#region member accessors

		public System.String Comment
		{
			get { return m_wstrComment; }
			// The old value is handed to SetChanged before the assignment, because it would be
			// lost afterwards.
			set { SetChanged(MemberSchema.Comment, m_wstrComment, value); m_wstrComment = value; }
		}

		public System.String CompareHash
		{
			get { return m_wstrCompareHash; }
			set { SetChanged(MemberSchema.CompareHash, m_wstrCompareHash, value); m_wstrCompareHash = value; }
		}

		public System.Int64 HashType
		{
			get { return m_enuHashType; }
			set { SetChanged(MemberSchema.HashType, m_enuHashType, value); m_enuHashType = value; }
		}

		public FingerPrint FingerPrint
		{
			get { return Contexts.GetInstance<FingerPrint>(DBContext, m_refFingerPrint); }
			// Only the ID returned by Contexts.GetObjectID is kept. It shares its field and schema
			// element with FingerPrint_RefID.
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
			public static SellenorRFLSchemaElement Comment {get; internal set;}
			public static SellenorRFLSchemaElement CompareHash {get; internal set;}
			public static SellenorRFLSchemaElement HashType {get; internal set;}
			public static SellenorRFLSchemaElement FingerPrint {get; internal set;}
		} // end of inner class MemberSchema


		/// <summary>
		/// Construct an initialized object.
		/// </summary>
		public FileHashPattern()
			:base() // Initialize inherited members.
		{
			// Strings start empty, and the hash type and reference ID start at 0.
			m_wstrComment = "";
			m_wstrCompareHash = "";
			m_enuHashType = 0;
			m_refFingerPrint = 0;
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public FileHashPattern(FileHashPattern other)
			: base(other)
		{
			m_wstrComment = other.m_wstrComment;
			m_wstrCompareHash = other.m_wstrCompareHash;
			m_enuHashType = other.m_enuHashType;
		}

		public static SellenorRFLSchema ClassSchema
		{
			get { return GetRFLClassSchema(false); }
		}

		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			// ClassSchema always passes false, so through it the returned schema is complete.
			InitSchema(ignoreInitialization);

			return _schema;
		}

		public override SellenorRFLSchema Schema
		{
			get { return _schema; }
		}

		public FileHashPattern Clone()
		{
			return (FileHashPattern) ((TC.FileHashPattern) (CloneRFL()));
		}

		public override SellenorReflection CloneRFL()
		{
			// Clone casts this result back to FileHashPattern. Building it with the copy
			// constructor is what makes that cast hold.
			return new TC.FileHashPattern(this);
		}

		/// <summary>
		/// Registered as the schema's factory in InitSchema for creating empty instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new FileHashPattern();
		}
	} // end of class FileHashPattern
} // end of namespace TC
