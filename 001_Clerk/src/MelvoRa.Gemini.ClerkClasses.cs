/*
 * Defines three persistent entity classes: DirectoryItem, which holds two string fields, and
 * DirectoryGroup and DirectoryUser, which derive from it and add three relation collections each.
 * Each class keeps its own private static schema. InitSchema builds it in two stages: it first
 * creates the object, then, unless told to skip, links the parent schema, sets a class key tag and
 * adds the member elements before marking it Complete. The nested MemberSchema classes hold those
 * elements so that setters and relation calls can name them. The relation properties keep no
 * fields; every get, set, Add and Remove hands this object's DBContext and ObjectID to Contexts,
 * together with a link class schema and two of its member elements.
 */
namespace Clerk
{
    using System.IO;
    using MelvoRa.Gemini;

    /// <summary>
    /// Group entity with schema key "dirg" and DirectoryItem as its parent schema. Its DelegatedBy,
    /// DelegatedTo and PolicyItems collections go through MN_Del_ToGroups, MN_Del_ByGroups and
    /// MN_Pol_Groups.
    /// </summary>
    public class DirectoryGroup : DirectoryItem
    {
        /// <summary>
        /// Private to this class, so DirectoryItem and DirectoryUser each keep a separate schema.
        /// It is null until InitSchema first runs.
        /// </summary>
        private static SellenorRFLSchema _schema;

        /// <summary>
        /// With ignoreInitialization true, this only makes sure the schema object exists. With
        /// false it also fills in the parent, tags and elements, but only the first time, because
        /// the Complete flag guards that step.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            // Creation happens whatever the flag is, so GetRFLClassSchema(true) never returns null
            // from here.
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "dirg", "DirectoryGroup", "urn:schemas:group-ag:content-classes:directorygroup", "DirectoryGroup", typeof (DirectoryGroup).Namespace);
            }

            if (!ignoreInitialization && !_schema.Complete)
            {
                // Asking for the parent with false means DirectoryItem, and so the whole chain
                // above it, is completed before this schema is.
                _schema.Parent = DirectoryItem.GetRFLClassSchema(false);
                // The tag value repeats the short key given to Create a few lines up; "dirg"
                // appears in both places.
                _schema.Tags["classkey"] = "dirg";

                // The link class schema is requested with true, which only asks for its object.
                // The two strings name that class's members; the properties below read the same
                // members as MN_Del_ToGroups.MemberSchema.MN_DirectoryGroup and MN_Delegation.
                MemberSchema.DelegatedBy = _schema.AddPureRelationElement("DelegatedBy", MN_Del_ToGroups.GetRFLClassSchema(true), "MN_DirectoryGroup", "MN_Delegation");
                MemberSchema.DelegatedBy.Tags["gemini::generated"] = "true";
                MemberSchema.DelegatedBy.Tags["gemini::reftype"] = "multi";
                MemberSchema.DelegatedBy.Tags["gemini::reversereftype"] = "mn";
                MemberSchema.DelegatedTo = _schema.AddPureRelationElement("DelegatedTo", MN_Del_ByGroups.GetRFLClassSchema(true), "MN_DirectoryGroup", "MN_Delegation");
                MemberSchema.DelegatedTo.Tags["gemini::generated"] = "true";
                MemberSchema.DelegatedTo.Tags["gemini::reftype"] = "multi";
                MemberSchema.DelegatedTo.Tags["gemini::reversereftype"] = "mn";
                MemberSchema.PolicyItems = _schema.AddPureRelationElement("PolicyItems", MN_Pol_Groups.GetRFLClassSchema(true), "MN_DirectoryGroup", "MN_PolicyItem");
                MemberSchema.PolicyItems.Tags["gemini::generated"] = "true";
                MemberSchema.PolicyItems.Tags["gemini::reftype"] = "multi";
                MemberSchema.PolicyItems.Tags["gemini::reversereftype"] = "mn";

                // Set only after every element is added, so later calls with false skip the block
                // and no element is added twice.
                _schema.Complete = true;
            }
        }

        /// <summary>
        /// Inherits from DirectoryItem.MemberSchema, so DirectoryGroup.MemberSchema.DisplayName
        /// resolves to the base element. These properties stay null until InitSchema(false) has
        /// run.
        /// </summary>
        public class MemberSchema : DirectoryItem.MemberSchema
        {
            public static SellenorRFLSchemaElement DelegatedBy { get; internal set; }
            public static SellenorRFLSchemaElement DelegatedTo { get; internal set; }
            public static SellenorRFLSchemaElement PolicyItems { get; internal set; }
        }

        /// <summary>
        /// Nothing is cached here. Each get asks Contexts for the Delegation rows linked to this
        /// ObjectID through MN_Del_ToGroups, matching on the MN_DirectoryGroup member and returning
        /// the MN_Delegation side.
        /// </summary>
        public SellenorDBCollection<Delegation> DelegatedBy
        {
            get
            {
                return Contexts.GetInstancesMN<Delegation, MN_Del_ToGroups>(DBContext, MN_Del_ToGroups.GetRFLClassSchema(true), MN_Del_ToGroups.MemberSchema.MN_DirectoryGroup, ObjectID, MN_Del_ToGroups.MemberSchema.MN_Delegation);
            }
            set
            {
                // Passes MaintenanceMode.Set. DelegatedByAdd and DelegatedByRemove send the same
                // arguments with Add and Remove instead.
                Contexts.MaintainInstancesMN<Delegation>(DBContext, value, MN_Del_ToGroups.GetRFLClassSchema(true), MN_Del_ToGroups.MemberSchema.MN_DirectoryGroup, ObjectID, MN_Del_ToGroups.MemberSchema.MN_Delegation, Contexts.MaintenanceMode.Set);
            }
        }

        /// <summary>
        /// Differs from the setter only in passing MaintenanceMode.Add.
        /// </summary>
        public void DelegatedByAdd(SellenorDBCollection<Delegation> others)
        {
            Contexts.MaintainInstancesMN<Delegation>(DBContext, others, MN_Del_ToGroups.GetRFLClassSchema(true), MN_Del_ToGroups.MemberSchema.MN_DirectoryGroup, ObjectID, MN_Del_ToGroups.MemberSchema.MN_Delegation, Contexts.MaintenanceMode.Add);
        }

        /// <summary>
        /// Differs from the setter only in passing MaintenanceMode.Remove.
        /// </summary>
        public void DelegatedByRemove(SellenorDBCollection<Delegation> others)
        {
            Contexts.MaintainInstancesMN<Delegation>(DBContext, others, MN_Del_ToGroups.GetRFLClassSchema(true), MN_Del_ToGroups.MemberSchema.MN_DirectoryGroup, ObjectID, MN_Del_ToGroups.MemberSchema.MN_Delegation, Contexts.MaintenanceMode.Remove);
        }

        /// <summary>
        /// Works the same way as DelegatedBy but through MN_Del_ByGroups, the other link class.
        /// </summary>
        public SellenorDBCollection<Delegation> DelegatedTo
        {
            get
            {
                return Contexts.GetInstancesMN<Delegation, MN_Del_ByGroups>(DBContext, MN_Del_ByGroups.GetRFLClassSchema(true), MN_Del_ByGroups.MemberSchema.MN_DirectoryGroup, ObjectID, MN_Del_ByGroups.MemberSchema.MN_Delegation);
            }
            set
            {
                Contexts.MaintainInstancesMN<Delegation>(DBContext, value, MN_Del_ByGroups.GetRFLClassSchema(true), MN_Del_ByGroups.MemberSchema.MN_DirectoryGroup, ObjectID, MN_Del_ByGroups.MemberSchema.MN_Delegation, Contexts.MaintenanceMode.Set);
            }
        }

        public void DelegatedToAdd(SellenorDBCollection<Delegation> others)
        {
            Contexts.MaintainInstancesMN<Delegation>(DBContext, others, MN_Del_ByGroups.GetRFLClassSchema(true), MN_Del_ByGroups.MemberSchema.MN_DirectoryGroup, ObjectID, MN_Del_ByGroups.MemberSchema.MN_Delegation, Contexts.MaintenanceMode.Add);
        }

        public void DelegatedToRemove(SellenorDBCollection<Delegation> others)
        {
            Contexts.MaintainInstancesMN<Delegation>(DBContext, others, MN_Del_ByGroups.GetRFLClassSchema(true), MN_Del_ByGroups.MemberSchema.MN_DirectoryGroup, ObjectID, MN_Del_ByGroups.MemberSchema.MN_Delegation, Contexts.MaintenanceMode.Remove);
        }

        /// <summary>
        /// Links to PolicyItem rows through MN_Pol_Groups; the far side is the MN_PolicyItem
        /// member.
        /// </summary>
        public SellenorDBCollection<PolicyItem> PolicyItems
        {
            get
            {
                return Contexts.GetInstancesMN<PolicyItem, MN_Pol_Groups>(DBContext, MN_Pol_Groups.GetRFLClassSchema(true), MN_Pol_Groups.MemberSchema.MN_DirectoryGroup, ObjectID, MN_Pol_Groups.MemberSchema.MN_PolicyItem);
            }
            set
            {
                Contexts.MaintainInstancesMN<PolicyItem>(DBContext, value, MN_Pol_Groups.GetRFLClassSchema(true), MN_Pol_Groups.MemberSchema.MN_DirectoryGroup, ObjectID, MN_Pol_Groups.MemberSchema.MN_PolicyItem, Contexts.MaintenanceMode.Set);
            }
        }

        public void PolicyItemsAdd(SellenorDBCollection<PolicyItem> others)
        {
            Contexts.MaintainInstancesMN<PolicyItem>(DBContext, others, MN_Pol_Groups.GetRFLClassSchema(true), MN_Pol_Groups.MemberSchema.MN_DirectoryGroup, ObjectID, MN_Pol_Groups.MemberSchema.MN_PolicyItem, Contexts.MaintenanceMode.Add);
        }

        public void PolicyItemsRemove(SellenorDBCollection<PolicyItem> others)
        {
            Contexts.MaintainInstancesMN<PolicyItem>(DBContext, others, MN_Pol_Groups.GetRFLClassSchema(true), MN_Pol_Groups.MemberSchema.MN_DirectoryGroup, ObjectID, MN_Pol_Groups.MemberSchema.MN_PolicyItem, Contexts.MaintenanceMode.Remove);
        }

        /// <summary>
        /// The string fields get their "" defaults in the DirectoryItem constructor.
        /// </summary>
        public DirectoryGroup()
            : base()
        {
            
        }

        /// <summary>
        /// Only the base copy runs. The relation collections live behind Contexts calls rather than
        /// in fields, so there is nothing else here to copy.
        /// </summary>
        public DirectoryGroup(DirectoryGroup other)
            : base(other)
        {
            
        }

        /// <summary>
        /// The static new hides DirectoryItem.ClassSchema, so DirectoryGroup.ClassSchema returns
        /// the group schema, complete, rather than the item schema.
        /// </summary>
        public static new SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }

        public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Unlike ClassSchema, this does not call InitSchema. It returns the field in whatever
        /// state the static calls have left it.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }

        /// <summary>
        /// The cast holds because CloneRFL is virtual and this class overrides it to build a
        /// DirectoryGroup.
        /// </summary>
        public new DirectoryGroup Clone()
        {
            return (DirectoryGroup)CloneRFL();
        }

        /// <summary>
        /// Uses the copy constructor, so the clone carries the DirectoryItem string fields and
        /// whatever SellenorDBEntityClerk's copy constructor copies.
        /// </summary>
        public override SellenorReflection CloneRFL()
        {
            return new DirectoryGroup(this);
        }

        /// <summary>
        /// This factory is handed to SellenorRFLSchema.Create so the persistence layer can build empty
        /// instances of this type.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new DirectoryGroup();
        }
    }
}

namespace Clerk
{
    using System.IO;
    using MelvoRa.Gemini;

    /// <summary>
    /// Base directory entity with schema key "diri", parented to SellenorDBEntityClerk. Its two
    /// string members are change-tracked through SetChanged.
    /// </summary>
    public class DirectoryItem : SellenorDBEntityClerk
    {
        private static SellenorRFLSchema _schema;

        /// <summary>
        /// Follows the same two-stage pattern as DirectoryGroup.InitSchema: the object is created
        /// on any call, and the parent, tag and elements are added once, when the flag is false.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "diri", "DirectoryItem", "urn:schemas:group-ag:content-classes:directoryitem", "DirectoryItem", typeof (DirectoryItem).Namespace);
            }

            if (!ignoreInitialization && !_schema.Complete)
            {
                // The parent is fetched with false, so SellenorDBEntityClerk's schema is complete
                // before this one is.
                _schema.Parent = SellenorDBEntityClerk.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "diri";

                // The elements created here are the keys the property setters pass to SetChanged.
                // They stay null until this block runs.
                MemberSchema.DirectoryIdentifier = _schema.AddSchemaElement(typeof(string), "DirectoryIdentifier", 0L);
                MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName", 0L);

                // Set last, so a repeat call with false leaves the two string elements as they
                // are.
                _schema.Complete = true;
            }
        }

        /// <summary>
        /// Derived schemas extend this class, so their MemberSchema also reaches
        /// DirectoryIdentifier and DisplayName.
        /// </summary>
        public class MemberSchema : SellenorDBEntityClerk.MemberSchema
        {
            public static SellenorRFLSchemaElement DirectoryIdentifier { get; internal set; }
            public static SellenorRFLSchemaElement DisplayName { get; internal set; }
        }

        /// <summary>
        /// Hidden from the debugger; the DirectoryIdentifier property shows the same value.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrDirectoryIdentifier;
        public string DirectoryIdentifier
        {
            get
            {
                return m_wstrDirectoryIdentifier;
            }
            set
            {
                // SetChanged must come before the assignment; afterwards the old value would
                // already be overwritten. Renaming "a" to "b" reports old "a" and new "b".
                SetChanged(MemberSchema.DirectoryIdentifier, m_wstrDirectoryIdentifier, value);
                m_wstrDirectoryIdentifier = value;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrDisplayName;
        public string DisplayName
        {
            get
            {
                return m_wstrDisplayName;
            }
            set
            {
                // Same order as DirectoryIdentifier: change reported first, then the field is
                // assigned.
                SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
                m_wstrDisplayName = value;
            }
        }

        public DirectoryItem()
            : base()
        {
            // Starting at "" rather than null means a new instance never returns null from these
            // getters until a caller assigns null.
            m_wstrDirectoryIdentifier = "";
            m_wstrDisplayName = "";
        }

        public DirectoryItem(DirectoryItem other)
            : base(other)
        {
            // Strings are immutable, so sharing the references leaves the copy and the original
            // independent.
            m_wstrDirectoryIdentifier = other.m_wstrDirectoryIdentifier;
            m_wstrDisplayName = other.m_wstrDisplayName;
        }

        /// <summary>
        /// Hides the SellenorDBEntityClerk static of the same name and returns this class's
        /// completed schema.
        /// </summary>
        public static new SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }

        /// <summary>
        /// Both ClassSchema and the derived InitSchema methods call this with false; the link
        /// classes' own lookups in the derived classes pass true.
        /// </summary>
        public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Returns the field without initializing it, like the derived classes do.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }

        /// <summary>
        /// Holds for subclasses too, since each overrides CloneRFL to return its own type, which is
        /// also a DirectoryItem.
        /// </summary>
        public new DirectoryItem Clone()
        {
            return (DirectoryItem)CloneRFL();
        }

        public override SellenorReflection CloneRFL()
        {
            return new DirectoryItem(this);
        }

        /// <summary>
        /// Handed to SellenorRFLSchema.Create above as the factory for empty DirectoryItem
        /// instances.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new DirectoryItem();
        }
    }
}

namespace Clerk
{
    using System.IO;
    using MelvoRa.Gemini;

    /// <summary>
    /// User entity with schema key "diru", built like DirectoryGroup but through the
    /// MN_Del_ToUsers, MN_Del_ByUsers and MN_Pol_Users link classes, matching on their
    /// MN_DirectoryUser member.
    /// </summary>
    public class DirectoryUser : DirectoryItem
    {
        private static SellenorRFLSchema _schema;

        /// <summary>
        /// Same two-stage setup as DirectoryGroup; only the key, namespace string and link classes
        /// differ.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "diru", "DirectoryUser", "urn:schemas:group-ag:content-classes:directoryuser", "DirectoryUser", typeof (DirectoryUser).Namespace);
            }

            if (!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent = DirectoryItem.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "diru";

                // "MN_DirectoryUser" must match the member that the DelegatedBy property later
                // reads as MN_Del_ToUsers.MemberSchema.MN_DirectoryUser.
                MemberSchema.DelegatedBy = _schema.AddPureRelationElement("DelegatedBy", MN_Del_ToUsers.GetRFLClassSchema(true), "MN_DirectoryUser", "MN_Delegation");
                MemberSchema.DelegatedBy.Tags["gemini::generated"] = "true";
                MemberSchema.DelegatedBy.Tags["gemini::reftype"] = "multi";
                MemberSchema.DelegatedBy.Tags["gemini::reversereftype"] = "mn";
                MemberSchema.DelegatedTo = _schema.AddPureRelationElement("DelegatedTo", MN_Del_ByUsers.GetRFLClassSchema(true), "MN_DirectoryUser", "MN_Delegation");
                MemberSchema.DelegatedTo.Tags["gemini::generated"] = "true";
                MemberSchema.DelegatedTo.Tags["gemini::reftype"] = "multi";
                MemberSchema.DelegatedTo.Tags["gemini::reversereftype"] = "mn";
                MemberSchema.PolicyItems = _schema.AddPureRelationElement("PolicyItems", MN_Pol_Users.GetRFLClassSchema(true), "MN_DirectoryUser", "MN_PolicyItem");
                MemberSchema.PolicyItems.Tags["gemini::generated"] = "true";
                MemberSchema.PolicyItems.Tags["gemini::reftype"] = "multi";
                MemberSchema.PolicyItems.Tags["gemini::reversereftype"] = "mn";

                // Marked last, so the three relation elements are added exactly once.
                _schema.Complete = true;
            }
        }

        public class MemberSchema : DirectoryItem.MemberSchema
        {
            public static SellenorRFLSchemaElement DelegatedBy { get; internal set; }
            public static SellenorRFLSchemaElement DelegatedTo { get; internal set; }
            public static SellenorRFLSchemaElement PolicyItems { get; internal set; }
        }

        /// <summary>
        /// Fetched on every get, using this ObjectID against MN_Del_ToUsers.
        /// </summary>
        public SellenorDBCollection<Delegation> DelegatedBy
        {
            get
            {
                return Contexts.GetInstancesMN<Delegation, MN_Del_ToUsers>(DBContext, MN_Del_ToUsers.GetRFLClassSchema(true), MN_Del_ToUsers.MemberSchema.MN_DirectoryUser, ObjectID, MN_Del_ToUsers.MemberSchema.MN_Delegation);
            }
            set
            {
                // Set mode. The Add and Remove methods below pass the same arguments with their
                // own modes.
                Contexts.MaintainInstancesMN<Delegation>(DBContext, value, MN_Del_ToUsers.GetRFLClassSchema(true), MN_Del_ToUsers.MemberSchema.MN_DirectoryUser, ObjectID, MN_Del_ToUsers.MemberSchema.MN_Delegation, Contexts.MaintenanceMode.Set);
            }
        }

        public void DelegatedByAdd(SellenorDBCollection<Delegation> others)
        {
            Contexts.MaintainInstancesMN<Delegation>(DBContext, others, MN_Del_ToUsers.GetRFLClassSchema(true), MN_Del_ToUsers.MemberSchema.MN_DirectoryUser, ObjectID, MN_Del_ToUsers.MemberSchema.MN_Delegation, Contexts.MaintenanceMode.Add);
        }

        public void DelegatedByRemove(SellenorDBCollection<Delegation> others)
        {
            Contexts.MaintainInstancesMN<Delegation>(DBContext, others, MN_Del_ToUsers.GetRFLClassSchema(true), MN_Del_ToUsers.MemberSchema.MN_DirectoryUser, ObjectID, MN_Del_ToUsers.MemberSchema.MN_Delegation, Contexts.MaintenanceMode.Remove);
        }

        /// <summary>
        /// Uses MN_Del_ByUsers, the link class not used by DelegatedBy.
        /// </summary>
        public SellenorDBCollection<Delegation> DelegatedTo
        {
            get
            {
                return Contexts.GetInstancesMN<Delegation, MN_Del_ByUsers>(DBContext, MN_Del_ByUsers.GetRFLClassSchema(true), MN_Del_ByUsers.MemberSchema.MN_DirectoryUser, ObjectID, MN_Del_ByUsers.MemberSchema.MN_Delegation);
            }
            set
            {
                Contexts.MaintainInstancesMN<Delegation>(DBContext, value, MN_Del_ByUsers.GetRFLClassSchema(true), MN_Del_ByUsers.MemberSchema.MN_DirectoryUser, ObjectID, MN_Del_ByUsers.MemberSchema.MN_Delegation, Contexts.MaintenanceMode.Set);
            }
        }

        public void DelegatedToAdd(SellenorDBCollection<Delegation> others)
        {
            Contexts.MaintainInstancesMN<Delegation>(DBContext, others, MN_Del_ByUsers.GetRFLClassSchema(true), MN_Del_ByUsers.MemberSchema.MN_DirectoryUser, ObjectID, MN_Del_ByUsers.MemberSchema.MN_Delegation, Contexts.MaintenanceMode.Add);
        }

        public void DelegatedToRemove(SellenorDBCollection<Delegation> others)
        {
            Contexts.MaintainInstancesMN<Delegation>(DBContext, others, MN_Del_ByUsers.GetRFLClassSchema(true), MN_Del_ByUsers.MemberSchema.MN_DirectoryUser, ObjectID, MN_Del_ByUsers.MemberSchema.MN_Delegation, Contexts.MaintenanceMode.Remove);
        }

        /// <summary>
        /// Reads PolicyItem rows through MN_Pol_Users, returning the MN_PolicyItem side.
        /// </summary>
        public SellenorDBCollection<PolicyItem> PolicyItems
        {
            get
            {
                return Contexts.GetInstancesMN<PolicyItem, MN_Pol_Users>(DBContext, MN_Pol_Users.GetRFLClassSchema(true), MN_Pol_Users.MemberSchema.MN_DirectoryUser, ObjectID, MN_Pol_Users.MemberSchema.MN_PolicyItem);
            }
            set
            {
                Contexts.MaintainInstancesMN<PolicyItem>(DBContext, value, MN_Pol_Users.GetRFLClassSchema(true), MN_Pol_Users.MemberSchema.MN_DirectoryUser, ObjectID, MN_Pol_Users.MemberSchema.MN_PolicyItem, Contexts.MaintenanceMode.Set);
            }
        }

        public void PolicyItemsAdd(SellenorDBCollection<PolicyItem> others)
        {
            Contexts.MaintainInstancesMN<PolicyItem>(DBContext, others, MN_Pol_Users.GetRFLClassSchema(true), MN_Pol_Users.MemberSchema.MN_DirectoryUser, ObjectID, MN_Pol_Users.MemberSchema.MN_PolicyItem, Contexts.MaintenanceMode.Add);
        }

        public void PolicyItemsRemove(SellenorDBCollection<PolicyItem> others)
        {
            Contexts.MaintainInstancesMN<PolicyItem>(DBContext, others, MN_Pol_Users.GetRFLClassSchema(true), MN_Pol_Users.MemberSchema.MN_DirectoryUser, ObjectID, MN_Pol_Users.MemberSchema.MN_PolicyItem, Contexts.MaintenanceMode.Remove);
        }

        /// <summary>
        /// Field defaults come from the DirectoryItem constructor.
        /// </summary>
        public DirectoryUser()
            : base()
        {
            
        }

        /// <summary>
        /// Nothing else to copy, because the relations are not stored in fields.
        /// </summary>
        public DirectoryUser(DirectoryUser other)
            : base(other)
        {
            
        }

        /// <summary>
        /// Hides DirectoryItem.ClassSchema and returns the user schema, complete.
        /// </summary>
        public static new SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }

        public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Returns the static field as is, without running InitSchema.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }

        /// <summary>
        /// Valid because CloneRFL below returns a DirectoryUser.
        /// </summary>
        public new DirectoryUser Clone()
        {
            return (DirectoryUser)CloneRFL();
        }

        public override SellenorReflection CloneRFL()
        {
            return new DirectoryUser(this);
        }

        /// <summary>
        /// Factory passed to SellenorRFLSchema.Create in InitSchema.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new DirectoryUser();
        }
    }
}
