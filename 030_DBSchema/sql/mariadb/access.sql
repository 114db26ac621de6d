CREATE TABLE IF NOT EXISTS `AccessRight` (
  `SchemaHierarchy` LONGTEXT,
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Rights` LONGTEXT,
  `GeminiIdentifier` LONGTEXT,
  `Accessor` BIGINT,
  `AccessorGroup` BIGINT,
  `AccessorRole` BIGINT,
  `AccessorUser` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `ChangeLog` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Action` BIGINT,
  `ChangedObjectData` LONGTEXT,
  `ContentType` BIGINT,
  `GeminiIdentifier` LONGTEXT,
  `ModificationDate` DATETIME,
  `TenantIdentifier` LONGTEXT,
  `UserDisplayName` LONGTEXT,
  `UserIdentifier` LONGTEXT
);
GO
CREATE TABLE IF NOT EXISTS `ClassIDs` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `KeyLetter` LONGTEXT,
  `MaxID` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `ConfigTag` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `DataLng1` BIGINT,
  `DataLng2` BIGINT,
  `DataStr1` LONGTEXT,
  `DataStr2` LONGTEXT,
  `KeyId` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `DelegationUser` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Permissions` LONGTEXT,
  `Comment` LONGTEXT,
  `DisplayName` LONGTEXT
);
GO
CREATE TABLE IF NOT EXISTS `MN_DelegatedBy_Groups` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `MN_DelegationUser` BIGINT,
  `MN_DirectoryGroup` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `MN_DelegatedBy_Users` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `MN_DelegationUser` BIGINT,
  `MN_DirectoryUser` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `MN_DelegatedTo_Groups` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `MN_DelegationUser` BIGINT,
  `MN_DirectoryGroup` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `MN_DelegatedTo_Users` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `MN_DelegationUser` BIGINT,
  `MN_DirectoryUser` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `MN_Roles_Groups` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `MN_DirectoryGroup` BIGINT,
  `MN_Role` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `MN_Roles_Users` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `MN_DirectoryUser` BIGINT,
  `MN_Role` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `Permission` (
  `SchemaHierarchy` LONGTEXT,
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Permissions` LONGTEXT,
  `Role` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `Role` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `DisplayName` LONGTEXT,
  `ReadOnly` BOOLEAN,
  `RoleId` BIGINT
);
GO
CREATE TABLE IF NOT EXISTS `SecurityContext` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `Data` LONGTEXT,
  `UniqueId` VARCHAR(50)
);
GO
