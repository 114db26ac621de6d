CREATE TABLE IF NOT EXISTS "AccessRight" (
  "SchemaHierarchy" TEXT,
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Rights" TEXT,
  "GeminiIdentifier" TEXT,
  "Accessor" BIGINT,
  "AccessorGroup" BIGINT,
  "AccessorRole" BIGINT,
  "AccessorUser" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "ChangeLog" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Action" BIGINT,
  "ChangedObjectData" TEXT,
  "ContentType" BIGINT,
  "GeminiIdentifier" TEXT,
  "ModificationDate" TIMESTAMP,
  "TenantIdentifier" TEXT,
  "UserDisplayName" TEXT,
  "UserIdentifier" TEXT
);
GO
CREATE TABLE IF NOT EXISTS "ClassIDs" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "KeyLetter" TEXT,
  "MaxID" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "ConfigTag" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "DataLng1" BIGINT,
  "DataLng2" BIGINT,
  "DataStr1" TEXT,
  "DataStr2" TEXT,
  "KeyId" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "DelegationUser" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Permissions" TEXT,
  "Comment" TEXT,
  "DisplayName" TEXT
);
GO
CREATE TABLE IF NOT EXISTS "MN_DelegatedBy_Groups" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "MN_DelegationUser" BIGINT,
  "MN_DirectoryGroup" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "MN_DelegatedBy_Users" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "MN_DelegationUser" BIGINT,
  "MN_DirectoryUser" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "MN_DelegatedTo_Groups" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "MN_DelegationUser" BIGINT,
  "MN_DirectoryGroup" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "MN_DelegatedTo_Users" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "MN_DelegationUser" BIGINT,
  "MN_DirectoryUser" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "MN_Roles_Groups" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "MN_DirectoryGroup" BIGINT,
  "MN_Role" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "MN_Roles_Users" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "MN_DirectoryUser" BIGINT,
  "MN_Role" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "Permission" (
  "SchemaHierarchy" TEXT,
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Permissions" TEXT,
  "Role" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "Role" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "DisplayName" TEXT,
  "ReadOnly" BOOLEAN,
  "RoleId" BIGINT
);
GO
CREATE TABLE IF NOT EXISTS "SecurityContext" (
  "ID" BIGSERIAL PRIMARY KEY,
  "MasterID" BIGINT,
  "LastModDate" TIMESTAMP,
  "Data" TEXT,
  "UniqueId" VARCHAR(50)
);
GO
