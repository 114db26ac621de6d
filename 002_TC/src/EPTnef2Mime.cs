/*
 * Describes an external program record with conversion settings: a preferences value stored as a
 * long, a BadCorrelatorIsTnef flag, three members marked deprecated by both schema tags and
 * Obsolete attributes, and a single reference to a ToolServer. A lazily built static schema
 * registers these columns and the reference under the ExternalProgram parent. The server reference
 * is kept only as an ID in a field. Server resolves that ID through Contexts on each read,
 * Server_RefID exposes the raw ID, and both write through SetChanged under the same schema
 * element.
 */
using System;
using System.Diagnostics;

using MelvoRa.Gemini;

namespace TC
{
	/// <summary>
	/// This class is a generated abstraction of DB table "EPTnef2Mime".
	/// Direct context free instantiation is possible, but databinding requires a DBContext.
	/// </summary>
	public class EPTnef2Mime : ExternalProgram
	{
		#region MemberSchema subclass

		new public class MemberSchema : ExternalProgram.MemberSchema
		{
			public static SellenorRFLSchemaElement AlternativeUrl { get; internal set; }
			public static SellenorRFLSchemaElement BadCorrelatorIsTnef { get; internal set; }
			public static SellenorRFLSchemaElement IsPrivateFolder { get; internal set; }
			public static SellenorRFLSchemaElement Preferences { get; internal set; }
			public static SellenorRFLSchemaElement SubFolder { get; internal set; }
			public static SellenorRFLSchemaElement Server { get; internal set; }
		}

		#endregion

		#region Schema definition

		private static SellenorRFLSchema _schema;

		/* static constructors are evil! */
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "ept2m", "EPTnef2Mime",
					"urn:schemas:group-ag:content-classes:eptnef2mime", 
					"EPTnef2Mime", typeof(EPTnef2Mime).Namespace);
			}

			// Columns and the reference are added once, on the first call with
			// ignoreInitialization false.
			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = ExternalProgram.GetRFLClassSchema(false);
				
				_schema.Tags["classkey"] = "ept2m";

				MemberSchema.AlternativeUrl = _schema.AddSchemaElement(typeof(string), "AlternativeUrl", 0L);
                MemberSchema.AlternativeUrl.Tags["deprecated"] = "Version 14.0; Exchange 2003 is no longer supported";
				MemberSchema.BadCorrelatorIsTnef = _schema.AddSchemaElement(typeof(bool), "BadCorrelatorIsTnef", 0L);
				MemberSchema.IsPrivateFolder = _schema.AddSchemaElement(typeof(bool), "IsPrivateFolder", 0L);
                MemberSchema.IsPrivateFolder.Tags["deprecated"] = "Version 14.0; Exchange 2003 is no longer supported";
				// Preferences is stored as a plain long; the enumtypename tag on the next line
				// names ConversionPreferences in the schema, while the property itself stays
				// untyped.
				MemberSchema.Preferences = _schema.AddSchemaElement(typeof(long), "Preferences", 0L);
				MemberSchema.Preferences.Tags["gemini::enumtypename"] = "ConversionPreferences";
				MemberSchema.SubFolder = _schema.AddSchemaElement(typeof(string), "SubFolder", 0L);
                MemberSchema.SubFolder.Tags["deprecated"] = "Version 14.0; Exchange 2003 is no longer supported";
				// Registers the Server_RefID column as a reference to ToolServer, whose schema is
				// requested with true so that its member setup is not forced here; Tnef2MimeEngine
				// names the opposite member, and the tags mark the reference as aggregate and
				// single in both directions.
				MemberSchema.Server = _schema.AddRelationSchemaElement(typeof(ToolServer), "Server_RefID", ToolServer.GetRFLClassSchema(true), "Tnef2MimeEngine");
				MemberSchema.Server.Tags["aggregate"] = "aggregate";
				MemberSchema.Server.Tags["gemini::reftype"] = "single";
				MemberSchema.Server.Tags["gemini::reversereftype"] = "single";

				_schema.Complete = true;
			}
		}

		#endregion

		#region Member Fields

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrAlternativeUrl;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnBadCorrelatorIsTnef;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnIsPrivateFolder;
		/// <summary>
		/// Holds the raw preferences value; the setter accepts any long and does not check its
		/// range.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuPreferences;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrSubFolder;
		/// <summary>
		/// ObjectID of the referenced ToolServer, starting at 0 in a new instance; no ToolServer
		/// object is cached, so each Server read goes back to the context.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refServer;

		#endregion

		#region Property AlternativeUrl

        /// <summary>
        /// Obsolete only affects callers at compile time; the property still reads and writes its
        /// column as usual, and the schema carries a matching deprecated tag.
        /// </summary>
        [Obsolete("Version 14.0; Exchange 2003 is no longer supported")]
		public string AlternativeUrl
		{
			get { return m_wstrAlternativeUrl; }
			set 
			{ 
				SetChanged(MemberSchema.AlternativeUrl, m_wstrAlternativeUrl, value); 
				m_wstrAlternativeUrl = value;
			}
		}

		#endregion

		#region Property BadCorrelatorIsTnef

		public bool BadCorrelatorIsTnef
		{
			get { return m_blnBadCorrelatorIsTnef; }
			set 
			{ 
				SetChanged(MemberSchema.BadCorrelatorIsTnef, m_blnBadCorrelatorIsTnef, value); 
				m_blnBadCorrelatorIsTnef = value;
			}
		}

		#endregion

		#region Property IsPrivateFolder

        [Obsolete("Version 14.0; Exchange 2003 is no longer supported")]
		public bool IsPrivateFolder
		{
			get { return m_blnIsPrivateFolder; }
			set 
			{ 
				SetChanged(MemberSchema.IsPrivateFolder, m_blnIsPrivateFolder, value); 
				m_blnIsPrivateFolder = value;
			}
		}

		#endregion

		#region Property Preferences

		public long Preferences
		{
			get { return m_enuPreferences; }
			set 
			{ 
				SetChanged(MemberSchema.Preferences, m_enuPreferences, value); 
				m_enuPreferences = value;
			}
		}

		#endregion

		#region Property SubFolder

        [Obsolete("Version 14.0; Exchange 2003 is no longer supported")]
		public string SubFolder
		{
			get { return m_wstrSubFolder; }
			set 
			{ 
				SetChanged(MemberSchema.SubFolder, m_wstrSubFolder, value); 
				m_wstrSubFolder = value;
			}
		}

		#endregion

		//
		// Relation Properties
		//

		#region Property Server

		public ToolServer Server
		{
			get
			{
				// Looks the ToolServer up in this object's DBContext by the stored ID on every
				// read, so a value written through Server_RefID shows up on the next read.
				return Contexts.GetInstance<ToolServer>(DBContext, m_refServer);
			}
			set
			{
				// Only the ID of the assigned object is kept; Contexts.GetObjectID turns the
				// ToolServer into the long that is compared and stored.
				long lngID = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.Server, m_refServer, lngID);
				m_refServer = lngID;
			}
		}

		// direct RefID access
		public long Server_RefID
		{
			get { return m_refServer; }
			set 
			{ 
				// Uses the same MemberSchema.Server element as the Server setter, so changes made
				// through either path are recorded against one column.
				SetChanged(MemberSchema.Server, m_refServer, value); 
				m_refServer = value;
			}
		}

		#endregion

		#region Construction

		public EPTnef2Mime() : base()
		{
			m_wstrAlternativeUrl = "";
			m_blnBadCorrelatorIsTnef = false;
			m_blnIsPrivateFolder = false;
			m_enuPreferences = 0;
			m_wstrSubFolder = "";
			m_refServer = 0;
		}

		public EPTnef2Mime(EPTnef2Mime other) : base(other)
		{
			// Copies the scalar settings field by field, which bypasses the Obsolete properties
			// and SetChanged.
			m_wstrAlternativeUrl = other.m_wstrAlternativeUrl;
			m_blnBadCorrelatorIsTnef = other.m_blnBadCorrelatorIsTnef;
			m_blnIsPrivateFolder = other.m_blnIsPrivateFolder;
			m_enuPreferences = other.m_enuPreferences;
			m_wstrSubFolder = other.m_wstrSubFolder;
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

		new public EPTnef2Mime Clone()
		{
			// Hides the base Clone to return the concrete type; the cast holds because CloneRFL
			// always creates an EPTnef2Mime.
			return (EPTnef2Mime)CloneRFL();
		}

		override public SellenorReflection CloneRFL()
		{
			return new EPTnef2Mime(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new EPTnef2Mime();
		}

		#endregion

	}
}
