/*
 * Defines a database entity with seven scalar fields and a set of relations to other entity types,
 * along with one static schema that all instances share. InitSchema creates that schema once and
 * fills in its elements only on a call that does not ignore initialization; GetRFLClassSchema and
 * ClassSchema go through it, while the instance Schema property reads the static field directly.
 * Each scalar setter passes the element, the old value and the new value to SetChanged before
 * storing the new value. Collection relations are read and written through Contexts calls keyed by
 * this object's ObjectID. Single relations are written by setting the back-reference on the other
 * object, so nothing about them is stored in this object's fields.
 */
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC
{
    public class NotificationTPL : SellenorDBEntityTC
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnAllowOverride = false;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrBody = "";

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrComment = "";

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrDisplayName = "";

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuJobType = 0;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuNotificationType = 0;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrSubject = "";

        /// <summary>
        /// Shared by every instance and every schema call. It stays null until the first InitSchema
        /// call, whichever flag that call passes.
        /// </summary>
        private static SellenorRFLSchema _schema;

        /// <summary>
        /// Works in two phases. The schema object is created on any first call. Its parent, tags
        /// and elements are added only when ignoreInitialization is false and Complete is not yet
        /// set. Tracing it: a first call with true creates an empty schema, and a later call with
        /// false fills it. After that, further calls with false skip the block because Complete is
        /// true. Every relation below fetches the other class's schema with true, so those calls
        /// get a schema object without requiring it to be filled first.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                // The CreateRFL delegate lets the schema build blank instances through the
                // parameterless constructor. The string arguments are passed through exactly as
                // written.
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "notp", "NotificationTPL", "urn:schemas:group-ag:content-classes:notificationtpl", "NotificationTPL", typeof(NotificationTPL).Namespace);
            }

            // Complete is set only as the final step of this block, so a schema counts as filled
            // only after every element and tag has been added.
            if (!(ignoreInitialization || _schema.Complete))
            {
                // The parent schema is requested with false, so the base class schema is fully
                // filled before this one is linked to it.
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "notp";
                _schema.Tags["language"] = "lss";
                _schema.Tags["overridable"] = "yes";
                // Each AddSchemaElement result is stored in a MemberSchema property, and the
                // matching property setter passes that stored element to SetChanged. Until this
                // block has run, those properties are null.
                NotificationTPL.MemberSchema.AllowOverride = _schema.AddSchemaElement(typeof(bool), "AllowOverride", 0);
                NotificationTPL.MemberSchema.Body = _schema.AddSchemaElement(typeof(string), "Body", 0);
                // Tags are plain string key/value pairs on an element. Other code reads them by
                // key, and none of them are read in this file.
                NotificationTPL.MemberSchema.Body.Tags["EditHint"] = "MULTILINE";
                NotificationTPL.MemberSchema.Body.Tags["LanguageHint"] = "EXPORT";
                NotificationTPL.MemberSchema.Comment = _schema.AddSchemaElement(typeof(string), "Comment", 0);
                NotificationTPL.MemberSchema.Comment.Tags["LanguageHint"] = "EXPORT";
                NotificationTPL.MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName", 0);
                NotificationTPL.MemberSchema.DisplayName.Tags["LanguageHint"] = "EXPORT";
                // DisplayName is the only scalar here given an extended_metadata::name tag besides
                // Subject, and the two tags carry different values.
                NotificationTPL.MemberSchema.DisplayName.Tags["extended_metadata::name"] = "Name";
                NotificationTPL.MemberSchema.JobType = _schema.AddSchemaElement(typeof(long), "JobType", 0);
                // The enum type name is recorded only as a tag. The field itself is stored as a
                // plain long that defaults to 0.
                NotificationTPL.MemberSchema.JobType.Tags["gemini::enumtypename"] = "JobTypes";
                NotificationTPL.MemberSchema.NotificationType = _schema.AddSchemaElement(typeof(long), "NotificationType", 0);
                NotificationTPL.MemberSchema.NotificationType.Tags["gemini::enumtypename"] = "TemplateType";
                NotificationTPL.MemberSchema.Subject = _schema.AddSchemaElement(typeof(string), "Subject", 0);
                NotificationTPL.MemberSchema.Subject.Tags["LanguageHint"] = "EXPORT";
                NotificationTPL.MemberSchema.Subject.Tags["extended_metadata::name"] = "NotifSubject";
                // The third argument names the back-reference member on the other class.
                // "NotificationTemplate" here matches
                // ActionNotification.MemberSchema.NotificationTemplate, which the Actions
                // accessors query by this ObjectID. The empty fourth argument is used for every
                // relation except GeneratedImages.
                NotificationTPL.MemberSchema.Actions = _schema.AddPureRelationElement("Actions", ActionNotification.GetRFLClassSchema(true), "NotificationTemplate", string.Empty);
                NotificationTPL.MemberSchema.Actions.Tags["platform"] = "MSX";
                NotificationTPL.MemberSchema.Actions.Tags["gemini::reftype"] = "multi";
                NotificationTPL.MemberSchema.Actions.Tags["gemini::reversereftype"] = "single";
                // The only relation that goes through a link entity. Both string arguments name
                // members of MNNotif_GenImg, and the GeneratedImages accessors use those members:
                // MN_NotificationTPL matches this object, and MN_NotifImageTxtGen selects the
                // other side.
                NotificationTPL.MemberSchema.GeneratedImages = _schema.AddPureRelationElement("GeneratedImages", MNNotif_GenImg.GetRFLClassSchema(true), "MN_NotificationTPL", "MN_NotifImageTxtGen");
                NotificationTPL.MemberSchema.GeneratedImages.Tags["oppositereferencename"] = "NotifTemplates";
                NotificationTPL.MemberSchema.GeneratedImages.Tags["mntablename"] = "MNNotif_GenImg";
                NotificationTPL.MemberSchema.GeneratedImages.Tags["gemini::reftype"] = "multi";
                NotificationTPL.MemberSchema.GeneratedImages.Tags["gemini::reversereftype"] = "mn";
                // TC.LocationSummary is written with its namespace because, inside this class, the
                // bare name LocationSummary would bind to the property of the same name.
                NotificationTPL.MemberSchema.LocationSummary = _schema.AddPureRelationElement("LocationSummary", TC.LocationSummary.GetRFLClassSchema(true), "Template", string.Empty);
                NotificationTPL.MemberSchema.LocationSummary.Tags["gemini::reftype"] = "multi";
                NotificationTPL.MemberSchema.LocationSummary.Tags["gemini::reversereftype"] = "single";
                // Uses the same related class as Actions but a different back-reference member,
                // SMSNotificationTemplate. As a result, the two relations hold separate sets of
                // ActionNotification rows.
                NotificationTPL.MemberSchema.NotificationActions = _schema.AddPureRelationElement("NotificationActions", ActionNotification.GetRFLClassSchema(true), "SMSNotificationTemplate", string.Empty);
                NotificationTPL.MemberSchema.NotificationActions.Tags["gemini::generated"] = "true";
                NotificationTPL.MemberSchema.NotificationActions.Tags["gemini::reftype"] = "multi";
                NotificationTPL.MemberSchema.NotificationActions.Tags["gemini::reversereftype"] = "single";
                // "Original" is the member that the Override setter assigns on the other object.
                // The reftype tags mark this relation as single on both sides.
                NotificationTPL.MemberSchema.Override = _schema.AddPureRelationElement("Override", NotificationTplOverride.GetRFLClassSchema(true), "Original", string.Empty);
                NotificationTPL.MemberSchema.Override.Tags["gemini::reftype"] = "single";
                NotificationTPL.MemberSchema.Override.Tags["gemini::reversereftype"] = "single";
                NotificationTPL.MemberSchema.PasswordManagementConfigs = _schema.AddPureRelationElement("PasswordManagementConfigs", PwdMgmt.GetRFLClassSchema(true), "PasswordNotificationTpl", string.Empty);
                NotificationTPL.MemberSchema.PasswordManagementConfigs.Tags["gemini::generated"] = "true";
                NotificationTPL.MemberSchema.PasswordManagementConfigs.Tags["gemini::reftype"] = "multi";
                NotificationTPL.MemberSchema.PasswordManagementConfigs.Tags["gemini::reversereftype"] = "single";
                // The three ReviewOptions relations, Block, Insert and Release, differ only in
                // which ReviewOptions member points back here. A single ReviewOptions row can
                // therefore appear in any of the three collections, depending on which of its
                // members holds this ObjectID.
                NotificationTPL.MemberSchema.ReviewOptionsBlock = _schema.AddPureRelationElement("ReviewOptionsBlock", ReviewOptions.GetRFLClassSchema(true), "BlockNotification", string.Empty);
                NotificationTPL.MemberSchema.ReviewOptionsBlock.Tags["platform"] = "MSX";
                NotificationTPL.MemberSchema.ReviewOptionsBlock.Tags["gemini::reftype"] = "multi";
                NotificationTPL.MemberSchema.ReviewOptionsBlock.Tags["gemini::reversereftype"] = "single";
                NotificationTPL.MemberSchema.ReviewOptionsInsert = _schema.AddPureRelationElement("ReviewOptionsInsert", ReviewOptions.GetRFLClassSchema(true), "InsertNotification", string.Empty);
                NotificationTPL.MemberSchema.ReviewOptionsInsert.Tags["platform"] = "MSX";
                NotificationTPL.MemberSchema.ReviewOptionsInsert.Tags["gemini::reftype"] = "multi";
                NotificationTPL.MemberSchema.ReviewOptionsInsert.Tags["gemini::reversereftype"] = "single";
                NotificationTPL.MemberSchema.ReviewOptionsRelease = _schema.AddPureRelationElement("ReviewOptionsRelease", ReviewOptions.GetRFLClassSchema(true), "ReleaseNotification", string.Empty);
                NotificationTPL.MemberSchema.ReviewOptionsRelease.Tags["platform"] = "MSX";
                NotificationTPL.MemberSchema.ReviewOptionsRelease.Tags["gemini::reftype"] = "multi";
                NotificationTPL.MemberSchema.ReviewOptionsRelease.Tags["gemini::reversereftype"] = "single";
                NotificationTPL.MemberSchema.SummaryBase = _schema.AddPureRelationElement("SummaryBase", TC.SummaryBase.GetRFLClassSchema(true), "Template", string.Empty);
                NotificationTPL.MemberSchema.SummaryBase.Tags["gemini::reftype"] = "multi";
                NotificationTPL.MemberSchema.SummaryBase.Tags["gemini::reversereftype"] = "single";
                // "CombinerTemplate" is the member that the ToolDom setter assigns on the
                // ToolDomain object.
                NotificationTPL.MemberSchema.ToolDom = _schema.AddPureRelationElement("ToolDom", ToolDomain.GetRFLClassSchema(true), "CombinerTemplate", string.Empty);
                NotificationTPL.MemberSchema.ToolDom.Tags["gemini::reftype"] = "single";
                NotificationTPL.MemberSchema.ToolDom.Tags["gemini::reversereftype"] = "single";
                _schema.Complete = true;
            }
        }

        /// <summary>
        /// Every scalar property follows the same pattern. The setter calls SetChanged before the
        /// assignment, because the old value is read from the field; assigning first would pass the
        /// new value twice. SetChanged is called even when the value does not change.
        /// </summary>
        public bool AllowOverride
        {
            get
            {
                return this.m_blnAllowOverride;
            }

            set
            {
                this.SetChanged(NotificationTPL.MemberSchema.AllowOverride, this.m_blnAllowOverride, value);
                this.m_blnAllowOverride = value;
            }
        }

        /// <summary>
        /// Body's schema element carries the MULTILINE and EXPORT tags. The property itself
        /// enforces no length or content rules.
        /// </summary>
        public string Body
        {
            get
            {
                return this.m_wstrBody;
            }

            set
            {
                this.SetChanged(NotificationTPL.MemberSchema.Body, this.m_wstrBody, value);
                this.m_wstrBody = value;
            }
        }

        public string Comment
        {
            get
            {
                return this.m_wstrComment;
            }

            set
            {
                this.SetChanged(NotificationTPL.MemberSchema.Comment, this.m_wstrComment, value);
                this.m_wstrComment = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return this.m_wstrDisplayName;
            }

            set
            {
                this.SetChanged(NotificationTPL.MemberSchema.DisplayName, this.m_wstrDisplayName, value);
                this.m_wstrDisplayName = value;
            }
        }

        /// <summary>
        /// Any long is accepted; the setter does not check it against the enum named in the schema
        /// tag.
        /// </summary>
        public long JobType
        {
            get
            {
                return this.m_enuJobType;
            }

            set
            {
                this.SetChanged(NotificationTPL.MemberSchema.JobType, this.m_enuJobType, value);
                this.m_enuJobType = value;
            }
        }

        /// <summary>
        /// Defaults to 0 in both the field initializer and the constructor. Like JobType, it is not
        /// range-checked here.
        /// </summary>
        public long NotificationType
        {
            get
            {
                return this.m_enuNotificationType;
            }

            set
            {
                this.SetChanged(NotificationTPL.MemberSchema.NotificationType, this.m_enuNotificationType, value);
                this.m_enuNotificationType = value;
            }
        }

        public string Subject
        {
            get
            {
                return this.m_wstrSubject;
            }

            set
            {
                this.SetChanged(NotificationTPL.MemberSchema.Subject, this.m_wstrSubject, value);
                this.m_wstrSubject = value;
            }
        }

        /// <summary>
        /// Nothing is cached in this object. Each read calls Contexts.GetInstances again, selecting
        /// the ActionNotification rows whose NotificationTemplate member equals this ObjectID.
        /// </summary>
        public SellenorDBCollection<ActionNotification> Actions
        {
            get
            {
                return Contexts.GetInstances<ActionNotification>(this.DBContext, ActionNotification.MemberSchema.NotificationTemplate, this.ObjectID);
            }

            // The setter calls MaintainInstances in Set mode, unlike the Add and Remove methods,
            // which pass MaintenanceMode.Add or Remove explicitly. The related rows are keyed by
            // this entity's ObjectID.
            set
            {
                Contexts.MaintainInstances<ActionNotification>(this.DBContext, value, ActionNotification.GetRFLClassSchema(true), ActionNotification.MemberSchema.NotificationTemplate, this.ObjectID, Contexts.MaintenanceMode.Set);
            }
        }

        /// <summary>
        /// Passes MaintenanceMode.Add with the same schema, back-reference and ObjectID as the
        /// setter, so only the mode tells the two calls apart.
        /// </summary>
        public void ActionsAdd(SellenorDBCollection<ActionNotification> others)
        {
            Contexts.MaintainInstances<ActionNotification>(this.DBContext, others, ActionNotification.GetRFLClassSchema(true), ActionNotification.MemberSchema.NotificationTemplate, this.ObjectID, Contexts.MaintenanceMode.Add);
        }

        /// <summary>
        /// Remove mode, keyed the same way as ActionsAdd and the Actions setter.
        /// </summary>
        public void ActionsRemove(SellenorDBCollection<ActionNotification> others)
        {
            Contexts.MaintainInstances<ActionNotification>(this.DBContext, others, ActionNotification.GetRFLClassSchema(true), ActionNotification.MemberSchema.NotificationTemplate, this.ObjectID, Contexts.MaintenanceMode.Remove);
        }

        /// <summary>
        /// Returns NotifImageTxtGen objects rather than link rows. The MNNotif_GenImg type argument
        /// and schema name the link entity; MN_NotificationTPL is matched against this ObjectID,
        /// and MN_NotifImageTxtGen supplies the related object.
        /// </summary>
        public SellenorDBCollection<NotifImageTxtGen> GeneratedImages
        {
            get
            {
                return Contexts.GetInstancesMN<NotifImageTxtGen, MNNotif_GenImg>(this.DBContext, MNNotif_GenImg.GetRFLClassSchema(true), MNNotif_GenImg.MemberSchema.MN_NotificationTPL, this.ObjectID, MNNotif_GenImg.MemberSchema.MN_NotifImageTxtGen);
            }

            // The MN maintenance call takes only the target type as a type argument. The link
            // entity is identified through the schema and the two member elements instead.
            set
            {
                Contexts.MaintainInstancesMN<NotifImageTxtGen>(this.DBContext, value, MNNotif_GenImg.GetRFLClassSchema(true), MNNotif_GenImg.MemberSchema.MN_NotificationTPL, this.ObjectID, MNNotif_GenImg.MemberSchema.MN_NotifImageTxtGen, Contexts.MaintenanceMode.Set);
            }
        }

        /// <summary>
        /// Same keys as the GeneratedImages setter, but in Add mode.
        /// </summary>
        public void GeneratedImagesAdd(SellenorDBCollection<NotifImageTxtGen> others)
        {
            Contexts.MaintainInstancesMN<NotifImageTxtGen>(this.DBContext, others, MNNotif_GenImg.GetRFLClassSchema(true), MNNotif_GenImg.MemberSchema.MN_NotificationTPL, this.ObjectID, MNNotif_GenImg.MemberSchema.MN_NotifImageTxtGen, Contexts.MaintenanceMode.Add);
        }

        public void GeneratedImagesRemove(SellenorDBCollection<NotifImageTxtGen> others)
        {
            Contexts.MaintainInstancesMN<NotifImageTxtGen>(this.DBContext, others, MNNotif_GenImg.GetRFLClassSchema(true), MNNotif_GenImg.MemberSchema.MN_NotificationTPL, this.ObjectID, MNNotif_GenImg.MemberSchema.MN_NotifImageTxtGen, Contexts.MaintenanceMode.Remove);
        }

        /// <summary>
        /// The related type is named with TC. for its static members, because
        /// LocationSummary.MemberSchema inside this class would bind to this property, whose type
        /// is the collection.
        /// </summary>
        public SellenorDBCollection<LocationSummary> LocationSummary
        {
            get
            {
                return Contexts.GetInstances<LocationSummary>(this.DBContext, TC.LocationSummary.MemberSchema.Template, this.ObjectID);
            }

            set
            {
                Contexts.MaintainInstances<LocationSummary>(this.DBContext, value, TC.LocationSummary.GetRFLClassSchema(true), TC.LocationSummary.MemberSchema.Template, this.ObjectID, Contexts.MaintenanceMode.Set);
            }
        }

        /// <summary>
        /// The parameter type is written as TC.LocationSummary for the same reason as in the
        /// property above; the call matches the setter except for Add mode.
        /// </summary>
        public void LocationSummaryAdd(SellenorDBCollection<TC.LocationSummary> others)
        {
            Contexts.MaintainInstances<TC.LocationSummary>(this.DBContext, others, TC.LocationSummary.GetRFLClassSchema(true), TC.LocationSummary.MemberSchema.Template, this.ObjectID, Contexts.MaintenanceMode.Add);
        }

        public void LocationSummaryRemove(SellenorDBCollection<TC.LocationSummary> others)
        {
            Contexts.MaintainInstances<TC.LocationSummary>(this.DBContext, others, TC.LocationSummary.GetRFLClassSchema(true), TC.LocationSummary.MemberSchema.Template, this.ObjectID, Contexts.MaintenanceMode.Remove);
        }

        /// <summary>
        /// Selects ActionNotification rows through SMSNotificationTemplate rather than
        /// NotificationTemplate, so this collection is independent of Actions.
        /// </summary>
        public SellenorDBCollection<ActionNotification> NotificationActions
        {
            get
            {
                return Contexts.GetInstances<ActionNotification>(this.DBContext, ActionNotification.MemberSchema.SMSNotificationTemplate, this.ObjectID);
            }

            set
            {
                Contexts.MaintainInstances<ActionNotification>(this.DBContext, value, ActionNotification.GetRFLClassSchema(true), ActionNotification.MemberSchema.SMSNotificationTemplate, this.ObjectID, Contexts.MaintenanceMode.Set);
            }
        }

        public void NotificationActionsAdd(SellenorDBCollection<ActionNotification> others)
        {
            Contexts.MaintainInstances<ActionNotification>(this.DBContext, others, ActionNotification.GetRFLClassSchema(true), ActionNotification.MemberSchema.SMSNotificationTemplate, this.ObjectID, Contexts.MaintenanceMode.Add);
        }

        public void NotificationActionsRemove(SellenorDBCollection<ActionNotification> others)
        {
            Contexts.MaintainInstances<ActionNotification>(this.DBContext, others, ActionNotification.GetRFLClassSchema(true), ActionNotification.MemberSchema.SMSNotificationTemplate, this.ObjectID, Contexts.MaintenanceMode.Remove);
        }

        /// <summary>
        /// A single relation stored on the other side. The getter asks Contexts for the
        /// NotificationTplOverride whose Original member equals this ObjectID.
        /// </summary>
        public NotificationTplOverride Override
        {
            get
            {
                return Contexts.GetInstanceFrom<NotificationTplOverride>(this.DBContext, NotificationTplOverride.MemberSchema.Original, this.ObjectID);
            }

            set
            {
                // The setter reads the current partner through the getter, so each assignment
                // starts with a lookup.
                NotificationTplOverride _others = this.Override;
                // Detaches the old partner only when it exists and is a different object. Tracing
                // it: current A, assign B gives A.Original = null and then B.Original = this.
                // Assigning null only clears A. Assigning A again skips the clearing step and sets
                // A.Original to this once more.
                if ((object)_others != (object)value && (object)_others != null)
                {
                    _others.Original = null;
                }

                if ((object)value != null)
                {
                    value.Original = this;
                }
            }
        }

        /// <summary>
        /// Keyed by PwdMgmt.MemberSchema.PasswordNotificationTpl. As with the other collections,
        /// each read goes back to Contexts.
        /// </summary>
        public SellenorDBCollection<PwdMgmt> PasswordManagementConfigs
        {
            get
            {
                return Contexts.GetInstances<PwdMgmt>(this.DBContext, PwdMgmt.MemberSchema.PasswordNotificationTpl, this.ObjectID);
            }

            set
            {
                Contexts.MaintainInstances<PwdMgmt>(this.DBContext, value, PwdMgmt.GetRFLClassSchema(true), PwdMgmt.MemberSchema.PasswordNotificationTpl, this.ObjectID, Contexts.MaintenanceMode.Set);
            }
        }

        /// <summary>
        /// Add mode, with the same schema and back-reference as the PasswordManagementConfigs
        /// setter.
        /// </summary>
        public void PasswordManagementConfigsAdd(SellenorDBCollection<PwdMgmt> others)
        {
            Contexts.MaintainInstances<PwdMgmt>(this.DBContext, others, PwdMgmt.GetRFLClassSchema(true), PwdMgmt.MemberSchema.PasswordNotificationTpl, this.ObjectID, Contexts.MaintenanceMode.Add);
        }

        public void PasswordManagementConfigsRemove(SellenorDBCollection<PwdMgmt> others)
        {
            Contexts.MaintainInstances<PwdMgmt>(this.DBContext, others, PwdMgmt.GetRFLClassSchema(true), PwdMgmt.MemberSchema.PasswordNotificationTpl, this.ObjectID, Contexts.MaintenanceMode.Remove);
        }

        /// <summary>
        /// Only ReviewOptions rows whose BlockNotification member equals this ObjectID are
        /// returned. Insert and Release use their own members.
        /// </summary>
        public SellenorDBCollection<ReviewOptions> ReviewOptionsBlock
        {
            get
            {
                return Contexts.GetInstances<ReviewOptions>(this.DBContext, ReviewOptions.MemberSchema.BlockNotification, this.ObjectID);
            }

            set
            {
                Contexts.MaintainInstances<ReviewOptions>(this.DBContext, value, ReviewOptions.GetRFLClassSchema(true), ReviewOptions.MemberSchema.BlockNotification, this.ObjectID, Contexts.MaintenanceMode.Set);
            }
        }

        /// <summary>
        /// Add mode for the BlockNotification relation. The Insert and Release methods below differ
        /// only in the member element they pass.
        /// </summary>
        public void ReviewOptionsBlockAdd(SellenorDBCollection<ReviewOptions> others)
        {
            Contexts.MaintainInstances<ReviewOptions>(this.DBContext, others, ReviewOptions.GetRFLClassSchema(true), ReviewOptions.MemberSchema.BlockNotification, this.ObjectID, Contexts.MaintenanceMode.Add);
        }

        public void ReviewOptionsBlockRemove(SellenorDBCollection<ReviewOptions> others)
        {
            Contexts.MaintainInstances<ReviewOptions>(this.DBContext, others, ReviewOptions.GetRFLClassSchema(true), ReviewOptions.MemberSchema.BlockNotification, this.ObjectID, Contexts.MaintenanceMode.Remove);
        }

        /// <summary>
        /// Selects by InsertNotification. A row that points here only through BlockNotification or
        /// ReleaseNotification does not appear in this collection.
        /// </summary>
        public SellenorDBCollection<ReviewOptions> ReviewOptionsInsert
        {
            get
            {
                return Contexts.GetInstances<ReviewOptions>(this.DBContext, ReviewOptions.MemberSchema.InsertNotification, this.ObjectID);
            }

            set
            {
                Contexts.MaintainInstances<ReviewOptions>(this.DBContext, value, ReviewOptions.GetRFLClassSchema(true), ReviewOptions.MemberSchema.InsertNotification, this.ObjectID, Contexts.MaintenanceMode.Set);
            }
        }

        public void ReviewOptionsInsertAdd(SellenorDBCollection<ReviewOptions> others)
        {
            Contexts.MaintainInstances<ReviewOptions>(this.DBContext, others, ReviewOptions.GetRFLClassSchema(true), ReviewOptions.MemberSchema.InsertNotification, this.ObjectID, Contexts.MaintenanceMode.Add);
        }

        public void ReviewOptionsInsertRemove(SellenorDBCollection<ReviewOptions> others)
        {
            Contexts.MaintainInstances<ReviewOptions>(this.DBContext, others, ReviewOptions.GetRFLClassSchema(true), ReviewOptions.MemberSchema.InsertNotification, this.ObjectID, Contexts.MaintenanceMode.Remove);
        }

        /// <summary>
        /// Selects by ReleaseNotification, using the same pattern as the other two ReviewOptions
        /// relations.
        /// </summary>
        public SellenorDBCollection<ReviewOptions> ReviewOptionsRelease
        {
            get
            {
                return Contexts.GetInstances<ReviewOptions>(this.DBContext, ReviewOptions.MemberSchema.ReleaseNotification, this.ObjectID);
            }

            set
            {
                Contexts.MaintainInstances<ReviewOptions>(this.DBContext, value, ReviewOptions.GetRFLClassSchema(true), ReviewOptions.MemberSchema.ReleaseNotification, this.ObjectID, Contexts.MaintenanceMode.Set);
            }
        }

        public void ReviewOptionsReleaseAdd(SellenorDBCollection<ReviewOptions> others)
        {
            Contexts.MaintainInstances<ReviewOptions>(this.DBContext, others, ReviewOptions.GetRFLClassSchema(true), ReviewOptions.MemberSchema.ReleaseNotification, this.ObjectID, Contexts.MaintenanceMode.Add);
        }

        public void ReviewOptionsReleaseRemove(SellenorDBCollection<ReviewOptions> others)
        {
            Contexts.MaintainInstances<ReviewOptions>(this.DBContext, others, ReviewOptions.GetRFLClassSchema(true), ReviewOptions.MemberSchema.ReleaseNotification, this.ObjectID, Contexts.MaintenanceMode.Remove);
        }

        /// <summary>
        /// Like LocationSummary, the property shares its name with its type, so the type is written
        /// as TC.SummaryBase throughout.
        /// </summary>
        public SellenorDBCollection<TC.SummaryBase> SummaryBase
        {
            get
            {
                return Contexts.GetInstances<TC.SummaryBase>(this.DBContext, TC.SummaryBase.MemberSchema.Template, this.ObjectID);
            }

            set
            {
                Contexts.MaintainInstances<TC.SummaryBase>(this.DBContext, value, TC.SummaryBase.GetRFLClassSchema(true), TC.SummaryBase.MemberSchema.Template, this.ObjectID, Contexts.MaintenanceMode.Set);
            }
        }

        public void SummaryBaseAdd(SellenorDBCollection<TC.SummaryBase> others)
        {
            Contexts.MaintainInstances<TC.SummaryBase>(this.DBContext, others, TC.SummaryBase.GetRFLClassSchema(true), TC.SummaryBase.MemberSchema.Template, this.ObjectID, Contexts.MaintenanceMode.Add);
        }

        public void SummaryBaseRemove(SellenorDBCollection<TC.SummaryBase> others)
        {
            Contexts.MaintainInstances<TC.SummaryBase>(this.DBContext, others, TC.SummaryBase.GetRFLClassSchema(true), TC.SummaryBase.MemberSchema.Template, this.ObjectID, Contexts.MaintenanceMode.Remove);
        }

        /// <summary>
        /// A single relation kept on the ToolDomain side through its CombinerTemplate member, read
        /// with GetInstanceFrom by this ObjectID.
        /// </summary>
        public ToolDomain ToolDom
        {
            get
            {
                return Contexts.GetInstanceFrom<ToolDomain>(this.DBContext, ToolDomain.MemberSchema.CombinerTemplate, this.ObjectID);
            }

            set
            {
                // Follows the same order as the Override setter: the old partner is cleared only
                // if it differs from value and is not null, and then value's CombinerTemplate is
                // set to this.
                ToolDomain _others = this.ToolDom;
                if ((object)_others != (object)value && (object)_others != null)
                {
                    _others.CombinerTemplate = null;
                }

                if ((object)value != null)
                {
                    value.CombinerTemplate = this;
                }
            }
        }

        /// <summary>
        /// CreateRFL calls this constructor, so schema-built instances start with false, empty
        /// strings and zeros, the same values the field initializers give.
        /// </summary>
        public NotificationTPL()
        {
            this.m_blnAllowOverride = false;
            this.m_wstrBody = "";
            this.m_wstrComment = "";
            this.m_wstrDisplayName = "";
            this.m_enuJobType = 0;
            this.m_enuNotificationType = 0;
            this.m_wstrSubject = "";
            this.m_enuNotificationType = 0;
        }

        /// <summary>
        /// Copies only the scalar fields; base(other) handles the inherited state. Relations live
        /// in other objects and are looked up by ObjectID, so what a copy sees through them depends
        /// on the ObjectID the base constructor gives it.
        /// </summary>
        public NotificationTPL(NotificationTPL other) : base (other)
        {
            this.m_blnAllowOverride = other.m_blnAllowOverride;
            this.m_wstrBody = other.m_wstrBody;
            this.m_wstrComment = other.m_wstrComment;
            this.m_wstrDisplayName = other.m_wstrDisplayName;
            this.m_enuJobType = other.m_enuJobType;
            this.m_enuNotificationType = other.m_enuNotificationType;
            this.m_wstrSubject = other.m_wstrSubject;
        }

        /// <summary>
        /// Passes false, so reading this property always leaves the schema fully filled.
        /// </summary>
        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return NotificationTPL.GetRFLClassSchema(false);
            }
        }

        /// <summary>
        /// Hides the base class's static method of the same name. It always runs InitSchema before
        /// returning the shared field, so the schema object is never null on return.
        /// </summary>
        public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            NotificationTPL.InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Returns the field without calling InitSchema. It is null until some static schema call
        /// has run, and it can be unfilled if only calls with true have run.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                return NotificationTPL._schema;
            }
        }

        /// <summary>
        /// The cast holds here because CloneRFL below constructs a NotificationTPL through the copy
        /// constructor.
        /// </summary>
        public NotificationTPL Clone()
        {
            return (NotificationTPL)CloneRFL();
        }

        /// <summary>
        /// Overrides the base cloning hook, so code holding only a SellenorReflection still gets a
        /// copy of this type with the scalar fields copied.
        /// </summary>
        public override SellenorReflection CloneRFL()
        {
            return new NotificationTPL(this);
        }

        /// <summary>
        /// Passed to SellenorRFLSchema.Create as the factory, which is how the schema produces new
        /// blank instances of this class.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new NotificationTPL();
        }

        /// <summary>
        /// Hides the base MemberSchema but inherits from it, so base elements can still be reached
        /// through NotificationTPL.MemberSchema. Each property is assigned only inside InitSchema,
        /// through the internal setters.
        /// </summary>
        public new class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            /// <summary>
            /// The scalar entries, AllowOverride through Subject, are what the property setters
            /// pass to SetChanged, so they must be filled before those setters report changes.
            /// </summary>
            public static SellenorRFLSchemaElement AllowOverride
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement Body
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement Comment
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement DisplayName
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement JobType
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement NotificationType
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement Subject
            {
                get;
                internal set;
            }

            /// <summary>
            /// The relation entries, Actions through ToolDom, hold the elements added by
            /// AddPureRelationElement, each describing the relation from this side with the other
            /// class's back-reference name.
            /// </summary>
            public static SellenorRFLSchemaElement Actions
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement GeneratedImages
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement LocationSummary
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement NotificationActions
            {
                get;
                internal set;
            }

            /// <summary>
            /// Its tags mark the relation as single on both sides. The Override property writes it
            /// by setting Original on the other object.
            /// </summary>
            public static SellenorRFLSchemaElement Override
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement PasswordManagementConfigs
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement ReviewOptionsBlock
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement ReviewOptionsInsert
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement ReviewOptionsRelease
            {
                get;
                internal set;
            }

            /// <summary>
            /// Holds the SummaryBase relation element, whose back-reference member on the other
            /// class is Template, the same name LocationSummary uses.
            /// </summary>
            public static SellenorRFLSchemaElement SummaryBase
            {
                get;
                internal set;
            }

            /// <summary>
            /// Single on both sides per its tags. The ToolDom property writes it through
            /// CombinerTemplate on the ToolDomain object.
            /// </summary>
            public static SellenorRFLSchemaElement ToolDom
            {
                get;
                internal set;
            }
        }
    }
}
