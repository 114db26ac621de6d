/*
 * Adapts a loaded Config2Xml configuration to all the directory init-parameter interfaces at once,
 * so one object can initialise AD, account-forest, LDIF or Azure directories. SearchPath is fixed
 * by the constructor; every other property reads _config.Directory on access, so later changes to
 * that configuration are seen. Passwords and the Azure secret prefer a plain value and otherwise
 * decrypt the stored encrypted value with SellenorDBCrypt. Server lists come from
 * semicolon-separated strings.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;

using MelvoRa.Msx.ConfigData.WebClient;
using MelvoRa.Msx.Directory;
using MelvoRa.Gemini;


namespace MelvoRa.Msx.Tools.AdminConsole
{
	internal class DirectoryInitParameters
		: IDirectoryInitParametersAD,
		IDirectoryInitParameters,
		IDirectoryStartupParameters,
		IDirectoryInitParametersLDIF,
		IDirectoryInitParametersAzure
	{
		private readonly Config2Xml _config;

		/// <summary>
		/// Search paths are collected in a HashSet in this order: the given DLL path when not
		/// blank, the entry assembly's folder, then the working directory. Duplicates collapse, so
		/// running from the program folder with no extra path gives one entry.
		/// </summary>
		public DirectoryInitParameters(Config2Xml cfg, string directoryDllSearchPath)
		{
			HashSet<string> sp = new HashSet<string>();
			if (!string.IsNullOrWhiteSpace(directoryDllSearchPath))
				sp.Add(directoryDllSearchPath);

			Assembly assembly = Assembly.GetEntryAssembly();
			// GetEntryAssembly can return null, for instance when the code is called from
			// unmanaged code; then only the other paths are used.
			if (assembly != null)
				sp.Add(Path.GetDirectoryName(assembly.Location));
			sp.Add(System.Environment.CurrentDirectory);
			SearchPath = sp;

			// The reference is kept rather than copied, and every later read goes through it.
			_config = cfg;
		}



		#region Implementation of IDirectoryInitParameters...
		public IEnumerable<string> SearchPath { get; }
		public string DirectoryType { get { return _config.Directory.DirectoryType; } }
		#endregion

		#region Implementation of IDirectoryInitParametersAD...
		public string ADFilterGroup { get { return _config.Directory.ADFilterGroup; } }
		public string ADFilterUser { get { return _config.Directory.ADFilterUser; } }
        public int ADGroupSearchDepth { get { return _config.Directory.ADGroupSearchDepth; } }
		/// <summary>
		/// A non-empty plain password is returned as is; otherwise the encrypted value is decrypted
		/// in place and whatever Decrypt leaves in it is returned.
		/// </summary>
		public string ADPassword
		{
			get
			{
				string password = _config.Directory.ADPassword;
				if (!string.IsNullOrEmpty(password))
					return password;

				password = _config.Directory.ADPasswordEncrypted;
				// A new SellenorDBCrypt is created on each read; no instance is shared.
				new SellenorDBCrypt().Decrypt(ref password);
				return password;
			}
		}
		public string ADRootGroup { get { return _config.Directory.ADRootGroup; } }
		public string ADRootUser { get { return _config.Directory.ADRootUser; } }
		/// <summary>
		/// Splits on ';' and keeps empty pieces: "dc1;dc2" gives two entries and "dc1;;dc2" gives
		/// three with an empty middle one. A blank setting gives an empty list rather than null.
		/// </summary>
		public List<string> ADServers
		{
			get
			{
				// The IsNullOrWhiteSpace check also keeps Split from being called on null.
				if (!string.IsNullOrWhiteSpace(_config.Directory.ADServer))
					return new List<string>(_config.Directory.ADServer.Split(new[] { ';' }));

				return new List<string>();
			}
		}
		public string ADUser { get { return _config.Directory.ADUser; } }
		public bool LdapOverSsl { get { return _config.Directory.LdapOverSsl; } }
		#endregion

		#region Implementation of IDirectoryInitParametersADAccountForest
		public bool UseADAccountForest { get { return _config.Directory.UseADAccountForest; } }
		public string ADAccountForestFilterGroup { get { return _config.Directory.ADAccountForestFilterGroup; } }
		public string ADAccountForestFilterUser { get { return _config.Directory.ADAccountForestFilterUser; } }
		public int ADAccountForestGroupSearchDepth { get { return _config.Directory.ADAccountForestGroupSearchDepth; } }
		/// <summary>
		/// Uses the same plain-first-then-decrypt rule as ADPassword, applied to the account-forest
		/// fields.
		/// </summary>
		public string ADAccountForestPassword
		{
			get
			{
				string password = _config.Directory.ADAccountForestPassword;
				if (!string.IsNullOrEmpty(password))
					return password;

				password = _config.Directory.ADAccountForestPasswordEncrypted;
				new SellenorDBCrypt().Decrypt(ref password);
				return password;
			}
		}
		public string ADAccountForestRootGroup { get { return _config.Directory.ADAccountForestRootGroup; } }
		public string ADAccountForestRootUser { get { return _config.Directory.ADAccountForestRootUser; } }
		/// <summary>
		/// Split like ADServers, but from the account-forest server setting.
		/// </summary>
		public List<string> ADAccountForestServers
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(_config.Directory.ADAccountForestServer))
					return new List<string>(_config.Directory.ADAccountForestServer.Split(new[] { ';' }));

				return new List<string>();
			}
		}
		public string ADAccountForestUser { get { return _config.Directory.ADAccountForestUser; } }
		#endregion

		#region Implementation of IDirectoryInitParametersLDIF...
		/// <summary>
		/// The LDIF interface's Filename and the Azure LDIFFilename both read the same LDIFFilename
		/// setting.
		/// </summary>
		public string Filename { get { return _config.Directory.LDIFFilename; } }
		#endregion

		#region Implementation of IDirectoryInitParametersAzure
		public string ClientId => _config.Directory.AzureClientId;
		/// <summary>
		/// The plain secret comes first; otherwise the encrypted one is decrypted, as for the
		/// passwords.
		/// </summary>
		public string ClientSecretKey
		{
			get
			{
				string secret = _config.Directory.AzureClientSecretKey;
				if (!string.IsNullOrEmpty(secret))
					return secret;

				secret = _config.Directory.AzureClientSecretKeyEncrypted;
				new SellenorDBCrypt().Decrypt(ref secret);
				return secret;
			}
		}
        public int ClientTimeout => _config.Directory.AzureClientTimeout;
        public string PSClientId => _config.Directory.AzurePSClientId;
        public string AzureTenantId => _config.Directory.AzureTenantId;
		public string LDIFFilename => _config.Directory.LDIFFilename;
		public string AzureIdentifierLDIFField => _config.Directory.AzureIdentifierLDIFField;
		public int AzureGroupSearchDepth => _config.Directory.AzureGroupSearchDepth;
		public string AzureFilterContacts => _config.Directory.AzureFilterContacts;
		public string AzureFilterGroups => _config.Directory.AzureFilterGroups;
		public string AzureFilterUsers => _config.Directory.AzureFilterUsers;
		/// <summary>
		/// Fixed false, not taken from the configuration.
		/// </summary>
		public bool RequestConsent => false;
		#endregion
	}
}
