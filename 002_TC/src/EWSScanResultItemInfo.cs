/*
 * Defines a stored entity that holds one count and links itself to EWSScanResultItem and
 * EWSScanResultDatabase objects through relations declared in a static schema that is built
 * lazily. InitSchema works in two phases: the first call creates the bare schema object, and the
 * parent, tags and member elements are added only when full initialization is requested. The count
 * lives in a field and reports each change through SetChanged. The four item lists and three
 * database links are not stored here; they are looked up, or written on the other side, by this
 * object's ObjectID. Copies go through CloneRFL and the copy constructor, and CreateRFL is the
 * factory handed to the schema.
 */
using System;
using System.Collections.Generic;
using MelvoRa.Gemini;
using TC;
namespace TC
{
    /////////////////////////////////////////////////////////////////////////
    // Begin TC Code
    //
    /////////////////////////////////////////////////////////////////////////
    // Begin of the generated part of the class EWSScanResultItemInfo
    //
    /////////////////////////////////////////////////////////////////////////

    public class EWSScanResultItemInfo : SellenorDBEntityTC
    {
        /// <summary>
        /// Hidden from the debugger view; code reaches the value through NotRestrictedCount, whose
        /// setter reports the change before it writes this field.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Int64 m_gfsNotRestrictedCount;

        /// <summary>
        /// Static handles to this class's schema elements, which shadow the base set through new.
        /// Each one stays null until InitSchema runs with ignoreInitialization false, so code that
        /// reads them must first go through GetRFLClassSchema(false) or ClassSchema.
        /// </summary>
        public class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            public new static MelvoRa.Gemini.SellenorRFLSchemaElement NotRestrictedCount { get; internal set; }
            public new static MelvoRa.Gemini.SellenorRFLSchemaElement Deleted { get; internal set; }
            public new static MelvoRa.Gemini.SellenorRFLSchemaElement EWSScanResultDatabaseAttaInfo { get; internal set; }
            public new static MelvoRa.Gemini.SellenorRFLSchemaElement EWSScanResultDatabaseBodyInfo { get; internal set; }
            public new static MelvoRa.Gemini.SellenorRFLSchemaElement EWSScanResultDatabaseItemInfo { get; internal set; }
            public new static MelvoRa.Gemini.SellenorRFLSchemaElement Errors { get; internal set; }
            public new static MelvoRa.Gemini.SellenorRFLSchemaElement Replaced { get; internal set; }
            public new static MelvoRa.Gemini.SellenorRFLSchemaElement Restricted { get; internal set; }
        }

        /// <summary>
        /// All instances share this one schema. It is created on the first InitSchema call, and its
        /// Complete flag guards the filling step.
        /// </summary>
        private static MelvoRa.Gemini.SellenorRFLSchema _schema;
        /// <summary>
        /// With ignoreInitialization true, only the bare schema object is made and returned, which
        /// lets related schemas refer to it before it is filled. With false, the parent, tags and
        /// elements are added unless Complete is already set.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                // CreateRFL is passed as the factory, and the first key matches the classkey tag
                // set below.
                _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "ewsscnresitminfo", "EWSScanResultItemInfo", "urn:schemas:group-ag:content-classes:ewsscanresultiteminfo", "EWSScanResultItemInfo", typeof(EWSScanResultItemInfo).Namespace);
            }
            if (!ignoreInitialization && !_schema.Complete)
            {
                // The base entity schema is requested with full initialization, unlike the related
                // schemas below, which are fetched bare with true.
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "ewsscnresitminfo";

                // This is the only element backed by a field in this class, and its default is 0.
                MemberSchema.NotRestrictedCount = _schema.AddSchemaElement(typeof(System.Int64), "NotRestrictedCount", default(System.Int64));

                // A pure relation keeps no value here. The third argument names the member on
                // EWSScanResultItem that refers back, and the tags mark the link as contained and
                // one-to-many. Errors, Replaced and Restricted below repeat this pattern with
                // their own back-reference names.
                MemberSchema.Deleted = _schema.AddPureRelationElement("Deleted", EWSScanResultItem.GetRFLClassSchema(true), "EWSScanResultItemInfoDeleted", string.Empty);
                MemberSchema.Deleted.Tags["oppositereferencename"] = "EWSScanResultItemInfoDeleted";
                MemberSchema.Deleted.Tags["gemini::containment"] = @"true";
                MemberSchema.Deleted.Tags["gemini::reftype"] = @"multi";
                MemberSchema.Deleted.Tags["gemini::reversereftype"] = @"single";

                // The three database links are one-to-one, and each reads its back reference from
                // a different member of EWSScanResultDatabase: AttachmentInfo, BodyInfo or
                // ItemInfo.
                MemberSchema.EWSScanResultDatabaseAttaInfo = _schema.AddPureRelationElement("EWSScanResultDatabaseAttaInfo", EWSScanResultDatabase.GetRFLClassSchema(true), "AttachmentInfo", string.Empty);
                MemberSchema.EWSScanResultDatabaseAttaInfo.Tags["gemini::generated"] = @"true";
                MemberSchema.EWSScanResultDatabaseAttaInfo.Tags["gemini::reftype"] = @"single";
                MemberSchema.EWSScanResultDatabaseAttaInfo.Tags["gemini::reversereftype"] = @"single";

                MemberSchema.EWSScanResultDatabaseBodyInfo = _schema.AddPureRelationElement("EWSScanResultDatabaseBodyInfo", EWSScanResultDatabase.GetRFLClassSchema(true), "BodyInfo", string.Empty);
                MemberSchema.EWSScanResultDatabaseBodyInfo.Tags["gemini::generated"] = @"true";
                MemberSchema.EWSScanResultDatabaseBodyInfo.Tags["gemini::reftype"] = @"single";
                MemberSchema.EWSScanResultDatabaseBodyInfo.Tags["gemini::reversereftype"] = @"single";

                MemberSchema.EWSScanResultDatabaseItemInfo = _schema.AddPureRelationElement("EWSScanResultDatabaseItemInfo", EWSScanResultDatabase.GetRFLClassSchema(true), "ItemInfo", string.Empty);
                MemberSchema.EWSScanResultDatabaseItemInfo.Tags["gemini::generated"] = @"true";
                MemberSchema.EWSScanResultDatabaseItemInfo.Tags["gemini::reftype"] = @"single";
                MemberSchema.EWSScanResultDatabaseItemInfo.Tags["gemini::reversereftype"] = @"single";

                MemberSchema.Errors = _schema.AddPureRelationElement("Errors", EWSScanResultItem.GetRFLClassSchema(true), "EWSScanResultItemInfoError", string.Empty);
                MemberSchema.Errors.Tags["oppositereferencename"] = "EWSScanResultItemInfoError";
                MemberSchema.Errors.Tags["gemini::containment"] = @"true";
                MemberSchema.Errors.Tags["gemini::reftype"] = @"multi";
                MemberSchema.Errors.Tags["gemini::reversereftype"] = @"single";

                MemberSchema.Replaced = _schema.AddPureRelationElement("Replaced", EWSScanResultItem.GetRFLClassSchema(true), "EWSScanResultItemInfoReplaced", string.Empty);
                MemberSchema.Replaced.Tags["oppositereferencename"] = "EWSScanResultItemInfoReplaced";
                MemberSchema.Replaced.Tags["gemini::containment"] = @"true";
                MemberSchema.Replaced.Tags["gemini::reftype"] = @"multi";
                MemberSchema.Replaced.Tags["gemini::reversereftype"] = @"single";

                MemberSchema.Restricted = _schema.AddPureRelationElement("Restricted", EWSScanResultItem.GetRFLClassSchema(true), "EWSScanResultItemInfoRestricted", string.Empty);
                MemberSchema.Restricted.Tags["oppositereferencename"] = "EWSScanResultItemInfoRestricted";
                MemberSchema.Restricted.Tags["gemini::containment"] = @"true";
                MemberSchema.Restricted.Tags["gemini::reftype"] = @"multi";
                MemberSchema.Restricted.Tags["gemini::reversereftype"] = @"single";

                // Complete is set only after every element has been added, so later full calls
                // skip the block.
                _schema.Complete = true;
            }
        }

        public System.Int64 NotRestrictedCount
        {
            get { return m_gfsNotRestrictedCount; }
            set
            {
                // SetChanged runs before the assignment, so it receives the value still in the
                // field as the old value; changing 3 to 5 passes 3 and 5.
                SetChanged(MemberSchema.NotRestrictedCount, m_gfsNotRestrictedCount, value);
                m_gfsNotRestrictedCount = value;
            }
        }
        /// <summary>
        /// No list is stored in this object. The getter looks the items up by this ObjectID, and
        /// the setter hands the whole collection to MaintainInstances in Set mode. The Add and
        /// Remove methods below pass an explicit mode instead.
        /// </summary>
        public MelvoRa.Gemini.SellenorDBCollection<EWSScanResultItem> Deleted
        {
            get { return Contexts.GetInstances<EWSScanResultItem>(DBContext, (EWSScanResultItem.MemberSchema.EWSScanResultItemInfoDeleted), ObjectID); }
            set { Contexts.MaintainInstances(DBContext, value, EWSScanResultItem.GetRFLClassSchema(true), (EWSScanResultItem.MemberSchema.EWSScanResultItemInfoDeleted), ObjectID, Contexts.MaintenanceMode.Set); }
        }

        public void DeletedAdd(MelvoRa.Gemini.SellenorDBCollection<EWSScanResultItem> others)
        {
            Contexts.MaintainInstances(DBContext, others, EWSScanResultItem.GetRFLClassSchema(true), EWSScanResultItem.MemberSchema.EWSScanResultItemInfoDeleted, ObjectID, Contexts.MaintenanceMode.Add);
        }

        public void DeletedRemove(MelvoRa.Gemini.SellenorDBCollection<EWSScanResultItem> others)
        {
            Contexts.MaintainInstances(DBContext, others, EWSScanResultItem.GetRFLClassSchema(true), EWSScanResultItem.MemberSchema.EWSScanResultItemInfoDeleted, ObjectID, Contexts.MaintenanceMode.Remove);
        }
        /// <summary>
        /// No field backs this link. The getter finds the database whose AttachmentInfo refers to
        /// this ObjectID, and the setter writes that member on the databases instead.
        /// </summary>
        public EWSScanResultDatabase EWSScanResultDatabaseAttaInfo
        {
            get { return Contexts.GetInstanceFrom<EWSScanResultDatabase>(DBContext, EWSScanResultDatabase.MemberSchema.AttachmentInfo, ObjectID); }
            set
            {
                // The current database is unlinked first so that only one database holds this
                // link. With A linked and B assigned, A.AttachmentInfo becomes null and then
                // B.AttachmentInfo becomes this; assigning null only clears A.
                var o = EWSScanResultDatabaseAttaInfo;
                if ((o != value) && (o != null))
                    o.AttachmentInfo = null;
                if (value != null)
                    value.AttachmentInfo = this;
            }
        }

        /// <summary>
        /// Works like EWSScanResultDatabaseAttaInfo, but through the BodyInfo member.
        /// </summary>
        public EWSScanResultDatabase EWSScanResultDatabaseBodyInfo
        {
            get { return Contexts.GetInstanceFrom<EWSScanResultDatabase>(DBContext, EWSScanResultDatabase.MemberSchema.BodyInfo, ObjectID); }
            set
            {
                var o = EWSScanResultDatabaseBodyInfo;
                if ((o != value) && (o != null))
                    o.BodyInfo = null;
                if (value != null)
                    value.BodyInfo = this;
            }
        }

        /// <summary>
        /// Works like EWSScanResultDatabaseAttaInfo, but through the ItemInfo member.
        /// </summary>
        public EWSScanResultDatabase EWSScanResultDatabaseItemInfo
        {
            get { return Contexts.GetInstanceFrom<EWSScanResultDatabase>(DBContext, EWSScanResultDatabase.MemberSchema.ItemInfo, ObjectID); }
            set
            {
                var o = EWSScanResultDatabaseItemInfo;
                if ((o != value) && (o != null))
                    o.ItemInfo = null;
                if (value != null)
                    value.ItemInfo = this;
            }
        }

        /// <summary>
        /// Works like Deleted, keyed on the EWSScanResultItemInfoError back reference; the getter
        /// queries by ObjectID on every read.
        /// </summary>
        public MelvoRa.Gemini.SellenorDBCollection<EWSScanResultItem> Errors
        {
            get { return Contexts.GetInstances<EWSScanResultItem>(DBContext, (EWSScanResultItem.MemberSchema.EWSScanResultItemInfoError), ObjectID); }
            set { Contexts.MaintainInstances(DBContext, value, EWSScanResultItem.GetRFLClassSchema(true), (EWSScanResultItem.MemberSchema.EWSScanResultItemInfoError), ObjectID, Contexts.MaintenanceMode.Set); }
        }

        /// <summary>
        /// Differs from the Errors setter only in the mode it passes to MaintainInstances, Add here
        /// and Remove in ErrorsRemove, instead of Set.
        /// </summary>
        public void ErrorsAdd(MelvoRa.Gemini.SellenorDBCollection<EWSScanResultItem> others)
        {
            Contexts.MaintainInstances(DBContext, others, EWSScanResultItem.GetRFLClassSchema(true), EWSScanResultItem.MemberSchema.EWSScanResultItemInfoError, ObjectID, Contexts.MaintenanceMode.Add);
        }

        public void ErrorsRemove(MelvoRa.Gemini.SellenorDBCollection<EWSScanResultItem> others)
        {
            Contexts.MaintainInstances(DBContext, others, EWSScanResultItem.GetRFLClassSchema(true), EWSScanResultItem.MemberSchema.EWSScanResultItemInfoError, ObjectID, Contexts.MaintenanceMode.Remove);
        }

        /// <summary>
        /// Works like Deleted, keyed on the EWSScanResultItemInfoReplaced back reference.
        /// </summary>
        public MelvoRa.Gemini.SellenorDBCollection<EWSScanResultItem> Replaced
        {
            get { return Contexts.GetInstances<EWSScanResultItem>(DBContext, (EWSScanResultItem.MemberSchema.EWSScanResultItemInfoReplaced), ObjectID); }
            set { Contexts.MaintainInstances(DBContext, value, EWSScanResultItem.GetRFLClassSchema(true), (EWSScanResultItem.MemberSchema.EWSScanResultItemInfoReplaced), ObjectID, Contexts.MaintenanceMode.Set); }
        }

        public void ReplacedAdd(MelvoRa.Gemini.SellenorDBCollection<EWSScanResultItem> others)
        {
            Contexts.MaintainInstances(DBContext, others, EWSScanResultItem.GetRFLClassSchema(true), EWSScanResultItem.MemberSchema.EWSScanResultItemInfoReplaced, ObjectID, Contexts.MaintenanceMode.Add);
        }

        public void ReplacedRemove(MelvoRa.Gemini.SellenorDBCollection<EWSScanResultItem> others)
        {
            Contexts.MaintainInstances(DBContext, others, EWSScanResultItem.GetRFLClassSchema(true), EWSScanResultItem.MemberSchema.EWSScanResultItemInfoReplaced, ObjectID, Contexts.MaintenanceMode.Remove);
        }

        /// <summary>
        /// Works like Deleted, keyed on the EWSScanResultItemInfoRestricted back reference.
        /// </summary>
        public MelvoRa.Gemini.SellenorDBCollection<EWSScanResultItem> Restricted
        {
            get { return Contexts.GetInstances<EWSScanResultItem>(DBContext, (EWSScanResultItem.MemberSchema.EWSScanResultItemInfoRestricted), ObjectID); }
            set { Contexts.MaintainInstances(DBContext, value, EWSScanResultItem.GetRFLClassSchema(true), (EWSScanResultItem.MemberSchema.EWSScanResultItemInfoRestricted), ObjectID, Contexts.MaintenanceMode.Set); }
        }

        public void RestrictedAdd(MelvoRa.Gemini.SellenorDBCollection<EWSScanResultItem> others)
        {
            Contexts.MaintainInstances(DBContext, others, EWSScanResultItem.GetRFLClassSchema(true), EWSScanResultItem.MemberSchema.EWSScanResultItemInfoRestricted, ObjectID, Contexts.MaintenanceMode.Add);
        }

        public void RestrictedRemove(MelvoRa.Gemini.SellenorDBCollection<EWSScanResultItem> others)
        {
            Contexts.MaintainInstances(DBContext, others, EWSScanResultItem.GetRFLClassSchema(true), EWSScanResultItem.MemberSchema.EWSScanResultItemInfoRestricted, ObjectID, Contexts.MaintenanceMode.Remove);
        }
        /// <summary>
        /// The count starts at 0. Relations need no setup because the object holds none of them.
        /// </summary>
        public EWSScanResultItemInfo()
            : base()
        {
            m_gfsNotRestrictedCount = default(System.Int64);
        }

        /// <summary>
        /// Only the count is copied here. The relation properties read through ObjectID, so what
        /// the copy sees for them depends on what the base copy constructor carries over.
        /// </summary>
        public EWSScanResultItemInfo(EWSScanResultItemInfo other) : base(other)
        {
            m_gfsNotRestrictedCount = other.m_gfsNotRestrictedCount;
        }

        /// <summary>
        /// Always requests full initialization, so the handles in MemberSchema are set once this
        /// returns.
        /// </summary>
        public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
        public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization = false)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        /// <summary>
        /// Returns the static field directly, without calling InitSchema.
        /// </summary>
        public override MelvoRa.Gemini.SellenorRFLSchema Schema { get { return _schema; } }

        /// <summary>
        /// Hides the base Clone with a typed result; the cast holds because CloneRFL below builds
        /// this type.
        /// </summary>
        public new EWSScanResultItemInfo Clone()
        {
            return (EWSScanResultItemInfo)CloneRFL();
        }
        public override MelvoRa.Gemini.SellenorReflection CloneRFL()
        {
            return new EWSScanResultItemInfo(this);
        }

        /// <summary>
        /// The factory given to SellenorRFLSchema.Create in InitSchema; it returns a default
        /// instance.
        /// </summary>
        private new static MelvoRa.Gemini.SellenorReflection CreateRFL()
        {
            return new EWSScanResultItemInfo();
        }
    }
    // End of the generated part of the class EWSScanResultItemInfo
    // 
    /////////////////////////////////////////////////////////////////////////
    // End TC Code
    /////////////////////////////////////////////////////////////////////////
}
