/*
 * Defines one link row between a Delegation and a DirectoryUser, with each side stored as a long
 * id. The relations are registered lazily in the class schema. Each side can be read or set as an
 * object resolved through Contexts or as a raw id.
 */
using System.Diagnostics;
using MelvoRa.Gemini;
using MelvoRa.Cymerel;
namespace Clerk {
	public class MN_Del_ByUsers : SellenorDBEntityClerkMN {
		#region Attributes
		[ DebuggerBrowsable( DebuggerBrowsableState.Never) ]
		private long m_refMN_Delegation;

		[ DebuggerBrowsable( DebuggerBrowsableState.Never) ]
		private long m_refMN_DirectoryUser;
		#endregion
		#region SchemaInternals
		
		static private SellenorRFLSchema _schema;
		static private void InitSchema( bool ignoreInitialization ) {
			if( _schema == null) {
					// The schema object is built with CreateMN on the first call. Members are
					// registered only by a later call that passes false.
					_schema = SellenorRFLSchema.CreateMN( CreateRFL, "mn_del_byusers", "MN_Del_ByUsers", "urn:schemas:group-ag:content-classes:mn_del_byusers", "MN_Del_ByUsers", typeof( MN_Del_ByUsers).Namespace);
	
				}
			
			if( ignoreInitialization || _schema.Complete)
				return;
			_schema.Parent = SellenorDBEntityClerkMN.GetRFLClassSchema( false);
			_schema.Tags[ "classkey"] = "mn_del_byusers";
			_schema.Tags[ "gemini::generated"] = "true";
				// The element is named after the RefID property. Delegation's schema is fetched
				// with true, which gives only its shell and does not trigger its registration.
				MemberSchema.MN_Delegation = _schema.AddRelationSchemaElement( typeof( Delegation), "MN_Delegation_RefID"
		, Delegation.GetRFLClassSchema( true), "DelegatedByUsers"
		);
		MemberSchema.MN_Delegation.Tags[ "gemini::reversereftype"] =  "multi";
		MemberSchema.MN_Delegation.Tags[ "gemini::reftype"] =  "mn";
		MemberSchema.MN_DirectoryUser = _schema.AddRelationSchemaElement( typeof( DirectoryUser), "MN_DirectoryUser_RefID"
		, DirectoryUser.GetRFLClassSchema( true), "DelegatedTo"
		);
		MemberSchema.MN_DirectoryUser.Tags[ "gemini::reversereftype"] =  "multi";
		// As in the other link classes, this side is tagged mn and the reverse side multi.
		MemberSchema.MN_DirectoryUser.Tags[ "gemini::reftype"] =  "mn";
	
	_schema.Complete = true;
		}
		#endregion
		#region Members
		public class MemberSchema : SellenorDBEntity.MemberSchema {
			static public SellenorRFLSchemaElement MN_Delegation {get; internal set;}
	static public SellenorRFLSchemaElement MN_DirectoryUser {get; internal set;}
	}
		
		/// <summary>
		/// The object property and MN_Delegation_RefID share one backing field and one schema
		/// element. Each read resolves the instance again through Contexts.
		/// </summary>
		public Delegation MN_Delegation { 
		    get { return Contexts.GetInstance<Delegation>( DBContext, m_refMN_Delegation);}
			// SetChanged gets ids, not objects, because the value is converted through GetObjectID
			// first.
			set { long id = Contexts.GetObjectID( value); SetChanged( MemberSchema.MN_Delegation, m_refMN_Delegation, id); m_refMN_Delegation = id;}
		}
		public long MN_Delegation_RefID {
			get { return m_refMN_Delegation;}
			set { SetChanged( MemberSchema.MN_Delegation, m_refMN_Delegation, value); m_refMN_Delegation = value;}
		}
	
		public DirectoryUser MN_DirectoryUser { 
		    get { return Contexts.GetInstance<DirectoryUser>( DBContext, m_refMN_DirectoryUser);}
			set { long id = Contexts.GetObjectID( value); SetChanged( MemberSchema.MN_DirectoryUser, m_refMN_DirectoryUser, id); m_refMN_DirectoryUser = id;}
		}
		public long MN_DirectoryUser_RefID {
			get { return m_refMN_DirectoryUser;}
			set { SetChanged( MemberSchema.MN_DirectoryUser, m_refMN_DirectoryUser, value); m_refMN_DirectoryUser = value;}
		}
	
	
		#endregion
		#region Constructor

		public MN_Del_ByUsers() {
	       
            // Both ids start at zero until a setter assigns them.
            m_refMN_Delegation = 0l;
			m_refMN_DirectoryUser = 0l;
			
		}
		public MN_Del_ByUsers( MN_Del_ByUsers other) : base( other) {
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
		/// Clone goes through the virtual CloneRFL and the copy constructor, then casts the result
		/// to this type.
		/// </summary>
		public new MN_Del_ByUsers Clone() { return( MN_Del_ByUsers)CloneRFL();}
		public override SellenorReflection CloneRFL() { return new MN_Del_ByUsers( this);}
		static private SellenorReflection CreateRFL() { return new MN_Del_ByUsers();}
		#endregion
	}
	
}
