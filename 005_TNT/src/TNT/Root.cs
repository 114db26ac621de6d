using System;
using MelvoRa.Gemini;

namespace TNT
{
	public class Root
	{
		/// <summary>
		/// Enumeration ActionEntryType.
		/// </summary>
		public enum ActionEntryType
		{
			/// <summary>
			/// Wert Create.
			/// </summary>
			Create = 0,
			/// <summary>
			/// Wert Change.
			/// </summary>
			Change = 1,
			/// <summary>
			/// Wert Delete.
			/// </summary>
			Delete = 2,
			/// <summary>
			/// Wert Duplicate.
			/// </summary>
			Duplicate = 3,
			/// <summary>
			/// Wert Provision.
			/// </summary>
			Provision = 4,
			/// <summary>
			/// Wert Unprovision.
			/// </summary>
			Unprovision = 5,
			/// <summary>
			/// Wert Deploy.
			/// </summary>
			Deploy = 6,
		};

		/// <summary>
		/// Enumeration DatabaseType.
		/// </summary>
		public enum DatabaseType
		{
			/// <summary>
			/// Wert MsSqlServerOle.
			/// </summary>
			MsSqlServerOle = 0,
			/// <summary>
			/// Wert MsSqlServerOdbc.
			/// </summary>
			MsSqlServerOdbc = 1,
			/// <summary>
			/// Wert MariaDb.
			/// </summary>
			MariaDb = 2,
			/// <summary>
			/// Wert PostgreSql.
			/// </summary>
			PostgreSql = 3,
			/// <summary>
			/// Wert SQLite.
			/// </summary>
			SQLite = 4,
		};

		/// <summary>
		/// Enumeration DeploymentState.
		/// </summary>
		public enum DeploymentState
		{
			/// <summary>
			/// Wert Undeployed.
			/// </summary>
			Undeployed = 0,
			/// <summary>
			/// Wert Deployed.
			/// </summary>
			Deployed = 1,
			/// <summary>
			/// Wert Failed.
			/// </summary>
			Failed = 99,
		};

		/// <summary>
		/// Enumeration HistoryEntryType.
		/// </summary>
		public enum HistoryEntryType
		{
			/// <summary>
			/// Wert Tenant.
			/// </summary>
			Tenant = 0,
			/// <summary>
			/// Wert MasterConfig.
			/// </summary>
			MasterConfig = 1,
			/// <summary>
			/// Wert DatabaseConnection.
			/// </summary>
			DatabaseConnection = 2,
			/// <summary>
			/// Wert Server.
			/// </summary>
			Server = 3,
			/// <summary>
			/// Wert ServerConfig.
			/// </summary>
			ServerConfig = 4,
			/// <summary>
			/// Wert TenantConfig.
			/// </summary>
			TenantConfig = 5,
		};

		/// <summary>
		/// Enumeration ServerState.
		/// </summary>
		public enum ServerState
		{
			/// <summary>
			/// Wert Created.
			/// </summary>
			Created = 0,
			/// <summary>
			/// Wert Provisioned.
			/// </summary>
			Provisioned = 1,
			/// <summary>
			/// Wert Deactivated.
			/// </summary>
			Deactivated = 2,
		};

		/// <summary>
		/// Enumeration SmtpSecurity.
		/// </summary>
		public enum SmtpSecurity
		{
			/// <summary>
			/// Wert Invalid.
			/// </summary>
			Invalid = 0,
			/// <summary>
			/// Wert NoTLS.
			/// </summary>
			NoTLS = 1,
			/// <summary>
			/// Wert STARTTLS_OPT.
			/// </summary>
			STARTTLS_OPT = 2,
			/// <summary>
			/// Wert STARTTLS.
			/// </summary>
			STARTTLS = 3,
			/// <summary>
			/// Wert TLS.
			/// </summary>
			TLS = 4,
		};

		/// <summary>
		/// Enumeration TenantState.
		/// </summary>
		public enum TenantState
		{
			/// <summary>
			/// Wert Created.
			/// </summary>
			Created = 0,
			/// <summary>
			/// Wert Provisioned.
			/// </summary>
			Provisioned = 1,
			/// <summary>
			/// Wert Revoked.
			/// </summary>
			Revoked = 2,
		};

		/// <summary>
		/// Values outside the int range are rejected before the cast, which would otherwise wrap
		/// around and could hit a defined member, for example 4294967297 becoming 1.
		/// </summary>
		public static bool ValidateActionEntryType(long value)
		{
			if (int.MaxValue < value || int.MinValue > value)
				return false; // Keine 32BIT Integer-Zahl
			// Holes in the numbering are rejected too, so for DeploymentState 2 to 98 return false
			// while 99 is valid.
			return Enum.IsDefined(typeof(ActionEntryType), (int)value);
		}

		public static bool ValidateDatabaseType(long value)
		{
			if (int.MaxValue < value || int.MinValue > value)
				return false; // Keine 32BIT Integer-Zahl
			return Enum.IsDefined(typeof(DatabaseType), (int)value);
		}

		public static bool ValidateDeploymentState(long value)
		{
			if (int.MaxValue < value || int.MinValue > value)
				return false; // Keine 32BIT Integer-Zahl
			return Enum.IsDefined(typeof(DeploymentState), (int)value);
		}

		public static bool ValidateHistoryEntryType(long value)
		{
			if (int.MaxValue < value || int.MinValue > value)
				return false; // Keine 32BIT Integer-Zahl
			return Enum.IsDefined(typeof(HistoryEntryType), (int)value);
		}

		public static bool ValidateServerState(long value)
		{
			if (int.MaxValue < value || int.MinValue > value)
				return false; // Keine 32BIT Integer-Zahl
			return Enum.IsDefined(typeof(ServerState), (int)value);
		}

		public static bool ValidateSmtpSecurity(long value)
		{
			if (int.MaxValue < value || int.MinValue > value)
				return false; // Keine 32BIT Integer-Zahl
			return Enum.IsDefined(typeof(SmtpSecurity), (int)value);
		}

		public static bool ValidateTenantState(long value)
		{
			if (int.MaxValue < value || int.MinValue > value)
				return false; // Keine 32BIT Integer-Zahl
			return Enum.IsDefined(typeof(TenantState), (int)value);
		}

		/// <summary>
		/// Serialises registration so concurrent callers do not register into a schema set at the
		/// same time.
		/// </summary>
		private static readonly Object RegisterSchemaLock = new Object();

		public static void RegisterSchema(SellenorRFLSchemaSet schemaSet)
		{
			lock (RegisterSchemaLock)
			{
				// Each ClassSchema call completes that class's schema, so every class is fully
				// initialised by the time it is registered.
				schemaSet.RegisterSchema(AppliedMasterConfig.ClassSchema);
				schemaSet.RegisterSchema(ClassId.ClassSchema);
				schemaSet.RegisterSchema(Config.ClassSchema);
				schemaSet.RegisterSchema(ConfigLimits.ClassSchema);
				schemaSet.RegisterSchema(DatabaseConnection.ClassSchema);
				schemaSet.RegisterSchema(DatabaseConnectionTenant.ClassSchema);
				schemaSet.RegisterSchema(DeployedServer.ClassSchema);
				schemaSet.RegisterSchema(DirectoryConnection.ClassSchema);
				schemaSet.RegisterSchema(DirectoryConnectionAD.ClassSchema);
				schemaSet.RegisterSchema(DirectoryConnectionAzure.ClassSchema);
				schemaSet.RegisterSchema(DirectoryConnectionLDIF.ClassSchema);
				schemaSet.RegisterSchema(History.ClassSchema);
				schemaSet.RegisterSchema(KMSServer.ClassSchema);
				schemaSet.RegisterSchema(KMSTenant.ClassSchema);
				schemaSet.RegisterSchema(LdifCustomProperty.ClassSchema);
				schemaSet.RegisterSchema(LdifExportConfig.ClassSchema);
				schemaSet.RegisterSchema(LdifRegexReplaceAction.ClassSchema);
				schemaSet.RegisterSchema(MasterConfig.ClassSchema);
				schemaSet.RegisterSchema(Server.ClassSchema);
				schemaSet.RegisterSchema(ServerConfig.ClassSchema);
				schemaSet.RegisterSchema(ServerDeploymentState.ClassSchema);
				schemaSet.RegisterSchema(SmtpConnection.ClassSchema);
				schemaSet.RegisterSchema(Tenant.ClassSchema);
				schemaSet.RegisterSchema(UpdatedConfiguration.ClassSchema);
				schemaSet.RegisterSchema(UpdatedConfigurationFailed.ClassSchema);
				schemaSet.RegisterSchema(UpdatedConfigurationSuccess.ClassSchema);
				schemaSet.RegisterSchema(UserRequestSettings.ClassSchema);
			}
		}
	}
}
