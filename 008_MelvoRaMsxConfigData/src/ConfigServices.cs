using MelvoRa.Cymerel;
using System.Net;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.Application;
using System;
using System.IO;
using System.Text;

namespace MelvoRa.Msx.ConfigData {
	/// <summary>
	/// Loading, creating, saving and checking configuration contexts, plus lookups of this
	/// machine's server entry and remote-access addresses.
	/// </summary>
	public class ConfigServices {
		public class InvalidConfigurationException : Exception {
			public InvalidConfigurationException(string what) : base(what) {
			}
		}

		public class LoadConfigurationException : Exception {
			public LoadConfigurationException(string what) : base(what) { }
		}

		public class SaveConfigurationException : Exception {
			public SaveConfigurationException(string what) : base(what) { }
		}

		/// <summary>
		/// The schema must be registered before Open, and the id manager and full schema cache are
		/// set before the database is closed, so the returned context works without the underlying
		/// database staying open.
		/// </summary>
		static SellenorDBContext _LoadCtxFromString (string xmldata, Action<SellenorRFLSchemaSet> FRegisterSchema, SellenorDBDatabaseXML.Options opt=null) {
			SellenorDBDatabase db = new SellenorDBDatabaseXML (xmldata, opt);
			db.CryptEngine = new SellenorDBCrypt();
			FRegisterSchema(db.SchemaSet);
			db.Open();
			SellenorDBContext ctx = db.CreateContext();
			ctx.IdManagerProvider = new SellenorDBIdManagerClassID.Provider (ctx);
			ctx.CacheAllSchemata(true);

			db.Close();
			return ctx;
		}


		/// <summary>
		/// Creates a context from the xml data.
		/// </summary>
		/// <returns>The loaded context.</returns>
		/// <param name="xmldata">The xml data.</param>
		/// <param name="opt">The reader's options (e.g. to keep the runtime members), else its defaults.</param>
		public static SellenorDBContext LoadCtxFromString(string xmldata, SellenorDBDatabaseXML.Options opt=null)
		{
			return _LoadCtxFromString(xmldata, TC.Root.RegisterSchema, opt);
		}

		/// <summary>
		/// Same as LoadCtxFromString but registers the Clerk schema set instead of the TC one.
		/// </summary>
		public static SellenorDBContext LoadClerkCtxFromString(string xmldata) {
			return _LoadCtxFromString(xmldata, Clerk.Root.RegisterSchema);
		}

		public static SellenorDBContext LoadCtxFromFile(string file)
		{
			return LoadCtxFromString(File.ReadAllText(file, Encoding.UTF8));
		}

		public static SellenorDBContext LoadClerkCtxFromFile(string file) {
			return LoadClerkCtxFromString(File.ReadAllText(file, Encoding.UTF8));
		}

		/// <summary>
		/// Throws LoadConfigurationException with the reason reported by ConfigData when loading
		/// fails; keep_lock is passed through unchanged.
		/// </summary>
		private static string LoadXMLData(ConfigData cfgData, SellenorDuration timeout, bool keep_lock)
		{
			string xmldata, reason;
			if (!cfgData.Load(out xmldata, keep_lock, timeout, out reason))
				throw new LoadConfigurationException(reason);
			return xmldata;
		}

		/// <summary>
		/// Lädt eine Konfiguration aus der Config-Datei
		/// </summary>
		public static SellenorDBContext LoadConfiguration(ConfigData cfgData, SellenorDuration timeout, bool keep_lock, SellenorDBDatabaseXML.Options opt=null)
		{
			return LoadCtxFromString(LoadXMLData(cfgData, timeout, keep_lock), opt);
		}

		public static SellenorDBContext LoadClerkConfiguration(ConfigData cfgData, SellenorDuration timeout, bool keep_lock) {
			return LoadClerkCtxFromString(LoadXMLData(cfgData, timeout, keep_lock));
		}


		/// <summary>
		/// cfgData is not used; the context is an empty in-memory one with the TC schema and a
		/// class-id id manager, like a loaded one.
		/// </summary>
		public static SellenorDBContext CreateNew(ConfigData cfgData)
		{
			SellenorDBContext ctx = SellenorDBDatabase.CreateMemoryContext();
			TC.Root.RegisterSchema(ctx.SchemaSet);
			ctx.IdManagerProvider = new SellenorDBIdManagerClassID.Provider(ctx);
			return ctx;
		}

		/// <summary>
		/// Schreibt die Konfiguration in eine Datei
		/// </summary>
		public static void SaveConfiguration(SellenorDBContext ctx, ConfigData cfgData, SellenorDuration timeout, bool keep_lock, bool force=false)
		{
			string xmldata = GetConfigXML(ctx);
			string reason;
			// force is passed straight to ConfigData.Save; a false result becomes a
			// SaveConfigurationException carrying the reason.
			if (!cfgData.Save(xmldata, keep_lock, timeout, force, out reason))
				throw new SaveConfigurationException(reason);
		}

		private static SellenorXmlDocument _createXmlDoc(SellenorDBContext ctx, SellenorDBSerializerXML.Options opt=null) {
			var serializer = new SellenorDBSerializerXML(true);
			// When options are given they replace the default serializer built with true, and the
			// crypt engine is set on whichever serializer is used.
			if (opt != null) {
				serializer = new SellenorDBSerializerXML(opt);
			}
			serializer.CryptEngine = new SellenorDBCrypt();

			MelvoRa.Gemini.Serializer.Services.Serialize(serializer, ctx);
			return serializer.Document;
		}

		/// <summary>
		/// Erstellt eine Textdatenrepräsentanz für die Konfiguration
		/// </summary>
		public static string GetConfigXML(SellenorDBContext ctx, SellenorDBSerializerXML.Options opt=null)
		{
			return MelvoRa.Gemini.Serializer.xml.Services.ToString(_createXmlDoc(ctx, opt));
		}

		/// <summary>
		/// Schreibt die Konfiguration in eine Datei
		/// </summary>
		public static void SaveToFile(SellenorDBContext ctx, string path, SellenorDBSerializerXML.Options opt=null)
		{
			MelvoRa.Gemini.Serializer.xml.Services.ToFile(_createXmlDoc(ctx, opt), path);
		}

		/// <summary>
		/// Get's the current toolserver name
		/// </summary>
		/// <returns>The server name evaluated from the AppConfig.xml.</returns>
		/// <param name="config">The AppConfig.</param>
		/// <param name="getFQDN">If set to <c>true</c> the computer name is returned as fully qualified domain name.</param>
		public static string GetServerName(ConfigINI config, bool getFQDN)
		{
			string server = string.Empty;
			// The FQDN path ignores config completely, including the Debug.Server override and
			// test mode.
			if (getFQDN)
				server = Dns.GetHostEntry(Dns.GetHostName()).HostName;
			else {
				// Order of precedence: Debug.Server, then "Test" when TestMode is on, then
				// Environment.MachineName. A null config falls straight through to the machine
				// name.
				string serverName = config?.Debug.Server ?? string.Empty;
				if (!string.IsNullOrEmpty(serverName))
					server = serverName;
				if (config?.Debug.TestMode == true && string.IsNullOrEmpty(server))
					server = "Test";
				if (string.IsNullOrEmpty(server))
					server = Environment.MachineName;
			}
			return server;
		}

		public static TC.ToolServer GetServer(ConfigINI config, SellenorDBContext ctx)
		{
			string server = GetServerName(config, false);
			SellenorDBCollection<TC.ToolServer> servers;
			var sel = new SellenorDBSelector(true);

			// Name matching uses the false flag passed to the filter. If several servers match,
			// the first one loaded is returned.
			sel.AddNode(SellenorDBFilter.F(TC.ToolServer.MemberSchema.Name, server, SellenorDBFilter.Compare.EQ, false));
			ctx.LoadEntities<TC.ToolServer>(out servers, sel);
			if (servers.Count == 0)
				throw new InvalidConfigurationException("Server " + server + " not found in configuration!");
			return servers[0];
		}

		public static TC.EwsConfiguration GetEwsConfiguration(SellenorDBContext ctx)
		{
			SellenorDBCollection<TC.EwsConfiguration> cfgs;

			ctx.LoadEntities<TC.EwsConfiguration>(out cfgs);
			// Exactly one EwsConfiguration must exist; zero or more than one throws.
			if (cfgs.Count == 0)
				throw new InvalidConfigurationException("No EwsConfigurations not found in configuration!");
			if (cfgs.Count > 1)
				throw new InvalidConfigurationException("More than one EwsConfigurations not found in configuration!");
			return cfgs[0];
		}

		/// <summary>
		/// Creates a tcp remoting client url for the GeminiToolServer on another machine
		/// </summary>
		/// <param name="server">Server to use call for hints</param>
		/// <param name="config">Current application configuration</param>
		/// <param name="hint">Hint to use for remoting</param>
		/// <returns>URL which could be used by remoting clients in GeminiManager, Clerk ...</returns>
		public static string CreateRemotingClientUrl(TC.ToolServer server, ConfigINI config, string hint)
		{
			string url;
			if (server.Domain.RemotingPort != 0)
				url = string.Format(
					"http{0}://{1}:{2}/{3}",
					(config.General.SslMode != 0) ? "s" : "",
					server.Name,
					server.Domain.RemotingPort,
					hint);
			else
				url = "http" + ((config.General.SslMode != 0) ? "s" : "") + "://" + server.Name + "/" + hint;
			return url;
		}

		/// <summary>
		/// Resolves a database connection with some server specific stuff
		/// </summary>
		/// <param name="connection">a valid db connection</param>
		/// <param name="config">AppConfig/execution context</param>
		/// <returns>returns a resolved copy of <paramref name="connection"/></returns>
		public static DatabaseConnection GetResolvedConnection(TC.DBConnection connection, ConfigINI config) {
			// Both the configured name and the FQDN are resolved so the connection can use either
			// form.
			string server_name = GetServerName(config, false);
			string server_name_fqdn = GetServerName(config, true);
			return TC.DBConnectionExtensions.GetResolvedConnection(connection, server_name, server_name_fqdn);
		}

		/// <summary>
		/// Watches out for missing schema references
		/// </summary>
		/// <param name="report">Receives a message for each reference that cannot be resolved</param>
		public static void CheckConsistency(SellenorDBContext ctx, MelvoRa.Cymerel.Util.IReport report) {
			var s = ctx.SchemaSet;
			foreach (SellenorRFLSchema cs in s.Schemata) {
				foreach (SellenorRFLSchemaElement sb in cs.RelationElements) {
					// Pure relations are skipped; only elements that store a related id in the
					// entity are checked.
					if (!sb.IsPureRelation()) {
						foreach (SellenorDBEntity e in ctx.LoadEntitiesBySchema(cs, true)) {
							// The stored id goes through Convert.ToInt32, so values outside the
							// int range throw OverflowException. An id of 0 means no link and is
							// not checked.
							long id = Convert.ToInt32(sb.GetData(e));
							if (id != 0) {
								// Resolve linked item
								var sel = new SellenorDBSelector(true);
								sel.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, id));
								var col = ctx.LoadEntitiesBySchema(sb.RelatedSchema, sel, true);
								if (col.Count == 0) {
									string reason = $"{e.GeminiID}: No Element of Schema '{sb.RelatedSchema.ClassName}' with id '{id}' found";
									report.Add(reason);
								}
							}
						}
					}
				}
			}
		}
	}
}
