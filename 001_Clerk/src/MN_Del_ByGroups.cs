/*
 * Defines one link row between a Delegation and a DirectoryGroup, holding each side as a long id.
 * Both relations are registered lazily in the class schema. Each side is exposed both as a
 * resolved object and as its raw id.
 */
using System.Diagnostics;
using MelvoRa.Gemini;
using MelvoRa.Cymerel;
namespace Clerk {
	public class MN_Del_ByGroups : SellenorDBEntityClerkMN {
		#region Attributes
		[ DebuggerBrowsable( DebuggerBrowsableState.Never) ]
		private long m_refMN_Delegation;

		[ DebuggerBrowsable( DebuggerBrowsableState.Never) ]
		private long m_refMN_DirectoryGroup;
		#endregion
		#region SchemaInternals
		
		static private SellenorRFLSchema _schema;
		static private void InitSchema( bool ignoreInitialization ) {
			if( _schema == null) {
					// CreateMN builds this schema object once, on the first call. Members are
					// added only when a call passes false.
					_schema = SellenorRFLSchema.CreateMN( CreateRFL, "mn_del_bygroups", "MN_Del_ByGroups", "urn:schemas:group-ag:content-classes:mn_del_bygroups", "MN_Del_ByGroups", typeof( MN_Del_ByGroups).Namespace);
	
				}
			
			if( ignoreInitialization || _schema.Complete)
				return;
			_schema.Parent = SellenorDBEntityClerkMN.GetRFLClassSchema( false);
			_schema.Tags[ "classkey"] = "mn_del_bygroups";
			_schema.Tags[ "gemini::generated"] = "true";
				// The target schema is requested with true, so Delegation's own registration is
				// not forced, which avoids re-entering setup between classes that point at each
				// other.
				MemberSchema.MN_Delegation = _schema.AddRelationSchemaElement( typeof( Delegation), "MN_Delegation_RefID"
		, Delegation.GetRFLClassSchema( true), "DelegatedByGroups"
		);
		// The tags mark this side as mn and the reverse side as multi, the same pairing that every
		// link class here sets.
		MemberSchema.MN_Delegation.Tags[ "gemini::reversereftype"] =  "multi";
		MemberSchema.MN_Delegation.Tags[ "gemini::reftype"] =  "mn";
		MemberSchema.MN_DirectoryGroup = _schema.AddRelationSchemaElement( typeof( DirectoryGroup), "MN_DirectoryGroup_RefID"
		, DirectoryGroup.GetRFLClassSchema( true), "DelegatedTo"
		);
		MemberSchema.MN_DirectoryGroup.Tags[ "gemini::reversereftype"] =  "multi";
		MemberSchema.MN_DirectoryGroup.Tags[ "gemini::reftype"] =  "mn";
	
	_schema.Complete = true;
		}
		#endregion
		#region Members
		public class MemberSchema : SellenorDBEntity.MemberSchema {
			static public SellenorRFLSchemaElement MN_Delegation {get; internal set;}
	static public SellenorRFLSchemaElement MN_DirectoryGroup {get; internal set;}
	}
		
		/// <summary>
		/// This property and MN_Delegation_RefID write the same field under the same schema
		/// element. The getter looks up the instance through Contexts on each read.
		/// </summary>
		public Delegation MN_Delegation { 
		    get { return Contexts.GetInstance<Delegation>( DBContext, m_refMN_Delegation);}
			// The value is converted to an id first, so SetChanged sees the old and new ids.
			set { long id = Contexts.GetObjectID( value); SetChanged( MemberSchema.MN_Delegation, m_refMN_Delegation, id); m_refMN_Delegation = id;}
		}
		public long MN_Delegation_RefID {
			get { return m_refMN_Delegation;}
			set { SetChanged( MemberSchema.MN_Delegation, m_refMN_Delegation, value); m_refMN_Delegation = value;}
		}
	
		public DirectoryGroup MN_DirectoryGroup { 
		    get { return Contexts.GetInstance<DirectoryGroup>( DBContext, m_refMN_DirectoryGroup);}
			set { long id = Contexts.GetObjectID( value); SetChanged( MemberSchema.MN_DirectoryGroup, m_refMN_DirectoryGroup, id); m_refMN_DirectoryGroup = id;}
		}
		public long MN_DirectoryGroup_RefID {
			get { return m_refMN_DirectoryGroup;}
			set { SetChanged( MemberSchema.MN_DirectoryGroup, m_refMN_DirectoryGroup, value); m_refMN_DirectoryGroup = value;}
		}
	
	
		#endregion
		#region Constructor

		public MN_Del_ByGroups() {
	       
            // Both ids start at zero until a setter assigns them.
            m_refMN_Delegation = 0l;
			m_refMN_DirectoryGroup = 0l;
			
		}
		public MN_Del_ByGroups( MN_Del_ByGroups other) : base( other) {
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
		/// Clone calls the virtual CloneRFL, which builds the copy through the copy constructor.
		/// </summary>
		public new MN_Del_ByGroups Clone() { return( MN_Del_ByGroups)CloneRFL();}
		public override SellenorReflection CloneRFL() { return new MN_Del_ByGroups( this);}
		static private SellenorReflection CreateRFL() { return new MN_Del_ByGroups();}
		#endregion
	}
	
}
