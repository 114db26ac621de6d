/*
 * Holds the settings of a notification action and lazily builds the schema that describes them.
 * The settings are twelve scalar fields plus three long ids that refer to NotificationTPL and
 * AddressList objects. InitSchema creates the schema once. On a full call it links ActionBase's
 * schema as parent and registers one element per field, tagging enum-typed longs with their enum
 * name and registering the id fields as relation elements. The related schemas are requested with
 * ignoreInitialization true, the same flag that makes InitSchema here skip its full block. The
 * elements land in MemberSchema, which the property setters pass to SetChanged.
 */
using System;


using MelvoRa.Gemini;

namespace TC
{
	[Serializable]
	public partial class ActionNotification : ActionBase
	{
		/// <summary>
		/// Hidden from the debugger; the m_enu fields keep enum values as long, and the m_ref
		/// fields keep ids of related objects rather than the objects themselves.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] 
		private bool m_blnAllowExternal;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] 
		private long m_enuFrequency;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] 
		private bool m_blnInline;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] 
		private string m_wstrLocalSender;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] 
		private long m_enuMode;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] 
		private bool m_blnNotificationPerSender;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] 
		private bool m_blnProcessByJobs;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] 
		private long m_enuReason;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] 
		private long m_enuRecipientsType;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] 
		private bool m_blnTop;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] 
		private bool m_blnUseLocalSender;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] 
		private bool m_blnUseNULLEnvelopeSender;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] 
		private long m_refNotificationTemplate;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] 
		private long m_refRecipientList;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] 
		private long m_refSMSNotificationTemplate;


        /// <summary>
        /// Static, so all instances share it and it is outside the serialized state; null until
        /// InitSchema first runs.
        /// </summary>
        private static SellenorRFLSchema _schema;

        /// <summary>
        /// This static method initializes the static schema. Be careful using  ignoreInitialization it prevent the
        /// regular initialization.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "acno", "ActionNotification", "urn:schemas:group-ag:content-classes:actionnotification", "ActionNotification", typeof(ActionNotification).Namespace);
            }
            
            // Runs once, because Complete is set at the end of the block. A call with
            // ignoreInitialization true creates the schema but leaves it incomplete, and the next
            // full call then fills it.
            if( (false == ignoreInitialization) && (false == _schema.Complete ))
            {
                _schema.Parent = ActionBase.GetRFLClassSchema( false );


                _schema.Tags["classkey"] = "acno";

                _schema.Tags["language"] = "lss";

                MemberSchema.AllowExternal = _schema.AddSchemaElement(typeof(bool), "AllowExternal", 0);

                // Stored as long; the tag ties the element to the enum type NotificationFrequency,
                // as with Mode, Reason and RecipientsType below.
                MemberSchema.Frequency = _schema.AddSchemaElement(typeof(long), "Frequency", 0);
                
                MemberSchema.Frequency.Tags["gemini::enumtypename"] = "NotificationFrequency";

                MemberSchema.Inline = _schema.AddSchemaElement(typeof(bool), "Inline", 0);
                

                MemberSchema.LocalSender = _schema.AddSchemaElement(typeof(string), "LocalSender", 0);

                MemberSchema.Mode = _schema.AddSchemaElement(typeof(long), "Mode", 0);
                
                MemberSchema.Mode.Tags["gemini::enumtypename"] = "NotificationMode";

                MemberSchema.NotificationPerSender = _schema.AddSchemaElement(typeof(bool), "NotificationPerSender", 0);

                MemberSchema.ProcessByJobs = _schema.AddSchemaElement(typeof(bool), "ProcessByJobs", 0);

                MemberSchema.Reason = _schema.AddSchemaElement(typeof(long), "Reason", 0);
                
                MemberSchema.Reason.Tags["gemini::enumtypename"] = "NotificationReason";

                MemberSchema.RecipientsType = _schema.AddSchemaElement(typeof(long), "RecipientsType", 0);
                
                MemberSchema.RecipientsType.Tags["gemini::enumtypename"] = "NotificationRecipient";

                MemberSchema.Top = _schema.AddSchemaElement(typeof(bool), "Top", 0);
                

                MemberSchema.UseLocalSender = _schema.AddSchemaElement(typeof(bool), "UseLocalSender", 0);

                MemberSchema.UseNULLEnvelopeSender = _schema.AddSchemaElement(typeof(bool), "UseNULLEnvelopeSender", 0);

                // Relation to NotificationTPL stored in NotificationTemplate_RefID, with Actions
                // as the reverse name; the target schema is fetched with true, the flag that skips
                // the full setup in this pattern.
                MemberSchema.NotificationTemplate = _schema.AddRelationSchemaElement( typeof( NotificationTPL ), "NotificationTemplate_RefID",  NotificationTPL.GetRFLClassSchema( true ), "Actions");
                
                MemberSchema.NotificationTemplate.Tags["aggregate"] = "aggregate";
                
                // Unlike RecipientList below, whose reverse side is tagged single, this relation's
                // reverse side is tagged multi.
                MemberSchema.NotificationTemplate.Tags["gemini::reftype"] = "single";
                
                MemberSchema.NotificationTemplate.Tags["gemini::reversereftype"] = "multi";

                // Relation to AddressList stored in RecipientList_RefID with Action as reverse
                // name; it is the only relation here tagged LNDEmbedded and poco, and both its
                // sides are tagged single.
                MemberSchema.RecipientList = _schema.AddRelationSchemaElement( typeof( AddressList ), "RecipientList_RefID",  AddressList.GetRFLClassSchema( true ), "Action");
                
                MemberSchema.RecipientList.Tags["aggregate"] = "aggregate";
                
                MemberSchema.RecipientList.Tags["LNDEmbedded"] = "true";
                
                MemberSchema.RecipientList.Tags["poco"] = "custom_impl";
                
                MemberSchema.RecipientList.Tags["gemini::reftype"] = "single";
                
                MemberSchema.RecipientList.Tags["gemini::reversereftype"] = "single";

                // A second relation to NotificationTPL, separate from NotificationTemplate by its
                // own id field and by its reverse name NotificationActions, which the
                // oppositereferencename tag repeats; it carries no aggregate tag.
                MemberSchema.SMSNotificationTemplate = _schema.AddRelationSchemaElement( typeof( NotificationTPL ), "SMSNotificationTemplate_RefID",  NotificationTPL.GetRFLClassSchema( true ), "NotificationActions");
                
                MemberSchema.SMSNotificationTemplate.Tags["oppositereferencename"] = "NotificationActions";
                
                MemberSchema.SMSNotificationTemplate.Tags["gemini::reftype"] = "single";
                
                MemberSchema.SMSNotificationTemplate.Tags["gemini::reversereftype"] = "multi";
                
                _schema.Complete = true;
            }
        }

		#region MemberSchema

        /// <summary>
        /// Hides ActionBase.MemberSchema but inherits it, so the base elements stay reachable
        /// through this class; each property here is null until InitSchema's full block has run.
        /// </summary>
        public new class MemberSchema : ActionBase.MemberSchema
		{
		    public static SellenorRFLSchemaElement AllowExternal { get; internal set; }

		    public static SellenorRFLSchemaElement Frequency { get; internal set; }

		    public static SellenorRFLSchemaElement Inline { get; internal set; }

		    public static SellenorRFLSchemaElement LocalSender { get; internal set; }

		    public static SellenorRFLSchemaElement Mode { get; internal set; }

		    public static SellenorRFLSchemaElement NotificationPerSender { get; internal set; }

		    public static SellenorRFLSchemaElement ProcessByJobs { get; internal set; }

		    public static SellenorRFLSchemaElement Reason { get; internal set; }

		    public static SellenorRFLSchemaElement RecipientsType { get; internal set; }

		    public static SellenorRFLSchemaElement Top { get; internal set; }

		    public static SellenorRFLSchemaElement UseLocalSender { get; internal set; }

		    public static SellenorRFLSchemaElement UseNULLEnvelopeSender { get; internal set; }

		    public static SellenorRFLSchemaElement NotificationTemplate { get; internal set; }

		    public static SellenorRFLSchemaElement RecipientList { get; internal set; }

		    public static SellenorRFLSchemaElement SMSNotificationTemplate { get; internal set; }
		}
		#endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Every field is first set to its zero value, then Mode and RecipientsType are
        /// overwritten, so a new instance starts with Mode 1, RecipientsType 1 and everything else
        /// false, empty or 0, including the three ids.
        /// </summary>
        public ActionNotification()
        {
            m_blnAllowExternal = false;
            m_enuFrequency = 0;
            m_blnInline = false;
            m_wstrLocalSender = "";
            m_enuMode = 0;
            m_blnNotificationPerSender = false;
            m_blnProcessByJobs = false;
            m_enuReason = 0;
            m_enuRecipientsType = 0;
            m_blnTop = false;
            m_blnUseLocalSender = false;
            m_blnUseNULLEnvelopeSender = false;
            m_refNotificationTemplate = 0;
            m_refRecipientList = 0;
            m_refSMSNotificationTemplate = 0;
            m_enuMode = 1;
            m_enuRecipientsType = 1;
            m_blnTop = false;
        }

        /// <summary>
        /// Copies the twelve scalar fields after the base copy; the three relation id fields are
        /// not assigned here and so keep their default of 0 in the copy.
        /// </summary>
        public ActionNotification(ActionNotification other)
            : base(other)
        {
            // ELEMENTS
            m_blnAllowExternal = other.m_blnAllowExternal;
            m_enuFrequency = other.m_enuFrequency;
            m_blnInline = other.m_blnInline;
            m_wstrLocalSender = other.m_wstrLocalSender;
            m_enuMode = other.m_enuMode;
            m_blnNotificationPerSender = other.m_blnNotificationPerSender;
            m_blnProcessByJobs = other.m_blnProcessByJobs;
            m_enuReason = other.m_enuReason;
            m_enuRecipientsType = other.m_enuRecipientsType;
            m_blnTop = other.m_blnTop;
            m_blnUseLocalSender = other.m_blnUseLocalSender;
            m_blnUseNULLEnvelopeSender = other.m_blnUseNULLEnvelopeSender;
        }
        #endregion


        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }
        
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema( ignoreInitialization );
            return _schema;
        }

        /// <summary>
        /// Returns the static field without initializing it; null until a class-level schema call
        /// has run.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get { return _schema; }
        }

        #region Copy

        /// <summary>
        /// Typed wrapper over CloneRFL that hides the base Clone; the result comes from the copy
        /// constructor, so it follows that constructor's handling of the relation ids.
        /// </summary>
        public new ActionNotification Clone()
        {
            return (ActionNotification)CloneRFL();
        }

        public override SellenorReflection CloneRFL()
        {
            return new ActionNotification(this);
        }

        /// <summary>
        /// Factory handed to SellenorRFLSchema.Create so the schema can build empty instances
        /// through the default constructor, with its Mode and RecipientsType defaults.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new ActionNotification();
        }
        #endregion


        #region Members

        #endregion
	}
}
