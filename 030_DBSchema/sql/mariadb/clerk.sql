CREATE TABLE IF NOT EXISTS `Absence` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Active` BOOLEAN,
  `DisplayName` LONGTEXT,
  `EndDate` DATETIME,
  `ForwardToDeputy` BIGINT,
  `IsTemplate` BOOLEAN,
  `NotificationFrequency` BIGINT,
  `NotifySender` BIGINT,
  `Priority` BIGINT,
  `StartDate` DATETIME,
  `Timezone` LONGTEXT,
  `UseTime` BOOLEAN,
  `Absentee` BIGINT,
  `Deputy` BIGINT,
  `DeputyNotification` BIGINT,
  `EffectivePolicy` BIGINT,
  `SenderNotification` BIGINT,
  `SenderNotificationExternal` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `AbsenceOneTime` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Active` BOOLEAN,
  `DisplayName` LONGTEXT,
  `EndDate` DATETIME,
  `ForwardToDeputy` BIGINT,
  `IsTemplate` BOOLEAN,
  `NotificationFrequency` BIGINT,
  `NotifySender` BIGINT,
  `Priority` BIGINT,
  `StartDate` DATETIME,
  `Timezone` LONGTEXT,
  `UseTime` BOOLEAN,
  `Absentee` BIGINT,
  `Deputy` BIGINT,
  `DeputyNotification` BIGINT,
  `EffectivePolicy` BIGINT,
  `SenderNotification` BIGINT,
  `SenderNotificationExternal` BIGINT,
  `ForwardRetroactiveDeputy` BOOLEAN,
  `NotifyRetroactiveSender` BOOLEAN,
  `SenderNotificationRetro` BIGINT,
  `SenderNotificationRetroExternal` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `AbsencePeriodic` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Active` BOOLEAN,
  `DisplayName` LONGTEXT,
  `EndDate` DATETIME,
  `ForwardToDeputy` BIGINT,
  `IsTemplate` BOOLEAN,
  `NotificationFrequency` BIGINT,
  `NotifySender` BIGINT,
  `Priority` BIGINT,
  `StartDate` DATETIME,
  `Timezone` LONGTEXT,
  `UseTime` BOOLEAN,
  `Absentee` BIGINT,
  `Deputy` BIGINT,
  `DeputyNotification` BIGINT,
  `EffectivePolicy` BIGINT,
  `SenderNotification` BIGINT,
  `SenderNotificationExternal` BIGINT,
  `AbsenceTimes` LONGTEXT,
  `UseEndDate` BOOLEAN,
  `UseStartDate` BOOLEAN
);
GO
CREATE TABLE IF NOT EXISTS `AppliedPolicy` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `AffectedAbsences` LONGTEXT,
  `AffectedUser` LONGTEXT,
  `AffectedUserIdentifier` LONGTEXT,
  `ApplicationDate` DATETIME,
  `AppliedPolicyOneTime` LONGTEXT,
  `AppliedPolicyPeriodic` LONGTEXT
);
GO
CREATE TABLE IF NOT EXISTS `ClassId` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `KeyLetter` LONGTEXT,
  `MaxId` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `Delegation` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Comment` LONGTEXT,
  `CreateAbsence` BOOLEAN,
  `CreatePeriodicAbsence` BOOLEAN,
  `DisplayName` LONGTEXT
);
GO
CREATE TABLE IF NOT EXISTS `DeputyNotificationTpl` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `BodyHtml` LONGTEXT,
  `BodyText` LONGTEXT,
  `DisplayName` LONGTEXT,
  `HaveCustomText` BOOLEAN,
  `IsTemplate` BOOLEAN,
  `Subject` LONGTEXT,
  `AttachmentName` LONGTEXT,
  `Type` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `DirectoryGroup` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `DirectoryIdentifier` LONGTEXT,
  `DisplayName` LONGTEXT
);
GO
CREATE TABLE IF NOT EXISTS `DirectoryItem` (
  `SchemaHierarchy` LONGTEXT,
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Details` LONGTEXT,
  `DirectoryIdentifier` LONGTEXT,
  `DisplayName` LONGTEXT,
  `ExternalTenantIdentifier` LONGTEXT,
  `MainEmailAddress` LONGTEXT
);
GO
CREATE TABLE IF NOT EXISTS `DirectoryUser` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `DirectoryIdentifier` LONGTEXT,
  `DisplayName` LONGTEXT
);
GO
CREATE TABLE IF NOT EXISTS `Image` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `AttachmentName` LONGTEXT,
  `Comment` LONGTEXT,
  `DisplayName` LONGTEXT,
  `Height` BIGINT,
  `ImageFormat` BIGINT,
  `Reference` LONGTEXT,
  `UseDimensions` BOOLEAN,
  `Width` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `ImageBinary` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `AttachmentName` LONGTEXT,
  `Comment` LONGTEXT,
  `DisplayName` LONGTEXT,
  `Height` BIGINT,
  `ImageFormat` BIGINT,
  `Reference` LONGTEXT,
  `UseDimensions` BOOLEAN,
  `Width` BIGINT,
  `Data` LONGBLOB,
  `Size` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `MN_Absence_AbsencesVIP` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `MN_Absence` BIGINT,
  `MN_NotificationRecipientUser` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `MN_Del_ByGroups` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `MN_Delegation` BIGINT,
  `MN_DirectoryGroup` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `MN_Del_ByUsers` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `MN_Delegation` BIGINT,
  `MN_DirectoryUser` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `MN_Del_ToGroups` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `MN_Delegation` BIGINT,
  `MN_DirectoryGroup` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `MN_Del_ToUsers` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `MN_Delegation` BIGINT,
  `MN_DirectoryUser` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `MN_Notification_Image` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `MN_Image` BIGINT,
  `MN_NotificationTpl` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `MN_Pol_Groups` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `MN_DirectoryGroup` BIGINT,
  `MN_PolicyItem` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `MN_Pol_Users` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `MN_DirectoryUser` BIGINT,
  `MN_PolicyItem` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `NotificationRecipient` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `DirectoryIdentifier` LONGTEXT,
  `DisplayName` LONGTEXT,
  `EmailAddress` LONGTEXT,
  `Telephone` LONGTEXT
);
GO
CREATE TABLE IF NOT EXISTS `NotificationRecipientGroup` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `DirectoryIdentifier` LONGTEXT,
  `DisplayName` LONGTEXT,
  `EmailAddress` LONGTEXT,
  `Telephone` LONGTEXT
);
GO
CREATE TABLE IF NOT EXISTS `NotificationRecipientUser` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `DirectoryIdentifier` LONGTEXT,
  `DisplayName` LONGTEXT,
  `EmailAddress` LONGTEXT,
  `Telephone` LONGTEXT,
  `AdditionalEmailAddresses` LONGTEXT
);
GO
CREATE TABLE IF NOT EXISTS `NotificationTpl` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `BodyHtml` LONGTEXT,
  `BodyText` LONGTEXT,
  `DisplayName` LONGTEXT,
  `HaveCustomText` BOOLEAN,
  `IsTemplate` BOOLEAN,
  `Subject` LONGTEXT
);
GO
CREATE TABLE IF NOT EXISTS `PolicyAbsence` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Description` LONGTEXT,
  `DisplayName` LONGTEXT,
  `IsEffective` BOOLEAN,
  `Order` BIGINT,
  `DateFormat` LONGTEXT,
  `DateTimeFormat` LONGTEXT,
  `Deputy` BIGINT,
  `DeputyNotification` BIGINT,
  `ForwardToDeputy` BIGINT,
  `NotificationFrequency` BIGINT,
  `NotifySender` BIGINT,
  `Rules` BIGINT,
  `SenderNotification` BIGINT,
  `SenderNotificationExternal` BIGINT,
  `TimeFormat` LONGTEXT,
  `TimeframeLimit` LONGTEXT,
  `Timezone` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `PolicyAbsenceOneTime` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Description` LONGTEXT,
  `DisplayName` LONGTEXT,
  `IsEffective` BOOLEAN,
  `Order` BIGINT,
  `DateFormat` LONGTEXT,
  `DateTimeFormat` LONGTEXT,
  `Deputy` BIGINT,
  `DeputyNotification` BIGINT,
  `ForwardToDeputy` BIGINT,
  `NotificationFrequency` BIGINT,
  `NotifySender` BIGINT,
  `Rules` BIGINT,
  `SenderNotification` BIGINT,
  `SenderNotificationExternal` BIGINT,
  `TimeFormat` LONGTEXT,
  `TimeframeLimit` LONGTEXT,
  `Timezone` BIGINT,
  `ForwardRetroactiveDeputy` BIGINT,
  `NotifyRetroactiveSender` BIGINT,
  `SenderNotificationRetro` BIGINT,
  `SenderNotificationRetroExternal` BIGINT,
  `Template` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `PolicyAbsencePeriodic` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Description` LONGTEXT,
  `DisplayName` LONGTEXT,
  `IsEffective` BOOLEAN,
  `Order` BIGINT,
  `DateFormat` LONGTEXT,
  `DateTimeFormat` LONGTEXT,
  `Deputy` BIGINT,
  `DeputyNotification` BIGINT,
  `ForwardToDeputy` BIGINT,
  `NotificationFrequency` BIGINT,
  `NotifySender` BIGINT,
  `Rules` BIGINT,
  `SenderNotification` BIGINT,
  `SenderNotificationExternal` BIGINT,
  `TimeFormat` LONGTEXT,
  `TimeframeLimit` LONGTEXT,
  `Timezone` BIGINT,
  `Template` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `PolicyItem` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Description` LONGTEXT,
  `DisplayName` LONGTEXT,
  `IsEffective` BOOLEAN,
  `Order` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `ProcessingHistory` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `AbsenceId` BIGINT,
  `Absentee` VARCHAR(255),
  `BodyText` LONGTEXT,
  `FamilyName` VARCHAR(40),
  `Identifier` VARCHAR(100),
  `Ignored` BOOLEAN,
  `MessageId` LONGTEXT,
  `Recipients` LONGTEXT,
  `SendDate` DATETIME,
  `Subject` VARCHAR(255),
  `TemplateId` BIGINT,
  `Type` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `RetroactiveState` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `AbsenceId` BIGINT,
  `LastSeenJournalId` BIGINT,
  `LocationId` VARCHAR(20),
  `StartDate` DATETIME,
  `State` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `Rule` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `CheckContentOf` BIGINT,
  `DisplayName` LONGTEXT,
  `ForAllSender` BOOLEAN,
  `Mode` BIGINT,
  `NoSenderNotification` BOOLEAN,
  `Pattern` LONGTEXT,
  `PatternType` BIGINT,
  `Priority` BIGINT,
  `SenderAddress` LONGTEXT,
  `Absence` BIGINT,
  `Recipient` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `SenderNotificationTpl` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `BodyHtml` LONGTEXT,
  `BodyText` LONGTEXT,
  `DisplayName` LONGTEXT,
  `HaveCustomText` BOOLEAN,
  `IsTemplate` BOOLEAN,
  `Subject` LONGTEXT,
  `AlsoForRetroactive` BOOLEAN
);
GO
CREATE TABLE IF NOT EXISTS `TestTestTest` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `MyBool` BOOLEAN,
  `MyDate` DATETIME,
  `MyDouble` DOUBLE,
  `MyDuration` LONGTEXT,
  `MyLong` BIGINT,
  `MyString` LONGTEXT
);
GO
CREATE TABLE IF NOT EXISTS `XmlBlobs` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Data` LONGTEXT,
  `UniqueId` VARCHAR(50)
);
GO
