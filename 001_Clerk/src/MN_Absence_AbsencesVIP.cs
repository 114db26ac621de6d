/*
 * Defines one row of a many-to-many link between an Absence and a NotificationRecipientUser,
 * storing each side only as a long id. Each relation is registered in a lazily built schema whose
 * elements carry mn/multi tags. Each side can be read or written either as an object, resolved
 * through Contexts, or as a raw id.
 */
using System.Diagnostics;
using MelvoRa.Gemini;
using MelvoRa.Cymerel;
namespace Clerk {
	public class MN_Absence_AbsencesVIP : SellenorDBEntityClerkMN {
		#region Attributes
		[ DebuggerBrowsable( DebuggerBrowsableState.Never) ]
		private long m_refMN_Absence;

		[ DebuggerBrowsable( DebuggerBrowsableState.Never) ]
		private long m_refMN_NotificationRecipientUser;
		#endregion
		#region SchemaInternals
		
		static private SellenorRFLSchema _schema;
		static private void InitSchema( bool ignoreInitialization ) {
			if( _schema == null) {
					// CreateMN is used instead of Create to build this link row's schema. Creation
					// happens only once, while registration below waits until a call with false.
					_schema = SellenorRFLSchema.CreateMN( CreateRFL, "mn_absence_absencesvip", "MN_Absence_AbsencesVIP", "urn:schemas:group-ag:content-classes:mn_absence_absencesvip", "MN_Absence_AbsencesVIP", typeof( MN_Absence_AbsencesVIP).Namespace);
	
				}
			
			if( ignoreInitialization || _schema.Complete)
				return;
			_schema.Parent = SellenorDBEntityClerkMN.GetRFLClassSchema( false);
			_schema.Tags[ "classkey"] = "mn_absence_absencesvip";
			_schema.Tags[ "gemini::generated"] = "true";
				// The element is registered under the RefID property's name. The Absence schema is
				// fetched with true, so only its shell is required and Absence's own registration
				// is not triggered.
				MemberSchema.MN_Absence = _schema.AddRelationSchemaElement( typeof( Absence), "MN_Absence_RefID"
		, Absence.GetRFLClassSchema( true), "VIPs"
		);
		// These two tags are the reverse of the pair set on Image.Notifications for its own link.
		MemberSchema.MN_Absence.Tags[ "gemini::reversereftype"] =  "multi";
		MemberSchema.MN_Absence.Tags[ "gemini::reftype"] =  "mn";
		MemberSchema.MN_NotificationRecipientUser = _schema.AddRelationSchemaElement( typeof( NotificationRecipientUser), "MN_NotificationRecipientUser_RefID"
		, NotificationRecipientUser.GetRFLClassSchema( true), "AbsencesVIP"
		);
		MemberSchema.MN_NotificationRecipientUser.Tags[ "gemini::reversereftype"] =  "multi";
		MemberSchema.MN_NotificationRecipientUser.Tags[ "gemini::reftype"] =  "mn";
	
	_schema.Complete = true;
		}
		#endregion
		#region Members
		public class MemberSchema : SellenorDBEntity.MemberSchema {
			static public SellenorRFLSchemaElement MN_Absence {get; internal set;}
	static public SellenorRFLSchemaElement MN_NotificationRecipientUser {get; internal set;}
	}
		
		/// <summary>
		/// The object property and MN_Absence_RefID share one field and one schema element, so
		/// setting either one marks the same member as changed. Reads go through Contexts on every
		/// access.
		/// </summary>
		public Absence MN_Absence { 
		    get { return Contexts.GetInstance<Absence>( DBContext, m_refMN_Absence);}
			// The object is reduced to its id before SetChanged runs, so change tracking compares
			// ids, never objects.
			set { long id = Contexts.GetObjectID( value); SetChanged( MemberSchema.MN_Absence, m_refMN_Absence, id); m_refMN_Absence = id;}
		}
		public long MN_Absence_RefID {
			get { return m_refMN_Absence;}
			set { SetChanged( MemberSchema.MN_Absence, m_refMN_Absence, value); m_refMN_Absence = value;}
		}
	
		public NotificationRecipientUser MN_NotificationRecipientUser { 
		    get { return Contexts.GetInstance<NotificationRecipientUser>( DBContext, m_refMN_NotificationRecipientUser);}
			set { long id = Contexts.GetObjectID( value); SetChanged( MemberSchema.MN_NotificationRecipientUser, m_refMN_NotificationRecipientUser, id); m_refMN_NotificationRecipientUser = id;}
		}
		public long MN_NotificationRecipientUser_RefID {
			get { return m_refMN_NotificationRecipientUser;}
			set { SetChanged( MemberSchema.MN_NotificationRecipientUser, m_refMN_NotificationRecipientUser, value); m_refMN_NotificationRecipientUser = value;}
		}
	
	
		#endregion
		#region Constructor

		public MN_Absence_AbsencesVIP() {
	       
            // Both ids start at zero until a setter assigns them.
            m_refMN_Absence = 0l;
			m_refMN_NotificationRecipientUser = 0l;
			
		}
		public MN_Absence_AbsencesVIP( MN_Absence_AbsencesVIP other) : base( other) {
		}
		#endregion
		#region Clone

		new static public SellenorRFLSchema ClassSchema {get { return GetRFLClassSchema( false);}}
		static public SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization) {
			InitSchema( ignoreInitialization);
			return _schema;
		}
		public override SellenorRFLSchema Schema {get{ return _schema;}}
		
		/// <summary>
		/// Clone relies on the virtual CloneRFL and the copy constructor, then narrows the result
		/// to this type.
		/// </summary>
		public new MN_Absence_AbsencesVIP Clone() { return( MN_Absence_AbsencesVIP)CloneRFL();}
		public override SellenorReflection CloneRFL() { return new MN_Absence_AbsencesVIP( this);}
		static private SellenorReflection CreateRFL() { return new MN_Absence_AbsencesVIP();}
		#endregion
	}
	
}
