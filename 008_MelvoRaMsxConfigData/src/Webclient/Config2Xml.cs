/*
 * Defines the XML document for the web client's configuration: database connections, distributed
 * cache, directory settings, general options, modules, multi-tenant, remoting, roles and scripting
 * users. Reading and writing share one XmlSerializer, built once during static initialization. Its
 * extra known types are every public non-abstract type nested at any depth under Config2Xml. Most
 * section properties start as new instances and most strings start empty, so a new object writes a
 * complete tree. Elements missing from a document that is read keep these initializer defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using System.Diagnostics;


namespace MelvoRa.Msx.ConfigData.WebClient
{
	/// <summary>
	/// Represents WebClient relevant data of a configuration.
	/// The class is designed to be serialized into a xml file.
	/// </summary>
	public class Config2Xml
	{
		#region Config2Xml Serialization

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static readonly Type SerializedType = typeof(Config2Xml);
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static readonly Type[] AdditionalTypes = GetAdditionalTypes(typeof(Config2Xml));
		/// <summary>
		/// Static field initializers run in textual order, so SerializedType and AdditionalTypes
		/// must stay declared above this line; if this line moved above them, the serializer
		/// constructor would receive null.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static readonly XmlSerializer CachedSerializer = new XmlSerializer(SerializedType, AdditionalTypes);

		/// <summary>
		/// One shared XmlSerializer is used for every call; a null cfg or stream is not checked here.
		/// </summary>
		public static void WriteToStream(Config2Xml cfg, Stream stream)
		{
			var ser = CachedSerializer;
			ser.Serialize(stream, cfg);
		}

		public static Config2Xml ReadFromStream(Stream stream)
		{
			var ser = CachedSerializer;
			// XmlSerializer throws InvalidOperationException when the stream does not hold a valid
			// Config2Xml document. The cast itself cannot fail, because the serializer is built
			// for this type.
			return (Config2Xml)ser.Deserialize(stream);
		}

		// Build list of nested types in some baseType type: recursive
		private static Type[] GetAdditionalTypes(Type baseType)
		{
			// GetNestedTypes without binding flags returns only public nested types. The result
			// contains every section class, including deeper ones such as ModuleJobsSection and
			// ActiveDirectorySingleSignOnCacheSection. Distinct drops repeats, and ordering by
			// FullName makes the array independent of reflection order.
			return baseType.GetNestedTypes().Where(t => !t.IsAbstract)
				.SelectMany(SelectNestedTypes).Distinct().OrderBy(t => t.FullName).ToArray();
		}

		// Build list of nested types in some type: recursive
		private static IEnumerable<Type> SelectNestedTypes(Type type)
		{
			// Nested types come before the type itself: ModulesSection yields its three module
			// classes first, then ModulesSection.
			return type.GetNestedTypes().Where(t => !t.IsAbstract).SelectMany(SelectNestedTypes)
				.Concat(new Type[] { type });
		}

		#endregion

		#region WebClient Specific Properties

		public string Version { get; set; }
		/// <summary>
		/// Unlike the sections, this list has no initializer and stays null until it is assigned or
		/// read from XML.
		/// </summary>
		public List<ScriptingUser> ScriptingUsers { get; set; }

		#region Database

		public DatabaseSection DatabaseAdmin { get; set; } = new DatabaseSection();
		public DatabaseSection DatabaseReviewer { get; set; } = new DatabaseSection();
		public DatabaseSection DatabaseStatistics { get; set; } = new DatabaseSection();
		public DatabaseSection DatabaseUser { get; set; } = new DatabaseSection();
		public DatabaseSection DatabaseConfig { get; set; } = new DatabaseSection();
		public DatabaseSection WebClientDB { get; set; } = new DatabaseSection();

		public class DatabaseSection
		{
			public string Server { get; set; } = string.Empty;
			public string Name { get; set; } = string.Empty;
			public string User { get; set; } = string.Empty;
			public string Password { get; set; } = string.Empty;
			public string PasswordEncrypted { get; set; } = string.Empty;
			public string Provider { get; set; } = string.Empty;
			public string ConnectionString { get; set; } = string.Empty;
			/// <summary>
			/// Holds the name of the default value of TC.Root.DatabaseType as a string, not the
			/// enum itself.
			/// </summary>
			public string DatabaseType { get; set; } = default(TC.Root.DatabaseType).ToString();

			public string GetResolvedConnectionStringClearText()
			{
				if (string.IsNullOrEmpty(ConnectionString)) return string.Empty;
				// ConnectionString is a composite format template where {0} is Server, {1} Name,
				// {2} User, {3} Password and {4} Provider. For example, "Data Source={0};Initial
				// Catalog={1}" with Server "db1" and Name "cfg" gives "Data Source=db1;Initial
				// Catalog=cfg". A literal brace that is not a placeholder, or an index above 4,
				// makes string.Format throw FormatException. Only the clear-text Password is
				// substituted here.
				return string.Format(ConnectionString, Server, Name, User, Password, Provider);
			}
		}
		#endregion

		public DistributedCacheSection DistributedCache { get; set; } = new DistributedCacheSection();

		/// <summary>
		/// Reuses every DatabaseSection setting, including GetResolvedConnectionStringClearText,
		/// and adds only Enabled.
		/// </summary>
		public class DistributedCacheSection : DatabaseSection
		{
			public bool Enabled { get; set; }
		}

		public DirectorySection Directory { get; set; } = new DirectorySection();

		public class DirectorySection
		{
			public string DirectoryType { get; set; } = "AD";
			public string ADRootUser { get; set; } = string.Empty;
			public string ADRootGroup { get; set; } = string.Empty;
			public string ADUser { get; set; } = string.Empty;
			public string ADPassword { get; set; } = string.Empty;
			public string ADPasswordEncrypted { get; set; } = string.Empty;
			/// <summary>
			/// Has no initializer, unlike most strings in this section, so it stays null until set.
			/// </summary>
			public string ADServer { get; set; }
			public bool LdapOverSsl { get; set; }
			public string ADFilterUser { get; set; } = "(!(cn=systemmailbox*))(!(cn=healthmailbox*))";
			public string ADFilterGroup { get; set; } = string.Empty;
			public string ADGroupPattern { get; set; } = string.Empty;
			public int ADGroupSearchDepth { get; set; } = 100;
			public bool UseADAccountForest { get; set; }
			public string ADAccountForestServer { get; set; }
			public string ADAccountForestRootUser { get; set; } = string.Empty;
			public string ADAccountForestRootGroup { get; set; } = string.Empty;
			public string ADAccountForestUser { get; set; } = string.Empty;
			public string ADAccountForestPassword { get; set; } = string.Empty;
			public string ADAccountForestPasswordEncrypted { get; set; } = string.Empty;
			public string ADAccountForestFilterUser { get; set; } = "(!(cn=systemmailbox*))(!(cn=healthmailbox*))";
			public string ADAccountForestFilterGroup { get; set; } = string.Empty;
			public int ADAccountForestGroupSearchDepth { get; set; } = 100;
			/// <summary>
			/// This is a public field rather than a property; XmlSerializer still writes and reads
			/// it like the properties around it.
			/// </summary>
			public ActiveDirectorySingleSignOnCacheSection ADSingleSignOnCache = new ActiveDirectorySingleSignOnCacheSection();

			public string LDIFFilename { get; set; } = string.Empty;

			public string AzureClientId { get; set; } = string.Empty;
			public string AzureClientSecretKey { get; set; } = string.Empty;
			public string AzureClientSecretKeyEncrypted { get; set; } = string.Empty;
			public string ConsentAppId { get; set; } = string.Empty;
			public string ConsentAppSecretKey { get; set; } = string.Empty;
			public string ConsentAppSecretKeyEncrypted { get; set; } = string.Empty;
			public string AzurePSClientId { get; set; } = string.Empty;
			public string AzureTenantId { get; set; } = string.Empty;
			public string AzureIdentifierLDIFField { get; set; } = "dn";
			public int AzureGroupSearchDepth { get; set; } = 10;
			public string AzureFilterContacts { get; set; } = string.Empty;
			public string AzureFilterGroups { get; set; } = string.Empty;
			public string AzureFilterUsers { get; set; } = string.Empty;
			public int AzureClientTimeout { get; set; }

			public class ActiveDirectorySingleSignOnCacheSection
			{
				public bool Enabled { get; set; }
				public bool PreloadCacheEnabled { get; set; }
				public bool UseDistributedCache { get; set; }
				public long SizeLimit { get; set; } = 250;
				public long ExpirationScanFrequency { get; set; } = 30;
				public long AbsoluteExpirationRelativeToNow { get; set; } = 60;
			}
		}

		public GeneralSection General { get; set; } = new GeneralSection();

		public class GeneralSection
		{
			public bool ReadOnly { get; set; }
			public double ExpirationTimeMinutes { get; set; } = 5.0;
			public double MaxTokenAgeDays { get; set; } = 10.0;
			public int MaxChangeLogEntries { get; set; } = 3;
			public bool UseConfigDataFromDatabase { get; set; }
			public bool UseDatabasesFromBridgeHead { get; set; } = true;
			/// <summary>
			/// Static members are not serialized by XmlSerializer. This value only seeds the
			/// instance default below and remains readable as the fallback value.
			/// </summary>
			public static readonly long DatabaseConnectionTimeoutSecondsDefault = 180;
			public string UpdateManagerServers { get; set; } = string.Empty;
			public long DatabaseConnectionTimeoutSeconds { get; set; } = DatabaseConnectionTimeoutSecondsDefault;
			/// <summary>
			/// This flag lives inside General and is separate from the MultiTenant section declared
			/// on Config2Xml itself.
			/// </summary>
			public bool MultiTenant { get; set; }
			public long UserLicenseWarningDays { get; set; } = 10;
			/// <summary>
			/// Not serialized either; it only seeds QuarantineProcessChunkSize.
			/// </summary>
			public static readonly int QuarantineProcessChunkSizeDefault = 100;
			public int QuarantineProcessChunkSize { get; set; } = QuarantineProcessChunkSizeDefault;
			public bool ReleaseFromQuarantineAsync { get; set; }
			public string DataProtectionPassword { get; set; } = string.Empty;
			public string DataProtectionPasswordEncrypted { get; set; } = string.Empty;
		}

		public ModulesSection Modules { get; set; } = new ModulesSection();

		public class ModulesSection
		{
			public ModuleClerkSection Clerk { get; set; } = new ModuleClerkSection();
			public ModuleTrailerSection Trailer { get; set; } = new ModuleTrailerSection();
			public ModuleJobsSection Jobs { get; set; } = new ModuleJobsSection();

			public class ModuleClerkSection
			{
				public int MaxAbsencesPerUser { get; set; }
			}

			public class ModuleTrailerSection
			{
				public bool DisallowChangeOnUse { get; set; }
			}

			public class ModuleJobsSection
			{
				public int MaxConditionsNesting { get; set; } = 99;
			}
		}

		public MultiTenantSection MultiTenant { get; set; } = new MultiTenantSection();

		public class MultiTenantSection
		{
			public string TenantConfigTemplateLocation { get; set; } = string.Empty;
			public string MasterConfigTemplateLocation { get; set; } = string.Empty;
			public string ServerConfigTemplateLocation { get; set; } = string.Empty;
			public string ToolServerTemplateLocation { get; set; } = string.Empty;
			public string ExternalWebClientUrl { get; set; } = string.Empty;
			public bool AllowSameLoginDomain { get; set; }
			public bool AllowSameAssignedDomain { get; set; }
			public int MaxConfigBackups { get; set; } = 5;
			public bool MigrateTntFromXmlToSql { get; set; } = false;
		}

		public RemotingSection Remoting { get; set; } = new RemotingSection();

		public class RemotingSection
		{
			public string AllAccessPassword { get; set; } = string.Empty;
			public string AllAccessPasswordEncrypted { get; set; } = string.Empty;
			public int InjectTo { get; set; } = 1;
			public string BridgeHead { get; set; } = string.Empty;

			public int Port { get; set; } = 8008;
			public bool ReinjectDeletedMails { get; set; }
			public bool UserRequestSync { get; set; }
			/// <summary>
			/// Static like the other defaults here, so only the instance properties below appear in
			/// the XML.
			/// </summary>
			public static readonly int TimeoutSecondsDefault = 30;
			public int TimeoutSeconds { get; set; } = TimeoutSecondsDefault;
			public static readonly int RemotingTimeoutForConnectionTestDefault = 1500;
			public int RemotingTimeoutForConnectionTest { get; set; } = RemotingTimeoutForConnectionTestDefault;
		}

		public RolesSection Roles { get; set; } = new RolesSection();

		public class RolesSection
		{
			public string AccessGroups { get; set; } = string.Empty;
			public string AdminGroups { get; set; } = string.Empty;
			public string ReviewGroups { get; set; } = string.Empty;

			public bool ResetSecurityContext { get; set; }
		}

		#endregion WebClient Specific Properties
	}
}
