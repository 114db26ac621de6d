/*
 * Defines a database entity that holds a file's display name, path and size plus a link to one
 * MailDataConWF, along with one static schema describing those members. InitSchema fills that
 * schema and stores each element in MemberSchema. Every setter passes the matching element, with
 * the old and new value, to SetChanged. The mail link is kept only as an Int64 ID, which Mail
 * resolves through Contexts on each read.
 */
using MelvoRa.Gemini;

namespace TC
{
	public class FileData : SellenorDBEntityTC
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private System.String m_wstrDisplayName;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private System.String m_wstrFilePath;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private System.Int64 m_gfsFileSize;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private System.Int64 m_refMail;

		/// <summary>
		/// Shared by every FileData instance. It stays null until GetRFLClassSchema first runs, and
		/// Schema returns it as it is.
		/// </summary>
		private static SellenorRFLSchema _schema = null;

		/// <summary>
		/// defines the SellenorRFLSchema for this class.
		/// note that the SellenorReflection base class is not in the class schema.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			// The schema object is created even when ignoreInitialization is true, so callers can
			// get a reference to it before its members exist.
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "fildat", "FileData", "urn:schemas:group-ag:content-classes:filedata", "FileData", typeof(FileData).Namespace);
			}

			// Members are added only once, because Complete is set at the end of this block and
			// later calls then skip it.
			if ((!ignoreInitialization) && (_schema.Complete == false))
			{
				// Passing false makes the base class schema complete before it becomes the parent.
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);

				_schema.Tags["classkey"] = "fildat";
				_schema.Tags["ignore_language"] = "vb";

				MemberSchema.DisplayName                     = _schema.AddSchemaElement(typeof(System.String), "DisplayName", 0);
				MemberSchema.FilePath                        = _schema.AddSchemaElement(typeof(System.String), "FilePath", 0);
				MemberSchema.FileSize                        = _schema.AddSchemaElement(typeof(System.Int64), "FileSize", 0);
				// The mail schema is requested with true, which in this file's InitSchema means
				// only creating the schema object. Attachments names the matching member on the
				// mail side.
				MemberSchema.Mail                            = _schema.AddRelationSchemaElement(typeof(MailDataConWF), "Mail_RefID", MailDataConWF.GetRFLClassSchema(true), "Attachments");
				MemberSchema.Mail.Tags["gemini::reftype"]    = "single";
				MemberSchema.Mail.Tags["gemini::reversereftype"]    = "multi";

				_schema.Complete = true;
			}
		}

		#region member accessors

		public System.String DisplayName
		{
			get { return m_wstrDisplayName; }
			// SetChanged receives the old value, so it must run before the field is overwritten.
			set { SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value); m_wstrDisplayName = value; }
		}

		public System.String FilePath
		{
			get { return m_wstrFilePath; }
			set { SetChanged(MemberSchema.FilePath, m_wstrFilePath, value); m_wstrFilePath = value; }
		}

		public System.Int64 FileSize
		{
			get { return m_gfsFileSize; }
			set { SetChanged(MemberSchema.FileSize, m_gfsFileSize, value); m_gfsFileSize = value; }
		}

		public MailDataConWF Mail
		{
			get { return Contexts.GetInstance<MailDataConWF>(DBContext, m_refMail); }
			// Only the object's ID is stored. Mail_RefID uses the same field and schema element,
			// so both properties always agree.
			set { System.Int64 refID = Contexts.GetObjectID(value); SetChanged(MemberSchema.Mail, m_refMail, refID); m_refMail = refID; }
		}

		public System.Int64 Mail_RefID
		{
			get { return m_refMail; }
			set { SetChanged(MemberSchema.Mail, m_refMail, value); m_refMail = value; }
		}

		#endregion
		public class MemberSchema : SellenorDBEntityTC.MemberSchema
		{
			public static SellenorRFLSchemaElement DisplayName {get; internal set;}
			public static SellenorRFLSchemaElement FilePath {get; internal set;}
			public static SellenorRFLSchemaElement FileSize {get; internal set;}
			public static SellenorRFLSchemaElement Mail {get; internal set;}
		} // end of inner class MemberSchema


		/// <summary>
		/// Construct an initialized object.
		/// </summary>
		public FileData()
			:base() // Initialize inherited members.
		{
			// Strings start empty rather than null, and the mail reference ID starts at 0.
			m_wstrDisplayName = "";
			m_wstrFilePath = "";
			m_gfsFileSize = 0;
			m_refMail = 0;
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public FileData(FileData other)
			: base(other)
		{
			m_wstrDisplayName = other.m_wstrDisplayName;
			m_wstrFilePath = other.m_wstrFilePath;
			m_gfsFileSize = other.m_gfsFileSize;
		}

		public static SellenorRFLSchema ClassSchema
		{
			get { return GetRFLClassSchema(false); }
		}

		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);

			return _schema;
		}

		public override SellenorRFLSchema Schema
		{
			get { return _schema; }
		}

		public FileData Clone()
		{
			return (FileData) ((TC.FileData) (CloneRFL()));
		}

		public override SellenorReflection CloneRFL()
		{
			return new TC.FileData(this);
		}

		/// <summary>
		/// Passed to SellenorRFLSchema.Create in InitSchema as the factory that builds empty
		/// FileData instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new FileData();
		}
	} // end of class FileData
} // end of namespace TC
