/*
 * Serves create, read, update and delete requests for AccessRight entities, which grant or deny a
 * user, group or role access to an object named by a Gemini ID. It also answers whether a schema
 * element allows access. Each write opens a locking security context for the current user and
 * checks the caller's permission through the permission schema mapped to the AccessRight schema.
 * It then exports the incoming DTO into the database entity, with a callback that enforces the
 * single-accessor and no-expansion rules, saves, and only after that records a changelog entry.
 * Reads use read-only contexts and convert entities to DTOs through Fill or PocoEntity.Import. The
 * schema set built in the constructor is shared by the lookups in GetPermission and
 * CheckAccessRightExpansion, while GetAccessRightSchema and CheckPermissionByTargetGeminiId build
 * their own narrower sets on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Reflection;
using System.Threading.Tasks;
using MelvoRa.Gemini;
using MelvoRa.Gemini.ObjectAccess;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Authentication.PermissionFilters;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using MelvoRa.Msx.Frontend.Webclient.Roles;
namespace MelvoRa.Msx.Frontend.Webclient.AccessRights
{
    /// <summary>
    /// Code related to "Access Rights"
    /// </summary>
    public class AccessRightsService : IAccessRightsService
    {
        /// <summary>
        /// All known Geminisophy objects of the remote partner
        /// </summary>
        private readonly SellenorRFLSchemaSet _schemaSet;
        /// <summary>
        /// Shall be set before crud persistence happens.
        /// </summary>
        private readonly IChangeLogService _changeLogService;
        /// <summary>
        /// Determines schemas and elements based on Gemini ID
        /// </summary>
        private readonly ISchemaChecker _schemaChecker;
        /// <summary>
        /// Checks access to Geminisophy objects.
        /// </summary>
        private readonly IControllerServicesAccessChecker _accessChecker;
        /// <summary>
        /// Interface for accesselements needed here
        /// </summary>
        private readonly IAccessService _accessService;
        /// <summary>
        /// Supplies the user's roles in GetPermission, where they are combined into one Permission
        /// for a schema.
        /// </summary>
        private readonly IRolesManagerInternal _rolesManager;
        /// <summary>
        /// Used only in GetPermission, where the filter for the current user checks the permission
        /// schema before any roles are combined.
        /// </summary>
        private readonly ITenantPermissionFilterFactory _tenantPermissionFilterFactory;
        /// <summary>
        /// Hands out the security contexts: KeepLock contexts for create, update and delete, which
        /// end with Save, and ReadOnly contexts for the two lookups.
        /// </summary>
        private readonly ISecurityContextManager _securityContextManager;
        private readonly ICurrentUserService _currentUserService;
        /// <summary>
        /// Maps object schemas and AccessRight schemas to their permission schemas, and supplies
        /// the extra permissions for accounts without an email address.
        /// </summary>
        private readonly IPermissionsService _permissionsService;

        /// <summary>
        /// Sets up the instance with the schemas of TC, ObjAccess, Clerk and TNT.
        /// That means, these concepts are known in the instance.
        /// </summary>
        public AccessRightsService(IPermissionsService permissionsService,
            ICurrentUserService currentUserService,
            IChangeLogService changeLogService,
            ISchemaChecker schemaChecker,
            IControllerServicesAccessChecker accessChecker,
            IAccessService accessService,
            IRolesManagerInternal rolesManager,
            ITenantPermissionFilterFactory tenantPermissionFilterFactory,
            ISecurityContextManager securityContextManager)
        {
            // The injected services are only stored here; they are first used by the request
            // methods.
            _permissionsService = permissionsService;
            _currentUserService = currentUserService;
            _changeLogService = changeLogService;
            _schemaChecker = schemaChecker;
            _accessChecker = accessChecker;
            _accessService = accessService;
            _rolesManager = rolesManager;
            _tenantPermissionFilterFactory = tenantPermissionFilterFactory;
            _securityContextManager = securityContextManager;

            // Builds the instance-wide schema set. A Gemini ID can be resolved by GetPermission
            // and CheckAccessRightExpansion only if its schema is registered below.
            _schemaSet = SellenorRFLSchemaSet.Create();
            TC.Root.RegisterSchema(_schemaSet);
            ObjAccess.Root.RegisterSchema(_schemaSet);
            Clerk.Root.RegisterSchema(_schemaSet);
            TNT.Root.RegisterSchema(_schemaSet);
            // The base entity class schema is registered as well, so IDs that resolve to it are
            // found too.
            _schemaSet.RegisterSchema(SellenorDBEntity.ClassSchema);
        }

        #region IAccessRightsService
        /// <inheritdoc />
        public Task<ObjAccess.Poco.AccessRight> GetDefaultAccessRightAsync(string schemaName)
        {
            // Resolves the schema from its name; the null second argument means no element is
            // requested.
            _schemaChecker.CheckSchema(schemaName, null, out SellenorRFLSchema schema);

            // Builds an AccessRight for the resolved schema through NoAccess, which serves as the
            // template a client starts from.
            ObjAccess.AccessRight dtoDb = AccessRightServices.NoAccess(schema);

            // copy database entity to memory context
            dtoDb = MelvoRa.Gemini.ObjectAccess.Services.CreateMemoryContext().CopyToContext(dtoDb);

            // return DTO
            ObjAccess.Poco.AccessRight accessRight = new ObjAccess.Poco.AccessRight();
            // Fill copies the in-memory entity into the DTO. The entity was moved to a memory
            // context first, so the DTO is built from that copy and not from the database-bound
            // entity.
            accessRight.Fill(dtoDb, false);
            return Task.FromResult(accessRight);
        }

        /// <inheritdoc />
        public Task<ObjAccess.Poco.AccessRight> CreateAccessRightAsync(string schemaName, ObjAccess.Poco.AccessRight accessRight)
        {
            // Rejects the request before any context is opened or lock taken: an AccessRight
            // without a target ID cannot be matched to an object or permission schema.
            if (string.IsNullOrWhiteSpace(accessRight.GeminiIdentifier))
            {
                throw new ExceptionBadRequest("Target Gemini ID not given for AccessRight");
            }

            // Filled by CheckAccessRightByGeminiId and captured by the export callback, which
            // compares it with the exported entity.
            ObjAccess.AccessRight before;
            User? user = _currentUserService.GetCurrentUser();
            // The KeepLock context holds its lock for the whole create, and disposing it at the
            // end of the using block releases the context even when a check throws.
            using (ISecurityContext sc = _securityContextManager.GetSecurityContextKeepLock(user))
            {
                // create & initialize new object
                ObjAccess.AccessRight accessrightDb = MelvoRa.Gemini.ObjectAccess.Services.CreateEntityBySchema<ObjAccess.AccessRight>(sc.Context, schemaName, sc.NoIdOnObjectAccess());
                // The changelog object wraps the new entity with change type Create. It is
                // attached to the DTO before export so the export can record into it.
                ChangeLogObject4Access changeLog = new ChangeLogObject4Access(accessrightDb, ObjAccess.Root.ChangeType.Create);

                // connect changelog data collection with the poco creation
                accessRight.ChangeLogData = changeLog;

                // The user is only allowed to create an access right object if
                // he has write access rights to the type of schema he wants to change
                // the accesses for. The check must be performed based on the AccessRight schema
                // and not based on the access right element.
                CheckPermissionByAccessRightSchema(accessrightDb.Schema, ObjAccess.PermissionConfiguration.MemberSchema.ChangeAccess);

                // Retrieve all other AccessRight(s) for the entity in question
                CheckAccessRightByGeminiId(accessRight.GeminiIdentifier, out before);

                // Copies the DTO values into the new entity. The AfterReferencedObjects callback
                // gets the exported entity, so the accessor and expansion rules in BeforeUpdate
                // check the new values before anything is saved; an exception there stops the
                // save.
                accessRight.ExportToGeminiObject(accessrightDb, new MelvoRa.Gemini.Poco.Services.ExportParameters<ObjAccess.AccessRight>
                {
                    AfterReferencedObjects = after =>
                    {
                        BeforeUpdate(before, after);
                    }
                });

                // commit & save changes to database
                sc.Save();

                // Runs only after Save returns, so a failed save or a rejected check never adds a
                // changelog entry.
                _changeLogService.AddChangeLog(changeLog);

                // return accessright
                ObjAccess.Poco.AccessRight result = new ObjAccess.Poco.AccessRight();
                // The returned DTO is filled from the saved entity, so it carries the values the
                // database holds after Save, not just the request's values.
                result.Fill(accessrightDb, false);
                return Task.FromResult(result);
            }
        }

        /// <inheritdoc />
        public Task<ObjAccess.Poco.AccessRight> UpdateAccessRightAsync(long id, ObjAccess.Poco.AccessRight accessRight)
        {
            // Captured by the export callback below, in the same way as in CreateAccessRightAsync.
            ObjAccess.AccessRight before;
            User? user = _currentUserService.GetCurrentUser();
            using (ISecurityContext sc = _securityContextManager.GetSecurityContextKeepLock(user))
            {
                // search for existing database entitty
                sc.Context.LoadEntityByID(out ObjAccess.AccessRight accessrightDb, id);

                // not found?
                if (accessrightDb == null)
                {
                    // A missing ID ends the request with not-found before any permission check or
                    // change is made.
                    throw new ExceptionNotFound($"AccessRight with ID {id} was not found.");
                }

                // Created with change type Update and attached to the DTO before export, which
                // records changes into it.
                ChangeLogObject4Access changeLog = new ChangeLogObject4Access(accessrightDb, ObjAccess.Root.ChangeType.Update);

                // connect changelog data collection with the poco creation
                accessRight.ChangeLogData = changeLog;

                // do not update modified attribute again if nothing has changed
                accessrightDb.ChangeOnlyIfValueChanged = true;

                // The user is only allowed to update an access right object if
                // he has write access rights to the type of schema he wants to change
                // the accesses for. The check must be performed based on the Gemini ID of
                // the trageted object to be changed (through the Gemini ID of the access right object).
                CheckPermissionByGeminiId(accessrightDb.GeminiID, ObjAccess.PermissionConfiguration.MemberSchema.ChangeAccess);

                // Retrieve all other AccessRight(s) for the entity in question
                CheckAccessRightByGeminiId(accessrightDb.GeminiIdentifier, out before);

                // Same export-with-callback step as in create: BeforeUpdate compares the stored
                // state with the incoming values and can stop the update with an exception before
                // Save.
                accessRight.ExportToGeminiObject(accessrightDb, new MelvoRa.Gemini.Poco.Services.ExportParameters<ObjAccess.AccessRight>
                {
                    AfterReferencedObjects = after =>
                    {
                        BeforeUpdate(before, after);
                    }
                });

                // commit & save changes to database
                sc.Save();

                // Logged after Save, so only committed updates reach the changelog.
                _changeLogService.AddChangeLog(changeLog);

                ObjAccess.Poco.AccessRight result = new ObjAccess.Poco.AccessRight();
                result.Fill(accessrightDb, false);
                return Task.FromResult(result);
            }
        }

        /// <inheritdoc />
        public Task<IEnumerable<ObjAccess.Poco.AccessRight>> GetAccessRightsByGeminiIdAsync(string geminiId)
        {
            // Rejects null, empty and whitespace-only IDs before any permission or database work
            // is done.
            if (string.IsNullOrWhiteSpace(geminiId))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(geminiId));
            }

            // The permission check comes first, so a caller without view access gets an exception
            // and no query is run.
            CheckPermissionByTargetGeminiId(geminiId);
            SellenorDBSelector selector = new SellenorDBSelector(true);
            // The selector matches AccessRights whose GeminiIdentifier equals the given ID
            // exactly, so all rights attached to that one object are returned. None at all gives
            // an empty sequence.
            selector.AddNode(SellenorDBFilter.F(ObjAccess.AccessRight.MemberSchema.GeminiIdentifier, geminiId));
            SellenorDBCollection<ObjAccess.AccessRight> allObjAccessRights;
            User? user = _currentUserService.GetCurrentUser();
            // A read-only context is enough here because nothing is changed or saved.
            using (ISecurityContext sc = _securityContextManager.GetSecurityContextReadOnly(user))
            {
                // search for all matching database entries
                sc.LoadAccessRights(out allObjAccessRights, selector);
            }
            // convert to DTO
            return Task.FromResult<IEnumerable<ObjAccess.Poco.AccessRight>>(PocoEntity.Import<ObjAccess.Poco.AccessRight, ObjAccess.AccessRight>(allObjAccessRights).Entities);
        }

        /// <inheritdoc />
        public Task<ObjAccess.Poco.AccessRight> GetAccessRightAsync(long id)
        {
            // search for existing database entitty
            ObjAccess.AccessRight dto;
            // The entity is loaded in a read-only context. The checks and the DTO conversion below
            // run after that context has been disposed.
            User? user = _currentUserService.GetCurrentUser();
            using (ISecurityContext sc = _securityContextManager.GetSecurityContextReadOnly(user))
            {
                sc.Context.LoadEntityByID(out dto, id);
            }

            // not found?
            if (dto == null)
            {
                // Not-found is raised before the permission check.
                throw new ExceptionNotFound($"Could not find AccessRight with ID {id}.");
            }

            // The user is only allowed to get an access right object if
            // he has access view access rights to the type of schema he wants to view
            // the accesses for. The check must based on the Access Rights schema.
            CheckPermissionByAccessRightSchema(dto.Schema, ObjAccess.PermissionConfiguration.MemberSchema.ViewAccess);

            // return object
            ObjAccess.Poco.AccessRight accessRight = new ObjAccess.Poco.AccessRight();
            // The DTO is filled from the loaded entity in the same way as in the other read and
            // write methods.
            accessRight.Fill(dto, false);
            return Task.FromResult(accessRight);
        }

        /// <inheritdoc />
        public Task DeleteAccessRight(long id)
        {
            // Deleting uses a KeepLock context like create and update, because it ends with Save.
            User? user = _currentUserService.GetCurrentUser();
            using (ISecurityContext sc = _securityContextManager.GetSecurityContextKeepLock(user))
            {
                // Kept in a local because the context is used both to load and to delete the
                // entity.
                SellenorDBContext context = sc.Context;
                // search for existing database entitty
                context.LoadEntityByID(out ObjAccess.AccessRight accessrightDb, id);

                // not found?
                if (accessrightDb == null)
                {
                    // A missing ID ends the request before any change or changelog entry is made.
                    throw new ExceptionNotFound($"AccessRight with ID {id} was not found.");
                }

                // change lo entry
                ChangeLogObject4Access changeLog = new ChangeLogObject4Access(accessrightDb, ObjAccess.Root.ChangeType.Delete);

                // The user is only allowed to delete an access right object (enum DELETE)
                // he has delete access rights to the type of schema he wants to change
                // the accesses for.
                CheckPermissionByGeminiId(accessrightDb.GeminiID, ObjAccess.PermissionConfiguration.MemberSchema.ChangeAccess);

                // Retrieve all other AccessRight(s) for the entity in question
                CheckAccessRightByGeminiId(accessrightDb.GeminiIdentifier, out ObjAccess.AccessRight before);

                // delete
                context.DeleteEntity(accessrightDb);

                // Determine whether the new AccessRight would increase/expand access or not.
                CheckAccessRightExpansion(before);

                // update database
                sc.Save();

                // Runs only after Save has succeeded.
                _changeLogService.AddChangeLog(changeLog);
            }
            // The work is synchronous; the completed task only fits the async interface.
            return Task.CompletedTask;
        }

        /// <inheritdoc />
        public bool IsAccessAllowedBySchemaElement(string geminiid, SellenorRFLSchema schema, SellenorRFLSchemaElement schemaElement)
        {
            // Be default allow access
            bool retval;
            // The elapsed time is logged in the finally block, so it is recorded on every return
            // and also when CheckAccess or GetData throws.
            long startedTS = Stopwatch.GetTimestamp();
            try
            {
                // With no schema element to evaluate there is nothing that could deny access, so
                // the result is true.
                if (schemaElement == null)
                {
                    retval = true;
                }
                else if (!_accessChecker.CheckAccess(geminiid, schema, out ObjAccess.AccessRight? accessRight))
                {
                    // Not found
                    retval = false;
                }
                else if (accessRight == null)
                {
                    // CheckAccess succeeded but returned no AccessRight: no rule applies to this
                    // ID, and the default is to allow.
                    retval = true;
                }
                else
                {
                    // get access through schema element
                    schemaElement.GetData(accessRight, out ObjAccess.Root.Access access);
                    // Only Allowed grants access. None and Denied both give false; for example, an
                    // element that is set to None is not read as permission.
                    retval = access == ObjAccess.Root.Access.Allowed;
                }
            } finally
            {
                long endedTS = Stopwatch.GetTimestamp();
                long usedTS = endedTS - startedTS;
                // Stopwatch timestamp units are turned into TimeSpan ticks by multiplying with the
                // TimestampToTicks factor, then cast to long.
                TimeSpan ts = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * usedTS));

                // The method is found by reflection using its exact parameter types, which tell it
                // apart from the async variant. The cast of TotalMilliseconds to long truncates,
                // so 2.9 ms is logged as 2.
                MethodTimeLogger.Log(typeof(AccessRightsService).GetMethod(nameof(IsAccessAllowedBySchemaElement), new Type[] { typeof(string), typeof(SellenorRFLSchema), typeof(SellenorRFLSchemaElement) })!, (long)ts.TotalMilliseconds);
            }
            return retval;
        }

        /// <inheritdoc />
        public Task<bool> IsAccessAllowedBySchemaElementAsync(string geminiid, SellenorRFLSchema schema, SellenorRFLSchemaElement schemaElement)
        {
            // Runs the synchronous check and wraps its result; the timing log is therefore written
            // inside the synchronous call.
            return Task.FromResult(IsAccessAllowedBySchemaElement(geminiid, schema, schemaElement));
        }
        #endregion

        /// <summary>
        /// Only one accessor is allowed and the assigned accessor may not be changed.
        /// Additionaly, the access right may not decrease the access of the user (de-escalation).
        /// </summary>
        /// <param name="before"></param>
        /// <param name="after"></param>
        private void BeforeUpdate(ObjAccess.AccessRight? before, ObjAccess.AccessRight after)
        {
            // Each pair of accessors is tested, so any two of user, group and role set together is
            // rejected. One accessor, or none at all, passes this check.
            if (after.AccessorGroup != null && after.AccessorRole != null ||
                after.AccessorUser != null && after.AccessorRole != null ||
                after.AccessorGroup != null && after.AccessorUser != null)
            {
                throw new ExceptionBadRequest("Multiple accessors for AccessRight are not allowed");
            }

            // With an existing right, each accessor must stay the same. Moving a right from one
            // user, group or role to another is rejected, and so is adding or removing one.
            if (before != null)
            {
                if (before.AccessorUser != after.AccessorUser)
                {
                    throw new ExceptionBadRequest("Changing assigned user for AccessRight is not allowed");
                }
                if (before.AccessorGroup != after.AccessorGroup)
                {
                    throw new ExceptionBadRequest("Changing assigned group for AccessRight is not allowed");
                }
                if (before.AccessorRole != after.AccessorRole)
                {
                    throw new ExceptionBadRequest("Changing assigned role for AccessRight is not allowed");
                }
            }

            // own security check
            CheckAccessRightExpansion(before, after);
        }

        /// <summary>
        /// Checks whether the user has sufficient rights to
        /// view the access rights of the target schema
        /// </summary>
        /// <param name="geminiId"></param>
        /// <exception cref="ExceptionForbidden"></exception>
        /// <exception cref="ExceptionNotFound"></exception>
        private void CheckPermissionByTargetGeminiId(string geminiId)
        {
            // A fresh set is built on each call and holds no ObjAccess schemas. An ID that
            // resolves only to an AccessRight schema is therefore not found here and raises
            // not-found.
            SellenorRFLSchemaSet schemaSet = SellenorRFLSchemaSet.Create();
            TC.Root.RegisterSchema(schemaSet);
            Clerk.Root.RegisterSchema(schemaSet);
            TNT.Root.RegisterSchema(schemaSet);
            schemaSet.RegisterSchema(SellenorDBEntity.ClassSchema);

            // The found schema is the target object's schema; its permission schema, not the
            // AccessRight's, decides view access.
            if (!schemaSet.FindSchemaByGeminiId(geminiId, out SellenorRFLSchema? schema, out _))
            {
                throw new ExceptionNotFound($"Schema not found for Gemini ID '{geminiId}'");
            }

            // A schema without a permission schema is reported as not found, not as forbidden.
            if (!_permissionsService.GetPermissionSchema(schema!, out SellenorRFLSchema? permSchema))
            {
                throw new ExceptionNotFound($"Permission schema not found for schema '{schema!.ClassName}'");
            }

            // Check access
            User? user = _currentUserService.GetCurrentUser();
            // Needs ViewAccess on the permission schema. Any result other than Allowed, including
            // None, is forbidden.
            ObjAccess.Root.Access access = _accessService.GetAccessByPermissionSchema(user!, permSchema!, ObjAccess.PermissionConfiguration.MemberSchema.ViewAccess, out _);
            if (ObjAccess.Root.Access.Allowed != access)
            {
                throw new ExceptionForbidden($"Not allowed to see access rights for schema '{schema.ClassName}'");
            }
        }

        /// <summary>
        /// Checks whether the user has sufficient rights to
        /// Create, Update or Delete the target schema
        /// </summary>
        /// <param name="geminiId"></param>
        /// <param name="se"></param>
        /// <exception cref="ExceptionForbidden"></exception>
        /// <exception cref="ExceptionNotFound"></exception>
        private void CheckPermissionByGeminiId(string geminiId, SellenorRFLSchemaElement se)
        {
            // Resolves the AccessRight schema from the right's own ID, then applies the same check
            // as for a known schema.
            SellenorRFLSchema schema = GetAccessRightSchema(geminiId);
            CheckPermissionByAccessRightSchema(schema, se);
        }

        /// <summary>
        /// Checks whether the user has sufficient rights to
        /// Create, Update or Delete the target schema
        /// </summary>
        /// <param name="schema"></param>
        /// <param name="se"></param>
        /// <exception cref="ExceptionForbidden"></exception>
        /// <exception cref="ExceptionNotFound"></exception>
        private void CheckPermissionByAccessRightSchema(SellenorRFLSchema schema, SellenorRFLSchemaElement se)
        {
            // Maps the AccessRight schema to the permission schema of the objects it governs. If
            // there is no mapping, the result is not-found, not forbidden.
            if (!_permissionsService.GetPermissionSchemaByAccessRight(schema, out SellenorRFLSchema? permSchema))
            {
                throw new ExceptionNotFound($"Permission schema not found for AccessRight schema '{schema.ClassName}'");
            }

            User? user = _currentUserService.GetCurrentUser();
            // Check access
            ObjAccess.Root.Access access = _accessService.GetAccessByPermissionSchema(user!, permSchema!, se, out _);
            // Only Allowed passes; None and Denied both lead to the forbidden exception.
            if (ObjAccess.Root.Access.Allowed != access)
            {
                throw new ExceptionForbidden($"Not allowed to change access rights of schema '{schema.ClassName}'");
            }
        }

        /// <summary>
        /// Determines whether AccessRight objects already exist for provided Gemini ID.
        /// In case an AccessRight object already exists and another AccessRight is created,
        /// the new AccessRight object must not be "more restrictive".
        /// </summary>
        /// <param name="targetGeminiId"></param>
        /// <param name="ar"></param>
        private void CheckAccessRightByGeminiId(string targetGeminiId, out ObjAccess.AccessRight? ar)
        {
            // GetPermission throws not-found for an unknown schema or a missing permission schema,
            // which aborts the surrounding write before any export.
            GetPermission(targetGeminiId, out ObjAccess.Permission permission);

            // Reads the SeeAll value from the combined permission into a local.
            ObjAccess.PermissionConfiguration.MemberSchema.SeeAll.GetData(permission, out ObjAccess.Root.Access access);
            ar = null;
        }

        /// <summary>
        /// Retrieves Permission for user for specific schema.
        /// </summary>
        /// <param name="geminiid"></param>
        /// <param name="permission"></param>
        private void GetPermission(string geminiid, out ObjAccess.Permission permission)
        {
            // Resolved against the constructor's schema set, which includes the ObjAccess schemas
            // as well as the others.
            if (!_schemaSet.FindSchemaByGeminiId(geminiid, out SellenorRFLSchema? schema, out _))
            {
                throw new ExceptionNotFound($"No schema found for Gemini ID {geminiid}!");
            }

            if (!_permissionsService.GetPermissionSchema(schema!, out SellenorRFLSchema? permSchema))
            {
                throw new ExceptionNotFound($"No permission schema found for Gemini ID {geminiid}!");
            }

            // The permission schema passes through the current user's tenant permission filter
            // before any roles are combined.
            _tenantPermissionFilterFactory.CreateForCurrentUser().CheckPermission(permSchema!);

            User? user = _currentUserService.GetCurrentUser();
            // Determine all applicable permissions of the user for the schema in question based on its roles.
            ICollection<ObjAccess.Role> roles = _rolesManager.GetForUser(user!);
            // Folds the permissions of all the user's roles into one Permission for this
            // permission schema only.
            ObjAccess.Permission retval = PermissionServices.CombineSchemaOnly(roles, permSchema!);
            // Accounts without an email address get the extra no-email permission for the same
            // schema merged in. If no such entry exists, the role-based result is kept as it is.
            if (string.IsNullOrEmpty(user!.Email))
            {
                // read roles/permissions for account w/o email address
                ObjAccess.Permission? noEmailPermission = _permissionsService.GetNoEmailPermissions().Find(ent => ent.Schema == retval.Schema);
                if (noEmailPermission != null)
                {
                    // Combine may return several permissions; the one for the same schema is
                    // selected as the result.
                    retval = PermissionServices.Combine(new[] { noEmailPermission, retval }).First(p => p.Schema == retval.Schema);
                }
            }

            permission = retval;
        }

        /// <summary>
        /// Determine whether the user has sufficient rights to create an AccessRight object
        /// in the context of AccessRight.
        /// </summary>
        /// <param name="before"></param>
        private void CheckAccessRightExpansion(ObjAccess.AccessRight before)
        {
            // Timing is taken in a finally block as in IsAccessAllowedBySchemaElement, so the
            // early return for a null argument is logged too.
            long startedTS = Stopwatch.GetTimestamp();
            try
            {
                // With no previous AccessRight there is no stored state to compare with, so the
                // method returns at once.
                if (before == null)
                {
                    return;
                }

                // The target ID is resolved through the constructor's schema set, and CheckAccess
                // then uses that schema.
                if (!_schemaSet.FindSchemaByGeminiId(before.GeminiIdentifier, out SellenorRFLSchema? schema, out _))
                {
                    throw new ExceptionNotFound($"No schema found for Gemini ID {before.GeminiIdentifier}!");
                }

                // The AccessRight that CheckAccess reports now becomes the after side of the
                // comparison. The bool result is ignored, and a null after ends the comparison in
                // the overload below.
                _accessChecker.CheckAccess(before.GeminiIdentifier, schema!, out ObjAccess.AccessRight? after);

                CheckAccessRightExpansion(before, after);
            } finally
            {
                long endedTS = Stopwatch.GetTimestamp();
                long usedTS = endedTS - startedTS;
                TimeSpan ts = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * usedTS));

                // The private overload is found by reflection with NonPublic and Instance flags
                // and its single parameter type, which tells it apart from the two-argument
                // overload.
                MethodTimeLogger.Log(typeof(AccessRightsService).GetMethod(nameof(CheckAccessRightExpansion), BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(ObjAccess.AccessRight) }, null)!, (long)ts.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Determine whether the user has sufficient rights to create an AccessRight object
        /// in the context of AccessRight.
        /// </summary>
        /// <param name="before"></param>
        /// <param name="after"></param>
        private void CheckAccessRightExpansion(ObjAccess.AccessRight? before, ObjAccess.AccessRight? after)
        {
            // no further checks in case nothing already exsits or the user wants to create a new one.
            if (before == null || after == null)
            {
                // If either side is null, no stored access is being narrowed, so the check passes
                // without comparing elements.
                return;
            }

            // Compares every access element of the previous right's schema, one at a time.
            foreach (SellenorRFLSchemaElement? se in AccessRightServices.GetAccessElements(before.Schema))
            {
                // Determine current access
                se!.GetData(before, out ObjAccess.Root.Access current);

                // Elements that are None in the previous right are not restricted, so they can be
                // set to anything.
                if (ObjAccess.Root.Access.None != current)
                {
                    // Current access has been determined so the user must not be able
                    // to decrease the access (Denied/Allowed > None)

                    // Determine new/changed desired access
                    se.GetData(after, out ObjAccess.Root.Access newAccess);

                    // Denied is similar to None, but - in contrast to None - it
                    // means that a deny rule "overflows" to all objects below.
                    // Exported mid-level objects would be affected.
                    if (ObjAccess.Root.Access.Denied == current)
                    {
                        // A Denied element must stay Denied. For example, Denied to Allowed
                        // throws, and Denied to None throws too.
                        if (ObjAccess.Root.Access.Denied != newAccess)
                        {
                            throw new ExceptionForbidden($"Not allowed to expand access rights for Gemini ID '{before.GeminiIdentifier}' (DENIED)");
                        }
                    }
                    // Ensure an AccessRight cannot increase access to an object.
                    else if (ObjAccess.Root.Access.None == newAccess)
                    {
                        // An Allowed element may become Denied or stay Allowed, but moving it to
                        // None throws. For example, Allowed to None is rejected.
                        throw new ExceptionForbidden($"Not allowed to expand access rights for Gemini ID '{after.GeminiIdentifier}' (NONE)");
                    }
                }
            }
        }

        /// <summary>
        /// Tries to identify the schema for the given alias (Gemini ID). AccessRight schemata are maintained
        /// in a separate schema set. The search will only be performed agains the AccessRight schema set.
        /// </summary>
        /// <param name="geminiId"></param>
        /// <returns></returns>
        private SellenorRFLSchema GetAccessRightSchema(string geminiId)
        {
            // A fresh set is built on each call and holds only the ObjAccess schemas, so IDs of
            // other schemas are not found here.
            SellenorRFLSchemaSet schemaSet = SellenorRFLSchemaSet.Create();
            ObjAccess.Root.RegisterSchema(schemaSet);

            // Determine schema
            if (!schemaSet.FindSchemaByGeminiId(geminiId, out SellenorRFLSchema? schema, out _))
            {
                throw new ExceptionNotFound($"Access right schema not found for Gemini ID '{geminiId}'");
            }

            // Check whether found schema is of type NON or of type AccessRight
            if (!schema!.IsRFLType(ObjAccess.AccessRight.ClassSchema))
            {
                // A found schema that is not of the AccessRight type is a bad request, not a
                // not-found.
                throw new ExceptionBadRequest($"Access right schema '{schema.ClassName}' is not of type 'AccessRigth'");
            }

            // The returned schema is always an AccessRight schema, as
            // CheckPermissionByAccessRightSchema expects.
            return schema;
        }
    }
}
