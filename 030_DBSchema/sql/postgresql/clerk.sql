CREATE TABLE IF NOT EXISTS "Absence" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Active" BOOLEAN,
  "DisplayName" TEXT,
  "EndDate" TIMESTAMP,
  "ForwardToDeputy" BIGINT,
  "IsTemplate" BOOLEAN,
  "NotificationFrequency" BIGINT,
  "NotifySender" BIGINT,
  "Priority" BIGINT,
  "StartDate" TIMESTAMP,
  "Timezone" TEXT,
  "UseTime" BOOLEAN,
  "Absentee" BIGINT,
  "Deputy" BIGINT,
  "DeputyNotification" BIGINT,
  "EffectivePolicy" BIGINT,
  "SenderNotification" BIGINT,
  "SenderNotificationExternal" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "AbsenceOneTime" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Active" BOOLEAN,
  "DisplayName" TEXT,
  "EndDate" TIMESTAMP,
  "ForwardToDeputy" BIGINT,
  "IsTemplate" BOOLEAN,
  "NotificationFrequency" BIGINT,
  "NotifySender" BIGINT,
  "Priority" BIGINT,
  "StartDate" TIMESTAMP,
  "Timezone" TEXT,
  "UseTime" BOOLEAN,
  "Absentee" BIGINT,
  "Deputy" BIGINT,
  "DeputyNotification" BIGINT,
  "EffectivePolicy" BIGINT,
  "SenderNotification" BIGINT,
  "SenderNotificationExternal" BIGINT,
  "ForwardRetroactiveDeputy" BOOLEAN,
  "NotifyRetroactiveSender" BOOLEAN,
  "SenderNotificationRetro" BIGINT,
  "SenderNotificationRetroExternal" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "AbsencePeriodic" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Active" BOOLEAN,
  "DisplayName" TEXT,
  "EndDate" TIMESTAMP,
  "ForwardToDeputy" BIGINT,
  "IsTemplate" BOOLEAN,
  "NotificationFrequency" BIGINT,
  "NotifySender" BIGINT,
  "Priority" BIGINT,
  "StartDate" TIMESTAMP,
  "Timezone" TEXT,
  "UseTime" BOOLEAN,
  "Absentee" BIGINT,
  "Deputy" BIGINT,
  "DeputyNotification" BIGINT,
  "EffectivePolicy" BIGINT,
  "SenderNotification" BIGINT,
  "SenderNotificationExternal" BIGINT,
  "AbsenceTimes" TEXT,
  "UseEndDate" BOOLEAN,
  "UseStartDate" BOOLEAN
);
GO
CREATE TABLE IF NOT EXISTS "AppliedPolicy" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "AffectedAbsences" TEXT,
  "AffectedUser" TEXT,
  "AffectedUserIdentifier" TEXT,
  "ApplicationDate" TIMESTAMP,
  "AppliedPolicyOneTime" TEXT,
  "AppliedPolicyPeriodic" TEXT
);
GO
CREATE TABLE IF NOT EXISTS "ClassId" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "KeyLetter" TEXT,
  "MaxId" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "Delegation" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Comment" TEXT,
  "CreateAbsence" BOOLEAN,
  "CreatePeriodicAbsence" BOOLEAN,
  "DisplayName" TEXT
);
GO
CREATE TABLE IF NOT EXISTS "DeputyNotificationTpl" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "BodyHtml" TEXT,
  "BodyText" TEXT,
  "DisplayName" TEXT,
  "HaveCustomText" BOOLEAN,
  "IsTemplate" BOOLEAN,
  "Subject" TEXT,
  "AttachmentName" TEXT,
  "Type" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "DirectoryGroup" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "DirectoryIdentifier" TEXT,
  "DisplayName" TEXT
);
GO
CREATE TABLE IF NOT EXISTS "DirectoryItem" (
  "SchemaHierarchy" TEXT,
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Details" TEXT,
  "DirectoryIdentifier" TEXT,
  "DisplayName" TEXT,
  "ExternalTenantIdentifier" TEXT,
  "MainEmailAddress" TEXT
);
GO
CREATE TABLE IF NOT EXISTS "DirectoryUser" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "DirectoryIdentifier" TEXT,
  "DisplayName" TEXT
);
GO
CREATE TABLE IF NOT EXISTS "Image" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "AttachmentName" TEXT,
  "Comment" TEXT,
  "DisplayName" TEXT,
  "Height" BIGINT,
  "ImageFormat" BIGINT,
  "Reference" TEXT,
  "UseDimensions" BOOLEAN,
  "Width" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "ImageBinary" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "AttachmentName" TEXT,
  "Comment" TEXT,
  "DisplayName" TEXT,
  "Height" BIGINT,
  "ImageFormat" BIGINT,
  "Reference" TEXT,
  "UseDimensions" BOOLEAN,
  "Width" BIGINT,
  "Data" BYTEA,
  "Size" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "MN_Absence_AbsencesVIP" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "MN_Absence" BIGINT,
  "MN_NotificationRecipientUser" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "MN_Del_ByGroups" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "MN_Delegation" BIGINT,
  "MN_DirectoryGroup" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "MN_Del_ByUsers" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "MN_Delegation" BIGINT,
  "MN_DirectoryUser" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "MN_Del_ToGroups" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "MN_Delegation" BIGINT,
  "MN_DirectoryGroup" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "MN_Del_ToUsers" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "MN_Delegation" BIGINT,
  "MN_DirectoryUser" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "MN_Notification_Image" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "MN_Image" BIGINT,
  "MN_NotificationTpl" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "MN_Pol_Groups" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "MN_DirectoryGroup" BIGINT,
  "MN_PolicyItem" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "MN_Pol_Users" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "MN_DirectoryUser" BIGINT,
  "MN_PolicyItem" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "NotificationRecipient" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "DirectoryIdentifier" TEXT,
  "DisplayName" TEXT,
  "EmailAddress" TEXT,
  "Telephone" TEXT
);
GO
CREATE TABLE IF NOT EXISTS "NotificationRecipientGroup" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "DirectoryIdentifier" TEXT,
  "DisplayName" TEXT,
  "EmailAddress" TEXT,
  "Telephone" TEXT
);
GO
CREATE TABLE IF NOT EXISTS "NotificationRecipientUser" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "DirectoryIdentifier" TEXT,
  "DisplayName" TEXT,
  "EmailAddress" TEXT,
  "Telephone" TEXT,
  "AdditionalEmailAddresses" TEXT
);
GO
CREATE TABLE IF NOT EXISTS "NotificationTpl" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "BodyHtml" TEXT,
  "BodyText" TEXT,
  "DisplayName" TEXT,
  "HaveCustomText" BOOLEAN,
  "IsTemplate" BOOLEAN,
  "Subject" TEXT
);
GO
CREATE TABLE IF NOT EXISTS "PolicyAbsence" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Description" TEXT,
  "DisplayName" TEXT,
  "IsEffective" BOOLEAN,
  "Order" BIGINT,
  "DateFormat" TEXT,
  "DateTimeFormat" TEXT,
  "Deputy" BIGINT,
  "DeputyNotification" BIGINT,
  "ForwardToDeputy" BIGINT,
  "NotificationFrequency" BIGINT,
  "NotifySender" BIGINT,
  "Rules" BIGINT,
  "SenderNotification" BIGINT,
  "SenderNotificationExternal" BIGINT,
  "TimeFormat" TEXT,
  "TimeframeLimit" TEXT,
  "Timezone" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "PolicyAbsenceOneTime" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Description" TEXT,
  "DisplayName" TEXT,
  "IsEffective" BOOLEAN,
  "Order" BIGINT,
  "DateFormat" TEXT,
  "DateTimeFormat" TEXT,
  "Deputy" BIGINT,
  "DeputyNotification" BIGINT,
  "ForwardToDeputy" BIGINT,
  "NotificationFrequency" BIGINT,
  "NotifySender" BIGINT,
  "Rules" BIGINT,
  "SenderNotification" BIGINT,
  "SenderNotificationExternal" BIGINT,
  "TimeFormat" TEXT,
  "TimeframeLimit" TEXT,
  "Timezone" BIGINT,
  "ForwardRetroactiveDeputy" BIGINT,
  "NotifyRetroactiveSender" BIGINT,
  "SenderNotificationRetro" BIGINT,
  "SenderNotificationRetroExternal" BIGINT,
  "Template" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "PolicyAbsencePeriodic" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Description" TEXT,
  "DisplayName" TEXT,
  "IsEffective" BOOLEAN,
  "Order" BIGINT,
  "DateFormat" TEXT,
  "DateTimeFormat" TEXT,
  "Deputy" BIGINT,
  "DeputyNotification" BIGINT,
  "ForwardToDeputy" BIGINT,
  "NotificationFrequency" BIGINT,
  "NotifySender" BIGINT,
  "Rules" BIGINT,
  "SenderNotification" BIGINT,
  "SenderNotificationExternal" BIGINT,
  "TimeFormat" TEXT,
  "TimeframeLimit" TEXT,
  "Timezone" BIGINT,
  "Template" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "PolicyItem" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Description" TEXT,
  "DisplayName" TEXT,
  "IsEffective" BOOLEAN,
  "Order" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "ProcessingHistory" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "AbsenceId" BIGINT,
  "Absentee" VARCHAR(255),
  "BodyText" TEXT,
  "FamilyName" VARCHAR(40),
  "Identifier" VARCHAR(100),
  "Ignored" BOOLEAN,
  "MessageId" TEXT,
  "Recipients" TEXT,
  "SendDate" TIMESTAMP,
  "Subject" VARCHAR(255),
  "TemplateId" BIGINT,
  "Type" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "RetroactiveState" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "AbsenceId" BIGINT,
  "LastSeenJournalId" BIGINT,
  "LocationId" VARCHAR(20),
  "StartDate" TIMESTAMP,
  "State" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "Rule" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "CheckContentOf" BIGINT,
  "DisplayName" TEXT,
  "ForAllSender" BOOLEAN,
  "Mode" BIGINT,
  "NoSenderNotification" BOOLEAN,
  "Pattern" TEXT,
  "PatternType" BIGINT,
  "Priority" BIGINT,
  "SenderAddress" TEXT,
  "Absence" BIGINT,
  "Recipient" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "SenderNotificationTpl" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "BodyHtml" TEXT,
  "BodyText" TEXT,
  "DisplayName" TEXT,
  "HaveCustomText" BOOLEAN,
  "IsTemplate" BOOLEAN,
  "Subject" TEXT,
  "AlsoForRetroactive" BOOLEAN
);
GO
CREATE TABLE IF NOT EXISTS "TestTestTest" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "MyBool" BOOLEAN,
  "MyDate" TIMESTAMP,
  "MyDouble" DOUBLE PRECISION,
  "MyDuration" TEXT,
  "MyLong" BIGINT,
  "MyString" TEXT
);
GO
CREATE TABLE IF NOT EXISTS "XmlBlobs" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Data" TEXT,
  "UniqueId" VARCHAR(50)
);
GO
