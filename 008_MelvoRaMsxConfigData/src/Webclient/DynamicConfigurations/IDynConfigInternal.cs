/*
 * Extends the read contract with write access to secrets and to per-role database settings. Each
 * secret from IDynConfig is redeclared with new so that it gains a setter, and each is paired with
 * an Encrypted property. For every database role (Admin, User, Reviewer, Statistics, WebClientDB,
 * Config), the same eight fields repeat. A class implementing this interface can satisfy both
 * declarations of a hidden member with one public property, or implement them explicitly and
 * separately.
 */
using System.Collections.Generic;

namespace MelvoRa.Msx.ConfigData.Webclient.DynamicConfigurations
{
   /// <summary>
   /// Dynamic webclient configuration read-write interface. This interface must only be used by WebConfig, GConfig, and the WebClient itself.
   /// NEVER use this interface for any other purpose! If you need read-only access to the configuration, use <see cref="IDynConfig"/>.
   /// </summary>
   public interface IDynConfigInternal : IDynConfig
   {
      /// <summary>
      /// The new modifier hides IDynConfig.ADPassword. A call through IDynConfig binds to the base
      /// getter and a call through this interface binds to this one, so with explicit
      /// implementations the two could return different values.
      /// </summary>
      new string ADPassword { get; set; }
      /// <summary>
      /// The interface does not state how the plain and Encrypted forms relate, so setting one here
      /// gives no guarantee about the other.
      /// </summary>
      string ADPasswordEncrypted { get; set; }
      new string ADAccountForestPassword { get; set; }
      string ADAccountForestPasswordEncrypted { get; set; }
      new string AzureClientSecretKey { get; set; }
      string AzureClientSecretKeyEncrypted { get; set; }
      new string ConsentAppSecretKey { get; set; }
      string ConsentAppSecretKeyEncrypted { get; set; }
      new string DataProtectionPassword { get; set; }
      string DataProtectionPasswordEncrypted { get; set; }

      /// <summary>
      /// For each role, only the password, its encrypted form, the provider and the raw connection
      /// string are writable. Server, name, type and user can be read but not changed through this
      /// interface.
      /// </summary>
      string DatabaseServerAdmin { get; }
      string DatabaseNameAdmin { get; }
      TC.Root.DatabaseType DatabaseTypeAdmin { get; }
      string DatabaseUserAdmin { get; }
      string DatabasePasswordAdmin { get; set; }
      string DatabasePasswordAdminEncrypted { get; set; }
      string DatabaseProviderAdmin { get; set; }
      string DatabaseConnectionStringAdminRaw { get; set; }

      string DatabaseServerUser { get; }
      string DatabaseNameUser { get; }
      TC.Root.DatabaseType DatabaseTypeUser { get; }
      string DatabaseUserUser { get; }
      string DatabasePasswordUser { get; set; }
      string DatabasePasswordUserEncrypted { get; set; }
      string DatabaseProviderUser { get; set; }
      string DatabaseConnectionStringUserRaw { get; set; }

      string DatabaseServerReviewer { get; }
      string DatabaseNameReviewer { get; }
      TC.Root.DatabaseType DatabaseTypeReviewer { get; }
      string DatabaseUserReviewer { get; }
      string DatabasePasswordReviewer { get; set; }
      string DatabasePasswordReviewerEncrypted { get; set; }
      string DatabaseProviderReviewer { get; set; }
      string DatabaseConnectionStringReviewerRaw { get; set; }

      string DatabaseServerStatistics { get; }
      string DatabaseNameStatistics { get; }
      TC.Root.DatabaseType DatabaseTypeStatistics { get; }
      string DatabaseUserStatistics { get; }
      string DatabasePasswordStatistics { get; set; }
      string DatabasePasswordStatisticsEncrypted { get; set; }
      string DatabaseProviderStatistics { get; set; }
      string DatabaseConnectionStringStatisticsRaw { get; set; }

      string DatabaseServerWebClientDB { get; }
      string DatabaseNameWebClientDB { get; }
      TC.Root.DatabaseType DatabaseTypeWebClientDB { get; }
      string DatabaseUserWebClientDB { get; }
      string DatabasePasswordWebClientDB { get; set; }
      string DatabasePasswordWebClientDBEncrypted { get; set; }
      string DatabaseProviderWebClientDB { get; set; }
      string DatabaseConnectionStringWebClientDBRaw { get; set; }

      string DatabaseServerConfig { get; }
      string DatabaseNameConfig { get; }
      TC.Root.DatabaseType DatabaseTypeConfig { get; }
      string DatabaseUserConfig { get; }
      string DatabasePasswordConfig { get; set; }
      string DatabasePasswordConfigEncrypted { get; set; }
      string DatabaseProviderConfig { get; set; }
      string DatabaseConnectionStringConfigRaw { get; set; }

      /// <summary>
      /// AllAccessPassword follows the same pattern as the other secrets: it is hidden with new to
      /// add a setter and is paired with an Encrypted property.
      /// </summary>
      new string AllAccessPassword { get; set; }
      string AllAccessPasswordEncrypted { get; set; }

      /// <summary>
      /// Because it is redeclared with a setter, the whole ScriptingUsers sequence can be replaced
      /// through this contract, while IDynConfig offers only reading.
      /// </summary>
      new IEnumerable<WebClient.ScriptingUser> ScriptingUsers { get; set; }
   }
}
