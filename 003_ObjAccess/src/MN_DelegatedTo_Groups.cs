namespace ObjAccess
{
	using System;

	using System.Linq;
	using MelvoRa.Gemini;

    public class MN_DelegatedTo_Groups: SellenorDBEntityObjAccessMN
	{
		#region c'tors
		/// <summary constructor, used by CreateRFL only, singular, public
		/// <summary constructor, used by CreateRFL only, singular, public/>
		public MN_DelegatedTo_Groups()
		{
			// 0 marks an unset reference on both sides of the link.
			m_refMN_DelegationUser = 0L;
			m_refMN_DirectoryGroup = 0L;
		}

		/// <summary>
		/// copy constructor: for Cloning
		/// </summary>
		/// <param name="other"> source object to clone from
		public MN_DelegatedTo_Groups(MN_DelegatedTo_Groups other): base(other)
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
				// Class key mndelgrpto. It must match the classkey tag set below.
				_schema = SellenorRFLSchema.CreateMN(CreateRFL, "mndelgrpto", "MN_DelegatedTo_Groups", "urn:schemas:group-ag:content-classes:mn_delegatedto_groups", "MN_DelegatedTo_Groups", typeof(MN_DelegatedTo_Groups).Namespace);
			}
			// Two-phase initialisation. The elements are added only once, and only when
			// ignoreInitialization is false.
			if(!ignoreInitialization && !_schema.Complete)
			{
				// The link-table base schema is fully built before use.
				_schema.Parent = SellenorDBEntityObjAccessMN.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "mndelgrpto";
				_schema.Tags["gemini::generated"] = "true";
				// Adding SchemaElements:
				MN_DelegatedTo_Groups.MemberSchema.MN_DelegationUser = _schema.AddRelationSchemaElement(typeof(DelegationUser), "MN_DelegationUser_RefID", DelegationUser.GetRFLClassSchema(true), "DelegatedToGroups");
				MN_DelegatedTo_Groups.MemberSchema.MN_DelegationUser.Tags["gemini::reversereftype"] = "multi";
				MN_DelegatedTo_Groups.MemberSchema.MN_DelegationUser.Tags["gemini::reftype"] = "mn";
				// The reverse member is DirectoryGroup.DelegationsBy. This mirrors DirectoryUser,
				// where DelegationsBy reads the DelegatedTo table.
				MN_DelegatedTo_Groups.MemberSchema.MN_DirectoryGroup = _schema.AddRelationSchemaElement(typeof(DirectoryGroup), "MN_DirectoryGroup_RefID", DirectoryGroup.GetRFLClassSchema(true), "DelegationsBy");
				MN_DelegatedTo_Groups.MemberSchema.MN_DirectoryGroup.Tags["gemini::reversereftype"] = "multi";
				MN_DelegatedTo_Groups.MemberSchema.MN_DirectoryGroup.Tags["gemini::reftype"] = "mn";

				// Completed only after both relations are registered.
				_schema.Complete = true;
			}
		}

        /// <summary>
        /// Class that holds a <see cref="SellenorRFLSchemaElement"/> for each column/member of <see cref="MN_DelegatedTo_Groups"/>.<br/>
        /// Can be used for <see cref="SellenorDBEntityObjAccessMN.GetSchemaElement(SellenorRFLSchemaElement)"/> calls
        /// </summary>
        public new class MemberSchema: SellenorDBEntity.MemberSchema
		{
			/// <summary>
			/// Null until the schema has been initialised with false.
			/// </summary>
			public static SellenorRFLSchemaElement MN_DelegationUser { get; internal set; } 
			public static SellenorRFLSchemaElement MN_DirectoryGroup { get; internal set; } 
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
				// Fetched through DBContext by the stored id each time.
				return Contexts.GetInstance<DelegationUser>( this.DBContext, m_refMN_DelegationUser); 
			}
			/// <exception cref="ArgumentNullException">For non nullables: when using setter with null</exception>
			set
			{
				// Only the ObjectID is kept from the value passed in.
				long id = Contexts.GetObjectID( value);
				// Change tracking receives the old id before the new one is written.
				SetChanged( MN_DelegatedTo_Groups.MemberSchema.MN_DelegationUser, m_refMN_DelegationUser, id);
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
				// Direct id write, tracked under the same element as the object setter.
				SetChanged( MN_DelegatedTo_Groups.MemberSchema.MN_DelegationUser, m_refMN_DelegationUser, value);
				m_refMN_DelegationUser = value; 
			} 
		}
		#endregion
		#region Member MN_DirectoryGroup
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refMN_DirectoryGroup;
		/// <exception cref="ArgumentNullException">For non nullables or SBorUN with IsRequired: when using setter with null</exception> 
		public DirectoryGroup MN_DirectoryGroup
		{
			get{ 
				// Resolves the group id on each access.
				return Contexts.GetInstance<DirectoryGroup>( this.DBContext, m_refMN_DirectoryGroup); 
			}
			/// <exception cref="ArgumentNullException">For non nullables: when using setter with null</exception>
			set
			{
				// The group is reduced to its id.
				long id = Contexts.GetObjectID( value);
				SetChanged( MN_DelegatedTo_Groups.MemberSchema.MN_DirectoryGroup, m_refMN_DirectoryGroup, id);
				m_refMN_DirectoryGroup = id; 
			} 
		}
		
		/// << summary><inheritdoc cref="MN_DirectoryGroup"/> << summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public long MN_DirectoryGroup_RefID
		{
			get{ 
				return m_refMN_DirectoryGroup; 
			}
			set
			{ 
				// Shares the field and the tracking element with MN_DirectoryGroup.
				SetChanged( MN_DelegatedTo_Groups.MemberSchema.MN_DirectoryGroup, m_refMN_DirectoryGroup, value);
				m_refMN_DirectoryGroup = value; 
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
				// Passes false, so the schema returned is complete.
				return MN_DelegatedTo_Groups.GetRFLClassSchema( false);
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
			InitSchema( ignoreInitialization);
			return _schema;
		}
		#endregion

		#region Schema Member
		/// <summary> 
		/// This is a Table representing the m:n relation of <see cref="DelegationUser"/>s und <see cref="DirectoryGroup"/>s. Information in here is created or retrieved via a <see cref="SellenorDBContext"/> using  a "Containing"-Query or be assginign a list of this type to the collection <see cref="SellenorDBEntityObjAccessMN"/>-collection inside a <see cref="DirectoryGroup"/> 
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
		public new MN_DelegatedTo_Groups Clone()
		{
			// The cast holds because CloneRFL returns this exact type.
			return (MN_DelegatedTo_Groups)CloneRFL();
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
			// Copies through the copy constructor.
			return new ObjAccess.MN_DelegatedTo_Groups( this);
		}
		#endregion
		#region user methods
		// <summary> 
		/// specifies how, with which implementation the instances of this class <see cref="MN_DelegatedTo_Groups"/> can be created
		/// </summary>
		/// <returns>a new instance of type SellenorReflection.</returns>
		private static SellenorReflection CreateRFL()
		{
			// The factory registered with CreateMN.
			return new MN_DelegatedTo_Groups();
		}
		public override SellenorRFLSchema Schema
		{
			get{
				// Returns the static field. It is null before any GetRFLClassSchema call.
				return _schema;
			}
		}
		#endregion // user methods
    }

}
