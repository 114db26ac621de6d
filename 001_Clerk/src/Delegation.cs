/*
 * Defines a persistent delegation record with a comment, a display name and two absence flags. It
 * also has four many-to-many links to directory users and groups, split into those delegating and
 * those delegated to. A static schema is built lazily by InitSchema the first time
 * GetRFLClassSchema or ClassSchema runs with initialization enabled. The MemberSchema properties
 * it fills are passed to SetChanged by every scalar setter and name the columns used by every
 * relation accessor. Scalar values live in private fields, while relation values are not stored on
 * the object: each read or write goes through Contexts using this object's ObjectID and the
 * matching link class's schema.
 */
namespace Clerk
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    
    using MelvoRa.Gemini;
    

    /// <summary>
    /// Derives from SellenorDBEntityClerk; InitSchema sets that class's schema as this schema's
    /// Parent, so the base elements are reached through Parent rather than being added again here.
    /// </summary>
    public class Delegation : SellenorDBEntityClerk
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.String m_wstrComment;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Boolean m_blnCreateAbsence;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Boolean m_blnCreatePeriodicAbsence;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.String m_wstrDisplayName;


        /// <summary>
        /// Hides the base class's static field so each entity class keeps its own schema object; it
        /// stays null until the first InitSchema call and is reached only through
        /// GetRFLClassSchema, ClassSchema and Schema.
        /// </summary>
        private new static SellenorRFLSchema _schema;


        #region "All methods concerning the class schema"

        /// <summary>
        /// Runs in two stages: the first call creates the bare schema with its factory and names,
        /// and elements are added only when ignoreInitialization is false and Complete is not yet
        /// set, so repeated calls never add an element twice. Passing true returns the schema
        /// without adding elements, which is what this method asks of the link classes below.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if(_schema == null)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "del", "Delegation", "urn:schemas:group-ag:content-classes:delegation", "Delegation", typeof(Delegation).Namespace);
            }

            if(!ignoreInitialization && !_schema.Complete)
            {
                // Parent is fetched with false, so the base class schema is fully built before
                // this one is marked complete.
                _schema.Parent = SellenorDBEntityClerk.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "del";


                // Each scalar element is stored in MemberSchema so the setters can name it in
                // SetChanged; until this block runs, those properties stay null.
                MemberSchema.Comment = _schema.AddSchemaElement(typeof(System.String), "Comment", 0);
                MemberSchema.CreateAbsence = _schema.AddSchemaElement(typeof(System.Boolean), "CreateAbsence", 0);
                MemberSchema.CreatePeriodicAbsence = _schema.AddSchemaElement(typeof(System.Boolean), "CreatePeriodicAbsence", 0);
                MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(System.String), "DisplayName", 0);


                // Each relation names its link class, whose schema is requested with true, and the
                // two link-table columns that hold this delegation and the far side; the tags
                // record the reverse reference name, the link-table name and that both sides are
                // multi-valued.
                MemberSchema.DelegatedByGroups = _schema.AddPureRelationElement("DelegatedByGroups", MN_Del_ByGroups.GetRFLClassSchema(true), "MN_Delegation", "MN_DirectoryGroup");
                MemberSchema.DelegatedByGroups.Tags["oppositereferencename"] = "DelegatedTo";
                MemberSchema.DelegatedByGroups.Tags["mntablename"] = "MN_Del_ByGroups";
                MemberSchema.DelegatedByGroups.Tags["gemini::reftype"] = "multi";
                MemberSchema.DelegatedByGroups.Tags["gemini::reversereftype"] = "mn";
                // The user relation has the same shape as the group one, with MN_DirectoryUser as
                // the far-side column.
                MemberSchema.DelegatedByUsers = _schema.AddPureRelationElement("DelegatedByUsers", MN_Del_ByUsers.GetRFLClassSchema(true), "MN_Delegation", "MN_DirectoryUser");
                MemberSchema.DelegatedByUsers.Tags["oppositereferencename"] = "DelegatedTo";
                MemberSchema.DelegatedByUsers.Tags["mntablename"] = "MN_Del_ByUsers";
                MemberSchema.DelegatedByUsers.Tags["gemini::reftype"] = "multi";
                MemberSchema.DelegatedByUsers.Tags["gemini::reversereftype"] = "mn";
                // The To relations pair with DelegatedBy on the far side, mirroring the By
                // relations, which pair with DelegatedTo.
                MemberSchema.DelegatedToGroups = _schema.AddPureRelationElement("DelegatedToGroups", MN_Del_ToGroups.GetRFLClassSchema(true), "MN_Delegation", "MN_DirectoryGroup");
                MemberSchema.DelegatedToGroups.Tags["oppositereferencename"] = "DelegatedBy";
                MemberSchema.DelegatedToGroups.Tags["mntablename"] = "MN_Del_ToGroups";
                MemberSchema.DelegatedToGroups.Tags["gemini::reftype"] = "multi";
                MemberSchema.DelegatedToGroups.Tags["gemini::reversereftype"] = "mn";
                MemberSchema.DelegatedToUsers = _schema.AddPureRelationElement("DelegatedToUsers", MN_Del_ToUsers.GetRFLClassSchema(true), "MN_Delegation", "MN_DirectoryUser");
                MemberSchema.DelegatedToUsers.Tags["oppositereferencename"] = "DelegatedBy";
                MemberSchema.DelegatedToUsers.Tags["mntablename"] = "MN_Del_ToUsers";
                MemberSchema.DelegatedToUsers.Tags["gemini::reftype"] = "multi";
                MemberSchema.DelegatedToUsers.Tags["gemini::reversereftype"] = "mn";
                // Set last, after every element exists, so later calls with false skip this whole
                // block.
                _schema.Complete = true;
            }
        }

        /// <summary>
        /// Holds the schema elements as static properties shared by every Delegation; the setters
        /// are internal, and in this file only InitSchema assigns them.
        /// </summary>
        public class MemberSchema : SellenorDBEntityClerk.MemberSchema
        {
            
            public static SellenorRFLSchemaElement Comment { get; internal set; }
            
            public static SellenorRFLSchemaElement CreateAbsence { get; internal set; }
            
            public static SellenorRFLSchemaElement CreatePeriodicAbsence { get; internal set; }
            
            public static SellenorRFLSchemaElement DisplayName { get; internal set; }
            
            public static SellenorRFLSchemaElement DelegatedByGroups { get; internal set; }
            
            public static SellenorRFLSchemaElement DelegatedByUsers { get; internal set; }
            
            public static SellenorRFLSchemaElement DelegatedToGroups { get; internal set; }
            
            public static SellenorRFLSchemaElement DelegatedToUsers { get; internal set; }
            
        }

        #endregion


        #region "All methods concerning class members"

        public System.String Comment
        {
            get
            {
                return this.m_wstrComment;
            }

            set
            {
                // Old and new values go to SetChanged before the field is overwritten; swapping
                // these two lines would pass the new value as both, and every setter below keeps
                // the same order.
                base.SetChanged(MemberSchema.Comment, this.m_wstrComment, value);
                this.m_wstrComment = value;
            }
        }        

        public System.Boolean CreateAbsence
        {
            get
            {
                return this.m_blnCreateAbsence;
            }

            set
            {
                base.SetChanged(MemberSchema.CreateAbsence, this.m_blnCreateAbsence, value);
                this.m_blnCreateAbsence = value;
            }
        }        

        public System.Boolean CreatePeriodicAbsence
        {
            get
            {
                return this.m_blnCreatePeriodicAbsence;
            }

            set
            {
                base.SetChanged(MemberSchema.CreatePeriodicAbsence, this.m_blnCreatePeriodicAbsence, value);
                this.m_blnCreatePeriodicAbsence = value;
            }
        }        

        public System.String DisplayName
        {
            get
            {
                return this.m_wstrDisplayName;
            }

            set
            {
                base.SetChanged(MemberSchema.DisplayName, this.m_wstrDisplayName, value);
                this.m_wstrDisplayName = value;
            }
        }        
        

        public SellenorDBCollection<DirectoryGroup> DelegatedByGroups
        {
            get
            {
                // Every read calls GetInstancesMN again with the current ObjectID; nothing is
                // cached on this object, so two reads can return different collection instances.
                return Contexts.GetInstancesMN<DirectoryGroup, MN_Del_ByGroups>(this.DBContext, MN_Del_ByGroups.GetRFLClassSchema(true), MN_Del_ByGroups.MemberSchema.MN_Delegation, this.ObjectID, MN_Del_ByGroups.MemberSchema.MN_DirectoryGroup);
            }

            set
            {
                // Set mode, unlike the Add and Remove methods, makes
                // the link table match the given collection as a whole.
                Contexts.MaintainInstancesMN<DirectoryGroup>(this.DBContext, value, MN_Del_ByGroups.GetRFLClassSchema(true), MN_Del_ByGroups.MemberSchema.MN_Delegation, this.ObjectID, MN_Del_ByGroups.MemberSchema.MN_DirectoryGroup, Contexts.MaintenanceMode.Set);
            }
        }
        
        /// <summary>
        /// Uses the same link table and columns as the property but in Add mode, so only the passed
        /// collection is given to Contexts rather than a full replacement set.
        /// </summary>
        public void DelegatedByGroupsAdd(SellenorDBCollection<DirectoryGroup> others)
        {
            Contexts.MaintainInstancesMN<DirectoryGroup>(this.DBContext, others, MN_Del_ByGroups.GetRFLClassSchema(true), MN_Del_ByGroups.MemberSchema.MN_Delegation, this.ObjectID, MN_Del_ByGroups.MemberSchema.MN_DirectoryGroup, Contexts.MaintenanceMode.Add);
        }
        
        /// <summary>
        /// Remove mode on the same link table; this delegation's ObjectID fills the MN_Delegation
        /// column that identifies its side of each link row.
        /// </summary>
        public void DelegatedByGroupsRemove(SellenorDBCollection<DirectoryGroup> others)
        {
            Contexts.MaintainInstancesMN<DirectoryGroup>(this.DBContext, others, MN_Del_ByGroups.GetRFLClassSchema(true), MN_Del_ByGroups.MemberSchema.MN_Delegation, this.ObjectID, MN_Del_ByGroups.MemberSchema.MN_DirectoryGroup, Contexts.MaintenanceMode.Remove);
        }

        
        /// <summary>
        /// Same pattern as DelegatedByGroups, but on the MN_Del_ByUsers link table with
        /// DirectoryUser as the element type.
        /// </summary>
        public SellenorDBCollection<DirectoryUser> DelegatedByUsers
        {
            get
            {
                return Contexts.GetInstancesMN<DirectoryUser, MN_Del_ByUsers>(this.DBContext, MN_Del_ByUsers.GetRFLClassSchema(true), MN_Del_ByUsers.MemberSchema.MN_Delegation, this.ObjectID, MN_Del_ByUsers.MemberSchema.MN_DirectoryUser);
            }

            set
            {
                Contexts.MaintainInstancesMN<DirectoryUser>(this.DBContext, value, MN_Del_ByUsers.GetRFLClassSchema(true), MN_Del_ByUsers.MemberSchema.MN_Delegation, this.ObjectID, MN_Del_ByUsers.MemberSchema.MN_DirectoryUser, Contexts.MaintenanceMode.Set);
            }
        }
        
        public void DelegatedByUsersAdd(SellenorDBCollection<DirectoryUser> others)
        {
            Contexts.MaintainInstancesMN<DirectoryUser>(this.DBContext, others, MN_Del_ByUsers.GetRFLClassSchema(true), MN_Del_ByUsers.MemberSchema.MN_Delegation, this.ObjectID, MN_Del_ByUsers.MemberSchema.MN_DirectoryUser, Contexts.MaintenanceMode.Add);
        }
        
        public void DelegatedByUsersRemove(SellenorDBCollection<DirectoryUser> others)
        {
            Contexts.MaintainInstancesMN<DirectoryUser>(this.DBContext, others, MN_Del_ByUsers.GetRFLClassSchema(true), MN_Del_ByUsers.MemberSchema.MN_Delegation, this.ObjectID, MN_Del_ByUsers.MemberSchema.MN_DirectoryUser, Contexts.MaintenanceMode.Remove);
        }

        
        /// <summary>
        /// The To relations use their own link tables, MN_Del_ToGroups and MN_Del_ToUsers, so a
        /// group linked on both the By and To side of one delegation is kept in two separate
        /// tables.
        /// </summary>
        public SellenorDBCollection<DirectoryGroup> DelegatedToGroups
        {
            get
            {
                return Contexts.GetInstancesMN<DirectoryGroup, MN_Del_ToGroups>(this.DBContext, MN_Del_ToGroups.GetRFLClassSchema(true), MN_Del_ToGroups.MemberSchema.MN_Delegation, this.ObjectID, MN_Del_ToGroups.MemberSchema.MN_DirectoryGroup);
            }

            set
            {
                Contexts.MaintainInstancesMN<DirectoryGroup>(this.DBContext, value, MN_Del_ToGroups.GetRFLClassSchema(true), MN_Del_ToGroups.MemberSchema.MN_Delegation, this.ObjectID, MN_Del_ToGroups.MemberSchema.MN_DirectoryGroup, Contexts.MaintenanceMode.Set);
            }
        }
        
        public void DelegatedToGroupsAdd(SellenorDBCollection<DirectoryGroup> others)
        {
            Contexts.MaintainInstancesMN<DirectoryGroup>(this.DBContext, others, MN_Del_ToGroups.GetRFLClassSchema(true), MN_Del_ToGroups.MemberSchema.MN_Delegation, this.ObjectID, MN_Del_ToGroups.MemberSchema.MN_DirectoryGroup, Contexts.MaintenanceMode.Add);
        }
        
        public void DelegatedToGroupsRemove(SellenorDBCollection<DirectoryGroup> others)
        {
            Contexts.MaintainInstancesMN<DirectoryGroup>(this.DBContext, others, MN_Del_ToGroups.GetRFLClassSchema(true), MN_Del_ToGroups.MemberSchema.MN_Delegation, this.ObjectID, MN_Del_ToGroups.MemberSchema.MN_DirectoryGroup, Contexts.MaintenanceMode.Remove);
        }

        
        public SellenorDBCollection<DirectoryUser> DelegatedToUsers
        {
            get
            {
                return Contexts.GetInstancesMN<DirectoryUser, MN_Del_ToUsers>(this.DBContext, MN_Del_ToUsers.GetRFLClassSchema(true), MN_Del_ToUsers.MemberSchema.MN_Delegation, this.ObjectID, MN_Del_ToUsers.MemberSchema.MN_DirectoryUser);
            }

            set
            {
                Contexts.MaintainInstancesMN<DirectoryUser>(this.DBContext, value, MN_Del_ToUsers.GetRFLClassSchema(true), MN_Del_ToUsers.MemberSchema.MN_Delegation, this.ObjectID, MN_Del_ToUsers.MemberSchema.MN_DirectoryUser, Contexts.MaintenanceMode.Set);
            }
        }
        
        public void DelegatedToUsersAdd(SellenorDBCollection<DirectoryUser> others)
        {
            Contexts.MaintainInstancesMN<DirectoryUser>(this.DBContext, others, MN_Del_ToUsers.GetRFLClassSchema(true), MN_Del_ToUsers.MemberSchema.MN_Delegation, this.ObjectID, MN_Del_ToUsers.MemberSchema.MN_DirectoryUser, Contexts.MaintenanceMode.Add);
        }
        
        public void DelegatedToUsersRemove(SellenorDBCollection<DirectoryUser> others)
        {
            Contexts.MaintainInstancesMN<DirectoryUser>(this.DBContext, others, MN_Del_ToUsers.GetRFLClassSchema(true), MN_Del_ToUsers.MemberSchema.MN_Delegation, this.ObjectID, MN_Del_ToUsers.MemberSchema.MN_DirectoryUser, Contexts.MaintenanceMode.Remove);
        }

        #endregion

                
        #region "Variants"

        /// <summary>
        /// Strings start as empty rather than null, so a new object's Comment and DisplayName read
        /// as empty until a caller assigns something else.
        /// </summary>
        public Delegation()
        {
            this.m_wstrComment = "";
            this.m_blnCreateAbsence = false;
            this.m_blnCreatePeriodicAbsence = false;
            this.m_wstrDisplayName = "";
        }

        /// <summary>
        /// Copies the four scalar fields after the base copy; the relations have no fields here,
        /// since they are read through ObjectID.
        /// </summary>
        public Delegation(Delegation other)
        : base(other)
        {
            this.m_wstrComment = other.m_wstrComment;
            this.m_blnCreateAbsence = other.m_blnCreateAbsence;
            this.m_blnCreatePeriodicAbsence = other.m_blnCreatePeriodicAbsence;
            this.m_wstrDisplayName = other.m_wstrDisplayName;
        }

        /// <summary>
        /// Always requests full initialization, so touching this property is enough to fill
        /// MemberSchema before any setter runs.
        /// </summary>
        public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

        /// <summary>
        /// Hides the base class's static method, so calling it on Delegation yields this class's
        /// schema, not the base one.
        /// </summary>
        public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Returns the field without calling InitSchema, so it is null until one of the static
        /// accessors has run once.
        /// </summary>
        public override SellenorRFLSchema Schema { get { return _schema; } }

        /// <summary>
        /// Typed wrapper over CloneRFL; because CloneRFL is an override, cloning through a
        /// base-class reference also yields a Delegation built by the copy constructor.
        /// </summary>
        public new Delegation Clone() { return (Delegation)CloneRFL(); }

        public override SellenorReflection CloneRFL() { return new Delegation(this); }

        /// <summary>
        /// Factory handed to SellenorRFLSchema.Create, used to create instances from the schema.
        /// </summary>
        private static SellenorReflection CreateRFL() { return new Delegation();	}

        #endregion
    }
}
