/*
 * Names the kinds of tenant, master and server configuration data that a support archive can hold,
 * and the file extensions used for its entries.
 */
namespace MelvoRa.Msx.Frontend.Webclient.SupportCollector;

public enum TenantConfigDataType
{
	Deployed,
	WorkingCopy,
	License,
	Clerk,
	Ldif,
	ObjectAccess
}

public static class SupportArchiveFileExtensions
{
	public const string ConfigFileExtension = ".xml";
	public const string LicenseFileExtension = ".lic";
	public const string LdifFileExtension = ".ldf";
	public const string ExportedUserLicenseFileExtension = ".csv";
	/// <summary>
	/// This is the extension for the archive itself, unlike the entry extensions above.
	/// </summary>
	public const string ArchiveFileExtensions = ".zip";
}

public enum MasterConfigDataTypes
{
    Deployed,
    Working
}

public enum ServerConfigDataTypes
{
    Deployed,
    Working
}
