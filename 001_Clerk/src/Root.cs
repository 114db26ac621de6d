/*
 * Holds the shared validators and enumerations of the Clerk data model, and the single entry point
 * that registers the listed entity schemas with a schema set. Entity members such as Rule's keep
 * enumerated values as longs, and the Validate methods check such a number against the matching
 * enum here, after first rejecting anything outside the int range. RegisterSchema reads each
 * class's ClassSchema under one static lock, so concurrent registrations run one at a time. For
 * classes like Rule and SenderNotificationTpl, reading ClassSchema also builds the schema's
 * elements the first time.
 */
namespace Clerk
{
    // Root class and for reflection schema definition
    public class Root
    {
        // dummy object as flag for registering schema (necessary due to automaticaly synchronisation)
        private static readonly object RegisterSchemaLock = new object();

        #region validate functions for enumerated and bounded members

        /// <summary>
        /// Each validator in this region takes the same two steps and returns false instead of
        /// throwing, so a stored long can be tested before it is treated as an enum value.
        /// </summary>
        public static bool ValidateContentPatternType(long value)
        {
            // The bound check must come first because an unchecked cast from long keeps only the
            // low 32 bits: 4294967296 would become 0 (PlainString) and be accepted, but here it
            // returns false. Inside the int range, 0 to 3 are defined and 4 or -1 fail.
            if (int.MaxValue < value || int.MinValue > value) { return false; }
            return System.Enum.IsDefined(typeof(ContentPatternType), (int)value);
        }

        public static bool ValidateForwardMode(long value)
        {
            // Defined values are 0 to 2, so 3 fails here.
            if (int.MaxValue < value || int.MinValue > value) { return false; }
            return System.Enum.IsDefined(typeof(ForwardMode), (int)value);
        }

        public static bool ValidateForwardType(long value)
        {
            if (int.MaxValue < value || int.MinValue > value) { return false; }
            return System.Enum.IsDefined(typeof(ForwardType), (int)value);
        }

        public static bool ValidateMailPart(long value)
        {
            // MailPart accepts 0 to 2; Rule.CheckContentOf is tagged with this enum.
            if (int.MaxValue < value || int.MinValue > value) { return false; }
            return System.Enum.IsDefined(typeof(MailPart), (int)value);
        }

        public static bool ValidateNotificationImageFormat(long value)
        {
            if (int.MaxValue < value || int.MinValue > value) { return false; }
            return System.Enum.IsDefined(typeof(NotificationImageFormat), (int)value);
        }

        public static bool ValidateNotificationMode(long value)
        {
            if (int.MaxValue < value || int.MinValue > value) { return false; }
            // NotificationMode has four members, so 0 to 3 pass.
            return System.Enum.IsDefined(typeof(NotificationMode), (int)value);
        }

        public static bool ValidateNotificationType(long value)
        {
            if (int.MaxValue < value || int.MinValue > value) { return false; }
            return System.Enum.IsDefined(typeof(NotificationType), (int)value);
        }

        public static bool ValidatePolicyPermission(long value)
        {
            if (int.MaxValue < value || int.MinValue > value) { return false; }
            return System.Enum.IsDefined(typeof(PolicyPermission), (int)value);
        }

        public static bool ValidateRetroProcessingState(long value)
        {
            if (int.MaxValue < value || int.MinValue > value) { return false; }
            return System.Enum.IsDefined(typeof(RetroProcessingState), (int)value);
        }

        public static bool ValidateSenderNotificationMode(long value)
        {
            if (int.MaxValue < value || int.MinValue > value) { return false; }
            // SenderNotificationMode has five members, so 0 to 4 pass and 5 fails.
            return System.Enum.IsDefined(typeof(SenderNotificationMode), (int)value);
        }

        public static bool ValidateWorkingMode(long value)
        {
            if (int.MaxValue < value || int.MinValue > value) { return false; }
            // WorkingMode accepts 0 to 2; Rule.Mode is tagged with this enum.
            return System.Enum.IsDefined(typeof(WorkingMode), (int)value);
        }

        #endregion validate functions for enumerated and bounded members

        // register schema at schema set
        public static void RegisterSchema(MelvoRa.Gemini.SellenorRFLSchemaSet schemaSet)
        {
            // introduce lock: if automatic synchronisation is running it will be registered in main thread
            // because synchroniser will read from databse;
            // if this called from main thread, e.g re-read datamodel we can stuck because lock in synchroniser and here
            lock (RegisterSchemaLock)
            {
                // Each ClassSchema getter, as shown in Rule and SenderNotificationTpl, calls
                // GetRFLClassSchema(false). The first registration therefore also completes those
                // schemas and, through their Parent assignment, their base class schemas, all
                // while the lock is held.
                schemaSet.RegisterSchema(Clerk.Absence.ClassSchema);
                schemaSet.RegisterSchema(Clerk.AbsenceOneTime.ClassSchema);
                schemaSet.RegisterSchema(Clerk.AbsencePeriodic.ClassSchema);
                schemaSet.RegisterSchema(Clerk.AppliedPolicy.ClassSchema);
                schemaSet.RegisterSchema(Clerk.ClassId.ClassSchema);
                schemaSet.RegisterSchema(Clerk.Delegation.ClassSchema);
                schemaSet.RegisterSchema(Clerk.DeputyNotificationTpl.ClassSchema);
                schemaSet.RegisterSchema(Clerk.DirectoryGroup.ClassSchema);
                schemaSet.RegisterSchema(Clerk.DirectoryItem.ClassSchema);
                schemaSet.RegisterSchema(Clerk.DirectoryUser.ClassSchema);
                schemaSet.RegisterSchema(Clerk.Image.ClassSchema);
                schemaSet.RegisterSchema(Clerk.ImageBinary.ClassSchema);
                schemaSet.RegisterSchema(Clerk.MN_Absence_AbsencesVIP.ClassSchema);
                schemaSet.RegisterSchema(Clerk.MN_Del_ByGroups.ClassSchema);
                schemaSet.RegisterSchema(Clerk.MN_Del_ByUsers.ClassSchema);
                schemaSet.RegisterSchema(Clerk.MN_Del_ToGroups.ClassSchema);
                schemaSet.RegisterSchema(Clerk.MN_Del_ToUsers.ClassSchema);
                schemaSet.RegisterSchema(Clerk.MN_Notification_Image.ClassSchema);
                schemaSet.RegisterSchema(Clerk.MN_Pol_Groups.ClassSchema);
                schemaSet.RegisterSchema(Clerk.MN_Pol_Users.ClassSchema);
                schemaSet.RegisterSchema(Clerk.NotificationRecipient.ClassSchema);
                schemaSet.RegisterSchema(Clerk.NotificationRecipientGroup.ClassSchema);
                schemaSet.RegisterSchema(Clerk.NotificationRecipientUser.ClassSchema);
                schemaSet.RegisterSchema(Clerk.NotificationTpl.ClassSchema);
                schemaSet.RegisterSchema(Clerk.PolicyAbsence.ClassSchema);
                schemaSet.RegisterSchema(Clerk.PolicyAbsenceOneTime.ClassSchema);
                schemaSet.RegisterSchema(Clerk.PolicyAbsencePeriodic.ClassSchema);
                schemaSet.RegisterSchema(Clerk.PolicyItem.ClassSchema);
                schemaSet.RegisterSchema(Clerk.ProcessingHistory.ClassSchema);
                schemaSet.RegisterSchema(Clerk.RetroactiveState.ClassSchema);
                schemaSet.RegisterSchema(Clerk.Rule.ClassSchema);
                schemaSet.RegisterSchema(Clerk.SenderNotificationTpl.ClassSchema);
                schemaSet.RegisterSchema(Clerk.TestTestTest.ClassSchema);
                schemaSet.RegisterSchema(Clerk.XmlBlobs.ClassSchema);
            }
        }

        // enumeration definitions
        public enum ContentPatternType
        {
            /// <summary>
            /// Members take implicit values from 0 in declaration order, and entity fields store
            /// these numbers as longs. Inserting or reordering members therefore changes the
            /// meaning of stored values; the same holds for every enum below.
            /// </summary>
            PlainString,
            MSX,
            LND,
            ICU
        }

        public enum ForwardMode
        {
            None,
            Copy,
            Move
        }

        public enum ForwardType
        {
            Attachment,
            NotifyOnly,
            BeforeBody
        }

        public enum MailPart
        {
            None,
            Subject,
            Body
        }

        public enum NotificationImageFormat
        {
            GIF,
            JPG,
            PNG
        }

        public enum NotificationMode
        {
            Once,
            Everytime,
            Daily,
            Weekly
        }

        public enum NotificationType
        {
            Sender,
            Deputy,
            VIP,
            InfoMail
        }

        public enum PolicyPermission
        {
            Invisible,
            Readonly,
            Changeable
        }

        public enum RetroProcessingState
        {
            Initial,
            InProcess,
            Done
        }

        public enum SenderNotificationMode
        {
            None,
            InternalOnly,
            ExternalOnly,
            Both,
            BothWithExtraExternalNot
        }

        public enum WorkingMode
        {
            NoForward,
            CopyToOther,
            MoveToOther
        }
    }
}
