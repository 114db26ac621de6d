CREATE TABLE IF NOT EXISTS "AppliedMasterConfig" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "ApplicationDate" TIMESTAMP,
  "AppliedToTenant" TEXT,
  "AppliedToTenantIdentifier" TEXT,
  "MasterConfig" TEXT
);
GO
CREATE TABLE IF NOT EXISTS "Config" (
  "SchemaHierarchy" TEXT,
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "ExtendedData" TEXT,
  "Identifier" TEXT
);
GO
CREATE TABLE IF NOT EXISTS "ConfigLimits" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "ExtendedData" TEXT
);
GO
CREATE TABLE IF NOT EXISTS "DatabaseConnection" (
  "SchemaHierarchy" TEXT,
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "ExtendedData" TEXT,
  "DBType" BIGINT,
  "IsTemplate" BOOLEAN
);
GO
CREATE TABLE IF NOT EXISTS "DeployedServer" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "DeploymentDate" TIMESTAMP,
  "Result" TEXT,
  "ServerName" TEXT,
  "Tenant" TEXT,
  "TenantIdentifier" TEXT
);
GO
CREATE TABLE IF NOT EXISTS "DirectoryConnection" (
  "SchemaHierarchy" TEXT,
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "ExtendedData" TEXT,
  "LdifExportConfig" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "History" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Action" BIGINT,
  "DataStr" VARCHAR(255),
  "DataXml" TEXT,
  "Successful" BOOLEAN,
  "TenantId" VARCHAR(60),
  "Type" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "KMSServer" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "ExtendedData" TEXT
);
GO
CREATE TABLE IF NOT EXISTS "KMSTenant" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "ExtendedData" TEXT,
  "RealTenant" BIGINT,
  "Server" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "LdifCustomProperty" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "ExtendedData" TEXT,
  "ContactConfig" BIGINT,
  "MailboxConfig" BIGINT,
  "UserConfig" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "LdifExportConfig" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "ExtendedData" TEXT
);
GO
CREATE TABLE IF NOT EXISTS "LdifRegexReplaceAction" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "ExtendedData" TEXT,
  "RegExReplaceConfig" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "Server" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "ExtendedData" TEXT,
  "DisplayName" TEXT,
  "LastDeployment" TIMESTAMP,
  "ServerName" TEXT,
  "State" BIGINT,
  "Config" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "ServerDeploymentState" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "ExtendedData" TEXT,
  "Server" BIGINT,
  "Tenant" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "SmtpConnection" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "ExtendedData" TEXT
);
GO
CREATE TABLE IF NOT EXISTS "Tenant" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "ExtendedData" TEXT,
  "AssignedDomains" TEXT,
  "CreationDate" TIMESTAMP,
  "DisplayName" TEXT,
  "ExpiringDate" TIMESTAMP,
  "Identifier" TEXT,
  "LoginDomains" TEXT,
  "State" BIGINT,
  "UniqueLogName" VARCHAR(100),
  "AppliedMasterConfig" BIGINT,
  "ConfigLimits" BIGINT,
  "Database" BIGINT,
  "DedicatedServer" BIGINT,
  "DirectoryAD" BIGINT,
  "DirectoryAzure" BIGINT,
  "DirectoryLDIF" BIGINT,
  "MasterConfig" BIGINT,
  "Relay" BIGINT,
  "UserRequestSettings" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "UpdatedConfiguration" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "DisplayName" TEXT,
  "Identifier" TEXT,
  "Type" TEXT
);
GO
CREATE TABLE IF NOT EXISTS "UpdatedConfigurationFailed" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "DisplayName" TEXT,
  "Identifier" TEXT,
  "Type" TEXT,
  "ErrorMessage" TEXT
);
GO
CREATE TABLE IF NOT EXISTS "UpdatedConfigurationSuccess" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "DisplayName" TEXT,
  "Identifier" TEXT,
  "Type" TEXT,
  "UpdateDate" TIMESTAMP
);
GO
CREATE TABLE IF NOT EXISTS "UserRequestSettings" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "ExtendedData" TEXT
);
GO
