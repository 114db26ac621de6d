// WARNING!!! DO NOT EDIT OR MODIFY THIS FILE
// it is hust generate this file again
using MelvoRa.Gemini;
using System.Diagnostics;


// User define extensions
using ObjAccess;

namespace ObjAccess
{
    public class DelegationUser : ObjAccess.Delegation
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuDeleteForDelegateQuarantine = 0;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuEditUserlist = 0;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuReleaseToDelegateQuarantine = 0;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuRequestQuarantine = 0;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuViewQuarantine = 0;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuViewUserlist = 0;

        public long DeleteForDelegateQuarantine
        {
            get
            {
                return m_enuDeleteForDelegateQuarantine;
            }
            set
            {
                SetChanged(MemberSchema.DeleteForDelegateQuarantine, m_enuDeleteForDelegateQuarantine, value);
                m_enuDeleteForDelegateQuarantine = value;
            }
        }
        public long EditUserlist
        {
            get
            {
                return m_enuEditUserlist;
            }
            set
            {
                SetChanged(MemberSchema.EditUserlist, m_enuEditUserlist, value);
                m_enuEditUserlist = value;
            }
        }
        public long ReleaseToDelegateQuarantine
        {
            get
            {
                return m_enuReleaseToDelegateQuarantine;
            }
            set
            {
                SetChanged(MemberSchema.ReleaseToDelegateQuarantine, m_enuReleaseToDelegateQuarantine, value);
                m_enuReleaseToDelegateQuarantine = value;
            }
        }
        public long RequestQuarantine
        {
            get
            {
                return m_enuRequestQuarantine;
            }
            set
            {
                SetChanged(MemberSchema.RequestQuarantine, m_enuRequestQuarantine, value);
                m_enuRequestQuarantine = value;
            }
        }
        public long ViewQuarantine
        {
            get
            {
                return m_enuViewQuarantine;
            }
            set
            {
                SetChanged(MemberSchema.ViewQuarantine, m_enuViewQuarantine, value);
                m_enuViewQuarantine = value;
            }
        }
        public long ViewUserlist
        {
            get
            {
                return m_enuViewUserlist;
            }
            set
            {
                SetChanged(MemberSchema.ViewUserlist, m_enuViewUserlist, value);
                m_enuViewUserlist = value;
            }
        }
        public SellenorDBCollection < ObjAccess.DirectoryGroup > DelegatedByGroups
        {
            get
            {
                return Contexts.GetInstancesMN<ObjAccess.DirectoryGroup,ObjAccess.MN_DelegatedBy_Groups>(DBContext, ObjAccess.MN_DelegatedBy_Groups.GetRFLClassSchema(true), ObjAccess.MN_DelegatedBy_Groups.MemberSchema.MN_DelegationUser, ObjectID, ObjAccess.MN_DelegatedBy_Groups.MemberSchema.MN_DirectoryGroup);
            }
            set
            { 
                Contexts.MaintainInstancesMN < ObjAccess.DirectoryGroup > (DBContext, value, ObjAccess.MN_DelegatedBy_Groups.GetRFLClassSchema(true), ObjAccess.MN_DelegatedBy_Groups.MemberSchema.MN_DelegationUser, ObjectID, ObjAccess.MN_DelegatedBy_Groups.MemberSchema.MN_DirectoryGroup, Contexts.MaintenanceMode.Set);
            }
        }
        public void DelegatedByGroupsAdd(SellenorDBCollection < ObjAccess.DirectoryGroup > others)
        {
            Contexts.MaintainInstancesMN < ObjAccess.DirectoryGroup > (DBContext, others, ObjAccess.MN_DelegatedBy_Groups.GetRFLClassSchema(true), ObjAccess.MN_DelegatedBy_Groups.MemberSchema.MN_DelegationUser, ObjectID, ObjAccess.MN_DelegatedBy_Groups.MemberSchema.MN_DirectoryGroup, Contexts.MaintenanceMode.Add);
        }
        public void DelegatedByGroupsRemove(SellenorDBCollection < ObjAccess.DirectoryGroup > others)
        {
            Contexts.MaintainInstancesMN < ObjAccess.DirectoryGroup > (DBContext, others, ObjAccess.MN_DelegatedBy_Groups.GetRFLClassSchema(true), ObjAccess.MN_DelegatedBy_Groups.MemberSchema.MN_DelegationUser, ObjectID, ObjAccess.MN_DelegatedBy_Groups.MemberSchema.MN_DirectoryGroup, Contexts.MaintenanceMode.Remove);
        }
        public SellenorDBCollection < ObjAccess.DirectoryUser > DelegatedByUsers
        {
            get
            {
                return Contexts.GetInstancesMN<ObjAccess.DirectoryUser,ObjAccess.MN_DelegatedBy_Users>(DBContext, ObjAccess.MN_DelegatedBy_Users.GetRFLClassSchema(true), ObjAccess.MN_DelegatedBy_Users.MemberSchema.MN_DelegationUser, ObjectID, ObjAccess.MN_DelegatedBy_Users.MemberSchema.MN_DirectoryUser);
            }
            set
            { 
                Contexts.MaintainInstancesMN < ObjAccess.DirectoryUser > (DBContext, value, ObjAccess.MN_DelegatedBy_Users.GetRFLClassSchema(true), ObjAccess.MN_DelegatedBy_Users.MemberSchema.MN_DelegationUser, ObjectID, ObjAccess.MN_DelegatedBy_Users.MemberSchema.MN_DirectoryUser, Contexts.MaintenanceMode.Set);
            }
        }
        public void DelegatedByUsersAdd(SellenorDBCollection < ObjAccess.DirectoryUser > others)
        {
            Contexts.MaintainInstancesMN < ObjAccess.DirectoryUser > (DBContext, others, ObjAccess.MN_DelegatedBy_Users.GetRFLClassSchema(true), ObjAccess.MN_DelegatedBy_Users.MemberSchema.MN_DelegationUser, ObjectID, ObjAccess.MN_DelegatedBy_Users.MemberSchema.MN_DirectoryUser, Contexts.MaintenanceMode.Add);
        }
        public void DelegatedByUsersRemove(SellenorDBCollection < ObjAccess.DirectoryUser > others)
        {
            Contexts.MaintainInstancesMN < ObjAccess.DirectoryUser > (DBContext, others, ObjAccess.MN_DelegatedBy_Users.GetRFLClassSchema(true), ObjAccess.MN_DelegatedBy_Users.MemberSchema.MN_DelegationUser, ObjectID, ObjAccess.MN_DelegatedBy_Users.MemberSchema.MN_DirectoryUser, Contexts.MaintenanceMode.Remove);
        }
        public SellenorDBCollection < ObjAccess.DirectoryGroup > DelegatedToGroups
        {
            get
            {
                return Contexts.GetInstancesMN<ObjAccess.DirectoryGroup,ObjAccess.MN_DelegatedTo_Groups>(DBContext, ObjAccess.MN_DelegatedTo_Groups.GetRFLClassSchema(true), ObjAccess.MN_DelegatedTo_Groups.MemberSchema.MN_DelegationUser, ObjectID, ObjAccess.MN_DelegatedTo_Groups.MemberSchema.MN_DirectoryGroup);
            }
            set
            { 
                Contexts.MaintainInstancesMN < ObjAccess.DirectoryGroup > (DBContext, value, ObjAccess.MN_DelegatedTo_Groups.GetRFLClassSchema(true), ObjAccess.MN_DelegatedTo_Groups.MemberSchema.MN_DelegationUser, ObjectID, ObjAccess.MN_DelegatedTo_Groups.MemberSchema.MN_DirectoryGroup, Contexts.MaintenanceMode.Set);
            }
        }
        public void DelegatedToGroupsAdd(SellenorDBCollection < ObjAccess.DirectoryGroup > others)
        {
            Contexts.MaintainInstancesMN < ObjAccess.DirectoryGroup > (DBContext, others, ObjAccess.MN_DelegatedTo_Groups.GetRFLClassSchema(true), ObjAccess.MN_DelegatedTo_Groups.MemberSchema.MN_DelegationUser, ObjectID, ObjAccess.MN_DelegatedTo_Groups.MemberSchema.MN_DirectoryGroup, Contexts.MaintenanceMode.Add);
        }
        public void DelegatedToGroupsRemove(SellenorDBCollection < ObjAccess.DirectoryGroup > others)
        {
            Contexts.MaintainInstancesMN < ObjAccess.DirectoryGroup > (DBContext, others, ObjAccess.MN_DelegatedTo_Groups.GetRFLClassSchema(true), ObjAccess.MN_DelegatedTo_Groups.MemberSchema.MN_DelegationUser, ObjectID, ObjAccess.MN_DelegatedTo_Groups.MemberSchema.MN_DirectoryGroup, Contexts.MaintenanceMode.Remove);
        }
        public SellenorDBCollection < ObjAccess.DirectoryUser > DelegatedToUsers
        {
            get
            {
                return Contexts.GetInstancesMN<ObjAccess.DirectoryUser,ObjAccess.MN_DelegatedTo_Users>(DBContext, ObjAccess.MN_DelegatedTo_Users.GetRFLClassSchema(true), ObjAccess.MN_DelegatedTo_Users.MemberSchema.MN_DelegationUser, ObjectID, ObjAccess.MN_DelegatedTo_Users.MemberSchema.MN_DirectoryUser);
            }
            set
            { 
                Contexts.MaintainInstancesMN < ObjAccess.DirectoryUser > (DBContext, value, ObjAccess.MN_DelegatedTo_Users.GetRFLClassSchema(true), ObjAccess.MN_DelegatedTo_Users.MemberSchema.MN_DelegationUser, ObjectID, ObjAccess.MN_DelegatedTo_Users.MemberSchema.MN_DirectoryUser, Contexts.MaintenanceMode.Set);
            }
        }
        public void DelegatedToUsersAdd(SellenorDBCollection < ObjAccess.DirectoryUser > others)
        {
            Contexts.MaintainInstancesMN < ObjAccess.DirectoryUser > (DBContext, others, ObjAccess.MN_DelegatedTo_Users.GetRFLClassSchema(true), ObjAccess.MN_DelegatedTo_Users.MemberSchema.MN_DelegationUser, ObjectID, ObjAccess.MN_DelegatedTo_Users.MemberSchema.MN_DirectoryUser, Contexts.MaintenanceMode.Add);
        }
        public void DelegatedToUsersRemove(SellenorDBCollection < ObjAccess.DirectoryUser > others)
        {
            Contexts.MaintainInstancesMN < ObjAccess.DirectoryUser > (DBContext, others, ObjAccess.MN_DelegatedTo_Users.GetRFLClassSchema(true), ObjAccess.MN_DelegatedTo_Users.MemberSchema.MN_DelegationUser, ObjectID, ObjAccess.MN_DelegatedTo_Users.MemberSchema.MN_DirectoryUser, Contexts.MaintenanceMode.Remove);
        }

        public DelegationUser()
        {
        }

        public DelegationUser(DelegationUser other) : base(other)
        {
            m_enuDeleteForDelegateQuarantine = other.m_enuDeleteForDelegateQuarantine;
            m_enuEditUserlist = other.m_enuEditUserlist;
            m_enuReleaseToDelegateQuarantine = other.m_enuReleaseToDelegateQuarantine;
            m_enuRequestQuarantine = other.m_enuRequestQuarantine;
            m_enuViewQuarantine = other.m_enuViewQuarantine;
            m_enuViewUserlist = other.m_enuViewUserlist;
        }

        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }

        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        public override SellenorRFLSchema Schema
        {
            get
            {
                return (_schema);
            }
        }

        public DelegationUser Clone()
        {
            return (DelegationUser)this.CloneRFL();
        }

        public override SellenorReflection CloneRFL()
        {
            return new DelegationUser(this);
        }

        private static SellenorReflection CreateRFL()
        {
            return new DelegationUser();
        }

        public class MemberSchema : ObjAccess.Delegation.MemberSchema
        {
            public static SellenorRFLSchemaElement DeleteForDelegateQuarantine { get; internal set; }
            public static SellenorRFLSchemaElement EditUserlist { get; internal set; }
            public static SellenorRFLSchemaElement ReleaseToDelegateQuarantine { get; internal set; }
            public static SellenorRFLSchemaElement RequestQuarantine { get; internal set; }
            public static SellenorRFLSchemaElement ViewQuarantine { get; internal set; }
            public static SellenorRFLSchemaElement ViewUserlist { get; internal set; }

            public static SellenorRFLSchemaElement DelegatedByGroups { get; internal set; }
            public static SellenorRFLSchemaElement DelegatedByUsers { get; internal set; }
            public static SellenorRFLSchemaElement DelegatedToGroups { get; internal set; }
            public static SellenorRFLSchemaElement DelegatedToUsers { get; internal set; }
        }

#region Class information
        private static SellenorRFLSchema _schema = null; 
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            { 
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(DelegationUser.CreateRFL), "delus", "DelegationUser", "urn:schemas:group-ag:content-classes:delegationuser", "DelegationUser", typeof(DelegationUser).Namespace);
            }

            if ((!ignoreInitialization) && (!_schema.Complete))
            { 
                _schema.Parent = ObjAccess.Delegation.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "delus";

                MemberSchema.DeleteForDelegateQuarantine = _schema.AddSchemaElement(typeof(long), "DeleteForDelegateQuarantine", 0L);
                MemberSchema.DeleteForDelegateQuarantine.Tags["sqlfield"] = "Permissions";
                MemberSchema.DeleteForDelegateQuarantine.Tags["gemini::enumtypename"] = "Access";

                MemberSchema.EditUserlist = _schema.AddSchemaElement(typeof(long), "EditUserlist", 0L);
                MemberSchema.EditUserlist.Tags["sqlfield"] = "Permissions";
                MemberSchema.EditUserlist.Tags["gemini::enumtypename"] = "Access";

                MemberSchema.ReleaseToDelegateQuarantine = _schema.AddSchemaElement(typeof(long), "ReleaseToDelegateQuarantine", 0L);
                MemberSchema.ReleaseToDelegateQuarantine.Tags["sqlfield"] = "Permissions";
                MemberSchema.ReleaseToDelegateQuarantine.Tags["gemini::enumtypename"] = "Access";

                MemberSchema.RequestQuarantine = _schema.AddSchemaElement(typeof(long), "RequestQuarantine", 0L);
                MemberSchema.RequestQuarantine.Tags["sqlfield"] = "Permissions";
                MemberSchema.RequestQuarantine.Tags["gemini::enumtypename"] = "Access";

                MemberSchema.ViewQuarantine = _schema.AddSchemaElement(typeof(long), "ViewQuarantine", 0L);
                MemberSchema.ViewQuarantine.Tags["sqlfield"] = "Permissions";
                MemberSchema.ViewQuarantine.Tags["gemini::enumtypename"] = "Access";

                MemberSchema.ViewUserlist = _schema.AddSchemaElement(typeof(long), "ViewUserlist", 0L);
                MemberSchema.ViewUserlist.Tags["sqlfield"] = "Permissions";
                MemberSchema.ViewUserlist.Tags["gemini::enumtypename"] = "Access";

                MemberSchema.DelegatedByGroups = _schema.AddPureRelationElement("DelegatedByGroups", ObjAccess.MN_DelegatedBy_Groups.GetRFLClassSchema(true), "MN_DelegationUser", "MN_DirectoryGroup");
                MemberSchema.DelegatedByGroups.Tags["oppositereferencename"] = "DelegationsTo";
                MemberSchema.DelegatedByGroups.Tags["mntablename"] = "MN_DelegatedBy_Groups";
                MemberSchema.DelegatedByGroups.Tags["classkey"] = "mndelgrpby";
                MemberSchema.DelegatedByGroups.Tags["gemini::reftype"] = "multi";
                MemberSchema.DelegatedByGroups.Tags["gemini::reversereftype"] = "mn";

                MemberSchema.DelegatedByUsers = _schema.AddPureRelationElement("DelegatedByUsers", ObjAccess.MN_DelegatedBy_Users.GetRFLClassSchema(true), "MN_DelegationUser", "MN_DirectoryUser");
                MemberSchema.DelegatedByUsers.Tags["oppositereferencename"] = "DelegationsTo";
                MemberSchema.DelegatedByUsers.Tags["mntablename"] = "MN_DelegatedBy_Users";
                MemberSchema.DelegatedByUsers.Tags["classkey"] = "mndelusby";
                MemberSchema.DelegatedByUsers.Tags["gemini::reftype"] = "multi";
                MemberSchema.DelegatedByUsers.Tags["gemini::reversereftype"] = "mn";

                MemberSchema.DelegatedToGroups = _schema.AddPureRelationElement("DelegatedToGroups", ObjAccess.MN_DelegatedTo_Groups.GetRFLClassSchema(true), "MN_DelegationUser", "MN_DirectoryGroup");
                MemberSchema.DelegatedToGroups.Tags["oppositereferencename"] = "DelegationsBy";
                MemberSchema.DelegatedToGroups.Tags["mntablename"] = "MN_DelegatedTo_Groups";
                MemberSchema.DelegatedToGroups.Tags["classkey"] = "mndelgrpto";
                MemberSchema.DelegatedToGroups.Tags["gemini::reftype"] = "multi";
                MemberSchema.DelegatedToGroups.Tags["gemini::reversereftype"] = "mn";

                MemberSchema.DelegatedToUsers = _schema.AddPureRelationElement("DelegatedToUsers", ObjAccess.MN_DelegatedTo_Users.GetRFLClassSchema(true), "MN_DelegationUser", "MN_DirectoryUser");
                MemberSchema.DelegatedToUsers.Tags["oppositereferencename"] = "DelegationsBy";
                MemberSchema.DelegatedToUsers.Tags["mntablename"] = "MN_DelegatedTo_Users";
                MemberSchema.DelegatedToUsers.Tags["classkey"] = "mndelusto";
                MemberSchema.DelegatedToUsers.Tags["gemini::reftype"] = "multi";
                MemberSchema.DelegatedToUsers.Tags["gemini::reversereftype"] = "mn";

                _schema.Complete = true; 
            }
        }

#endregion Class information
   }
}
