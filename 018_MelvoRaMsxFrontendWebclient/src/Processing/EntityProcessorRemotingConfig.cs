/*
 * Loads, creates, updates and deletes configuration entities by sending serialized XML through a
 * remoting client and turning the XML replies back into entities. Reads go through GetEntities or
 * BulkLoad, which deserialize the reply into an in-memory context. Writes put request objects into
 * a Transaction, serialize its context with the shared crypt engine and reduce the reply to its
 * single CfgManip_Response. Each of the four remote calls turns a fault whose message holds the
 * lock text into HTTP 409. Most public entry points log their elapsed time in a finally block, so
 * the time is logged even when they throw.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.Net;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Mail.Msx.Remoting;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using Microsoft.Extensions.Logging;
using TC;
using static TC.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Processing
{
	public class EntityProcessorRemotingConfig : IEntityProcessor, IDisposable
	{
		/// <summary>
		/// Built from the constructor's password and used both to encrypt outgoing XML and to
		/// decrypt replies.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly SellenorDBICrypt _cryptEngine;
		/// <summary>
		/// Filled in the constructor and later used to deserialize entities returned in responses.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly SellenorRFLSchemaSet _schemaSet;
		private readonly ILogger<EntityProcessorRemotingConfig> _logger;
		private readonly Client _remotingClient;

		private const string StatusDomain = "EntityProcessorRemotingConfig";

		public EntityProcessorRemotingConfig(ILogger<EntityProcessorRemotingConfig> logger, Client remotingClient, string password)
		{
			_logger = logger;
			_remotingClient = remotingClient;
			_cryptEngine = new SellenorDBCryptPassword(password);
			_schemaSet = SellenorRFLSchemaSet.Create();
			// Registers the set with TC.Root and adds the entity class schema before any reply is
			// deserialized against _schemaSet.
			TC.Root.RegisterSchema(_schemaSet);
			_schemaSet.RegisterSchema(SellenorDBEntity.ClassSchema);
		}

		/// <summary>
		/// Nothing is released here; the remoting client is handed in by the caller.
		/// </summary>
		public void Dispose()
		{}

		public SellenorDBEntityCollection BulkLoad(IBulkLoaderSerializable bl)
		{
			long startTimestamp = Stopwatch.GetTimestamp();
			try
			{
				return (BulkLoadInternal(bl));
			}
			finally
			{
				long ellapsedTicks = Stopwatch.GetTimestamp() - startTimestamp;
				// Scales the Stopwatch difference to TimeSpan ticks, so TotalMilliseconds gives
				// wall time.
				var timeSpan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * ellapsedTicks));
				MethodTimeLogger.Log(typeof(EntityProcessorRemotingConfig).GetMethod(nameof(BulkLoad)), (long)timeSpan.TotalMilliseconds);
			}
		}

		private SellenorDBEntityCollection BulkLoadInternal(IBulkLoaderSerializable bulkLoader)
		{
			// The bulk loader serializes itself with the crypt engine, so its encrypted values
			// match what replies are decrypted with.
			var data = bulkLoader.Serialize(_cryptEngine);
			string result = null;
			try
			{
				result = _remotingClient.ConfigEntitiesGetBulk(data);
			}
			catch (FaultException e)
			{
				// Only lock faults are turned into HTTP 409 here, with the text naming the locking
				// user. Other faults are rethrown.
				if (IsFileLockException(e))
				{
					string lockedByUser = ParseFileLockException(e);
					throw new ExceptionStatusCode(HttpStatusCode.Conflict, lockedByUser);
				}
				throw;
			}
			// An empty or whitespace reply yields an empty collection instead of being parsed as
			// XML.
			if (string.IsNullOrWhiteSpace(result))
			{
				return (new SellenorDBEntityCollection());
			}

			return (DeserializeEntities(result).GetAllEntities());
		}

		/// <summary>
		/// Collects requests as temporary objects in a private memory context, each linked to one
		/// CfgManip_Request, so Execute can send the whole context as one document. Empty stays
		/// true until any Add method runs.
		/// </summary>
		public class Transaction
		{
			public bool Empty { get; private set; } = true;

			internal SellenorDBContext Context { get; }

			private CfgManip_Request Request { get; }

			private readonly SellenorDBSerializerXML.Options _serializerOptions;

			public Transaction(SellenorDBSerializerXML.Options serializerOptions)
			{
				_serializerOptions = serializerOptions;
				Context = SellenorDBDatabase.CreateMemoryContext();
				Request = Contexts.CreateTemporaryInstance<CfgManip_Request>(Context);
			}

			/// <summary>
			/// What carries the action's numeric value. The entity XML uses the options given to
			/// the constructor, which from SerOptions include only changed members.
			/// </summary>
			internal virtual void AddEntity(CfgManip_Action action, SellenorDBEntity entity)
			{
				var req = Contexts.CreateTemporaryInstance<SerRequestEntity>(Context);
				req.What = (int)action;
				req.SerializedObjectId = entity.ObjectID;
				req.SchemaName = entity.Schema.ClassName;
				req.XmlData = SellenorDBSerializerXML.SerializeSingleObject(entity, _serializerOptions);
				req.Request = Request;
				Empty = false;
			}

			internal void AddRelation(SellenorDBEntity entity, SellenorRFLSchemaElement se)
			{
				var req = Contexts.CreateTemporaryInstance<SerRequestRelation>(Context);
				req.RelationAttrName = se.ColumnName;
				req.SchemaName = entity.Schema.ClassName;
				// Reads the relation column's long value from the entity and sends it as the
				// target object ID.
				se.GetData<long>(entity, out var id);
				req.TargetObjectId = id;
				req.SerializedObjectId = entity.ObjectID;
				req.Request = Request;
				Empty = false;
			}

			/// <summary>
			/// Sends no object and no XML, only the serialized selector, with object ID 0.
			/// </summary>
			internal void AddDeleteSelector(SellenorRFLSchema schema, SellenorDBSelector sel)
			{
				var req = Contexts.CreateTemporaryInstance<SerRequestEntity>(Context);
				req.What = 3;
				req.SerializedObjectId = 0;
				req.SchemaName = schema.ClassName;
				req.XmlData = null;
				req.Request = Request;
				req.Selector = sel.Serialize(false);
				Empty = false;
			}

			/// <summary>
			/// Both overloads build "SchemaName*ObjectId", for example "Person*42", so reply
			/// entries and request entities map to the same key.
			/// </summary>
			internal static string CreateEntityIdentifier(SerSuccessfulEntity entity)
			{
				return entity.SchemaName + "*" + entity.SerializedObjectId;
			}

			internal static string CreateEntityIdentifier(SellenorDBEntity entity)
			{
				return entity.Schema.ClassName + "*" + entity.ObjectID;
			}
		}

		public MultipleEntityProcessingResult Execute(Transaction transaction)
		{
			long startTimestamp = Stopwatch.GetTimestamp();
			try
			{
				// An empty transaction returns null without any remote call, so callers must
				// handle null.
				if (transaction.Empty)
				{
					return null;
				}

				var data = SellenorDBSerializerXML.SerializeToString(transaction.Context, new SellenorDBSerializerXML.Options {CryptEngine = _cryptEngine});
				string result = null;
				try
				{
					result = _remotingClient.ConfigEntitiesUpdate(data, false);
				}
				catch (FaultException e)
				{
					if (IsFileLockException(e))
					{
						string lockedByUser = ParseFileLockException(e);
						throw new ExceptionStatusCode(HttpStatusCode.Conflict, lockedByUser);
					}
					throw;
				}

				var resp = LoadResponse(result);
				var entities = ExtractEntities(resp);
				return entities;
			}
			finally
			{
				long ellapsedTicks = Stopwatch.GetTimestamp() - startTimestamp;
				var timeSpan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * ellapsedTicks));
				MethodTimeLogger.Log(typeof(EntityProcessorRemotingConfig).GetMethod(nameof(Execute)), (long)timeSpan.TotalMilliseconds);
			}
		}

		/// <summary>
		/// The selector filters on ID, but the reply can hold more entities than the match, so the
		/// ID is checked again. Null comes back when nothing matches.
		/// </summary>
		public virtual SellenorDBEntity GetEntityByID(SellenorRFLSchema schema, long id, ReferenceResolving p)
		{
			var sel = new SellenorDBSelector(true);
			sel.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, id));
			return GetEntities(schema, sel, p).FirstOrDefault(e => id == e.ObjectID);
		}

		public SellenorDBEntityCollection GetEntities(SellenorRFLSchema schema, SellenorDBSelector selector, ReferenceResolving p)
		{
			long startTimestamp = Stopwatch.GetTimestamp();
			try
			{
				// A null ReferenceResolving is replaced by a default one.
				p = p ?? new ReferenceResolving();
				if (p.UseDependentSchemata)
				{
					// With dependent schemata, the request goes through a bulk loader and the
					// internal method, so only this method's time is logged.
					var bl = new BulkLoaderRemoting(null);
					bl.Add(schema, selector, null);
					bl.Dependencies.AddRange(p.DependentSchemata.Values);
					return (BulkLoadInternal(bl));
				}

				// Names of the schemata referenced from this schema, joined by ListToString for
				// the remote call.
				List<string> referencedSchemaNames = (from referenceSchema in p.ReferencedSchemataBySchema(schema) select referenceSchema.ClassName).ToList();

				string result = null;
				try
				{
					// A null selector is sent as an empty string.
					result = _remotingClient.ConfigEntitiesGetBySchema(schema.ClassName, selector != null ? selector.Serialize(false) : string.Empty, MelvoRa.Mail.Msx.Remoting.Services.ListToString(referencedSchemaNames), p.ReferenceDepth);
				}
				catch (FaultException e)
				{
					if (IsFileLockException(e))
					{
						string lockedByUser = ParseFileLockException(e);
						throw new ExceptionStatusCode(HttpStatusCode.Conflict, lockedByUser);
					}
					throw;
				}

				return (DeserializeEntities(result).GetAllEntities());
			}
			finally
			{
				long ellapsedTicks = Stopwatch.GetTimestamp() - startTimestamp;
				var timeSpan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * ellapsedTicks));
				MethodTimeLogger.Log(typeof(EntityProcessorRemotingConfig).GetMethod(nameof(GetEntities)), (long)timeSpan.TotalMilliseconds);
			}
		}

		/// <summary>
		/// Opens the reply as an XML database, registers its schema set and sets the crypt engine
		/// before creating the context. All schemata are cached in that context.
		/// </summary>
		private SellenorDBContext DeserializeEntities(string xmldata)
		{
			var db = (SellenorDBDatabase)(new SellenorDBDatabaseXML(xmldata, null));
			TC.Root.RegisterSchema(db.SchemaSet);
			db.Open();
			db.CryptEngine = _cryptEngine;
			var ctx = db.CreateContext();
			ctx.CacheAllSchemata(true);
			return ctx;
		}

		public int LoadEntities<T>(out SellenorDBCollection<T> col, SellenorDBSelector selector, ReferenceResolving p) where T : SellenorDBEntity, new()
		{
			// new T() is created only to get its schema. The return value is the number of loaded
			// entities.
			col = new SellenorDBCollection<T>(GetEntities(new T().Schema, selector, p));
			return col.Count;
		}

		public SingleEntityProcessingResult UpdateEntity(SellenorDBEntity entity)
		{
			long startTimestamp = Stopwatch.GetTimestamp();
			try
			{
				var tx = new Transaction(SerOptions);
				// An unsaved entity is sent as Create; any other as Update.
				bool create = entity.IsUnsaved;
				CfgManip_Action action = create ? CfgManip_Action.Create : CfgManip_Action.Update;
				string actionStr = create ? "Create" : "Update";
				tx.AddEntity(action, entity);

				var data = SellenorDBSerializerXML.SerializeToString(tx.Context, new SellenorDBSerializerXML.Options { CryptEngine = _cryptEngine });
				string result = null;
				try
				{
					result = _remotingClient.ConfigEntitiesUpdate(data, false);
				}
				catch (FaultException e)
				{
					if (IsFileLockException(e))
					{
						string lockedByUser = ParseFileLockException(e);
						throw new ExceptionStatusCode(HttpStatusCode.Conflict, lockedByUser);
					}
					throw;
				}
				var resp = LoadResponse(result);
				var singleEntityResult = ExtractSingleEntity(resp);
				// A schema mismatch is only logged, and the result is still returned.
				if (singleEntityResult.Entity != null && entity.Schema != singleEntityResult.Entity.Schema)
				{
					_logger.LogWarning("{ActionStr}: Schema name of response object ({RespondedEntityClassName}) differs from request object ({RequestedEntityClassName}).",
						actionStr, singleEntityResult.Entity.ClassName, entity.ClassName);
				}

				return singleEntityResult;
			}
			finally
			{
				long ellapsedTicks = Stopwatch.GetTimestamp() - startTimestamp;
				var timeSpan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * ellapsedTicks));
				MethodTimeLogger.Log(typeof(EntityProcessorRemotingConfig).GetMethod(nameof(UpdateEntity)), (long)timeSpan.TotalMilliseconds);
			}
		}

		public MultipleEntityProcessingResult DeleteEntities(SellenorRFLSchema schema, SellenorDBSelector sel)
		{
			long startTimestamp = Stopwatch.GetTimestamp();
			try
			{
				// Execute logs its own time as well, so a delete produces two timing entries.
				var tx = new Transaction(SerOptions);
				tx.AddDeleteSelector(schema, sel);
				return (Execute(tx));
			}
			finally
			{
				long ellapsedTicks = Stopwatch.GetTimestamp() - startTimestamp;
				var timeSpan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * ellapsedTicks));
				MethodTimeLogger.Log(typeof(EntityProcessorRemotingConfig).GetMethod(nameof(DeleteEntities)), (long)timeSpan.TotalMilliseconds);
			}
		}
		public bool Backup()
		{
			// Always throws, because backup isn't offered over this client.
			throw new ExceptionServerError("Cannot backup configuration via Remoting");
		}

		private TC.CfgManip_Response LoadResponse(string xmldata)
		{
			var ctx = DeserializeEntities(xmldata);

			ctx.LoadEntities(out SellenorDBCollection<TC.CfgManip_Response> coll);
			// A reply without a response object is a server error. With several, the first one is
			// used and a warning names its ID.
			if (coll.Count==0)
			{
				_logger.LogError("No response object given for request.");
				throw new ExceptionServerError(StatusDomain, "No response object given for request.");
			}

			TC.CfgManip_Response res = coll[0];
			if (coll.Count > 1)
			{
				_logger.LogWarning("Multiple response objects found. Using ID {UsedObjectID}.",
					res.ObjectID);
			}
			return res;
		}

		private SingleEntityProcessingResult ExtractSingleEntity(TC.CfgManip_Response resp)
		{
			// The first failed entity decides the result, even when others succeeded.
			if (resp.FailedEntities.Count>0)
			{
				var failed = resp.FailedEntities[0];
				return new SingleEntityProcessingResult
				{
					Status = failed.Status,
					Reason = failed.Reason,
					Report = resp.Report
				};
			}

			// An unsuccessful reply without failed entries becomes status 400 with the report
			// attached.
			if (!resp.Successful)
			{
				return new SingleEntityProcessingResult { Status = 400, Reason = "Request failed", Report = resp.Report };
			}

			// A successful reply must carry at least one entity. If it has none, the report is put
			// on the thrown error.
			if (resp.SuccessfulEntities.Count == 0)
			{
				_logger.LogError("No successful entity given in response.");
				throw new ExceptionServerError(StatusDomain, "No successful entity given in response.") { Details = resp.Report };
			}
			TC.SerSuccessfulEntity suc = resp.SuccessfulEntities[0];
			if (resp.SuccessfulEntities.Count > 1)
			{
				_logger.LogWarning("Multiple entities found in response. Showing data from object with ID {ShowingObjectID}.",
					suc.ObjectID);
			}

			return new SingleEntityProcessingResult
			{
				Entity = SellenorDBDatabaseXML.DeserializeSingleObject(_schemaSet, suc.XmlData, DeserOptions)
			};
		}

		private static string ParseFileLockException(FaultException exception)
		{
			// Example: for "... file 'cfg'. Locked by admin." the search finds the last leader and
			// skips its 13 characters. countTail leaves out the final character, so the user is
			// "admin".
			const string messageLeader = "'. Locked by ";
			int idxTail = exception.Message.LastIndexOf(messageLeader, StringComparison.InvariantCultureIgnoreCase) + messageLeader.Length;       
			int countTail = exception.Message.Length - idxTail - 1;
			string user = exception.Message.Substring(idxTail, countTail);
			return $"Configuration is locked by '{user}'.";
		}

		private static bool IsFileLockException(FaultException exception)
		{
			// A null exception throws, while a null message just means the fault is not a lock
			// fault.
			if(exception == null)
			{
				throw new ArgumentNullException(nameof(exception));
			}

			if(exception.Message == null)
			{
				return false;
			}

			const string fileLockMessage = "Could not acquire lock for file";
			// A case-insensitive substring test, so the lock text can appear anywhere in the
			// message.
			return exception.Message.IndexOf(fileLockMessage, StringComparison.InvariantCultureIgnoreCase) >= 0;
		}

		private MultipleEntityProcessingResult ExtractEntities(TC.CfgManip_Response resp)
		{
			var result = new MultipleEntityProcessingResult
			{
				Successful=resp.Successful,
				Report = resp.Report
			};
			// Failed entries are recorded by serialized object ID and by GeminiID.
			foreach (TC.SerFailedEntity failed in resp.FailedEntities)
			{
				result.FailedIds.Add(failed.SerializedObjectId);
				result.FailedIdentifiers.Add(failed.GeminiID);
			}

			foreach (TC.SerSuccessfulEntity suc in resp.SuccessfulEntities)
			{
				var entity = SellenorDBDatabaseXML.DeserializeSingleObject(_schemaSet, suc.XmlData, DeserOptions);
				result.SuccessEntities.Add(entity);
				// Keyed the way CreateEntityIdentifier builds keys, so a later entry with the same
				// key replaces an earlier one.
				result.SuccessIdentifiers[Transaction.CreateEntityIdentifier(suc)] = entity;
			}

			return result;
		}

		/// <summary>
		/// Each access builds new options: changed members only, dates not local and non-persistent
		/// members kept.
		/// </summary>
		private SellenorDBSerializerXML.Options SerOptions => new SellenorDBSerializerXML.Options {CryptEngine = _cryptEngine, DateAsLocal = false, ChangedOnly = true, IgnoreNonPersistant = false};
		public SellenorDBSerializerXML.Options SerializerOptions => SerOptions;

		/// <summary>
		/// Mirrors the serializer's date and non-persistent settings, so replies are read with the
		/// same rules.
		/// </summary>
		private SellenorDBDatabaseXML.DeserializationOptions DeserOptions => new SellenorDBDatabaseXML.DeserializationOptions {CryptEngine = _cryptEngine, DateAsLocal = false, IgnoreNonPersistant = false};
	}
}
