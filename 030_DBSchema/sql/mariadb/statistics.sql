CREATE TABLE IF NOT EXISTS `Blacklist` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Deleted` BOOLEAN,
  `LastUsed` DATETIME,
  `OwnerAddress` LONGTEXT,
  `RestrictedAddress` LONGTEXT,
  `UseCount` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `DLPBaseline` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `AttachmentCountMax` BIGINT,
  `AttachmentCountMean` BIGINT,
  `AttachmentCountMin` BIGINT,
  `AttachmentCountPerDay` BIGINT,
  `BodySizeMax` BIGINT,
  `BodySizeMean` BIGINT,
  `BodySizeMin` BIGINT,
  `BodySizePerDay` BIGINT,
  `CollectConfigID` VARCHAR(50),
  `CreationDate` DATETIME,
  `MailSizeMax` BIGINT,
  `MailSizeMean` BIGINT,
  `MailSizeMin` BIGINT,
  `MailSizePerDay` BIGINT,
  `MailsPerDay` BIGINT,
  `RecipientCountMax` BIGINT,
  `RecipientCountMean` BIGINT,
  `RecipientCountMin` BIGINT,
  `RecipientCountPerDay` BIGINT,
  `Report` LONGTEXT,
  `Sender` VARCHAR(150)
);
GO
CREATE TABLE IF NOT EXISTS `DLPBaselineAtta` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `CategoryID` VARCHAR(150),
  `CountMax` BIGINT,
  `CountMean` BIGINT,
  `CountMin` BIGINT,
  `CountPerDay` BIGINT,
  `SizeMax` BIGINT,
  `SizeMean` BIGINT,
  `SizeMin` BIGINT,
  `SizePerDay` BIGINT,
  `ParentEntry` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `DLPBaselineAttaView` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `CategoryID` VARCHAR(150),
  `CountMax` BIGINT,
  `CountMean` BIGINT,
  `CountMin` BIGINT,
  `CountPerDay` BIGINT,
  `SizeMax` BIGINT,
  `SizeMean` BIGINT,
  `SizeMin` BIGINT,
  `SizePerDay` BIGINT,
  `ParentEntry` BIGINT,
  `CollectConfigID` LONGTEXT,
  `CreationDate` DATETIME,
  `Sender` LONGTEXT
);
GO
CREATE TABLE IF NOT EXISTS `DLPCollect` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `AttachmentCount` BIGINT,
  `AttachmentCountMax` BIGINT,
  `AttachmentCountMin` BIGINT,
  `BodySize` BIGINT,
  `BodySizeMax` BIGINT,
  `BodySizeMin` BIGINT,
  `CollectBegin` DATETIME,
  `CollectConfigID` VARCHAR(50),
  `CollectEnd` DATETIME,
  `MailCount` BIGINT,
  `MailSize` BIGINT,
  `MailSizeMax` BIGINT,
  `MailSizeMin` BIGINT,
  `RecipientCount` BIGINT,
  `RecipientCountMax` BIGINT,
  `RecipientCountMin` BIGINT,
  `Sender` VARCHAR(150),
  `Server` VARCHAR(50)
);
GO
CREATE TABLE IF NOT EXISTS `DLPCollectAtta` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `CategoryID` VARCHAR(150),
  `Count` BIGINT,
  `CountMax` BIGINT,
  `CountMin` BIGINT,
  `Size` BIGINT,
  `SizeMax` BIGINT,
  `SizeMin` BIGINT,
  `ParentEntry` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `DLPCollectAttaView` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `CategoryID` VARCHAR(150),
  `Count` BIGINT,
  `CountMax` BIGINT,
  `CountMin` BIGINT,
  `Size` BIGINT,
  `SizeMax` BIGINT,
  `SizeMin` BIGINT,
  `ParentEntry` BIGINT,
  `CollectBegin` DATETIME,
  `CollectConfigID` LONGTEXT,
  `CollectEnd` DATETIME,
  `Sender` LONGTEXT,
  `Server` LONGTEXT
);
GO
CREATE TABLE IF NOT EXISTS `DLPLive` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `CollectConfigID` VARCHAR(50),
  `CurAttachmentCount` BIGINT,
  `CurBodySizeSum` BIGINT,
  `CurMailCount` BIGINT,
  `CurMailSizeSum` BIGINT,
  `CurRecipientCount` BIGINT,
  `Date` DATETIME,
  `Sender` VARCHAR(150),
  `Server` VARCHAR(50)
);
GO
CREATE TABLE IF NOT EXISTS `DLPLiveAtta` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `CategoryID` VARCHAR(150),
  `CurCount` BIGINT,
  `CurSizeSum` BIGINT,
  `QueryID` VARCHAR(50),
  `ParentEntry` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `DLPLiveAttaView` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `CategoryID` VARCHAR(150),
  `CurCount` BIGINT,
  `CurSizeSum` BIGINT,
  `QueryID` VARCHAR(50),
  `ParentEntry` BIGINT,
  `CollectConfigID` LONGTEXT,
  `Date` DATETIME,
  `Sender` LONGTEXT,
  `Server` LONGTEXT
);
GO
CREATE TABLE IF NOT EXISTS `KMBillingBase` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME
);
GO
CREATE TABLE IF NOT EXISTS `KMBillingRecord` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Count` BIGINT,
  `EndDateTime` DATETIME,
  `Operation` BIGINT,
  `ReportedBy` LONGTEXT,
  `StartDateTime` DATETIME,
  `TenantGUID` LONGTEXT
);
GO
CREATE TABLE IF NOT EXISTS `LicenseData` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `AdditionalLicense` LONGBLOB,
  `MainLicense` LONGBLOB,
  `OEMLicense` LONGBLOB
);
GO
CREATE TABLE IF NOT EXISTS `LoggedInUser` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `AllowedLocations` LONGTEXT,
  `AllowedUserLocations` LONGTEXT,
  `AltEmail` LONGTEXT,
  `AuthKey` LONGTEXT,
  `DisplayName` VARCHAR(255),
  `Email` LONGTEXT,
  `LastSeen` DATETIME,
  `Roles` LONGTEXT,
  `UniqueId` VARCHAR(100),
  `Username` VARCHAR(100)
);
GO
CREATE TABLE IF NOT EXISTS `PerUserLicense` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `LicenseName` VARCHAR(100),
  `MainUserEmail` VARCHAR(100),
  `Timezone` VARCHAR(100),
  `UserDisplayName` VARCHAR(255),
  `UserIdentifier` VARCHAR(100),
  `ValidFrom` DATETIME,
  `ValidUntil` DATETIME
);
GO
CREATE TABLE IF NOT EXISTS `ProcessingLog` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `EndTime` DATETIME,
  `MessageId` LONGTEXT,
  `ProcessingHistory` LONGTEXT,
  `Recipients` LONGTEXT,
  `Sender` LONGTEXT,
  `ServerName` VARCHAR(64),
  `StartTime` DATETIME,
  `Subject` LONGTEXT
);
GO
CREATE TABLE IF NOT EXISTS `RPBEAction` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Name` VARCHAR(200)
);
GO
CREATE TABLE IF NOT EXISTS `RPBEAnalyse` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Name` VARCHAR(200)
);
GO
CREATE TABLE IF NOT EXISTS `RPBEJob` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Name` VARCHAR(200)
);
GO
CREATE TABLE IF NOT EXISTS `RPBETag` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `DataLng1` BIGINT,
  `DataLng2` BIGINT,
  `DataStr1` LONGTEXT,
  `DataStr2` LONGTEXT,
  `KeyID` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `RPQAction` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `MailsIN` BIGINT,
  `MailsOUT` BIGINT,
  `JobCount` BIGINT,
  `JobName` LONGTEXT,
  `JobType` BIGINT,
  `NameServer` LONGTEXT,
  `Time` DATETIME,
  `ActionCount` BIGINT,
  `ActionName` LONGTEXT,
  `ActionSize` BIGINT,
  `ActionType` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `RPQAnalyse` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `MailsIN` BIGINT,
  `MailsOUT` BIGINT,
  `JobCount` BIGINT,
  `JobName` LONGTEXT,
  `JobType` BIGINT,
  `NameServer` LONGTEXT,
  `Time` DATETIME,
  `AnalyseCost` BIGINT,
  `AnalyseCount` BIGINT,
  `AnalyseName` LONGTEXT,
  `AnalyseType` BIGINT,
  `JobDuration` DOUBLE
);
GO
CREATE TABLE IF NOT EXISTS `RPQBase` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `MailsIN` BIGINT,
  `MailsOUT` BIGINT,
  `JobCount` BIGINT,
  `JobName` LONGTEXT,
  `JobType` BIGINT,
  `NameServer` LONGTEXT,
  `Time` DATETIME
);
GO
CREATE TABLE IF NOT EXISTS `RPQItem` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME
);
GO
CREATE TABLE IF NOT EXISTS `RPQThroughput` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `MailsIN` BIGINT,
  `MailsOUT` BIGINT,
  `Moment` DATETIME
);
GO
CREATE TABLE IF NOT EXISTS `RPQTop10Virus` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Count` BIGINT,
  `VirusName` LONGTEXT
);
GO
CREATE TABLE IF NOT EXISTS `RPQuery` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `MailsIN` BIGINT,
  `MailsOUT` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `RPSAction` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Count` BIGINT,
  `Size` BIGINT,
  `Type` BIGINT,
  `BEAction` BIGINT,
  `Job` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `RPSAnalyse` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Cost` BIGINT,
  `Count` BIGINT,
  `Type` BIGINT,
  `BEAnalyse` BIGINT,
  `Job` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `RPSJob` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Count` BIGINT,
  `Duration` DOUBLE,
  `JobType` INT,
  `Recipients` BIGINT,
  `BEJob` BIGINT,
  `Summary` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `RPSSummary` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `MailsIn` BIGINT,
  `MailsOut` BIGINT,
  `NameServer` LONGTEXT,
  `RecipientsIn` BIGINT,
  `RecipientsOut` BIGINT,
  `SummaryEnd` DATETIME,
  `SummaryStart` DATETIME
);
GO
CREATE TABLE IF NOT EXISTS `Task` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `CreatedByDisplayName` VARCHAR(80),
  `CreatedByIdentifier` VARCHAR(80),
  `CreationDate` DATETIME,
  `Data` LONGTEXT,
  `DataType` LONGTEXT,
  `Deleted` BOOLEAN,
  `FinishDate` DATETIME,
  `Identifier` LONGTEXT,
  `ProcessingHistory` LONGTEXT,
  `RelatedObjects` LONGTEXT,
  `Seen` BOOLEAN,
  `State` BIGINT,
  `Type` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `Userlist` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Deleted` BOOLEAN,
  `LastUsed` DATETIME,
  `OwnerAddress` LONGTEXT,
  `RestrictedAddress` LONGTEXT,
  `UseCount` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `UserlistEntry` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Deleted` BOOLEAN,
  `LastUsed` DATETIME,
  `Type` BIGINT,
  `UseCount` BIGINT,
  `Owner` BIGINT,
  `RestrictedSender` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `UserlistOwner` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Address` VARCHAR(150),
  `Deleted` BOOLEAN
);
GO
CREATE TABLE IF NOT EXISTS `UserlistRestrictedSender` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Address` VARCHAR(150),
  `Deleted` BOOLEAN
);
GO
CREATE TABLE IF NOT EXISTS `UserlistTag` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `DataLng1` BIGINT,
  `DataLng2` BIGINT,
  `DataStr1` LONGTEXT,
  `DataStr2` LONGTEXT,
  `KeyID` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `UserSpecificData` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `LastSeen` DATETIME,
  `Userdata` LONGTEXT,
  `Username` VARCHAR(100)
);
GO
CREATE TABLE IF NOT EXISTS `Whitelist` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Deleted` BOOLEAN,
  `LastUsed` DATETIME,
  `OwnerAddress` LONGTEXT,
  `RestrictedAddress` LONGTEXT,
  `UseCount` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `XX_TestTable` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `ArrayValue` LONGTEXT,
  `BinaryValue` LONGBLOB,
  `BoolValue` BOOLEAN,
  `DateValue` DATETIME,
  `LongValue` BIGINT,
  `StringValue` LONGTEXT
);
GO
