using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using FluentValidation;
using System.Threading;
using System.Threading.Tasks;
using TC.Poco;
using OBDALIA.Poco;
using ObjAccess;

namespace MelvoRa.Msx.Frontend.Webclient.GlobalRules {
    /// <summary>
    /// Service for the <see cref="IGlobalRulesService"/> client.
    /// </summary>
    public class GlobalRulesService : IGlobalRulesService {
        private readonly IControllerServices<GlobalRule, TC.GlobalRule> _globalRulesControllerServices;
        private readonly IValidator<TC.GlobalRule> _globalRuleValidator;


        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalRulesService" /> class.
        /// </summary>
        /// <param name="globalRulesControllerServices">The global rules controller services.</param>
        /// <param name="globalRuleValidator">The global rule validator.</param>
        public GlobalRulesService(IControllerServices<GlobalRule, TC.GlobalRule> globalRulesControllerServices, IValidator<TC.GlobalRule> globalRuleValidator) {
            _globalRulesControllerServices = globalRulesControllerServices;
            _globalRuleValidator = globalRuleValidator;
        }


        /// <summary>Gets all global rules asynchronous.</summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>All existing global rules.</returns>
        public Task<SellenorList<GlobalRule>> GetAllAsync(CancellationToken cancellationToken = default(CancellationToken)) {
            // Access is checked against the view right, so callers only see rules they are
            // permitted to view.
            return Task.FromResult(_globalRulesControllerServices.GetAll(
                parameters => parameters.AccessRight = AccessRightViewable.MemberSchema.View));
        }

        /// <summary>Gets a global rule async.</summary>
        /// <param name="id">The ID of the global rule.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The <see cref="GlobalRule"/> identified by the given <paramref name="id"/>.</returns>
        public Task<GlobalRule> GetAsync(long id, CancellationToken cancellationToken = default(CancellationToken)) {
            return Task.FromResult(_globalRulesControllerServices.GetSingle(id,
                parameters => parameters.AccessRight = AccessRightViewable.MemberSchema.View));
        }

        /// <summary>
        /// Async method for creating a new global rule.
        /// </summary>
        /// <param name="globalRule">The data for the new global rule.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The created <see cref="GlobalRule"/>.</returns>
        /// <exception cref="MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionStatusCode">Thown with <see cref="System.Net.HttpStatusCode.Conflict"/> if a global rule exists with the same name (<see cref="GlobalRule.DisplayName"/>).</exception>
        public Task<GlobalRule> CreateAsync(GlobalRule globalRule, CancellationToken cancellationToken = default(CancellationToken)) {
            // This runs before the export so the incoming object's schema name is taken into
            // account when it is mapped to the stored entity.
            globalRule.MustConsiderSchemaName();
            return Task.FromResult(_globalRulesControllerServices.CreateSingle(globalRule,
                parameters => {
                    // The duplicate check runs after export, so it compares the exported display
                    // name and throws a Conflict if any global rule already carries that name.
                    parameters.AfterEntityExport = (TC.GlobalRule gl) => ((TC.GlobalRule) gl).DBContext.CheckForExistingEntity(new SellenorDBField(TC.GlobalRule.MemberSchema.DisplayName, gl.DisplayName));
                    // Validation runs only once referenced objects are attached, because the
                    // condition rules walk the referenced condition tree.
                    parameters.AfterReferencedObjects = (gl) => _globalRuleValidator.ValidateAndThrow(gl);
                }));
        }

        /// <summary>
        /// Async method for updating a global rule.
        /// </summary>
        /// <param name="id">The path identifier of the global rule.</param>
        /// <param name="globalRule">The updated global rule.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The updated <see cref="GlobalRule"/>.</returns>
        /// <exception cref="MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionStatusCode">Thrown with <see cref="System.Net.HttpStatusCode.Conflict"/> if a global rule exists with the same name (<see cref="GlobalRule.DisplayName"/>).</exception>
        public Task<GlobalRule> UpdateAsync(long id, GlobalRule globalRule, CancellationToken cancellationToken = default(CancellationToken)) {
            globalRule.MustConsiderSchemaName();
            return Task.FromResult(_globalRulesControllerServices.UpdateSingle(id, globalRule,
                parameters => {
                    // Updating requires the edit right, whereas creating sets no access right
                    // here.
                    parameters.AccessRight = AccessRightEditable.MemberSchema.Edit;
                    // The entity's own ObjectID is excluded so that saving a rule with its
                    // unchanged name is not reported as a duplicate of itself.
                    parameters.AfterEntityExport = (TC.GlobalRule gl) => ((TC.GlobalRule)gl).DBContext.CheckForExistingEntity(new SellenorDBField(TC.GlobalRule.MemberSchema.DisplayName, gl.DisplayName), gl.ObjectID);
                    parameters.AfterReferencedObjects = (gl) => _globalRuleValidator.ValidateAndThrow(gl);
                }));
        }

        /// <summary>Async method for deleting a set of global rules.</summary>
        /// <param name="ids">The identifiers of the objects that shall be deleted.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The result of the deletion</returns>
        public Task<DeleteMultipleResult> DeleteAsync(System.Collections.Generic.IEnumerable<long> ids, CancellationToken cancellationToken = default(CancellationToken)) {
            // Deletion of several rules reports its outcome per ID in the returned result instead
            // of failing as a whole.
            return Task.FromResult(_globalRulesControllerServices.DeleteMulti(ids,
                parameters => parameters.AccessRight = AccessRightRemovable.MemberSchema.Delete));
        }

        /// <summary>Async method for deleting a single global rule.</summary>
        /// <param name="id">The identifiers of the object that shall be deleted.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public Task DeleteAsync(long id, CancellationToken cancellationToken = default(CancellationToken)) {
            // The delete runs synchronously before the completed task is returned, so any
            // exception is thrown directly to the caller and not through the task.
            _globalRulesControllerServices.DeleteSingle(id,
                parameters => parameters.AccessRight = AccessRightRemovable.MemberSchema.Delete);

            return Task.CompletedTask;
        }
    }
}
