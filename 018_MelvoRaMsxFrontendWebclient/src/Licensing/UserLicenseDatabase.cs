using System;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Frontend.Webclient.Attributes;
using MelvoRa.Msx.Frontend.Webclient.Configurations;

namespace MelvoRa.Msx.Frontend.Webclient.Licensing;

[Service(ServiceType.Client)]
public class UserLicenseDatabase : IUserLicenseDatabase
{
  /// <summary>
  /// Opens the database for user license.
  /// </summary>
  /// <returns>the user license database, or null if the configuration does not contain a user license connection</returns>
  /// <exception cref="System.ArgumentNullException">one dbConfig is null</exception>
  public SellenorDBDatabaseDB OpenDatabase(IDatabaseConfiguration dbConfig) => OpenDatabase(dbConfig, out _);

  /// <summary>
  /// Opens the database for user license.
  /// </summary>
  /// <returns>the user license database and the database configuration, or null if the configuration does not contain a user license connection</returns>
  /// <exception cref="System.ArgumentNullException">one dbConfig is null</exception>
  public SellenorDBDatabaseDB OpenDatabase(IDatabaseConfiguration dbConfig, out SellenorDBDatabaseDBConfig databaseConfiguration)
  {
    if (dbConfig == null)
    {
      throw new ArgumentNullException(nameof(dbConfig));
    }

    // A null connection string means no user license database is configured; this is not an error.
    var connection = dbConfig.GetDatabaseConnectionStringLicensing();
    if (connection == null)
    {
      databaseConfiguration = null;
      return null;
    }

    databaseConfiguration = DatabaseServices.GetConfigByConnection(connection);
    var db = SellenorDBDatabaseDBServices.CreateDB(databaseConfiguration);
    // The schema is registered before Open so the license tables can be mapped; the caller owns
    // and must dispose the returned database.
    db.DisplayName = "User license";
    DBSchema.Root.RegisterSchema(db.SchemaSet);
    db.Open();
    return db;
  }
}
