namespace ObjAccess
{
	using System;

	using System.Linq;
	using MelvoRa.Gemini;

	/// <summary>
	/// This is a Table representing the m:n relation of <see cref="DelegationUser"/>s und <see cref="DirectoryUser"/>s. Information in here is created or retrieved via a <see cref="SellenorDBContext"/> using  a "Containing"-Query or be assginign a list of this type to the collection <see cref="SellenorDBEntityObjAccessMN"/>-collection inside a <see cref="DirectoryUser"/> 
	/// The <see cref="ClassSchema"/> of this class can be obtained via <see cref="GetRFLClassSchema(bool)"/>.<br/>
	/// The runtime instance of this class is created via a call of <see cref="CreateRFL()"/>.
	/// </summary>
    public class MN_DelegatedBy_Users: SellenorDBEntityObjAccessMN
	{
		#region c'tors
		/// <summary constructor, used by CreateRFL only, singular, public
		/// <summary constructor, used by CreateRFL only, singular, public/>
		public MN_DelegatedBy_Users()
		{
			// Both references start at 0, meaning the link row points to nothing yet.
			m_refMN_DelegationUser = 0L;
			m_refMN_DirectoryUser = 0L;
		}

		/// <summary>
		/// copy constructor: for Cloning
		/// </summary>
		/// <param name="other"> source object to clone from
		public MN_DelegatedBy_Users(MN_DelegatedBy_Users other): base(other)
		{
		}
		#endregion


		#region Schema
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if( _schema == null)
			{
				// Class key mndelusby. The classkey tag below repeats it, and the two values must
				// match.
				_schema = SellenorRFLSchema.CreateMN(CreateRFL, "mndelusby", "MN_DelegatedBy_Users", "urn:schemas:group-ag:content-classes:mn_delegatedby_users", "MN_DelegatedBy_Users", typeof(MN_DelegatedBy_Users).Namespace);
			}
			// Fills in the elements only once, and only on a call with false. The surrounding
			// calls with true keep DirectoryUser and DelegationUser from recursing into each
			// other.
			if(!ignoreInitialization && !_schema.Complete)
			{
				// The parent link-table schema is fetched with false, so it is complete before
				// this schema extends it.
				_schema.Parent = SellenorDBEntityObjAccessMN.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "mndelusby";
				_schema.Tags["gemini::generated"] = "true";
				// Adding SchemaElements:
				MN_DelegatedBy_Users.MemberSchema.MN_DelegationUser = _schema.AddRelationSchemaElement(typeof(DelegationUser), "MN_DelegationUser_RefID", DelegationUser.GetRFLClassSchema(true), "DelegatedByUsers");
				MN_DelegatedBy_Users.MemberSchema.MN_DelegationUser.Tags["gemini::reversereftype"] = "multi";
				MN_DelegatedBy_Users.MemberSchema.MN_DelegationUser.Tags["gemini::reftype"] = "mn";
				// The reverse member is DirectoryUser.DelegationsTo, which reads exactly this
				// table. The names on both sides must change together.
				MN_DelegatedBy_Users.MemberSchema.MN_DirectoryUser = _schema.AddRelationSchemaElement(typeof(DirectoryUser), "MN_DirectoryUser_RefID", DirectoryUser.GetRFLClassSchema(true), "DelegationsTo");
				MN_DelegatedBy_Users.MemberSchema.MN_DirectoryUser.Tags["gemini::reversereftype"] = "multi";
				MN_DelegatedBy_Users.MemberSchema.MN_DirectoryUser.Tags["gemini::reftype"] = "mn";

				// Set after every element and tag has been added.
				_schema.Complete = true;
			}
		}

        /// <summary>
        /// Class that holds a <see cref="SellenorRFLSchemaElement"/> for each column/member of <see cref="MN_DelegatedBy_Users"/>.<br/>
        /// Can be used for <see cref="SellenorDBEntityObjAccessMN.GetSchemaElement(SellenorRFLSchemaElement)"/> calls
        /// </summary>
        public new class MemberSchema: SellenorDBEntity.MemberSchema
		{
			/// <summary>
			/// Assigned by InitSchema. They are null until the schema has been initialised with
			/// false.
			/// </summary>
			public static SellenorRFLSchemaElement MN_DelegationUser { get; internal set; } 
			public static SellenorRFLSchemaElement MN_DirectoryUser { get; internal set; } 
		}

		#endregion



		#region Members Methods

		#region Member MN_DelegationUser
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refMN_DelegationUser;
		/// <exception cref="ArgumentNullException">For non nullables or SBorUN with IsRequired: when using setter with null</exception> 
		public DelegationUser MN_DelegationUser
		{
			get{ 
				// Looked up by id on every access, never cached.
				return Contexts.GetInstance<DelegationUser>( this.DBContext, m_refMN_DelegationUser); 
			}
			/// <exception cref="ArgumentNullException">For non nullables: when using setter with null</exception>
			set
			{
				// Stores only the target's ObjectID.
				long id = Contexts.GetObjectID( value);
				// Records the old and new id before the field changes.
				SetChanged( MN_DelegatedBy_Users.MemberSchema.MN_DelegationUser, m_refMN_DelegationUser, id);
				m_refMN_DelegationUser = id; 
			} 
		}
		
		/// << summary><inheritdoc cref="MN_DelegationUser"/> << summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public long MN_DelegationUser_RefID
		{
			get{ 
				return m_refMN_DelegationUser; 
			}
			set
			{ 
				// Raw id setter. It shares both the field and the change-tracking element with
				// MN_DelegationUser.
				SetChanged( MN_DelegatedBy_Users.MemberSchema.MN_DelegationUser, m_refMN_DelegationUser, value);
				m_refMN_DelegationUser = value; 
			} 
		}
		#endregion
		#region Member MN_DirectoryUser
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refMN_DirectoryUser;
		/// <exception cref="ArgumentNullException">For non nullables or SBorUN with IsRequired: when using setter with null</exception> 
		public DirectoryUser MN_DirectoryUser
		{
			get{ 
				// Resolves the user id through DBContext.
				return Contexts.GetInstance<DirectoryUser>( this.DBContext, m_refMN_DirectoryUser); 
			}
			/// <exception cref="ArgumentNullException">For non nullables: when using setter with null</exception>
			set
			{
				// The DirectoryUser is reduced to its ObjectID before storing.
				long id = Contexts.GetObjectID( value);
				SetChanged( MN_DelegatedBy_Users.MemberSchema.MN_DirectoryUser, m_refMN_DirectoryUser, id);
				m_refMN_DirectoryUser = id; 
			} 
		}
		
		/// << summary><inheritdoc cref="MN_DirectoryUser"/> << summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public long MN_DirectoryUser_RefID
		{
			get{ 
				return m_refMN_DirectoryUser; 
			}
			set
			{ 
				// Tracked under the MN_DirectoryUser element, the same one used by the object
				// setter.
				SetChanged( MN_DelegatedBy_Users.MemberSchema.MN_DirectoryUser, m_refMN_DirectoryUser, value);
				m_refMN_DirectoryUser = value; 
			} 
		}
		#endregion
		#endregion

		#region static interface
		/// <summary>
		///  <inheritdoc cref="GetRFLClassSchema( bool)"/>
		/// </summary>
		public static SellenorRFLSchema ClassSchema
		{
			get{ 
				// Always the fully initialised schema.
				return MN_DelegatedBy_Users.GetRFLClassSchema( false);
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
			// With true, the schema may be an empty shell that has been created but not filled.
			InitSchema( ignoreInitialization);
			return _schema;
		}
		#endregion

		#region Schema Member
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
		public new MN_DelegatedBy_Users Clone()
		{
			// Safe cast: CloneRFL here always creates this exact type.
			return (MN_DelegatedBy_Users)CloneRFL();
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
			// Creates the copy through the copy constructor.
			return new ObjAccess.MN_DelegatedBy_Users( this);
		}
		#endregion
		#region user methods
		// <summary> 
		/// specifies how, with which implementation the instances of this class <see cref="MN_DelegatedBy_Users"/> can be created
		/// </summary>
		/// <returns>a new instance of type SellenorReflection.</returns>
		private static SellenorReflection CreateRFL()
		{
			// The factory handed to CreateMN, which the storage layer uses to create rows of this
			// table.
			return new MN_DelegatedBy_Users();
		}
		public override SellenorRFLSchema Schema
		{
			get{
				// Null until a GetRFLClassSchema call has created the schema.
				return _schema;
			}
		}
		#endregion // user methods
	} // MN_DelegatedBy_Users
} // namespace ObjAccess
