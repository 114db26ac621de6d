/*
 * Maps one stored item record to an object with change-tracked scalar fields and links to related
 * records, all described by one static schema that every instance shares. InitSchema builds that
 * schema the first time it is asked for a complete one. It registers each field with its type and
 * size tags and each relation with its reference kind, and stores the resulting elements in the
 * nested MemberSchema class. Each scalar setter, and both Location setters, pass the old and new
 * value to SetChanged with the matching element before storing the new value. Details, EwsInfo,
 * Resend and Recipients are found through the Item reference held by the other class, while
 * Location is kept here as an object ID.
 */
using System.Diagnostics;

namespace TC
{
    /// <summary>
    /// SetChanged, DBContext, ObjectID and the base CloneRFL are not declared in this class, so
    /// they come from SellenorDBEntityTC; this class adds the item's own fields, relations and
    /// schema on top of them.
    /// </summary>
    public class LocItem : SellenorDBEntityTC
    {
        #region
        /// <summary>
        /// Backing fields for the scalar properties and the Location link. The code here reads and
        /// writes them only in the properties and constructors, and hides them from the debugger
        /// view so the properties show instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MelvoRa.Cymerel.SellenorWStringArray m_warrAttachmentInfo;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngAttachments;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnDeleted;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrDescription;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrFamilyName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngFlags;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MelvoRa.Cymerel.SellenorDateTime m_datInsertDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngInsertingClass;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrItemKey;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrJobDisplayName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrLabel;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrLabel2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MelvoRa.Cymerel.SellenorDateTime m_datLastResentDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_strLocationKey;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrMailFile;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrMailFrom;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngReasonCode;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngReviewStatus;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrSMTP_From;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MelvoRa.Cymerel.SellenorWStringArray m_warrSMTP_To;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrServerName;
        /// <summary>
        /// Backs the Size property and its schema element "Size", despite the different field
        /// prefix.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_gfsSize;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrSubject;
        /// <summary>
        /// Object ID of the linked LocItemLocation. Both Location and Location_RefID write it, and
        /// both report changes under MemberSchema.Location.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refLocation;
        #endregion

        /// <summary>
        /// Shared by all LocItem instances and null until InitSchema first runs; the Schema
        /// property returns it without building it.
        /// </summary>
        private static MelvoRa.Gemini.SellenorRFLSchema _schema;

        /// <summary>
        /// Works in two stages: it always makes sure the schema object exists, and only when
        /// ignoreInitialization is false does it fill in the parent, tags and elements. Passing
        /// true therefore returns a schema that may still be empty, which lets other classes refer
        /// to this schema without forcing the whole element list to be built.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            // Creation happens once; CreateRFL is handed over as the factory for new blank
            // instances.
            if(_schema == null)
            {
                _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "lcit", "LocItem", "urn:schemas:group-ag:content-classes:locitem", "LocItem", typeof(LocItem).Namespace);
            }
            // The Complete flag stops later calls from adding the elements again, so after the
            // first full build a call with false does nothing further.
            if(!ignoreInitialization && !_schema.Complete)
            {
                // The base schema is requested fully built (false) so that inherited members are
                // in place before this class adds its own.
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "lcit";
                _schema.Tags["cppsetter"] = "true";
                {
                    // String-array field with a size tag of 1024 but no DBSizeEnforce tag, unlike
                    // Description just below, which sets both.
                    MemberSchema.AttachmentInfo = _schema.AddSchemaElement(typeof(MelvoRa.Cymerel.SellenorWStringArray), "AttachmentInfo", 0);
                    MemberSchema.AttachmentInfo.Tags["DBSize"] = "1024";
                }
                MemberSchema.Attachments = _schema.AddSchemaElement(typeof(long), "Attachments", 0);
                MemberSchema.Deleted = _schema.AddSchemaElement(typeof(bool), "Deleted", 0);
                {
                    MemberSchema.Description = _schema.AddSchemaElement(typeof(string), "Description", 0);
                    // Description, FamilyName, JobDisplayName, Label, Label2, MailFrom, Subject
                    // and ItemKey carry DBSizeEnforce "true" alongside their size; the other sized
                    // fields carry the size tag alone.
                    MemberSchema.Description.Tags["DBSize"] = "200";
                    MemberSchema.Description.Tags["DBSizeEnforce"] = "true";
                }
                {
                    MemberSchema.FamilyName = _schema.AddSchemaElement(typeof(string), "FamilyName", 0);
                    MemberSchema.FamilyName.Tags["DBSize"] = "40";
                    MemberSchema.FamilyName.Tags["DBSizeEnforce"] = "true";
                }
                // Long, bool and date fields get no tags at all; only strings and string arrays
                // get size tags here.
                MemberSchema.Flags = _schema.AddSchemaElement(typeof(long), "Flags", 0);
                MemberSchema.InsertDate = _schema.AddSchemaElement(typeof(MelvoRa.Cymerel.SellenorDateTime), "InsertDate", 0);
                MemberSchema.InsertingClass = _schema.AddSchemaElement(typeof(long), "InsertingClass", 0);
                {
                    MemberSchema.ItemKey = _schema.AddSchemaElement(typeof(string), "ItemKey", 0);
                    // ItemKey is given a DBSize of 20 with enforcement on.
                    MemberSchema.ItemKey.Tags["DBSize"] = "20";
                    MemberSchema.ItemKey.Tags["DBSizeEnforce"] = "true";
                }
                {
                    MemberSchema.JobDisplayName = _schema.AddSchemaElement(typeof(string), "JobDisplayName", 0);
                    MemberSchema.JobDisplayName.Tags["DBSize"] = "100";
                    MemberSchema.JobDisplayName.Tags["DBSizeEnforce"] = "true";
                }
                {
                    MemberSchema.Label = _schema.AddSchemaElement(typeof(string), "Label", 0);
                    MemberSchema.Label.Tags["DBSize"] = "100";
                    MemberSchema.Label.Tags["DBSizeEnforce"] = "true";
                }
                {
                    MemberSchema.Label2 = _schema.AddSchemaElement(typeof(string), "Label2", 0);
                    MemberSchema.Label2.Tags["DBSize"] = "100";
                    MemberSchema.Label2.Tags["DBSizeEnforce"] = "true";
                }
                MemberSchema.LastResentDate = _schema.AddSchemaElement(typeof(MelvoRa.Cymerel.SellenorDateTime), "LastResentDate", 0);
                {
                    // LocationKey, MailFile, SMTP_From, SMTP_To and ServerName set a DBSize
                    // without DBSizeEnforce, so a change in enforcement for these would need the
                    // extra tag added as in Description.
                    MemberSchema.LocationKey = _schema.AddSchemaElement(typeof(string), "LocationKey", 0);
                    MemberSchema.LocationKey.Tags["DBSize"] = "40";
                }
                {
                    MemberSchema.MailFile = _schema.AddSchemaElement(typeof(string), "MailFile", 0);
                    MemberSchema.MailFile.Tags["DBSize"] = "100";
                }
                {
                    MemberSchema.MailFrom = _schema.AddSchemaElement(typeof(string), "MailFrom", 0);
                    MemberSchema.MailFrom.Tags["DBSize"] = "100";
                    MemberSchema.MailFrom.Tags["DBSizeEnforce"] = "true";
                }
                MemberSchema.ReasonCode = _schema.AddSchemaElement(typeof(long), "ReasonCode", 0);
                MemberSchema.ReviewStatus = _schema.AddSchemaElement(typeof(long), "ReviewStatus", 0);
                {
                    MemberSchema.SMTP_From = _schema.AddSchemaElement(typeof(string), "SMTP_From", 0);
                    MemberSchema.SMTP_From.Tags["DBSize"] = "255";
                }
                {
                    MemberSchema.SMTP_To = _schema.AddSchemaElement(typeof(MelvoRa.Cymerel.SellenorWStringArray), "SMTP_To", 0);
                    MemberSchema.SMTP_To.Tags["DBSize"] = "1024";
                }
                {
                    MemberSchema.ServerName = _schema.AddSchemaElement(typeof(string), "ServerName", 0);
                    MemberSchema.ServerName.Tags["DBSize"] = "20";
                }
                // Registered as "Size", matching the public property name rather than the backing
                // field m_gfsSize.
                MemberSchema.Size = _schema.AddSchemaElement(typeof(long), "Size", 0);
                {
                    MemberSchema.Subject = _schema.AddSchemaElement(typeof(string), "Subject", 0);
                    MemberSchema.Subject.Tags["DBSize"] = "255";
                    MemberSchema.Subject.Tags["DBSizeEnforce"] = "true";
                }
                {
                    // Pure relation: no column is added on this side, and "Item" names the member
                    // on LocItemDetails that points back. The other schema is fetched with true so
                    // only its object is needed here, not its full element list. Reference kinds
                    // single/single make it one-to-one.
                    MemberSchema.Details = _schema.AddPureRelationElement("Details", TC.LocItemDetails.GetRFLClassSchema(true), "Item", string.Empty);
                    MemberSchema.Details.Tags["gemini::reftype"] = "single";
                    MemberSchema.Details.Tags["gemini::reversereftype"] = "single";
                }
                {
                    // Same one-to-one layout as Details, with LocItemEwsInfo holding the Item back
                    // reference.
                    MemberSchema.EwsInfo = _schema.AddPureRelationElement("EwsInfo", TC.LocItemEwsInfo.GetRFLClassSchema(true), "Item", string.Empty);
                    MemberSchema.EwsInfo.Tags["gemini::reftype"] = "single";
                    MemberSchema.EwsInfo.Tags["gemini::reversereftype"] = "single";
                }
                {
                    // The only relation registered with a column name, "Location_RefID", matching
                    // m_refLocation and the Location_RefID property. It is tagged aggregate, and
                    // single forward with multi reverse means each item points at one location
                    // while a location can be shared by many items.
                    MemberSchema.Location = _schema.AddRelationSchemaElement(typeof(TC.LocItemLocation), "Location_RefID", TC.LocItemLocation.GetRFLClassSchema(true), "Item");
                    MemberSchema.Location.Tags["aggregate"] = "aggregate";
                    MemberSchema.Location.Tags["gemini::reftype"] = "single";
                    MemberSchema.Location.Tags["gemini::reversereftype"] = "multi";
                }
                {
                    // One item to many SummaryRecipient records, each pointing back through its
                    // Item member. The containment tag marks the recipients as contained by the
                    // item.
                    MemberSchema.Recipients = _schema.AddPureRelationElement("Recipients", TC.SummaryRecipient.GetRFLClassSchema(true), "Item", string.Empty);
                    MemberSchema.Recipients.Tags["oppositereferencename"] = "Item";
                    MemberSchema.Recipients.Tags["gemini::containment"] = "true";
                    MemberSchema.Recipients.Tags["gemini::reftype"] = "multi";
                    MemberSchema.Recipients.Tags["gemini::reversereftype"] = "single";
                }
                {
                    // One-to-one like Details, with the extra "gemini::generated" tag on this
                    // element only.
                    MemberSchema.Resend = _schema.AddPureRelationElement("Resend", TC.LocItemResend.GetRFLClassSchema(true), "Item", string.Empty);
                    MemberSchema.Resend.Tags["gemini::generated"] = "true";
                    MemberSchema.Resend.Tags["gemini::reftype"] = "single";
                    MemberSchema.Resend.Tags["gemini::reversereftype"] = "single";
                }
                // Set only after every element above has been added, so until this line runs, a
                // later call with false goes through the fill steps.
                _schema.Complete = true;
            }
        }

        /// <summary>
        /// Every scalar property follows this pattern. SetChanged receives the previous field value
        /// before the field is overwritten; swapping the two lines in a setter would hand it the
        /// new value as both old and new.
        /// </summary>
        public MelvoRa.Cymerel.SellenorWStringArray AttachmentInfo
        {
            get
            {
                return m_warrAttachmentInfo;
            }
            set
            {
                SetChanged(MemberSchema.AttachmentInfo, m_warrAttachmentInfo, value);
                m_warrAttachmentInfo = value;
            }
        }
        public long Attachments
        {
            get
            {
                return m_lngAttachments;
            }
            set
            {
                SetChanged(MemberSchema.Attachments, m_lngAttachments, value);
                m_lngAttachments = value;
            }
        }
        /// <summary>
        /// Plain flag field; nothing in this class reads it to filter or hide the item.
        /// </summary>
        public bool Deleted
        {
            get
            {
                return m_blnDeleted;
            }
            set
            {
                SetChanged(MemberSchema.Deleted, m_blnDeleted, value);
                m_blnDeleted = value;
            }
        }
        public string Description
        {
            get
            {
                return m_wstrDescription;
            }
            set
            {
                SetChanged(MemberSchema.Description, m_wstrDescription, value);
                m_wstrDescription = value;
            }
        }
        public string FamilyName
        {
            get
            {
                return m_wstrFamilyName;
            }
            set
            {
                SetChanged(MemberSchema.FamilyName, m_wstrFamilyName, value);
                m_wstrFamilyName = value;
            }
        }
        public long Flags
        {
            get
            {
                return m_lngFlags;
            }
            set
            {
                SetChanged(MemberSchema.Flags, m_lngFlags, value);
                m_lngFlags = value;
            }
        }
        /// <summary>
        /// Starts as SellenorDateTime.InvalidDateTime in the default constructor, not as a default
        /// DateTime, so code reading it should compare against that value.
        /// </summary>
        public MelvoRa.Cymerel.SellenorDateTime InsertDate
        {
            get
            {
                return m_datInsertDate;
            }
            set
            {
                SetChanged(MemberSchema.InsertDate, m_datInsertDate, value);
                m_datInsertDate = value;
            }
        }
        public long InsertingClass
        {
            get
            {
                return m_lngInsertingClass;
            }
            set
            {
                SetChanged(MemberSchema.InsertingClass, m_lngInsertingClass, value);
                m_lngInsertingClass = value;
            }
        }
        /// <summary>
        /// The size limit set in InitSchema is a schema tag only; this setter passes any string
        /// length through to SetChanged unchanged.
        /// </summary>
        public string ItemKey
        {
            get
            {
                return m_wstrItemKey;
            }
            set
            {
                SetChanged(MemberSchema.ItemKey, m_wstrItemKey, value);
                m_wstrItemKey = value;
            }
        }
        public string JobDisplayName
        {
            get
            {
                return m_wstrJobDisplayName;
            }
            set
            {
                SetChanged(MemberSchema.JobDisplayName, m_wstrJobDisplayName, value);
                m_wstrJobDisplayName = value;
            }
        }
        public string Label
        {
            get
            {
                return m_wstrLabel;
            }
            set
            {
                SetChanged(MemberSchema.Label, m_wstrLabel, value);
                m_wstrLabel = value;
            }
        }
        public string Label2
        {
            get
            {
                return m_wstrLabel2;
            }
            set
            {
                SetChanged(MemberSchema.Label2, m_wstrLabel2, value);
                m_wstrLabel2 = value;
            }
        }
        /// <summary>
        /// Like InsertDate, starts as InvalidDateTime until assigned.
        /// </summary>
        public MelvoRa.Cymerel.SellenorDateTime LastResentDate
        {
            get
            {
                return m_datLastResentDate;
            }
            set
            {
                SetChanged(MemberSchema.LastResentDate, m_datLastResentDate, value);
                m_datLastResentDate = value;
            }
        }
        public string LocationKey
        {
            get
            {
                return m_strLocationKey;
            }
            set
            {
                SetChanged(MemberSchema.LocationKey, m_strLocationKey, value);
                m_strLocationKey = value;
            }
        }
        public string MailFile
        {
            get
            {
                return m_wstrMailFile;
            }
            set
            {
                SetChanged(MemberSchema.MailFile, m_wstrMailFile, value);
                m_wstrMailFile = value;
            }
        }
        public string MailFrom
        {
            get
            {
                return m_wstrMailFrom;
            }
            set
            {
                SetChanged(MemberSchema.MailFrom, m_wstrMailFrom, value);
                m_wstrMailFrom = value;
            }
        }
        public long ReasonCode
        {
            get
            {
                return m_lngReasonCode;
            }
            set
            {
                SetChanged(MemberSchema.ReasonCode, m_lngReasonCode, value);
                m_lngReasonCode = value;
            }
        }
        public long ReviewStatus
        {
            get
            {
                return m_lngReviewStatus;
            }
            set
            {
                SetChanged(MemberSchema.ReviewStatus, m_lngReviewStatus, value);
                m_lngReviewStatus = value;
            }
        }
        public string SMTP_From
        {
            get
            {
                return m_wstrSMTP_From;
            }
            set
            {
                SetChanged(MemberSchema.SMTP_From, m_wstrSMTP_From, value);
                m_wstrSMTP_From = value;
            }
        }
        /// <summary>
        /// Assigning replaces the whole array reference; changing elements inside the array is not
        /// routed through this setter or SetChanged.
        /// </summary>
        public MelvoRa.Cymerel.SellenorWStringArray SMTP_To
        {
            get
            {
                return m_warrSMTP_To;
            }
            set
            {
                SetChanged(MemberSchema.SMTP_To, m_warrSMTP_To, value);
                m_warrSMTP_To = value;
            }
        }
        public string ServerName
        {
            get
            {
                return m_wstrServerName;
            }
            set
            {
                SetChanged(MemberSchema.ServerName, m_wstrServerName, value);
                m_wstrServerName = value;
            }
        }
        /// <summary>
        /// Setter name and schema element are Size while the backing field is m_gfsSize; both must
        /// be kept in step if either is renamed.
        /// </summary>
        public long Size
        {
            get
            {
                return m_gfsSize;
            }
            set
            {
                SetChanged(MemberSchema.Size, m_gfsSize, value);
                m_gfsSize = value;
            }
        }
        public string Subject
        {
            get
            {
                return m_wstrSubject;
            }
            set
            {
                SetChanged(MemberSchema.Subject, m_wstrSubject, value);
                m_wstrSubject = value;
            }
        }
        /// <summary>
        /// Nothing is stored on this side: the getter asks DBContext for the LocItemDetails whose
        /// Item member equals this ObjectID, and the setter works by changing Item on the objects
        /// involved.
        /// </summary>
        public LocItemDetails Details
        {
            get
            {
                // Looked up on each read, so the result reflects the current state of the context
                // rather than a cached value.
                return MelvoRa.Gemini.Contexts.GetInstanceFrom<LocItemDetails>(DBContext, LocItemDetails.MemberSchema.Item, ObjectID);
            }
            set
            {
                // For example, if details A is linked and B is assigned, A.Item is set to null,
                // then B.Item is set to this. Assigning null only clears A. Assigning A again
                // skips the clearing step and sets A.Item to this once more.
                var dbentity = Details;
                if((dbentity != value) && (dbentity != null))
                {
                    dbentity.Item = null;
                }
                if(value != null)
                {
                    value.Item = this;
                }
            }
        }
        /// <summary>
        /// Same lookup-by-back-reference scheme as Details, using LocItemEwsInfo.Item; the setter
        /// detaches the current record first when a different one is assigned.
        /// </summary>
        public LocItemEwsInfo EwsInfo
        {
            get
            {
                return MelvoRa.Gemini.Contexts.GetInstanceFrom<LocItemEwsInfo>(DBContext, LocItemEwsInfo.MemberSchema.Item, ObjectID);
            }
            set
            {
                var dbentity = EwsInfo;
                if((dbentity != value) && (dbentity != null))
                {
                    dbentity.Item = null;
                }
                if(value != null)
                {
                    value.Item = this;
                }
            }
        }
        /// <summary>
        /// Unlike the other relations, the link lives here in m_refLocation. The getter resolves
        /// that ID through DBContext, so it depends on the location being reachable from this
        /// item's context.
        /// </summary>
        public LocItemLocation Location
        {
            get
            {
                return MelvoRa.Gemini.Contexts.GetInstance<LocItemLocation>(DBContext, m_refLocation);
            }
            set
            {
                // The object is reduced to its ID before SetChanged, so the change is recorded as
                // an ID change, exactly as Location_RefID would record it.
                var newObjectID = MelvoRa.Gemini.Contexts.GetObjectID(value);
                SetChanged(MemberSchema.Location, m_refLocation, newObjectID);
                m_refLocation = newObjectID;
            }
        }
        /// <summary>
        /// Raw access to the same ID as Location. Both setters use MemberSchema.Location, so
        /// setting either one is tracked as the same change.
        /// </summary>
        public long Location_RefID
        {
            get
            {
                return m_refLocation;
            }
            set
            {
                SetChanged(MemberSchema.Location, m_refLocation, value);
                m_refLocation = value;
            }
        }
        /// <summary>
        /// The getter queries DBContext for every SummaryRecipient whose Item equals this ObjectID,
        /// so the collection is built from the recipients' back references on each read.
        /// </summary>
        public MelvoRa.Gemini.SellenorDBCollection<SummaryRecipient> Recipients
        {
            get
            {
                return MelvoRa.Gemini.Contexts.GetInstances<SummaryRecipient>(DBContext, SummaryRecipient.MemberSchema.Item, ObjectID);
            }
            set
            {
                // Assigning the collection uses Set mode. RecipientsAdd and RecipientsRemove
                // pass the same arguments with Add and Remove modes instead.
                MelvoRa.Gemini.Contexts.MaintainInstances<SummaryRecipient>(DBContext, value, SummaryRecipient.GetRFLClassSchema(true), SummaryRecipient.MemberSchema.Item, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Set);
            }
        }
        /// <summary>
        /// Passes the same context, schema, back-reference element and owner ID as the Recipients
        /// setter, differing only in Add mode.
        /// </summary>
        public void RecipientsAdd(MelvoRa.Gemini.SellenorDBCollection<SummaryRecipient> others)
        {
            MelvoRa.Gemini.Contexts.MaintainInstances<SummaryRecipient>(DBContext, others, SummaryRecipient.GetRFLClassSchema(true), SummaryRecipient.MemberSchema.Item, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
        }
        /// <summary>
        /// Remove-mode counterpart of RecipientsAdd with otherwise identical arguments.
        /// </summary>
        public void RecipientsRemove(MelvoRa.Gemini.SellenorDBCollection<SummaryRecipient> others)
        {
            MelvoRa.Gemini.Contexts.MaintainInstances<SummaryRecipient>(DBContext, others, SummaryRecipient.GetRFLClassSchema(true), SummaryRecipient.MemberSchema.Item, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
        }
        /// <summary>
        /// Same one-to-one lookup and detach-then-attach setter as Details, keyed on
        /// LocItemResend.Item.
        /// </summary>
        public LocItemResend Resend
        {
            get
            {
                return MelvoRa.Gemini.Contexts.GetInstanceFrom<LocItemResend>(DBContext, LocItemResend.MemberSchema.Item, ObjectID);
            }
            set
            {
                var dbentity = Resend;
                if((dbentity != value) && (dbentity != null))
                {
                    dbentity.Item = null;
                }
                if(value != null)
                {
                    value.Item = this;
                }
            }
        }

        /// <summary>
        /// Fields are set directly rather than through the properties, so no SetChanged calls
        /// happen while building a blank item. Strings start as "" and arrays as
        /// SellenorWStringArray.Empty rather than null, so readers of a fresh item get empty
        /// values.
        /// </summary>
        public LocItem()
        {
            m_warrAttachmentInfo = MelvoRa.Cymerel.SellenorWStringArray.Empty;
            m_lngAttachments = 0;
            m_blnDeleted = false;
            m_wstrDescription = "";
            m_wstrFamilyName = "";
            m_lngFlags = 0;
            // Both date fields use InvalidDateTime as their "not set" value.
            m_datInsertDate = MelvoRa.Cymerel.SellenorDateTime.InvalidDateTime;
            m_lngInsertingClass = 0;
            m_wstrItemKey = "";
            m_wstrJobDisplayName = "";
            m_wstrLabel = "";
            m_wstrLabel2 = "";
            m_datLastResentDate = MelvoRa.Cymerel.SellenorDateTime.InvalidDateTime;
            m_strLocationKey = "";
            m_wstrMailFile = "";
            m_wstrMailFrom = "";
            m_lngReasonCode = 0;
            m_lngReviewStatus = 0;
            m_wstrSMTP_From = "";
            m_warrSMTP_To = MelvoRa.Cymerel.SellenorWStringArray.Empty;
            m_wstrServerName = "";
            m_gfsSize = 0;
            m_wstrSubject = "";
            // The Location link starts at 0, and the Location getter is then asked to resolve ID
            // 0.
            m_refLocation = 0;
        }
        /// <summary>
        /// The base constructor runs first with other, then the fields are assigned one by one from
        /// other without going through the setters, so these assignments make no SetChanged calls.
        /// Relations found through back references (Details, Recipients and others) are not fields
        /// and are not touched here.
        /// </summary>
        public LocItem(LocItem other) : base(other)
        {
            m_warrAttachmentInfo = other.m_warrAttachmentInfo;
            m_lngAttachments = other.m_lngAttachments;
            m_blnDeleted = other.m_blnDeleted;
            m_wstrDescription = other.m_wstrDescription;
            m_wstrFamilyName = other.m_wstrFamilyName;
            m_lngFlags = other.m_lngFlags;
            m_datInsertDate = other.m_datInsertDate;
            m_lngInsertingClass = other.m_lngInsertingClass;
            m_wstrItemKey = other.m_wstrItemKey;
            m_wstrJobDisplayName = other.m_wstrJobDisplayName;
            m_wstrLabel = other.m_wstrLabel;
            m_wstrLabel2 = other.m_wstrLabel2;
            m_datLastResentDate = other.m_datLastResentDate;
            m_strLocationKey = other.m_strLocationKey;
            m_wstrMailFile = other.m_wstrMailFile;
            m_wstrMailFrom = other.m_wstrMailFrom;
            m_lngReasonCode = other.m_lngReasonCode;
            m_lngReviewStatus = other.m_lngReviewStatus;
            m_wstrSMTP_From = other.m_wstrSMTP_From;
            m_warrSMTP_To = other.m_warrSMTP_To;
            m_wstrServerName = other.m_wstrServerName;
            m_gfsSize = other.m_gfsSize;
            m_wstrSubject = other.m_wstrSubject;
        }

        /// <summary>
        /// Always asks for the fully built schema, so reading this property is enough to trigger
        /// InitSchema's fill stage.
        /// </summary>
        public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }

        /// <summary>
        /// Hides the base static method of the same name; calling it on SellenorDBEntityTC returns
        /// the base schema instead. Passing true may return a schema whose Complete flag is still
        /// false.
        /// </summary>
        public new static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Returns the static field as is, without calling InitSchema, so it reflects whatever has
        /// been built by earlier calls to ClassSchema or GetRFLClassSchema.
        /// </summary>
        public override MelvoRa.Gemini.SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }

        /// <summary>
        /// Typed wrapper: the cast works because CloneRFL below returns a LocItem built by the copy
        /// constructor.
        /// </summary>
        public new LocItem Clone()
        {
            return (TC.LocItem)CloneRFL();
        }

        /// <summary>
        /// Overrides the base clone so a LocItem copy carries this class's fields as well as the
        /// base ones.
        /// </summary>
        public override MelvoRa.Gemini.SellenorReflection CloneRFL()
        {
            return new TC.LocItem(this);
        }

        /// <summary>
        /// Factory passed to SellenorRFLSchema.Create for building new empty items.
        /// </summary>
        private static MelvoRa.Gemini.SellenorReflection CreateRFL()
        {
            // Uses the parameterless constructor, so each factory-made item starts with the
            // defaults set there.
            return new LocItem();
        }

        /// <summary>
        /// Static holder for the schema elements, one per registered field or relation. The setters
        /// are internal and are assigned only in InitSchema, so each element stays null until
        /// InitSchema has run with ignoreInitialization false.
        /// </summary>
        public new class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            #region
            /// <summary>
            /// The LocItem property setters pass these elements to SetChanged, so they must be
            /// filled by InitSchema before any tracked change makes sense.
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement AttachmentInfo
            {
                get;
                internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Attachments
            {
                get;
                internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Deleted
            {
                get;
                internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Description
            {
                get;
                internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement FamilyName
            {
                get;
                internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Flags
            {
                get;
                internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement InsertDate
            {
                get;
                internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement InsertingClass
            {
                get;
                internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement ItemKey
            {
                get;
                internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement JobDisplayName
            {
                get;
                internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Label
            {
                get;
                internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Label2
            {
                get;
                internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement LastResentDate
            {
                get;
                internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement LocationKey
            {
                get;
                internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement MailFile
            {
                get;
                internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement MailFrom
            {
                get;
                internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement ReasonCode
            {
                get;
                internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement ReviewStatus
            {
                get;
                internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement SMTP_From
            {
                get;
                internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement SMTP_To
            {
                get;
                internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement ServerName
            {
                get;
                internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Size
            {
                get;
                internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Subject
            {
                get;
                internal set;
            }
            /// <summary>
            /// Details, EwsInfo, Recipients and Resend are pure relation elements with no column on
            /// this side; Location below is the one relation element tied to a column.
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Details
            {
                get;
                internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement EwsInfo
            {
                get;
                internal set;
            }
            /// <summary>
            /// Used by both Location and Location_RefID when recording changes, and created with
            /// the column name "Location_RefID".
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Location
            {
                get;
                internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Recipients
            {
                get;
                internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Resend
            {
                get;
                internal set;
            }
            #endregion
        }
    }
}
