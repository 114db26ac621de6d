CREATE TABLE IF NOT EXISTS `ConfigData` (
  `ID` BIGINT AUTO_INCREMENT PRIMARY KEY,
  `MasterID` BIGINT,
  `LastModDate` DATETIME,
  `UniqueId` VARCHAR(100),
  `XmlData` LONGTEXT
);
GO
CREATE INDEX IF NOT EXISTS `IX_ConfigData_UniqueId` ON `ConfigData` (`UniqueId`);
GO
