/*
 * Declares access to the all-access password and to per-purpose database connections. A factory
 * creates a configuration either by default or by token type and tenant.
 */
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.Frontend.Webclient.Authentication;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations {

public interface ICurrentUserAllAccessPasswordService {
  string GetAllAccessPassword();
}
public interface IDatabaseConfiguration {
  DatabaseConnection GetDatabaseConnectionStringUser();
  DatabaseConnection GetDatabaseConnectionStringAdmin();
  DatabaseConnection GetDatabaseConnectionStringReviewer();
  DatabaseConnection GetDatabaseConnectionStringStatistics();
  DatabaseConnection GetDatabaseConnectionStringWebClientDB();
  /// <summary>
  /// The only getter that takes a token, so the change-log connection can depend on it.
  /// </summary>
  DatabaseConnection GetDatabaseConnectionStringChangeLog(ITokenRepresentation token);
  DatabaseConnection GetDatabaseConnectionStringTasks();
  DatabaseConnection GetDatabaseConnectionStringConfig();
  DatabaseConnection GetDatabaseConnectionStringUserlist();
  DatabaseConnection GetDatabaseConnectionStringObjAccess();
  DatabaseConnection GetDatabaseConnectionStringClerk ();
  DatabaseConnection GetDatabaseConnectionStringLicensing();
  void Invalidate ();
  /// <summary>
  /// Resolves a connection from a TC.DBConnection value instead of a fixed purpose.
  /// </summary>
  DatabaseConnection GetDatabaseConnection(TC.DBConnection db);
}

public interface IDatabaseConfigurationFactory {
  IDatabaseConfiguration Create();
  /// <summary>
  /// Selects the configuration by token type and tenant id.
  /// </summary>
  IDatabaseConfiguration CreateByToken(ObjAccess.Root.TokenType tokenType, string tenantId);
}
}
