/*
 * Exports an IDirectory for MEF that connects the Azure Directory to the DirectoryDelegate parent
 * slots. Init or Init2 must run first. It stores the Azure init parameters, builds the Azure
 * Directory, and chooses whether searches and text resolution go to an LDIF file or to Azure.
 * Login and token validation always go to Azure. The fill methods copy the stored parameters, and
 * the resolver and thumbnail methods forward to the Azure directory, so all of these throw
 * NullReferenceException before initialization.
 */
using System.Collections.Generic;
using System.Security.Principal;
using MelvoRa.Cymerel.Resolver;
using MelvoRa.Msx.Directory;
using MelvoRa.Msx.Directory.Azure.Utils.Extensions;
using MelvoRa.Msx.Directory;

namespace MelvoRa.Msx.Directory.Azure
{
	[System.ComponentModel.Composition.Export(typeof(IDirectory))]
	public class MefDirectory : DirectoryDelegate, IDirectoryAzure
	{
		private IDirectoryInitParametersAzure _initParameters;
		private bool _withLdif;
		private Directory _azureDirectory;

		public override string DirectoryTypeName => "azure";

		/// <summary>
		/// Reflects the LDIF choice only after Init2 has set _withLdif.
		/// </summary>
		public override string DisplayName => "Azure Directory" + (_withLdif ? " (with LDIF)" : "");

		public override void FillDirectoryInfo(IDirectoryInfo info)
		{
			base.FillDirectoryInfo(info);

			// An info that is not IDirectoryInfoAzure is logged as fatal and rejected with
			// ExceptionInvalid, after base has already filled it.
			if (!(info is IDirectoryInfoAzure azureInfo))
			{
				var msg = $"Given directory info parameter is not of type {typeof(IDirectoryInfoAzure).FullName}";
				Logging.Fatal(DisplayName, msg);
				throw new ExceptionInvalid(DisplayName, msg + "! Throwing exception.");
			}

			azureInfo.AzureClientId = _initParameters.ClientId;
			azureInfo.AzureTenant = _initParameters.AzureTenantId;
			azureInfo.AzurePSClientId = _initParameters.PSClientId;
			azureInfo.RequestConsent = _initParameters.RequestConsent;
		}

		public override void FillDirectoryInfoEx(IDirectoryInfo info)
		{
			base.FillDirectoryInfoEx(info);

			// This is a direct cast, so an info without IDirectoryInfoAzureEx raises
			// InvalidCastException instead of the logged ExceptionInvalid used above. This variant
			// also carries the client secret key.
			var infoAzureEx = (IDirectoryInfoAzureEx)info;
			infoAzureEx.AzureClientSecretKey = _initParameters.ClientSecretKey;
			infoAzureEx.AzureIdentifierLDIFField = _initParameters.AzureIdentifierLDIFField;
			infoAzureEx.AzureGroupSearchDepth = _initParameters.AzureGroupSearchDepth;
		}

		public override void Startup(DirectoryStartupParameters p)
		{
			// The logger is set before base.Startup, so it is already in place for whatever that
			// call runs.
			MethodTimeLogger.SetLogger(p.MethodTimeLogger);
			base.Startup(p);
		}

		public override IDirectory Init(IDirectoryInitParameters p) => Init2(p);

		/// <summary>
		///  Alternative 'init' which is only callable by Gemini (not MSX).
		///  While MSX only needs the <see cref="IDirectory"/> interface and its 'init' function,
		///  Gemini needs much more directory-specific information. So we 'expose'
		///  the expected object after the initialization which is this method here.
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		public IDirectoryAzure Init2(IDirectoryInitParameters p)
		{
			_initParameters = p as IDirectoryInitParametersAzure;
			
			if (_initParameters == null)
			{
				var msg = $"Given initialization parameter is not of type {typeof(IDirectoryInitParametersAzure).FullName}";
				Logging.Fatal(DisplayName, msg);
				throw new ExceptionInvalid(DisplayName, msg + "! Throwing exception.");
			}

			var azureDirectory = new Directory(_initParameters);

			IAccessDirectory searchDir;
			ITextResolverProvider textProvider;
			// A non-blank LDIF file name switches search and text resolution to the LDIF
			// directory, which uses AzureIdentifierLDIFField as its alternative identifier. The
			// Azure directory is built in both cases.
			if (!string.IsNullOrWhiteSpace( _initParameters.LDIFFilename))
			{
				var ldifDirectory = MelvoRa.Msx.Directory.LDIF.Directory.GetInstance(new MelvoRa.Msx.Directory.LDIF.Configuration
				{
					Filename = _initParameters.LDIFFilename,
					AlternativeIdentifierField = _initParameters.AzureIdentifierLDIFField
				});

				searchDir = ldifDirectory;
				textProvider = ldifDirectory;
				_withLdif = true;
			}
			else
			{
				searchDir = azureDirectory;
				textProvider = azureDirectory;
			}

			SearchParent = searchDir;
			LoginParent = (ILoginDirectory)azureDirectory;
			TextResolverParent = textProvider;
			TokenValidatorParent = azureDirectory;

			_azureDirectory = azureDirectory;

			return this;
		}

		public override MelvoRa.Msx.Directory.User ValidateIdentity(WindowsIdentity identity, bool useUpnAsUsername, out string reason)
		{
			throw new ExceptionInvalid(DisplayName, $"Azure Active Directory does not support Windows identity validation!");
		}


		/// <summary>
		/// Always queries Azure through _azureDirectory, even when searches were routed to LDIF.
		/// </summary>
		public List<UserWithResolver> GetUsersWithResolver(bool mailEnabledOnly, IAdditionalParameters p, bool loadPhotos, GetTextResolverFunc getParent = null)
		{
			return _azureDirectory.GetUsersWithResolver(mailEnabledOnly, p, loadPhotos, getParent);
		}

		public List<GroupWithResolver> GetGroupsWithResolver(bool mailEnabledOnly, IAdditionalParameters p, GetTextResolverFunc getParent = null)
		{
			return _azureDirectory.GetGroupsWithResolver(mailEnabledOnly, p, getParent);
		}

		public List<UserWithResolver> GetContactsWithResolver(bool mailEnabledOnly, IAdditionalParameters p, GetTextResolverFunc getParent = null)
		{
			return _azureDirectory.GetContactsWithResolver(mailEnabledOnly, p, getParent);
		}

		public int GetUserThumbnails(List<UserWithResolver> users)
		{
			return _azureDirectory.GetUserThumbnails(users);
		}
	}
}
