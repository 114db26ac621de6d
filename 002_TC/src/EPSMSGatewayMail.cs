using System;
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC {
	/// <summary>
	/// Provides access to entity 'EPSMSGatewayMail'. Version 9.1
	/// </summary>
	public class EPSMSGatewayMail : EPSMSGateway {

		/// <summary>
		/// The value is stored exactly as given, and the setter does no format check.
		/// </summary>
		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private string m_wstrGatewayAddress;
		/// <summary>
		/// Eg "@messagecall.telekom.de"
		/// </summary>
		public string GatewayAddress {
			get { return m_wstrGatewayAddress; }
			set {
				// The old value is reported before the assignment so that change tracking can
				// compare the two.
				SetChanged( MemberSchema.GatewayAddress, m_wstrGatewayAddress, value );
				m_wstrGatewayAddress = value;
			}
		}

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private bool m_blnSendPlaintext;
		/// <summary>
		/// True if no encoding is to be used on outgoing messages.
		/// </summary>
		public bool SendPlaintext {
			get { return m_blnSendPlaintext; }
			set {
				SetChanged( MemberSchema.SendPlaintext, m_blnSendPlaintext, value );
				m_blnSendPlaintext = value;
			}
		}

		/// <summary>
		/// Default constructor, initializes all field to their type-dependent default values
		/// </summary>
		public EPSMSGatewayMail() {
			// An empty address is the default, so a new gateway has no target until one is set.
			m_wstrGatewayAddress = "";
			m_blnSendPlaintext = false;
			m_blnSendPlaintext = false;
		}

		/// <summary>
		/// Copy constructor, performing member-wise copy operation relative to the RFL's overridden collections, where appropriate
		/// </summary>
		public EPSMSGatewayMail( EPSMSGatewayMail other ) : base ( other ) {
			// Fields are copied directly, so cloning does not mark anything as changed.
			m_wstrGatewayAddress = other.m_wstrGatewayAddress;
			m_blnSendPlaintext = other.m_blnSendPlaintext;
		}

		private static SellenorRFLSchema _schema;
		private static void InitSchema( bool ignoreInitialization ) {
			if( _schema == null ) {
				_schema = SellenorRFLSchema.Create( delegate( ) { return CreateRFL(); }, "epsmsgwm", "EPSMSGatewayMail", "urn:schemas:group-ag:content-classes:epsmsgatewaymail", "EPSMSGatewayMail", typeof( TC.EPSMSGatewayMail ).Namespace );
			}
			if( ! ignoreInitialization && ! _schema.Complete ) {
				// The parent schema is completed first, so the members inherited from EPSMSGateway
				// and ExternalProgram come before these two.
				_schema.Parent = EPSMSGateway.GetRFLClassSchema(false );
				_schema.Tags[ "classkey" ] = "epsmsgwm";
				// The element names must match the property names that the schema tracks for
				// change detection.
				MemberSchema.GatewayAddress = _schema.AddSchemaElement( typeof(string), "GatewayAddress", 0 );
				MemberSchema.SendPlaintext = _schema.AddSchemaElement( typeof(bool), "SendPlaintext", 0 );
				_schema.Complete = true;
			}
		}

		/// <summary>
		/// RFL Schema for class EPSMSGatewayMail
		/// </summary>
		public new  static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		/// <summary>
		/// RFL Schema for class EPSMSGatewayMail
		/// </summary>

		public static new SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization ) {
			InitSchema( ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema {
			// This stays null until GetRFLClassSchema has been called once.
			get { return _schema; }
		}

		/// <summary>
		/// Strongly typed clone operation for EPSMSGatewayMail
		/// </summary>
		public new EPSMSGatewayMail Clone() {
			return (EPSMSGatewayMail) CloneRFL();
		}

		/// <summary>
		/// Returns a fully initialized EPSMSGatewayMail instance for use by the CloneRFL method.
		/// </summary>
		private static SellenorReflection CreateRFL() {
			return new EPSMSGatewayMail();
		}

		public override SellenorReflection CloneRFL() {
			// This copy constructor chains to EPSMSGateway, so the inherited state is copied as
			// well.
			return new EPSMSGatewayMail( this );
		}
		/// <summary>
		/// Provides access to the meta information of members of class EPSMSGatewayMail.
		/// </summary>
		public new class MemberSchema : EPSMSGateway.MemberSchema {
			/// <summary>
			/// Member variable GatewayAddress encapsulates: GatewayAddress ('STRING')<br />
			/// Eg "@messagecall.telekom.de"
			/// </summary>
			public static SellenorRFLSchemaElement GatewayAddress { get; internal set; }

			/// <summary>
			/// Member variable SendPlaintext encapsulates: SendPlaintext ('LOGICAL')<br />
			/// True if no encoding is to be used on outgoing messages.
			/// </summary>
			public static SellenorRFLSchemaElement SendPlaintext { get; internal set; }

		}
	}
}
