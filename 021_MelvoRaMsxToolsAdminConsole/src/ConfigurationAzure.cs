/*
 * Supplies Azure directory settings that are read from command-line switches. PrepareCmdline
 * declares the switches and their defaults, and Init stores the parsed CommandLine. Every property
 * then queries it on each access, so Init must come first. The client secret may be given in plain
 * or encrypted form and is resolved through Services.GetDecryptedParameter. SearchPath and
 * DirectoryType serve the generic directory interface, and CmdLine hands the stored switches to
 * other code.
 */
using System.Linq;

using MelvoRa.Cymerel.Util;
using MelvoRa.Msx.Directory;

namespace MelvoRa.Msx.Tools.AdminConsole
{
	internal class ConfigurationAzure
		: IDirectoryInitParameters,
		  IDirectoryInitParametersAzure
	{
		#region internal static class Parameter...
		internal static class Parameter
		{
			internal static class Azure
			{
				internal const string TenantId = "-AzureTenantId";
				internal const string ClientId = "-AzureClientId";
				internal const string ClientSecretKey = "-AzureClientSecretKey";
				internal const string ClientSecretKeyEncrytped = "-AzureClientSecretKeyEncrypted";
				internal const string ClientTimeout = "-ClientTimeout";
				internal const string LDIFFilename = "-AzureLDIFFilename";
				internal const string AzureIdentifierLDIFField = "-AzureIdentifierLDIFField";
				internal const string AzureGroupSearchDepth = "-AzureGroupSearchDepth";
				internal const string AzureFilterContacts = "-AzureFilterContacts";
				internal const string AzureFilterGroups = "-AzureFilterGroups";
				internal const string AzureFilterUsers = "-AzureFilterUsers";
			}
			internal static class Directory
			{
				internal const string MefSearchPath = "-MefSearchPath";
			}
		}
		#endregion

		/// <summary>
		/// Assigned only in Init; any property read before that throws a NullReferenceException.
		/// </summary>
		private CommandLine Cmdline_;
		
		/// <summary>
		/// Does no validation and always returns true with a null reason, so a missing tenant or
		/// client id only surfaces where the directory uses it.
		/// </summary>
		internal bool Init(CommandLine cmdline, out string reason)
		{
			Cmdline_ = cmdline;
			reason = null;

			return true;
		}

		public string AzureTenantId { get { return Cmdline_.GetStringParameter(Parameter.Azure.TenantId); } }
		public string ClientId { get { return Cmdline_.GetStringParameter(Parameter.Azure.ClientId); } }
		/// <summary>
		/// A non-empty plain -AzureClientSecretKey wins; only otherwise is the encrypted switch
		/// read and decrypted.
		/// </summary>
		public string ClientSecretKey { get { return Services.GetDecryptedParameter(Cmdline_, Parameter.Azure.ClientSecretKey, Parameter.Azure.ClientSecretKeyEncrytped); } }
		public int ClientTimeout { get { return Cmdline_.GetIntParameter(Parameter.Azure.ClientTimeout); } }
		/// <summary>
		/// Not available from the command line: any read throws NotSupportedException, so code
		/// using this configuration must not touch it.
		/// </summary>
		public string PSClientId { get { throw new System.NotSupportedException(); } }

		public string LDIFFilename { get { return Cmdline_.GetStringParameter(Parameter.Azure.LDIFFilename); } }
		public string AzureIdentifierLDIFField { get { return Cmdline_.GetStringParameter(Parameter.Azure.AzureIdentifierLDIFField); } }

		#region AD variables...
		public int AzureGroupSearchDepth { get { return Cmdline_.GetIntParameter(Parameter.Azure.AzureGroupSearchDepth); } }
		public string AzureFilterUsers { get { return Cmdline_.GetStringParameter(Parameter.Azure.AzureFilterUsers); } }
		public string AzureFilterContacts { get { return Cmdline_.GetStringParameter(Parameter.Azure.AzureFilterContacts); } }
		public string AzureFilterGroups { get { return Cmdline_.GetStringParameter(Parameter.Azure.AzureFilterGroups); } }
		#endregion

		/// <summary>
		/// Fixed false here rather than read from a switch.
		/// </summary>
		public bool RequestConsent { get { return false; } }

		internal static CommandLine PrepareCmdline()
		{
			CommandLine cmd = new CommandLine();
			cmd.DefineStringParameter(Parameter.Directory.MefSearchPath, "Path to locate MelvoRa.Msx.Directory.*.dll", string.Empty);
			cmd.DefineStringParameter(Parameter.Azure.TenantId, "Azure Tenant Id", string.Empty);
			cmd.DefineStringParameter(Parameter.Azure.ClientId, "Azure Client Id", string.Empty);
			cmd.DefineStringParameter(Parameter.Azure.ClientSecretKey, "Azure Client Secret Key", string.Empty);
			cmd.DefineStringParameter(Parameter.Azure.ClientSecretKeyEncrytped, "Encrypted Azure Client Secret Key", string.Empty);
			// Per its help text the timeout is in seconds, and it defaults to 0 when the switch is
			// absent.
			cmd.DefineIntParameter(Parameter.Azure.ClientTimeout, "Azute Client timeout n seconds", 0);

			cmd.DefineStringParameter(Parameter.Azure.LDIFFilename, "LDIF File name (full path)", string.Empty);
			cmd.DefineStringParameter(Parameter.Azure.AzureIdentifierLDIFField, "LDIF field mapping identifier", string.Empty);
			// Uses the same default depth as the AD configuration, 100 nested group levels.
			cmd.DefineIntParameter(Parameter.Azure.AzureGroupSearchDepth, "No more than n levels of groups will be resolved", 100);
			cmd.DefineStringParameter(Parameter.Azure.AzureFilterContacts, "MS Graph filter string for contacts", string.Empty);
			cmd.DefineStringParameter(Parameter.Azure.AzureFilterGroups, "MS Graph filter string for groups", string.Empty);
			cmd.DefineStringParameter(Parameter.Azure.AzureFilterUsers, "MS Graph filter string for users", string.Empty);
			return cmd;
		}

		#region IDirectoryInitParameters...
		/// <summary>
		/// Exposes the stored CommandLine so other code can read switches that this class has no
		/// property for.
		/// </summary>
		internal CommandLine CmdLine { get { return Cmdline_; } }
		internal IDirectoryInitParameters InitParameters { get { return this; } }
		
		#region Implementation of IDirectoryInitParameters...
		public System.Collections.Generic.IEnumerable<string> SearchPath
		{
			get
			{
				// Follows the AD configuration's rule: values are separated by semicolons and
				// empty pieces are dropped, so "x;;y" gives two paths.
				string[] paths = Cmdline_.GetStringParameter(Parameter.Directory.MefSearchPath).Split(new[] {";"}, System.StringSplitOptions.RemoveEmptyEntries);

				// With nothing configured, the executing assembly's folder becomes the only search
				// path.
				if (paths.Length == 0)
					return paths.Concat(new[] { System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) });

				return paths;
			}
		}

		/// <summary>
		/// The fixed value "Azure" identifies this directory kind.
		/// </summary>
		public string DirectoryType { get { return "Azure"; } }
		#endregion
		#endregion
	}
}
