/*
 * Builds a database connection template for a given database type. It creates a tenant connection
 * entity, records the type, and assigns a connection string whose database, server, user and
 * password are bracketed placeholder tokens. The entity is then copied into a new
 * DatabaseConnection through Fill. Only the SQL Server OLE DB, PostgreSQL and SQL Server ODBC
 * types are handled.
 */
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using TNT.Poco;
using static TNT.Root;
using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants;

public class TenantDatabaseConnectionTemplateGenerator : ITenantDatabaseConnectionTemplateGenerator
{
	/// <inheritdoc />
	public TNT.Poco.DatabaseConnection Generate(DatabaseType databaseType)
	{
		DatabaseConnectionTenant tenantDatabaseConnection = Services.CreateEntity<DatabaseConnectionTenant>(null);
		// The enum value is stored as its numeric code in DBType.
		tenantDatabaseConnection.DBType = (long)databaseType;
		switch (databaseType)
		{
		case DatabaseType.MsSqlServerOle:
		{
			const string sqlServerOledbConnection = "Provider=MSOLEDBSQL19;Database=[ADODatabase];Server=[ADOServer];Uid=[ADOUser];Pwd=[ADOPwd];Use Encryption for Data=Optional;DataTypeCompatibility=80;";
			tenantDatabaseConnection.ConnectionString = sqlServerOledbConnection;
			break;
		}
		case DatabaseType.PostgreSql:
		{
			const string postgresOdbcConnection = "Driver={PostgreSQL UNICODE};Database=[ADODatabase];Server=[ADOServer];Uid=[ADOUser];Pwd=[ADOPwd];sslmode=prefer";
			tenantDatabaseConnection.ConnectionString = postgresOdbcConnection;
			break;
		}
		case DatabaseType.MsSqlServerOdbc:
		{
			const string accessConnectionString = "Driver={SQL Server Native Client 11.0};Database=[ADODatabase];Server=[ADOServer];Uid=[ADOUser];Pwd=[ADOPwd]";
			tenantDatabaseConnection.ConnectionString = accessConnectionString;
			break;
		}
		default:
			// Any other type throws, so callers get no template for unsupported databases.
			throw new ExceptionNotImplemented("Cannot create database connection template for type '" + databaseType.ToString() + "'");
		}
		TNT.Poco.DatabaseConnection databaseConnection = new TNT.Poco.DatabaseConnection();
		databaseConnection.Fill(tenantDatabaseConnection, true);
		return databaseConnection;
	}

	public TenantDatabaseConnectionTemplateGenerator()
	{
	}
}
