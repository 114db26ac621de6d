/*
 * Exposes the notification settings as properties over the fields. Scalar setters pass the schema
 * element, the old value and the new value to SetChanged before assigning. Each of the three
 * relations has two properties over one long field. The object property resolves the id through
 * Contexts.GetInstance against DBContext and turns an assigned object into its id with
 * Contexts.GetObjectID. The _RefID property reads and writes the id directly. Both properties of a
 * relation hand SetChanged the same schema element, whichever one is used.
 */
using MelvoRa.Gemini;

namespace TC
{
    public partial class ActionNotification
    {
        /// <summary>
        /// Each setter calls SetChanged before overwriting the field so the call receives the
        /// previous value; MemberSchema.AllowExternal and the other elements must already exist.
        /// </summary>
        public bool AllowExternal
        {
            get => m_blnAllowExternal;
            set
            {
                SetChanged(MemberSchema.AllowExternal, m_blnAllowExternal, value);
                m_blnAllowExternal = value;
            }
        }

        public long Frequency
        {
            get => m_enuFrequency;
            set
            {
                SetChanged(MemberSchema.Frequency, m_enuFrequency, value);
                m_enuFrequency = value;
            }
        }

        public bool Inline
        {
            get => m_blnInline;
            set
            {
                SetChanged(MemberSchema.Inline, m_blnInline, value);
                m_blnInline = value;
            }
        }

        public string LocalSender
        {
            get => m_wstrLocalSender;
            set
            {
                SetChanged(MemberSchema.LocalSender, m_wstrLocalSender, value);
                m_wstrLocalSender = value;
            }
        }

        /// <summary>
        /// A new instance has Mode 1, set by the default constructor; the setter accepts any long
        /// without checking it against the NotificationMode enum.
        /// </summary>
        public long Mode
        {
            get => m_enuMode;
            set
            {
                SetChanged(MemberSchema.Mode, m_enuMode, value);
                m_enuMode = value;
            }
        }

        public bool NotificationPerSender
        {
            get => m_blnNotificationPerSender;
            set
            {
                SetChanged(MemberSchema.NotificationPerSender, m_blnNotificationPerSender, value);
                m_blnNotificationPerSender = value;
            }
        }

        public bool ProcessByJobs
        {
            get => m_blnProcessByJobs;
            set
            {
                SetChanged(MemberSchema.ProcessByJobs, m_blnProcessByJobs, value);
                m_blnProcessByJobs = value;
            }
        }

        public long Reason
        {
            get => m_enuReason;
            set
            {
                SetChanged(MemberSchema.Reason, m_enuReason, value);
                m_enuReason = value;
            }
        }

        public long RecipientsType
        {
            get => m_enuRecipientsType;
            set
            {
                SetChanged(MemberSchema.RecipientsType, m_enuRecipientsType, value);
                m_enuRecipientsType = value;
            }
        }

        public bool Top
        {
            get => m_blnTop;
            set
            {
                SetChanged(MemberSchema.Top, m_blnTop, value);
                m_blnTop = value;
            }
        }

        public bool UseLocalSender
        {
            get => m_blnUseLocalSender;
            set
            {
                SetChanged(MemberSchema.UseLocalSender, m_blnUseLocalSender, value);
                m_blnUseLocalSender = value;
            }
        }

        public bool UseNULLEnvelopeSender
        {
            get => m_blnUseNULLEnvelopeSender;
            set
            {
                SetChanged(MemberSchema.UseNULLEnvelopeSender, m_blnUseNULLEnvelopeSender, value);
                m_blnUseNULLEnvelopeSender = value;
            }
        }

        /// <summary>
        /// The getter looks up the object on every read rather than caching it, so it returns
        /// whatever DBContext resolves for the current id.
        /// </summary>
        public NotificationTPL NotificationTemplate
        {
            get => Contexts.GetInstance<NotificationTPL>(DBContext, m_refNotificationTemplate);
            set
            {
                // The object is turned into its id first, so SetChanged compares ids, not objects,
                // and the field only ever holds an id.
                long lngRef = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.NotificationTemplate, m_refNotificationTemplate, lngRef);
                m_refNotificationTemplate = lngRef;
            }
        }

        /// <summary>
        /// Same field and schema element as NotificationTemplate, for callers that have only the
        /// id; no lookup is done.
        /// </summary>
        public long NotificationTemplate_RefID
        {
            get => m_refNotificationTemplate;
            set
            {
                SetChanged(MemberSchema.NotificationTemplate, m_refNotificationTemplate, value);
                m_refNotificationTemplate = value;
            }
        }

        /// <summary>
        /// Same pattern as NotificationTemplate, resolved as AddressList; RecipientList_RefID gives
        /// direct access to the id.
        /// </summary>
        public AddressList RecipientList
        {
            get => Contexts.GetInstance<AddressList>(DBContext, m_refRecipientList);
            set
            {
                long lngRef = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.RecipientList, m_refRecipientList, lngRef);
                m_refRecipientList = lngRef;
            }
        }

        public long RecipientList_RefID
        {
            get => m_refRecipientList;
            set
            {
                SetChanged(MemberSchema.RecipientList, m_refRecipientList, value);
                m_refRecipientList = value;
            }
        }

        /// <summary>
        /// Same pattern, again on NotificationTPL but with its own field, so it can point at a
        /// template other than the one NotificationTemplate points at.
        /// </summary>
        public NotificationTPL SMSNotificationTemplate
        {
            get => Contexts.GetInstance<NotificationTPL>(DBContext, m_refSMSNotificationTemplate);
            set
            {
                long lngRef = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.SMSNotificationTemplate, m_refSMSNotificationTemplate, lngRef);
                m_refSMSNotificationTemplate = lngRef;
            }
        }

        public long SMSNotificationTemplate_RefID
        {
            get => m_refSMSNotificationTemplate;
            set
            {
                SetChanged(MemberSchema.SMSNotificationTemplate, m_refSMSNotificationTemplate, value);
                m_refSMSNotificationTemplate = value;
            }
        }
    }
}
