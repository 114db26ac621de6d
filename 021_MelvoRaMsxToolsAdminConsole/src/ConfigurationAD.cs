/*
 * Exposes Active Directory connection settings, taken from command-line switches, through the
 * directory init-parameter interfaces. PrepareCmdline declares the switches with help text and
 * defaults, Init stores the parsed CommandLine, and most properties read their value back from it
 * on every access. The two server lists are the exception: Init fills them once. Because the
 * properties depend on the stored CommandLine, Init has to run before any of them is read.
 * SearchPath and DirectoryType tell the generic directory setup where to look for assemblies and
 * which directory kind this is.
 */
using System.Collections.Generic;
using System.Linq;

using MelvoRa.Cymerel.Util;
using MelvoRa.Msx.Directory;

namespace MelvoRa.Msx.Tools.AdminConsole
{
	internal class ConfigurationAD
		: IDirectoryInitParametersAD
	{
		#region internal static class Parameter...
		/// <summary>
		/// Each constant is the exact key passed to both the Define* calls and the Get* reads, so
		/// renaming only one side breaks the lookup.
		/// </summary>
		internal static class Parameter
		{
			internal static class AD
			{
				internal const string Server = "-ADServer";
				internal const string RootUser = "-ADRootUser";
				internal const string RootGroup = "-ADRootGroup";
				internal const string User = "-ADUser";
				internal const string Password = "-ADPassword";
				internal const string FilterUser = "-ADFilterUser";
				internal const string FilterGroup = "-ADFilterGroup";
				internal const string GroupPattern = "-ADGroupPattern";
				internal const string GroupSearchDepth = "-ADGroupSearchDepth";
				internal const string LdapOverSsl = "-LdapOverSsl";
				internal const string UseAccountForest = "-UseAccountForest";
				internal const string AccountForestServer = "-ADServer";
				internal const string AccountForestRootUser = "-ADRootUser";
				internal const string AccountForestRootGroup = "-ADRootGroup";
				internal const string AccountForestUser = "-ADUser";
				internal const string AccountForestPassword = "-ADPassword";
				internal const string AccountForestFilterUser = "-ADFilterUser";
				internal const string AccountForestFilterGroup = "-ADFilterGroup";
				internal const string AccountForestGroupPattern = "-ADGroupPattern";
				internal const string AccountForestGroupSearchDepth = "-ADGroupSearchDepth";
			}

			internal static class Login
			{
				internal const string User = "-LoginUser";
				internal const string Password = "-LoginPassword";
			}
			internal static class Directory
			{
				internal const string MefSearchPath = "-MefSearchPath";
			}
		}
		#endregion

		/// <summary>
		/// Set only by Init and null until then, so any property that reads it fails with a
		/// NullReferenceException if used earlier.
		/// </summary>
		private CommandLine _cmdline;

		/// <summary>
		/// Always returns true with a null reason; it does no validation. The server lists are
		/// built here as new lists, so later changes to the CommandLine do not reach them.
		/// </summary>
		internal bool Init(CommandLine cmdline, out string reason)
		{
			_cmdline = cmdline;
			reason = null;

			// Wraps the single -ADServer value in a one-element list; nothing is split here, so
			// "a;b" stays one entry.
			ADServers = new List<string> { _cmdline.GetStringParameter(Parameter.AD.Server) };
			ADAccountForestServers = new List<string> { _cmdline.GetStringParameter(Parameter.AD.AccountForestServer) };

			return true;
		}

		public List<string> ADServers { get; private set; }
		public string ADUser { get { return _cmdline.GetStringParameter(Parameter.AD.User); } }
		public string ADPassword { get { return _cmdline.GetStringParameter(Parameter.AD.Password); } }
		public string ADFilterUser { get { return _cmdline.GetStringParameter(Parameter.AD.FilterUser); } }
		public string ADFilterGroup { get { return _cmdline.GetStringParameter(Parameter.AD.FilterGroup); } }
		public string ADRootUser { get { return _cmdline.GetStringParameter(Parameter.AD.RootUser); } }
		public string ADRootGroup { get { return _cmdline.GetStringParameter(Parameter.AD.RootGroup); } }
		/// <summary>
		/// Parsed as an int on each read; PrepareCmdline's default of 100 limits how many levels of
		/// nested groups are resolved.
		/// </summary>
		public int ADGroupSearchDepth { get { return _cmdline.GetIntParameter(Parameter.AD.GroupSearchDepth); } }
		public bool LdapOverSsl { get { return _cmdline.GetBoolParameter(Parameter.AD.LdapOverSsl); } }
		public bool UseADAccountForest { get { return _cmdline.GetBoolParameter(Parameter.AD.UseAccountForest); } }
		public List<string> ADAccountForestServers { get; private set; }
		public string ADAccountForestUser { get { return _cmdline.GetStringParameter(Parameter.AD.User); } }
		public string ADAccountForestPassword { get { return _cmdline.GetStringParameter(Parameter.AD.Password); } }
		public string ADAccountForestFilterUser { get { return _cmdline.GetStringParameter(Parameter.AD.FilterUser); } }
		public string ADAccountForestFilterGroup { get { return _cmdline.GetStringParameter(Parameter.AD.FilterGroup); } }
		public string ADAccountForestRootUser { get { return _cmdline.GetStringParameter(Parameter.AD.RootUser); } }
		public string ADAccountForestRootGroup { get { return _cmdline.GetStringParameter(Parameter.AD.RootGroup); } }
		public int ADAccountForestGroupSearchDepth { get { return _cmdline.GetIntParameter(Parameter.AD.GroupSearchDepth); } }


		internal string LoginUser { get { return _cmdline.GetStringParameter(Parameter.Login.User); } }
		internal string LoginPassword { get { return _cmdline.GetStringParameter(Parameter.Login.Password); } }


		/// <summary>
		/// Builds a fresh CommandLine that declares this class's switches with their help text and
		/// defaults; it does not parse any arguments itself.
		/// </summary>
		internal static CommandLine PrepareCmdline()
		{
			CommandLine cmd = new CommandLine();
			cmd.DefineStringParameter(Parameter.Directory.MefSearchPath, "Path to locate MelvoRa.Msx.Directory.*.dll", string.Empty);
			cmd.DefineStringParameter(Parameter.AD.Server, "AD server to connect to (default: use current domain)", string.Empty);
            cmd.DefineStringParameter(Parameter.AD.RootUser, "Root OU for users (default: use whole AD)", string.Empty);
			cmd.DefineStringParameter(Parameter.AD.RootGroup, "Root OU for groups (default: use whole AD)", string.Empty);
			cmd.DefineStringParameter(Parameter.AD.User, "User for AD access", string.Empty);
			cmd.DefineStringParameter(Parameter.AD.Password, "Password of user for AD access", string.Empty);
			// The default user filter excludes objects whose cn starts with systemmailbox or
			// healthmailbox.
			cmd.DefineStringParameter(Parameter.AD.FilterUser, "LDAP filter string for users", "(!(cn=systemmailbox*))(!(cn=healthmailbox*))");
			cmd.DefineStringParameter(Parameter.AD.FilterGroup, "LDAP filter string for groups", string.Empty);
			cmd.DefineStringParameter(Parameter.AD.GroupPattern, "Group name pattern (* as placeholder only)", string.Empty);
			cmd.DefineIntParameter(Parameter.AD.GroupSearchDepth, "No more than n levels of groups will be resolved", 100);
			//--- Used by test tool to login
			cmd.DefineStringParameter(Parameter.Login.User, "User to login", string.Empty);
			cmd.DefineStringParameter(Parameter.Login.Password, "Password of user to login", string.Empty);
			// LDAPS stays off unless the switch is given as true.
			cmd.DefineBoolParameter(Parameter.AD.LdapOverSsl, "Use LDAP over SSL (LDAPS) for LDAP connection", false);
			return cmd;
		}

		#region IDirectoryInitParameters...
		/// <summary>
		/// Returns the same object typed as the base interface; this converts implicitly because
		/// IDirectoryInitParametersAD derives from IDirectoryInitParameters.
		/// </summary>
		internal IDirectoryInitParameters InitParameters { get { return this; } }
		
		#region Implementation of IDirectoryInitParameters...
		public IEnumerable<string> SearchPath
		{
			get
			{
				// Splits -MefSearchPath on semicolons and drops empty pieces, so "a;;b;" yields
				// two paths and an empty value yields none.
				string[] paths = _cmdline.GetStringParameter(Parameter.Directory.MefSearchPath).Split(new[] { ";" }, System.StringSplitOptions.RemoveEmptyEntries);

				// With no configured path, it falls back to the executing assembly's folder;
				// Concat onto the empty array yields just that one folder.
				if (paths.Length == 0)
				{
					// append path of application folder
					return paths.Concat(new[] { System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) });
				}

				return paths;
			}
		}

		/// <summary>
		/// The fixed value "AD" marks this configuration as the Active Directory kind.
		/// </summary>
		public string DirectoryType { get { return "AD"; } }
		#endregion
		#endregion
	}
}
