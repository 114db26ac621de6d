/*
 * Holds the names of two rule sets for file system location validation, one for the API and one
 * for configuration.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Validators
{
    public static class FileSystemLocationValidationRuleSets
    {
        public const string ApiValidation = "ApiValidation";
        public const string ConfigValidation = "ConfigValidation";
    }
}
