CREATE TABLE IF NOT EXISTS "Blacklist" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Deleted" BOOLEAN,
  "LastUsed" TIMESTAMP,
  "OwnerAddress" TEXT,
  "RestrictedAddress" TEXT,
  "UseCount" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "DLPBaseline" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "AttachmentCountMax" BIGINT,
  "AttachmentCountMean" BIGINT,
  "AttachmentCountMin" BIGINT,
  "AttachmentCountPerDay" BIGINT,
  "BodySizeMax" BIGINT,
  "BodySizeMean" BIGINT,
  "BodySizeMin" BIGINT,
  "BodySizePerDay" BIGINT,
  "CollectConfigID" VARCHAR(50),
  "CreationDate" TIMESTAMP,
  "MailSizeMax" BIGINT,
  "MailSizeMean" BIGINT,
  "MailSizeMin" BIGINT,
  "MailSizePerDay" BIGINT,
  "MailsPerDay" BIGINT,
  "RecipientCountMax" BIGINT,
  "RecipientCountMean" BIGINT,
  "RecipientCountMin" BIGINT,
  "RecipientCountPerDay" BIGINT,
  "Report" TEXT,
  "Sender" VARCHAR(150)
);
GO
CREATE TABLE IF NOT EXISTS "DLPBaselineAtta" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "CategoryID" VARCHAR(150),
  "CountMax" BIGINT,
  "CountMean" BIGINT,
  "CountMin" BIGINT,
  "CountPerDay" BIGINT,
  "SizeMax" BIGINT,
  "SizeMean" BIGINT,
  "SizeMin" BIGINT,
  "SizePerDay" BIGINT,
  "ParentEntry" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "DLPBaselineAttaView" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "CategoryID" VARCHAR(150),
  "CountMax" BIGINT,
  "CountMean" BIGINT,
  "CountMin" BIGINT,
  "CountPerDay" BIGINT,
  "SizeMax" BIGINT,
  "SizeMean" BIGINT,
  "SizeMin" BIGINT,
  "SizePerDay" BIGINT,
  "ParentEntry" BIGINT,
  "CollectConfigID" TEXT,
  "CreationDate" TIMESTAMP,
  "Sender" TEXT
);
GO
CREATE TABLE IF NOT EXISTS "DLPCollect" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "AttachmentCount" BIGINT,
  "AttachmentCountMax" BIGINT,
  "AttachmentCountMin" BIGINT,
  "BodySize" BIGINT,
  "BodySizeMax" BIGINT,
  "BodySizeMin" BIGINT,
  "CollectBegin" TIMESTAMP,
  "CollectConfigID" VARCHAR(50),
  "CollectEnd" TIMESTAMP,
  "MailCount" BIGINT,
  "MailSize" BIGINT,
  "MailSizeMax" BIGINT,
  "MailSizeMin" BIGINT,
  "RecipientCount" BIGINT,
  "RecipientCountMax" BIGINT,
  "RecipientCountMin" BIGINT,
  "Sender" VARCHAR(150),
  "Server" VARCHAR(50)
);
GO
CREATE TABLE IF NOT EXISTS "DLPCollectAtta" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "CategoryID" VARCHAR(150),
  "Count" BIGINT,
  "CountMax" BIGINT,
  "CountMin" BIGINT,
  "Size" BIGINT,
  "SizeMax" BIGINT,
  "SizeMin" BIGINT,
  "ParentEntry" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "DLPCollectAttaView" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "CategoryID" VARCHAR(150),
  "Count" BIGINT,
  "CountMax" BIGINT,
  "CountMin" BIGINT,
  "Size" BIGINT,
  "SizeMax" BIGINT,
  "SizeMin" BIGINT,
  "ParentEntry" BIGINT,
  "CollectBegin" TIMESTAMP,
  "CollectConfigID" TEXT,
  "CollectEnd" TIMESTAMP,
  "Sender" TEXT,
  "Server" TEXT
);
GO
CREATE TABLE IF NOT EXISTS "DLPLive" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "CollectConfigID" VARCHAR(50),
  "CurAttachmentCount" BIGINT,
  "CurBodySizeSum" BIGINT,
  "CurMailCount" BIGINT,
  "CurMailSizeSum" BIGINT,
  "CurRecipientCount" BIGINT,
  "Date" TIMESTAMP,
  "Sender" VARCHAR(150),
  "Server" VARCHAR(50)
);
GO
CREATE TABLE IF NOT EXISTS "DLPLiveAtta" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "CategoryID" VARCHAR(150),
  "CurCount" BIGINT,
  "CurSizeSum" BIGINT,
  "QueryID" VARCHAR(50),
  "ParentEntry" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "DLPLiveAttaView" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "CategoryID" VARCHAR(150),
  "CurCount" BIGINT,
  "CurSizeSum" BIGINT,
  "QueryID" VARCHAR(50),
  "ParentEntry" BIGINT,
  "CollectConfigID" TEXT,
  "Date" TIMESTAMP,
  "Sender" TEXT,
  "Server" TEXT
);
GO
CREATE TABLE IF NOT EXISTS "KMBillingBase" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP
);
GO
CREATE TABLE IF NOT EXISTS "KMBillingRecord" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Count" BIGINT,
  "EndDateTime" TIMESTAMP,
  "Operation" BIGINT,
  "ReportedBy" TEXT,
  "StartDateTime" TIMESTAMP,
  "TenantGUID" TEXT
);
GO
CREATE TABLE IF NOT EXISTS "LicenseData" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "AdditionalLicense" BYTEA,
  "MainLicense" BYTEA,
  "OEMLicense" BYTEA
);
GO
CREATE TABLE IF NOT EXISTS "LoggedInUser" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "AllowedLocations" TEXT,
  "AllowedUserLocations" TEXT,
  "AltEmail" TEXT,
  "AuthKey" TEXT,
  "DisplayName" VARCHAR(255),
  "Email" TEXT,
  "LastSeen" TIMESTAMP,
  "Roles" TEXT,
  "UniqueId" VARCHAR(100),
  "Username" VARCHAR(100)
);
GO
CREATE TABLE IF NOT EXISTS "PerUserLicense" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "LicenseName" VARCHAR(100),
  "MainUserEmail" VARCHAR(100),
  "Timezone" VARCHAR(100),
  "UserDisplayName" VARCHAR(255),
  "UserIdentifier" VARCHAR(100),
  "ValidFrom" TIMESTAMP,
  "ValidUntil" TIMESTAMP
);
GO
CREATE TABLE IF NOT EXISTS "ProcessingLog" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "EndTime" TIMESTAMP,
  "MessageId" TEXT,
  "ProcessingHistory" TEXT,
  "Recipients" TEXT,
  "Sender" TEXT,
  "ServerName" VARCHAR(64),
  "StartTime" TIMESTAMP,
  "Subject" TEXT
);
GO
CREATE TABLE IF NOT EXISTS "RPBEAction" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Name" VARCHAR(200)
);
GO
CREATE TABLE IF NOT EXISTS "RPBEAnalyse" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Name" VARCHAR(200)
);
GO
CREATE TABLE IF NOT EXISTS "RPBEJob" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Name" VARCHAR(200)
);
GO
CREATE TABLE IF NOT EXISTS "RPBETag" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "DataLng1" BIGINT,
  "DataLng2" BIGINT,
  "DataStr1" TEXT,
  "DataStr2" TEXT,
  "KeyID" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "RPQAction" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "MailsIN" BIGINT,
  "MailsOUT" BIGINT,
  "JobCount" BIGINT,
  "JobName" TEXT,
  "JobType" BIGINT,
  "NameServer" TEXT,
  "Time" TIMESTAMP,
  "ActionCount" BIGINT,
  "ActionName" TEXT,
  "ActionSize" BIGINT,
  "ActionType" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "RPQAnalyse" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "MailsIN" BIGINT,
  "MailsOUT" BIGINT,
  "JobCount" BIGINT,
  "JobName" TEXT,
  "JobType" BIGINT,
  "NameServer" TEXT,
  "Time" TIMESTAMP,
  "AnalyseCost" BIGINT,
  "AnalyseCount" BIGINT,
  "AnalyseName" TEXT,
  "AnalyseType" BIGINT,
  "JobDuration" DOUBLE PRECISION
);
GO
CREATE TABLE IF NOT EXISTS "RPQBase" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "MailsIN" BIGINT,
  "MailsOUT" BIGINT,
  "JobCount" BIGINT,
  "JobName" TEXT,
  "JobType" BIGINT,
  "NameServer" TEXT,
  "Time" TIMESTAMP
);
GO
CREATE TABLE IF NOT EXISTS "RPQItem" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP
);
GO
CREATE TABLE IF NOT EXISTS "RPQThroughput" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "MailsIN" BIGINT,
  "MailsOUT" BIGINT,
  "Moment" TIMESTAMP
);
GO
CREATE TABLE IF NOT EXISTS "RPQTop10Virus" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Count" BIGINT,
  "VirusName" TEXT
);
GO
CREATE TABLE IF NOT EXISTS "RPQuery" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "MailsIN" BIGINT,
  "MailsOUT" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "RPSAction" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Count" BIGINT,
  "Size" BIGINT,
  "Type" BIGINT,
  "BEAction" BIGINT,
  "Job" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "RPSAnalyse" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Cost" BIGINT,
  "Count" BIGINT,
  "Type" BIGINT,
  "BEAnalyse" BIGINT,
  "Job" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "RPSJob" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Count" BIGINT,
  "Duration" DOUBLE PRECISION,
  "JobType" INT,
  "Recipients" BIGINT,
  "BEJob" BIGINT,
  "Summary" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "RPSSummary" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "MailsIn" BIGINT,
  "MailsOut" BIGINT,
  "NameServer" TEXT,
  "RecipientsIn" BIGINT,
  "RecipientsOut" BIGINT,
  "SummaryEnd" TIMESTAMP,
  "SummaryStart" TIMESTAMP
);
GO
CREATE TABLE IF NOT EXISTS "Task" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "CreatedByDisplayName" VARCHAR(80),
  "CreatedByIdentifier" VARCHAR(80),
  "CreationDate" TIMESTAMP,
  "Data" TEXT,
  "DataType" TEXT,
  "Deleted" BOOLEAN,
  "FinishDate" TIMESTAMP,
  "Identifier" TEXT,
  "ProcessingHistory" TEXT,
  "RelatedObjects" TEXT,
  "Seen" BOOLEAN,
  "State" BIGINT,
  "Type" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "Userlist" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Deleted" BOOLEAN,
  "LastUsed" TIMESTAMP,
  "OwnerAddress" TEXT,
  "RestrictedAddress" TEXT,
  "UseCount" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "UserlistEntry" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Deleted" BOOLEAN,
  "LastUsed" TIMESTAMP,
  "Type" BIGINT,
  "UseCount" BIGINT,
  "Owner" BIGINT,
  "RestrictedSender" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "UserlistOwner" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Address" VARCHAR(150),
  "Deleted" BOOLEAN
);
GO
CREATE TABLE IF NOT EXISTS "UserlistRestrictedSender" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Address" VARCHAR(150),
  "Deleted" BOOLEAN
);
GO
CREATE TABLE IF NOT EXISTS "UserlistTag" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "DataLng1" BIGINT,
  "DataLng2" BIGINT,
  "DataStr1" TEXT,
  "DataStr2" TEXT,
  "KeyID" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "UserSpecificData" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "LastSeen" TIMESTAMP,
  "Userdata" TEXT,
  "Username" VARCHAR(100)
);
GO
CREATE TABLE IF NOT EXISTS "Whitelist" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Deleted" BOOLEAN,
  "LastUsed" TIMESTAMP,
  "OwnerAddress" TEXT,
  "RestrictedAddress" TEXT,
  "UseCount" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "XX_TestTable" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "ArrayValue" TEXT,
  "BinaryValue" BYTEA,
  "BoolValue" BOOLEAN,
  "DateValue" TIMESTAMP,
  "LongValue" BIGINT,
  "StringValue" TEXT
);
GO
