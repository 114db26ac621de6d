namespace ObjAccess
{
	using System;

	using System.Linq;
	using System.Collections.Generic;
	using MelvoRa.Gemini;

	/// <summary>
	/// Metadata-Class for: Items that give additional Metadata/Capabilities to general <see cref="DirectoryItem"/>s.<br/>
	/// The <see cref="ClassSchema"/> of this class can be obtained via <see cref="GetRFLClassSchema(bool)"/>.<br/>
	/// The runtime instance of this class is created via a call of <see cref="CreateRFL()"/>.
	/// </summary>
	public class DirectoryUser: ObjAccess.DirectoryItem
	{
		#region c'tors
		/// <summary constructor, used by CreateRFL only, singular, public
		/// <summary constructor, used by CreateRFL only, singular, public/>
		public DirectoryUser()
		{
			m_blnIsContact = false;
		}

		/// <summary>
		/// copy constructor: for Cloning
		/// </summary>
		/// <param name="other"> source object to clone from
		public DirectoryUser(DirectoryUser other): base(other)
		{
			m_blnIsContact = other.m_blnIsContact;
		}
		#endregion


		#region Schema
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private static SellenorRFLSchema _schema;

		/// <summary>
		/// Two-phase set-up. A call with ignoreInitialization true only creates the empty schema
		/// object. A call with false also fills in the parent, tags and elements, once. Related
		/// classes are always asked with true while this schema is being filled, so two classes
		/// that refer to each other do not recurse endlessly.
		/// </summary>
		private static void InitSchema( bool ignoreInitialization)
		{
			// The schema object is created at most once per process. Later calls reuse it, so the
			// schema instance other schemas hold for this class stays the same when it is
			// completed later.
			if( _schema == null)
			{
				// CreateRFL is passed as the factory, so the storage layer can create
				// DirectoryUser instances from this schema without calling a constructor directly.
				_schema = SellenorRFLSchema.Create( CreateRFL, "diru", "DirectoryUser", "urn:schemas:group-ag:content-classes:directoryuser", "DirectoryUser" ,typeof(DirectoryUser).Namespace); 
			}
			// Complete is set only after the last element is added. Until then, every call with
			// false repeats this block, and the Add calls run again.
			if( !ignoreInitialization && ! _schema.Complete)
			{
				// The parent is requested with false, so DirectoryItem's schema is fully built
				// before this class relies on its inherited columns.
				_schema.Parent = DirectoryItem.GetRFLClassSchema( false);
				_schema.Tags["classkey"] = "diru";
				// Adding SchemaElements:
				DirectoryUser.MemberSchema.IsContact = _schema.AddSchemaElement( typeof(bool), "IsContact", 0L); 
				// The property name IsContact and the stored field name are different. The
				// sqlfield tag maps this element to the Details field.
				DirectoryUser.MemberSchema.IsContact.Tags["sqlfield"] = "Details"; 
				// One-to-many relation. AccessRight rows point back to this user through their
				// AccessorUser member. No link table is involved, so the last argument is empty.
				DirectoryUser.MemberSchema.AccessRights = _schema.AddPureRelationElement( "AccessRights", AccessRight.GetRFLClassSchema( true), "AccessorUser", string.Empty); 
				DirectoryUser.MemberSchema.AccessRights.Tags["gemini::generated"] = "true"; 
				DirectoryUser.MemberSchema.AccessRights.Tags["gemini::reftype"] = "multi"; 
				DirectoryUser.MemberSchema.AccessRights.Tags["gemini::reversereftype"] = "single"; 
				// DelegationsBy goes through MN_DelegatedTo_Users, and DelegationsTo below goes
				// through MN_DelegatedBy_Users. The crossed names are intended.
				// MN_DelegatedBy_Users names "DelegationsTo" as the reverse of its DirectoryUser
				// link, so renaming either side breaks the pairing.
				DirectoryUser.MemberSchema.DelegationsBy = _schema.AddPureRelationElement( "DelegationsBy", MN_DelegatedTo_Users.GetRFLClassSchema( true), "MN_DirectoryUser", "MN_DelegationUser"); 
				DirectoryUser.MemberSchema.DelegationsBy.Tags["gemini::generated"] = "true"; 
				DirectoryUser.MemberSchema.DelegationsBy.Tags["gemini::reftype"] = "multi"; 
				DirectoryUser.MemberSchema.DelegationsBy.Tags["gemini::reversereftype"] = "mn"; 
				// Reads the link table MN_DelegatedBy_Users from its MN_DirectoryUser column and
				// yields the MN_DelegationUser side.
				DirectoryUser.MemberSchema.DelegationsTo = _schema.AddPureRelationElement( "DelegationsTo", MN_DelegatedBy_Users.GetRFLClassSchema( true), "MN_DirectoryUser", "MN_DelegationUser"); 
				DirectoryUser.MemberSchema.DelegationsTo.Tags["gemini::generated"] = "true"; 
				DirectoryUser.MemberSchema.DelegationsTo.Tags["gemini::reftype"] = "multi"; 
				DirectoryUser.MemberSchema.DelegationsTo.Tags["gemini::reversereftype"] = "mn"; 
				// The link table schema is fetched with true, because its own set-up fetches
				// DirectoryUser's schema with true as well.
				DirectoryUser.MemberSchema.Roles = _schema.AddPureRelationElement( "Roles", MN_Roles_Users.GetRFLClassSchema( true), "MN_DirectoryUser", "MN_Role"); 
				DirectoryUser.MemberSchema.Roles.Tags["gemini::generated"] = "true"; 
				DirectoryUser.MemberSchema.Roles.Tags["gemini::reftype"] = "multi"; 
				DirectoryUser.MemberSchema.Roles.Tags["gemini::reversereftype"] = "mn"; 

				// Set last, so a schema is never marked complete while some of its elements are
				// still missing.
				_schema.Complete = true;
			}
		}

        /// <summary>
        /// Class that holds a <see cref="SellenorRFLSchemaElement"/> for each column/member of <see cref="DirectoryUser"/>.<br/>
        /// Can be used for <see cref="SellenorDBEntityObjAccessMN.GetSchemaElement(SellenorRFLSchemaElement)"/> calls
        /// </summary>
        public new class MemberSchema: DirectoryItem.MemberSchema
		{
			/// <summary>
			/// Static and shared by all instances. Each property is set once by InitSchema and used
			/// as the key for change tracking and for relation queries.
			/// </summary>
			public static SellenorRFLSchemaElement IsContact { get; internal set; }
			public static SellenorRFLSchemaElement AccessRights { get; internal set; } 
			public static SellenorRFLSchemaElement DelegationsBy { get; internal set; } 
			public static SellenorRFLSchemaElement DelegationsTo { get; internal set; } 
			public static SellenorRFLSchemaElement Roles { get; internal set; } 
		}

		#endregion



		#region Members Methods


		#region Member IsContact
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool m_blnIsContact;
		/// <exception cref="ArgumentNullException">For non nullables or SBorUN with IsRequired: when using setter with null</exception> 
		public bool IsContact
		{
			get{ 
				return m_blnIsContact; 
			}
			/// <exception cref="ArgumentNullException">For non nullables: when using setter with null</exception>
			set
			{
				// SetChanged runs before the field is written, so it receives the old value and
				// the new value in that order. Swapping the two lines would record the new value
				// as both.
				SetChanged( DirectoryUser.MemberSchema.IsContact, m_blnIsContact, value);
				m_blnIsContact = value; 
			} 
		}
		#endregion

		/// <summary>
		/// Not stored in this object. Each get asks DBContext for the AccessRight rows whose
		/// AccessorUser equals this ObjectID.
		/// </summary>
		public SellenorDBCollection<AccessRight> AccessRights
		{ 
			get
			{ 
				return Contexts.GetInstances<AccessRight>( this.DBContext, AccessRight.MemberSchema.AccessorUser, this.ObjectID); 
			} 
			set
			{ 
				// Assigning the property replaces the set (Set mode). AccessRightsAdd and
				// AccessRightsRemove use Add and Remove on the same relation instead.
				Contexts.MaintainInstances<AccessRight>( this.DBContext, value, AccessRight.GetRFLClassSchema( true), AccessRight.MemberSchema.AccessorUser, this.ObjectID, Contexts.MaintenanceMode.Set); 
			}
		}

		public void AccessRightsAdd( SellenorDBCollection<AccessRight> others)
		{ 
			Contexts.MaintainInstances<AccessRight>( this.DBContext, others, AccessRight.GetRFLClassSchema( true), AccessRight.MemberSchema.AccessorUser, this.ObjectID, Contexts.MaintenanceMode.Add); 
		}

		public void AccessRightsRemove( SellenorDBCollection<AccessRight> others)
		{ 
			Contexts.MaintainInstances<AccessRight>( this.DBContext, others, AccessRight.GetRFLClassSchema( true), AccessRight.MemberSchema.AccessorUser, this.ObjectID, Contexts.MaintenanceMode.Remove); 
		}

		public SellenorDBCollection<DelegationUser> DelegationsBy
		{ 
			get
			{ 
				// Two type arguments: the target type DelegationUser and the link-table type
				// MN_DelegatedTo_Users that joins on MN_DirectoryUser = ObjectID.
				return Contexts.GetInstancesMN<DelegationUser, MN_DelegatedTo_Users>( this.DBContext, MN_DelegatedTo_Users.GetRFLClassSchema( true), MN_DelegatedTo_Users.MemberSchema.MN_DirectoryUser, this.ObjectID, MN_DelegatedTo_Users.MemberSchema.MN_DelegationUser); 
			} 
			set
			{ 
				// The setter uses Set on the link table. Incremental changes go through
				// DelegationsByAdd and DelegationsByRemove.
				Contexts.MaintainInstancesMN<DelegationUser>( this.DBContext, value, MN_DelegatedTo_Users.GetRFLClassSchema( true), MN_DelegatedTo_Users.MemberSchema.MN_DirectoryUser, this.ObjectID, MN_DelegatedTo_Users.MemberSchema.MN_DelegationUser, Contexts.MaintenanceMode.Set); 
			}
		}

		public void DelegationsByAdd( SellenorDBCollection<DelegationUser> others)
		{ 
			Contexts.MaintainInstancesMN<DelegationUser>( this.DBContext, others, MN_DelegatedTo_Users.GetRFLClassSchema( true), MN_DelegatedTo_Users.MemberSchema.MN_DirectoryUser, this.ObjectID, MN_DelegatedTo_Users.MemberSchema.MN_DelegationUser, Contexts.MaintenanceMode.Add); 
		}

		public void DelegationsByRemove( SellenorDBCollection<DelegationUser> others)
		{ 
			Contexts.MaintainInstancesMN<DelegationUser>( this.DBContext, others, MN_DelegatedTo_Users.GetRFLClassSchema( true), MN_DelegatedTo_Users.MemberSchema.MN_DirectoryUser, this.ObjectID, MN_DelegatedTo_Users.MemberSchema.MN_DelegationUser, Contexts.MaintenanceMode.Remove); 
		}

		public SellenorDBCollection<DelegationUser> DelegationsTo
		{ 
			get
			{ 
				return Contexts.GetInstancesMN<DelegationUser, MN_DelegatedBy_Users>( this.DBContext, MN_DelegatedBy_Users.GetRFLClassSchema( true), MN_DelegatedBy_Users.MemberSchema.MN_DirectoryUser, this.ObjectID, MN_DelegatedBy_Users.MemberSchema.MN_DelegationUser); 
			} 
			set
			{ 
				Contexts.MaintainInstancesMN<DelegationUser>( this.DBContext, value, MN_DelegatedBy_Users.GetRFLClassSchema( true), MN_DelegatedBy_Users.MemberSchema.MN_DirectoryUser, this.ObjectID, MN_DelegatedBy_Users.MemberSchema.MN_DelegationUser, Contexts.MaintenanceMode.Set); 
			}
		}

		public void DelegationsToAdd( SellenorDBCollection<DelegationUser> others)
		{ 
			Contexts.MaintainInstancesMN<DelegationUser>( this.DBContext, others, MN_DelegatedBy_Users.GetRFLClassSchema( true), MN_DelegatedBy_Users.MemberSchema.MN_DirectoryUser, this.ObjectID, MN_DelegatedBy_Users.MemberSchema.MN_DelegationUser, Contexts.MaintenanceMode.Add); 
		}

		public void DelegationsToRemove( SellenorDBCollection<DelegationUser> others)
		{ 
			Contexts.MaintainInstancesMN<DelegationUser>( this.DBContext, others, MN_DelegatedBy_Users.GetRFLClassSchema( true), MN_DelegatedBy_Users.MemberSchema.MN_DirectoryUser, this.ObjectID, MN_DelegatedBy_Users.MemberSchema.MN_DelegationUser, Contexts.MaintenanceMode.Remove); 
		}

		public SellenorDBCollection<Role> Roles
		{ 
			get
			{ 
				// Roles are resolved through the link table MN_Roles_Users, joined on
				// MN_DirectoryUser and yielding MN_Role.
				return Contexts.GetInstancesMN<Role, MN_Roles_Users>( this.DBContext, MN_Roles_Users.GetRFLClassSchema( true), MN_Roles_Users.MemberSchema.MN_DirectoryUser, this.ObjectID, MN_Roles_Users.MemberSchema.MN_Role); 
			} 
			set
			{ 
				Contexts.MaintainInstancesMN<Role>( this.DBContext, value, MN_Roles_Users.GetRFLClassSchema( true), MN_Roles_Users.MemberSchema.MN_DirectoryUser, this.ObjectID, MN_Roles_Users.MemberSchema.MN_Role, Contexts.MaintenanceMode.Set); 
			}
		}

		public void RolesAdd( SellenorDBCollection<Role> others)
		{ 
			Contexts.MaintainInstancesMN<Role>( this.DBContext, others, MN_Roles_Users.GetRFLClassSchema( true), MN_Roles_Users.MemberSchema.MN_DirectoryUser, this.ObjectID, MN_Roles_Users.MemberSchema.MN_Role, Contexts.MaintenanceMode.Add); 
		}

		public void RolesRemove( SellenorDBCollection<Role> others)
		{ 
			Contexts.MaintainInstancesMN<Role>( this.DBContext, others, MN_Roles_Users.GetRFLClassSchema( true), MN_Roles_Users.MemberSchema.MN_DirectoryUser, this.ObjectID, MN_Roles_Users.MemberSchema.MN_Role, Contexts.MaintenanceMode.Remove); 
		}
		#endregion

		#region static interface
		/// <summary>
		///  <inheritdoc cref="GetRFLClassSchema( bool)"/>
		/// </summary>
		public static SellenorRFLSchema ClassSchema
		{
			get{ 
				// Passes false, so reading ClassSchema always returns a fully initialised schema.
				return DirectoryUser.GetRFLClassSchema( false);
			}
		}

		/// <summary> 
		/// collects all MetaData/Labelling of this class:<br/>
		/// The classes name <br/>
		/// The full name/Key of the current class as it may be used in a query on the Context e.g.:<br/>
		/// The names and item-Types of all columns of the base table, incl. all columns of its parents<br/>
		/// For each column its column name, type, etc. (and indirectly for other classes the column name it though super class get references)
		/// </summary>
		/// <returns> singular Schema Metadata-Tag for this class </returns>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			// With true, the returned schema may still be incomplete, with its MemberSchema
			// properties unset.
			InitSchema( ignoreInitialization);
			return _schema;
		}
		#endregion

		#region Schema Member
		/// <summary> 
		/// This corresponds to the Metadata-Class: Items that give additional Metadata/Capabilities to general <see cref="DirectoryItem"/>s.<br/> Idea: <see cref="DirectoryItem"/>s provide only very thin metadata base that may be sufficient for more than 80% users and especially in an embedded System where MetaData requirements are higher than in Enterprise Environment. There, e.g. String instead of number keys may be impractical in some cases (storage footprint). For such using conventional RDBMS, more than one Database is likely overkill against performance and maintainenance in embedded systems. In this cases splitting is simple by using another database by employing an extra (overlaying) <see cref="SellenorDBContext"/> to handle an extra/seperate sqlite Database (File). This caters for Metadata being switched in/enabled/used or out/disabled/turned off per SDB.<br/> The purepose of the class <see cref="DirectoryUser"/> is to identify <see cref="DirectoryItem"/>s as user-/person-like (or not user-, contact- or p ....person-like, like e.g. rooms or service accounts) and thus enable typical Metadata like information about login, authentification, e.g. password, user rights/capabilities/security/roles, contact information or user rights in the Metadata list like standard Group-Membership, others representing the user (like shortcuts, proxy-user) or shared usage of this user/person or delegation access and special group memberships according to web serverss (as e.g. www-users) 
		/// It provides a source for:<br/> - MS ADS UserDirectory or other Strcutured (e.g.LDAP) Entire Directory (like Siemens V5, ...) <br/> - a flat user account list and<br/> - roles, users or other special groups, e.g. needed for WIN Services/ web => associated roles, services, webservers etc. are stored in other tables or DBContexts
		/// </summary>  
		#endregion
		#region Clone
		/// <summary> 
		/// Creates a deep copy of the current instance, but regarding <see cref="SellenorDBEntity"/>-related information.<br/>
		/// i.e. <see cref="ObjectState"/>, <see cref="Nullables"/> and <see cref="Extra"/> are copied.
		/// Also, for References in Relation- or MN-Objects, the targeted <see cref="SellenorDBEntity"/> will be returned (or created) via its <see cref="SellenorDBContext"/>.<br/>
		/// NOTE, because Imports are clones, you should use this method on your own only with care!</br>
		/// <inheritdoc cref="Clone"/>
		/// </summary>
		/// <returns><see cref="SellenorDBEntity"/>-Clone of the current instance. Apart from the <see cref="ObjectState"/>, <see cref="Nullables"/> and <see cref="Extra"/>-members, which will still be referring to the source object's values, It is a deep copy, e.g. for all predefined etc. SDBElements and also only if SDBLevel is on (see <see cref="SDBLevel()"/>) all Extra (<see cref="Extra"/>) entries are copied additionally. The returned object therefore causes exclusively new memory allocations.<br/><see cref="null"/> if <paramref name="copyLevel"/> is to low.</returns>
		public new DirectoryUser Clone()
		{
			// The cast holds because CloneRFL here always builds a DirectoryUser. A subclass
			// overriding CloneRFL must return its own type or a subtype.
			return (DirectoryUser)CloneRFL();
		}

		/// <summary> 
		/// <inheritdoc cref="Clone"/>
		/// </summary>
		/// <param name="copyLevel">
		/// how much &quot;Gemini&quot; information is cloned, e.g. <br/>
		/// default: safe default value, all typical Metadata<br/>
		/// Nullables: prevent calling virtual member return code and implementation`<br/>
		/// extra: handling extra members <br/> 
		/// All: including Blob and tracer objects... <br/>
		/// </param>
		/// <returns><see cref="SellenorReflection"/>-Clone of the current instance. A deep copy for all predefined etc. (<see cref="SellenorRFLSchemaElement"/>) but not Extra (<see cref="Extra"/>) entries.<br/></returns>
		public override SellenorReflection CloneRFL()
		{
			// The copy constructor copies IsContact and leaves the inherited members to the base
			// copy constructor.
			return new ObjAccess.DirectoryUser( this);
		}
		#endregion
		#region user methods
		// <summary> 
		/// specifies how, with which implementation the instances of this class <see cref="DirectoryUser"/> can be created
		/// </summary>
		/// <returns>a new instance of type SellenorReflection.</returns>
		private static SellenorReflection CreateRFL()
		{
			return new DirectoryUser();
		}
		public override SellenorRFLSchema Schema
		{
			get{
				// Returns the static field directly without initialising it, so it is null until
				// some GetRFLClassSchema call has created the schema.
				return _schema;
			}
		}
		#endregion // user methods
	} // DirectoryUser
} // namespace ObjAccess
