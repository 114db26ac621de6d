/*
 * Describes an external program record with a ServerUrl string and a UseServer flag, each
 * registered as a column in a lazily built static schema under the ExternalProgram parent. Both
 * setters pass the old and new values to SetChanged before they store the new one. The copy
 * constructor that Clone and CloneRFL reach copies both fields directly, so the copy records no
 * changes.
 */
using System.Diagnostics;

using MelvoRa.Gemini;

namespace TC
{
	/// <summary>
	/// This class is a generated abstraction of DB table "EPTextExtract".
	/// Direct context free instantiation is possible, but databinding requires a DBContext.
	/// </summary>
	public class EPTextExtract : ExternalProgram
	{
		#region MemberSchema subclass

		new public class MemberSchema : ExternalProgram.MemberSchema
		{
			public static SellenorRFLSchemaElement ServerUrl { get; internal set; }
			public static SellenorRFLSchemaElement UseServer { get; internal set; }
		}

		#endregion

		#region Schema definition

		private static SellenorRFLSchema _schema;

		/* static constructors are evil! */
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "eptxtext", "EPTextExtract",
					"urn:schemas:group-ag:content-classes:eptextextract", 
					"EPTextExtract", typeof(EPTextExtract).Namespace);
			}

			// Member setup runs only on a full initialization, and only while Complete is still
			// false.
			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = ExternalProgram.GetRFLClassSchema(false);
				
				_schema.Tags["classkey"] = "eptxtext";

				// Registers ServerUrl as a string column and UseServer as a bool column; these
				// elements are the keys the setters hand to SetChanged.
				MemberSchema.ServerUrl = _schema.AddSchemaElement(typeof(string), "ServerUrl", 0L);
				MemberSchema.UseServer = _schema.AddSchemaElement(typeof(bool), "UseServer", 0L);

				_schema.Complete = true;
			}
		}

		#endregion

		#region Member Fields

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrServerUrl;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool m_blnUseServer;

		#endregion

		#region Property ServerUrl

		public string ServerUrl
		{
			get { return m_wstrServerUrl; }
			set 
			{ 
				// Called before the field is overwritten, so the change record receives the
				// previous URL as the old value.
				SetChanged(MemberSchema.ServerUrl, m_wstrServerUrl, value); 
				m_wstrServerUrl = value;
			}
		}

		#endregion

		#region Property UseServer

		public bool UseServer
		{
			get { return m_blnUseServer; }
			set 
			{ 
				// Same ordering as ServerUrl: the old flag has to reach SetChanged before it is
				// replaced.
				SetChanged(MemberSchema.UseServer, m_blnUseServer, value); 
				m_blnUseServer = value;
			}
		}

		#endregion

		#region Construction

		public EPTextExtract() : base()
		{
			m_wstrServerUrl = "";
			m_blnUseServer = false;
		}

		public EPTextExtract(EPTextExtract other) : base(other)
		{
			// Strings are immutable, so sharing the reference with the source still gives the copy
			// an independent value.
			m_wstrServerUrl = other.m_wstrServerUrl;
			m_blnUseServer = other.m_blnUseServer;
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

		new public EPTextExtract Clone()
		{
			// Hides the base Clone to return the concrete type; the cast holds because CloneRFL
			// always creates an EPTextExtract.
			return (EPTextExtract)CloneRFL();
		}

		override public SellenorReflection CloneRFL()
		{
			return new EPTextExtract(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new EPTextExtract();
		}

		#endregion

	}
}
