/*
 * Exports the entries of one trailer data source as an Excel or CSV download. Both export methods
 * validate the request and then call LoadTrailerDatasourcesForExport. That method fetches the data
 * source record with content-view access and its dependent references resolved, then opens the
 * database the record points to. It filters entries by the data source key, by the caller's own
 * identifiers unless the caller may see other users' entries, and by the requested users. The
 * database is disposed as soon as the entries are loaded. The exporter then writes them to a
 * temporary file or a memory stream, whose bytes become the binary response.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.TrailerDocuments.Exporters.Csv;
using MelvoRa.Msx.Frontend.Webclient.TrailerDocuments.Exporters.Xlsx;
using MelvoRa.Msx.Frontend.Serializing;

using ObjAccess;
using TC;
using TrailerDataSourceEntry = TC.TrailerDataSourceEntry;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments;

public class TrailerDataSourceService :
	ITrailerDataSourceService
{
	#region Fields

	private readonly IAccessService _accessService;
	private readonly CsvTrailerDataSourceExporter _csvExporter;
	private readonly ICurrentUserService _currentUserService;
	/// <summary>
	/// Resolved only when GetDatabaseConfiguration first reads Value.
	/// </summary>
	private readonly Lazy<IDatabaseConfiguration> _databaseConfiguration;
	private readonly IMimeTypeResolver _mimeTypeResolver;
	private readonly IToolConfigurationDependencyManager _objectDependencies;
	/// <summary>
	/// Loads the TrailerDataSource record by id, with the access right and reference resolving set
	/// per call.
	/// </summary>
	private readonly IControllerServices<OBDALIA.Poco.TrailerDataSource, TrailerDataSource> _trailerDataSourceService;
	private readonly XlsxTrailerDataSourceExporter _xlsxExporter;

	#endregion

	#region Constructor

	public TrailerDataSourceService(IMimeTypeResolver mimeTypeResolver, IToolConfigurationDependencyManager objectDependencies, IControllerServices<OBDALIA.Poco.TrailerDataSource, TrailerDataSource> trailerDataSourceService,
		IAccessService accessService, Lazy<IDatabaseConfiguration> databaseConfiguration, ICurrentUserService currentUserService, XlsxTrailerDataSourceExporter xlsxExporter, CsvTrailerDataSourceExporter csvExporter
	)
	{
		_mimeTypeResolver = mimeTypeResolver;
		_currentUserService = currentUserService;
		_xlsxExporter = xlsxExporter;
		_csvExporter = csvExporter;
		_accessService = accessService;
		_databaseConfiguration = databaseConfiguration;
		_objectDependencies = objectDependencies;
		_trailerDataSourceService = trailerDataSourceService;
	}

	#endregion

	#region Methods

	/// <summary>
	/// A null request throws, and a missing or empty user list is rejected as a bad request before
	/// any data source or database is touched.
	/// </summary>
	public HttpResponseMessage ExportExcel(long id, TrailerDataSourceExportRequest req)
	{
		if (req == null)
		{
			throw new ArgumentNullException(nameof(req));
		}

		if (req.Users == null || req.Users.Count == 0)
		{
			throw new ExceptionBadRequest("At least one user must be provided.");
		}

		var datasources = LoadTrailerDatasourcesForExport(id, req.Users);

		// The temporary file is disposed when the method returns, which is after its bytes have
		// been read into the response.
		using var tempPersistence = new TempFilePersistence();
		_xlsxExporter.Export(datasources, req.UniqueId, tempPersistence.Path);

		return ResponseHelper.RespondBinaryData(System.IO.File.ReadAllBytes(tempPersistence.Path), $"TrailerDataSource_{id}.xls", _mimeTypeResolver);
	}

    /// <summary>
    /// Uses the same validation and loading as ExportExcel, but the exporter writes into memory
    /// rather than to a file.
    /// </summary>
    public HttpResponseMessage ExportCsv(long id, TrailerDataSourceExportRequest req)
    {
	    if (req == null)
	    {
		    throw new ArgumentNullException(nameof(req));
	    }

	    if (req.Users == null || req.Users.Count == 0)
	    {
		    throw new ExceptionBadRequest("At least one user must be provided.");
	    }

	    var datasources = LoadTrailerDatasourcesForExport(id, req.Users);

	    using var ms = new System.IO.MemoryStream();
	    _csvExporter.Export(datasources, req.UniqueId, ms);

	    // ToArray copies the whole stream buffer regardless of the stream's position after Export.
	    var res = ResponseHelper.RespondBinaryData(ms.ToArray(), $"TrailerDataSource_{id}.csv", _mimeTypeResolver);
	    return res;
    }

    /// <summary>
    /// Tells the record loader to also resolve the dependent schemata that the dependency manager
    /// lists for TrailerDataSource.
    /// </summary>
    private ReferenceResolving CreateReferencesRolvingConfiguration()
	{
		return new ReferenceResolving
		{
			UseDependentSchemata = true,
			DependentSchemata = 
			{
				[TrailerDataSource.ClassSchema] = _objectDependencies.ForSchema<TrailerDataSource>()
			}
		};
	}
	/// <summary>
	/// The order matters because the record supplies both the connection and the key. Record,
	/// configuration, open database, selector, user filter and load must run in this sequence. The
	/// entities are loaded before the using block disposes the database.
	/// </summary>
	private SellenorDBCollection<TrailerDataSourceEntry> LoadTrailerDatasourcesForExport(long id, IEnumerable<string> users)
	{
		var currentUser = _currentUserService.GetCurrentUser();
		var trailerDataSource = GetTrailerDataSourceForOpenDatabase(id, AR_TrailerDataSource.MemberSchema.ContentView);
		var databaseConfig = GetDatabaseConfiguration(trailerDataSource);
		using var database = OpenDatabaseFor(trailerDataSource, databaseConfig);
		var selector = CreateSelector(currentUser, trailerDataSource);
		// Each requested user becomes an equality test on UserIdentifier, grouped under one OR
		// node. For example, users a and b give UserIdentifier = a OR UserIdentifier = b, and this
		// node is added next to the key and access filters.
		var userFilter = SellenorDBFilter.OR;
		userFilter.AddNodes(users.Select(i => SellenorDBFilter.F(TrailerDataSourceEntry.MemberSchema.UserIdentifier, i)));
		selector.AddNode(userFilter);
		return database.DB.CreateContext().LoadEntities<TrailerDataSourceEntry>(selector);
	}
	/// <summary>
	/// The access right is applied to the record lookup, and the extra out value of GetSingle is
	/// discarded.
	/// </summary>
	private TrailerDataSource GetTrailerDataSourceForOpenDatabase(long id, SellenorRFLSchemaElement access)
	{
		return _trailerDataSourceService.GetSingle(id, parameters =>
				{
					parameters.AccessRight = access;
					parameters.ReferenceResolving = CreateReferencesRolvingConfiguration();
				},
				out _);
	}

	/// <summary>
	/// Both arguments must be non-null. The database gets a display name and a crypt engine, and
	/// its schema set is registered with TC.Root before Open is called. The caller owns the
	/// returned auto-close wrapper and must dispose it.
	/// </summary>
	private static SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> OpenDatabaseFor(TrailerDataSource trailerDataSource, SellenorDBDatabaseDBConfig databaseConfig)
	{
		if (trailerDataSource == null)
		{
			throw new ArgumentNullException(nameof(trailerDataSource));
		}

		if (databaseConfig == null)
		{
			throw new ArgumentNullException(nameof(databaseConfig));
		}

		var database = SellenorDBDatabaseDBServices.CreateDB(databaseConfig);
		database.DisplayName = "Trailer data source: " + trailerDataSource.DisplayName;
		database.CryptEngine = new SellenorDBCrypt();
		TC.Root.RegisterSchema(database.SchemaSet);

		database.Open();
		return database;
	}
	private SellenorDBDatabaseDBConfig GetDatabaseConfiguration(TrailerDataSource trailerDataSource)
	{
		// The connection is looked up from the data source's Database value and then turned into a
		// database config.
		return MelvoRa.Msx.ConfigData.DatabaseServices.GetConfigByConnection(_databaseConfiguration.Value.GetDatabaseConnection(trailerDataSource.Database));
	}
	/// <summary>
	/// Every selector built here is restricted to the data source's key, and access decides whether
	/// a user filter is added as well.
	/// </summary>
	private SellenorDBSelector CreateSelector(User user, TrailerDataSource trailerDataSource)
	{
		var selector = new SellenorDBSelector(true);
		AddFilterByDataSourceKey(trailerDataSource, selector);
		// Any access other than Allowed, including none, restricts entries to the
		// current user's own identifiers.
		if (ObjAccess.Root.Access.Allowed != _accessService.GetAccessByPermissionSchema(user, Perm_TrailerDataSource.ClassSchema, Perm_TrailerDataSource.MemberSchema.ContentSeeForOthers, out _))
		{
			AddFilterByUserIdentifiers(user, selector);
		}

		return selector;
	}

	/// <summary>
	/// A user with several email addresses matches entries stored under any one of them.
	/// </summary>
	private static void AddFilterByUserIdentifiers(User user, SellenorDBSelector selector)
	{
		var identifierFilter = SellenorDBFilter.OR;
		identifierFilter.AddNodes(TrailerDataSourceHelper.CreateUserIdentifiers(user).Select(ident => SellenorDBFilter.F(TrailerDataSourceEntry.MemberSchema.UserIdentifier, ident)));
		selector.AddNode(identifierFilter);
	}
	/// <summary>
	/// The key is the ObjectID as text, for example 42 gives "42", the same form that
	/// CreateDataSourceKey produces.
	/// </summary>
	private static void AddFilterByDataSourceKey(TrailerDataSource trailerDataSource, SellenorDBSelector selector)
	{
		selector.AddNode(SellenorDBFilter.F(TrailerDataSourceEntry.MemberSchema.DataSourceKey, TrailerDataSourceHelper.CreateDataSourceKey(trailerDataSource.ObjectID)));
	}
	#endregion
}
