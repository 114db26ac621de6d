/*
 * Serves schema-driven entity reads, templates, creates, updates and deletes to a web client, with
 * every entity passed as a JSON string. Each method checks the schema name and resolves it in the
 * injected schema set, trying the class name and then the class key. Calls that touch stored data
 * open a config processor from the factory, keyed by the current user's username, and dispose it
 * when the call ends. Writes build entities from JSON through ImportFromJson and send them to the
 * processor's UpdateEntity or DeleteEntities. Processor failures become ExceptionNotFound,
 * ExceptionBadRequest or ExceptionStatusCode carrying the processor's report.
 */
using System;
using System.Collections.Generic;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.json;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Contracts;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Processing;
using Microsoft.Extensions.Logging;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.DataGui;

/// <summary>
/// Keeps no per-call state; the user is fetched from the current-user service inside each method
/// that needs one.
/// </summary>
public class DataGuiImpl : IDataGui
{
    private readonly ICurrentUserService _currentUserService;
    private readonly IConfigProcessorsFactory _processorsFactory;
    private readonly ILogger<DataGuiImpl> _logger;
    /// <summary>
    /// Schema registry used by every schema lookup; ListAllSchemata also imports its Schemata.
    /// </summary>
    private readonly SellenorRFLSchemaSet _schemaSet;

    public DataGuiImpl(ILogger<DataGuiImpl> logger, SellenorRFLSchemaSet schemaSet,
        IConfigProcessorsFactory processorsFactory, ICurrentUserService currentUserService)
    {
        _logger = logger;
        _schemaSet = schemaSet;
        _processorsFactory = processorsFactory;
        _currentUserService = currentUserService;
    }

    public IEnumerable<RFLSchema> ListAllSchemata()
    {
        // Imports every schema in the set through RFLSchema.Import; no user or processor is
        // involved, so the result does not depend on who calls.
        return RFLSchema.Import(_schemaSet.Schemata);
    }

    public List<string> ListAllEntitiesBySchema(string schemaname)
    {
        var user = _currentUserService.GetCurrentUser();
        // Runs the shared read helper with no filter of its own and serializes each result; no
        // matching rows gives an empty list rather than an exception.
        var col = GetEntitiesBySchemaAndSelector(user, schemaname, null);
        return ExportToStrings(col);
    }

    public string GetEntityBySchemaAndId(string schemaname, Int64 id)
    {
        var user = _currentUserService.GetCurrentUser();

        // The selector gets one node that compares the ID member with id, so an id of 42 matches
        // entities whose ID is 42.
        var sel = new SellenorDBSelector(true);
        sel.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, id));

            var col = GetEntitiesBySchemaAndSelector(user, schemaname, sel);

            // An empty result is turned into ExceptionNotFound so callers never receive a null or
            // empty JSON string for a missing ID.
            if (col.Count == 0)
            {
                throw new ExceptionNotFound("Object of schema '" + schemaname + "' with ID " + id +
                                            " was not found.");
            }
            // Several hits are tolerated: the count is logged as a warning and the first element
            // is serialized.
            if (1 < col.Count)
            {
                _logger.LogWarning("{EntitiesCount} objects found with ID {EntityId}. Using first.", col.Count, id);
            }

            return SellenorDBSerializerJSON.SerializeSingleObject(col[0]);
    }

    /// <summary>
    /// Returns the JSON of a freshly created, unsaved instance of the schema; no user or processor
    /// is involved.
    /// </summary>
    public string GetObjectTemplate(string schemaName)
    {
        if (string.IsNullOrWhiteSpace(schemaName))
        {
            throw new ExceptionBadRequest("Schema name was not set!");
        }

        SellenorRFLSchema schema;
        // The class name is tried first and the class key only if that fails; ExceptionNotFound is
        // thrown only when both lookups fail.
        if (!_schemaSet.FindSchemaByClassName(schemaName, out schema) &&
            !_schemaSet.FindSchemaByClassKey(schemaName, out schema))
        {
            _logger.LogInformation("Schema {SchemaName} was not found.", schemaName);
            throw new ExceptionNotFound("Schema " + schemaName + " was not found.");
        }

        // The cast requires the schema's instances to be SellenorDBEntity objects; any other type
        // throws InvalidCastException here.
        var entity = (SellenorDBEntity)schema.CreateInstance();
        var jsonDb = SellenorDBSerializerJSON.SerializeSingleObject(entity);
        return jsonDb;
    }

    /// <summary>
    /// Creation goes through the processor's UpdateEntity, the same call used by UpdateEntity, and
    /// the entity it returns is serialized back.
    /// </summary>
    public string CreateEntity(string schemaname, string jsonObjectAsString)
    {
        if (string.IsNullOrWhiteSpace(schemaname))
        {
            throw new ExceptionBadRequest("Schema name was not set!");
        }

        SellenorRFLSchema schema;
        if (!_schemaSet.FindSchemaByClassName(schemaname, out schema) &&
                !_schemaSet.FindSchemaByClassKey(schemaname, out schema))
            {
                _logger.LogInformation("Schema {Schemaname} was not found.", schemaname);
                throw new ExceptionNotFound("Schema " + schemaname + " was not found.");
            }

            var user = _currentUserService.GetCurrentUser();
            using (var configProcessor = _processorsFactory.GetConfigProcessor(user.Username))
            {
                // ImportFromJson repeats the name check and schema lookup that have just passed
                // for the same name, then parses the JSON body.
                var entity = ImportFromJson(schemaname, jsonObjectAsString);
                var result = configProcessor.UpdateEntity(entity);
                // A null Entity in the result means failure: Reason and Report are logged, and
                // Status and Reason are passed to ExceptionStatusCode with Report as Details.
                if(result.Entity is null) {
                    _logger.LogInformation(result.Reason); 
                    _logger.LogInformation(result.Report);
                    throw new ExceptionStatusCode(result.Status, result.Reason) { Details = result.Report };
                }
                return SellenorDBSerializerJSON.SerializeSingleObject(result.Entity);
            }
    }

    public string UpdateEntity(string schemaname, long id, string jsonObjectAsString)
    {
        if (string.IsNullOrWhiteSpace(schemaname))
        {
            throw new ExceptionBadRequest("Schema name was not set!");
        }

        SellenorRFLSchema schema;
        if (!_schemaSet.FindSchemaByClassName(schemaname, out schema) &&
                !_schemaSet.FindSchemaByClassKey(schemaname, out schema))
            {
                _logger.LogInformation("Schema {Schemaname} was not found.", schemaname);
                throw new ExceptionNotFound("Schema " + schemaname + " was not found.");
            }

            var user = _currentUserService.GetCurrentUser();
            using (var configProcessor = _processorsFactory.GetConfigProcessor(user.Username))
            {
                // The stored entity is loaded before the JSON is parsed, so a missing ID fails
                // with ExceptionNotFound even when the body is invalid.
                var entity = configProcessor.GetEntityByID(schema, id, null);
                if(entity is null) {
                    throw new ExceptionNotFound($"Entity with ID {id} of schema '{schema.ClassName}' was not found");
                }
                var newEntity = ImportFromJson(schemaname, jsonObjectAsString);
                // Sets the parsed entity's ID member to the id argument, so it carries the
                // addressed ID whatever ID the JSON held.
                SellenorDBEntity.MemberSchema.ID.SetData(newEntity, id);
                // Only the members listed in the parsed entity's ChangedElements take part in the
                // copy, and the loaded entity is the one saved next.
                SellenorReflection.CopyData(entity, newEntity, newEntity.ChangedElements);
                
                var result = configProcessor.UpdateEntity(entity);
                if(result.Entity is null) {
                    _logger.LogInformation(result.Reason); 
                    _logger.LogInformation(result.Report);
                    throw new ExceptionStatusCode(result.Status, result.Reason) { Details = result.Report };
                }
                return SellenorDBSerializerJSON.SerializeSingleObject(result.Entity);
            }
    }

    public string DeleteEntity(string schemaname, long id)
    {
        if (string.IsNullOrWhiteSpace(schemaname))
        {
            throw new ExceptionBadRequest("Schema name was not set!");
        }

        SellenorRFLSchema schema;
        if (!_schemaSet.FindSchemaByClassName(schemaname, out schema) &&
                !_schemaSet.FindSchemaByClassKey(schemaname, out schema))
            {
                _logger.LogInformation("Schema {Schemaname} was not found.", schemaname);
                throw new ExceptionNotFound("Schema " + schemaname + " was not found.");
            }

            var user = _currentUserService.GetCurrentUser();
            using (var configProcessor = _processorsFactory.GetConfigProcessor(user.Username))
            {
                // A one-element list goes through the same OR selector that the bulk delete uses.
                var ids = new List<Int64>() { id };
                var result = configProcessor.DeleteEntities(schema, CreateSelector(ids));
                // Any failed ID throws ExceptionBadRequest with the processor report; with one ID
                // requested, the first failed entry is that ID.
                if (result.FailedIds != null && result.FailedIds.Count != 0)
                {
                    throw new ExceptionBadRequest($"Deleting entity {result.FailedIds[0]} failed.") { Details = result.Report };
                }

                // An ID that matches nothing leaves SuccessEntities empty and is reported as not found.
                if (result.SuccessEntities == null || result.SuccessEntities.Count == 0)
                {
                    throw new ExceptionNotFound($"Entity with ID {id} of schema '{schema.ClassName}' was not found");
                }
                // The response is the JSON of the first success entity, the one that was removed.
                return SellenorDBSerializerJSON.SerializeSingleObject(result.SuccessEntities[0]);
            }
    }

    /// <summary>
    /// Bulk form: failures do not throw but are returned in the result, and empty success or
    /// failure lists become null.
    /// </summary>
    public TCProcessingResult DeleteEntitiesBySchema(string schemaname, IEnumerable<long> ids)
    {
        if (string.IsNullOrWhiteSpace(schemaname))
        {
            throw new ExceptionBadRequest("Schema name was not set!");
        }

        SellenorRFLSchema schema;
        if (!_schemaSet.FindSchemaByClassName(schemaname, out schema) &&
                !_schemaSet.FindSchemaByClassKey(schemaname, out schema))
            {
                _logger.LogInformation("Schema {Schemaname} was not found.", schemaname);
                throw new ExceptionNotFound("Schema " + schemaname + " was not found.");
            }

            var user = _currentUserService.GetCurrentUser();
            using (var configProcessor = _processorsFactory.GetConfigProcessor(user.Username))
            {
                // An empty ids sequence yields an OR selector with no nodes; what that matches is
                // decided by the processor.
                var result = configProcessor.DeleteEntities(schema, CreateSelector(ids));
                var successEntities = ExportToStrings(result.SuccessEntities);
                // For example, three ids of which two are deleted and one fails give two JSON
                // strings, a one-element FailedIds list and the report.
                return new TCProcessingResult
                {
                    SuccessEntities = (successEntities.Count > 0) ? successEntities : null,
                    FailedIds = (result.FailedIds.Count > 0) ? result.FailedIds : null,
                    Report = result.Report
                };
            }
    }

    /// <summary>
    /// Serializes each entity on its own, in collection order; an empty collection gives an empty
    /// list.
    /// </summary>
    private List<string> ExportToStrings(SellenorDBEntityCollection col)
    {
        var result = new List<string>();
        foreach (SellenorDBEntity ge in col)
        {
            var jsonDevice = SellenorDBSerializerJSON.SerializeSingleObject(ge);
            result.Add(jsonDevice);
        }
        return result;
    }

    /// <summary>
    /// Repeats the name check and two-step schema lookup so it can be called alone, then has
    /// JsonEntity build an entity of that schema from the JSON text.
    /// </summary>
    private SellenorDBEntity ImportFromJson(string schemaname, string jsonObjectAsString)
    {
        if (string.IsNullOrWhiteSpace(schemaname))
        {
            throw new ExceptionBadRequest("Schema name was not set!");
        }

        SellenorRFLSchema schema;
        if (!_schemaSet.FindSchemaByClassName(schemaname, out schema) &&
            !_schemaSet.FindSchemaByClassKey(schemaname, out schema))
            {
                _logger.LogInformation("Schema {Schemaname} was not found.", schemaname);
                throw new ExceptionNotFound("Schema " + schemaname + " was not found.");
            }

            return JsonEntity.CreateEntity(schema, jsonObjectAsString);
    }

    private SellenorDBEntityCollection GetEntitiesBySchemaAndSelector(User user, string schemaName, SellenorDBSelector sel)
    {
        if (string.IsNullOrWhiteSpace(schemaName))
        {
            throw new ExceptionBadRequest("Schema name was not set!");
        }

        SellenorRFLSchema schemaByName;
        // Only the class name is tried here, not the class key, so a name that the write methods
        // accept by key fails here with ExceptionNotFound.
        if (!_schemaSet.FindSchemaByClassName(schemaName, out schemaByName))
        {
            throw new ExceptionNotFound("Schema '" + schemaName + "' was not found!");
        }

        // A null selector is replaced with a new SellenorDBSelector(true), the same form
        // GetEntityBySchemaAndId starts from.
        sel = sel ?? new SellenorDBSelector(true);
        // The processor is disposed when the block ends, after GetEntities has returned the
        // collection.
        using (var processor = _processorsFactory.GetConfigProcessor(user.Username))
        {
            var list = processor.GetEntities(schemaByName, sel, null);
            return list;
        }
    }

    /// <summary>
    /// Builds an OR-bound selector with one ID node per id, so ids 3, 5 and 8 match an entity whose
    /// ID is any of them; a repeated id adds a repeated node.
    /// </summary>
    private static SellenorDBSelector CreateSelector(IEnumerable<long> ids)
    {
        var sel = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
        foreach (var id in ids)
        {
            sel.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, id));
        }
        return sel;
    }
}
