CREATE TABLE IF NOT EXISTS `AppliedMasterConfig` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `ApplicationDate` DATETIME,
  `AppliedToTenant` LONGTEXT,
  `AppliedToTenantIdentifier` LONGTEXT,
  `MasterConfig` LONGTEXT
);
GO
CREATE TABLE IF NOT EXISTS `Config` (
  `SchemaHierarchy` LONGTEXT,
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `ExtendedData` LONGTEXT,
  `Identifier` LONGTEXT
);
GO
CREATE TABLE IF NOT EXISTS `ConfigLimits` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `ExtendedData` LONGTEXT
);
GO
CREATE TABLE IF NOT EXISTS `DatabaseConnection` (
  `SchemaHierarchy` LONGTEXT,
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `ExtendedData` LONGTEXT,
  `DBType` BIGINT,
  `IsTemplate` BOOLEAN
);
GO
CREATE TABLE IF NOT EXISTS `DeployedServer` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `DeploymentDate` DATETIME,
  `Result` LONGTEXT,
  `ServerName` LONGTEXT,
  `Tenant` LONGTEXT,
  `TenantIdentifier` LONGTEXT
);
GO
CREATE TABLE IF NOT EXISTS `DirectoryConnection` (
  `SchemaHierarchy` LONGTEXT,
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `ExtendedData` LONGTEXT,
  `LdifExportConfig` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `History` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Action` BIGINT,
  `DataStr` VARCHAR(255),
  `DataXml` LONGTEXT,
  `Successful` BOOLEAN,
  `TenantId` VARCHAR(60),
  `Type` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `KMSServer` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `ExtendedData` LONGTEXT
);
GO
CREATE TABLE IF NOT EXISTS `KMSTenant` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `ExtendedData` LONGTEXT,
  `RealTenant` BIGINT,
  `Server` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `LdifCustomProperty` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `ExtendedData` LONGTEXT,
  `ContactConfig` BIGINT,
  `MailboxConfig` BIGINT,
  `UserConfig` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `LdifExportConfig` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `ExtendedData` LONGTEXT
);
GO
CREATE TABLE IF NOT EXISTS `LdifRegexReplaceAction` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `ExtendedData` LONGTEXT,
  `RegExReplaceConfig` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `Server` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `ExtendedData` LONGTEXT,
  `DisplayName` LONGTEXT,
  `LastDeployment` DATETIME,
  `ServerName` LONGTEXT,
  `State` BIGINT,
  `Config` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `ServerDeploymentState` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `ExtendedData` LONGTEXT,
  `Server` BIGINT,
  `Tenant` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `SmtpConnection` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `ExtendedData` LONGTEXT
);
GO
CREATE TABLE IF NOT EXISTS `Tenant` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `ExtendedData` LONGTEXT,
  `AssignedDomains` LONGTEXT,
  `CreationDate` DATETIME,
  `DisplayName` LONGTEXT,
  `ExpiringDate` DATETIME,
  `Identifier` LONGTEXT,
  `LoginDomains` LONGTEXT,
  `State` BIGINT,
  `UniqueLogName` VARCHAR(100),
  `AppliedMasterConfig` BIGINT,
  `ConfigLimits` BIGINT,
  `Database` BIGINT,
  `DedicatedServer` BIGINT,
  `DirectoryAD` BIGINT,
  `DirectoryAzure` BIGINT,
  `DirectoryLDIF` BIGINT,
  `MasterConfig` BIGINT,
  `Relay` BIGINT,
  `UserRequestSettings` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `UpdatedConfiguration` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `DisplayName` LONGTEXT,
  `Identifier` LONGTEXT,
  `Type` LONGTEXT
);
GO
CREATE TABLE IF NOT EXISTS `UpdatedConfigurationFailed` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `DisplayName` LONGTEXT,
  `Identifier` LONGTEXT,
  `Type` LONGTEXT,
  `ErrorMessage` LONGTEXT
);
GO
CREATE TABLE IF NOT EXISTS `UpdatedConfigurationSuccess` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `DisplayName` LONGTEXT,
  `Identifier` LONGTEXT,
  `Type` LONGTEXT,
  `UpdateDate` DATETIME
);
GO
CREATE TABLE IF NOT EXISTS `UserRequestSettings` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `ExtendedData` LONGTEXT
);
GO
