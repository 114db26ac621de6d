/*
 * Reads and updates task records in the task database for a web client: listing by state, creator
 * or data content, counting, marking seen, cancelling, failing, soft-deleting and purging. Every
 * query except Purge starts from CreateBasicSelector. That selector hides soft-deleted tasks,
 * optionally hides seen ones, appends any caller filter and drops task types the current user
 * lacks permission for, so clear and delete operations only reach tasks the user could list. Each
 * public operation opens its own connection through OpenDatabase, with lockOnLoad true for
 * transactional writes and false for lists and counts. Writes load entities inside a ReadCommitted
 * transaction, change them, call UpdateEntity and then commit, and loaded entities are converted
 * to POCO objects before being returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Logging;
using Microsoft.Extensions.Logging;
using ObjAccess;

namespace MelvoRa.Msx.Frontend.Webclient.Tasks
{
	public class TasksService : ITasksService
	{
		/// <summary>
		/// Used only by the nested exception classes, as the first argument to
		/// LegacyLogger.LogInfo.
		/// </summary>
		private const string SwaggerDisplayName = "Task management services";

		private readonly ILogger<TasksService> logger;

		/// <summary>
		/// Used for the permission lookup in CreateBasicSelector and for the user name written into
		/// a cancelled task's history.
		/// </summary>
		private readonly ICurrentUserService _currentUserService;

		/// <summary>
		/// Resolved on first access inside OpenDatabase, which reads the task connection string
		/// from it on every call.
		/// </summary>
		private readonly Lazy<IDatabaseConfiguration> _databaseConfiguration;

		/// <summary>
		/// Supplies the current user's permissions, which CreateBasicSelector turns into task-type
		/// exclusions.
		/// </summary>
		private readonly IPermissionsService _permissionsService;


		public TasksService(ILogger<TasksService> logger, ICurrentUserService currentUserService,
			Lazy<IDatabaseConfiguration> databaseConfiguration, IPermissionsService permissionsService)
		{
			this.logger = logger;
			_currentUserService = currentUserService;
			_databaseConfiguration = databaseConfiguration;
			_permissionsService = permissionsService;
		}

		/// <summary>
		/// Returns tasks sorted by creation date together with a total. Without a task filter the
		/// total is just the number of loaded tasks. With one, the active period is applied, and
		/// the total is counted before Limit and Offset are set, so it covers all matches rather
		/// than one page.
		/// </summary>
		public SellenorListTotal<DBSchema.Poco.Task> GetAll(bool includeSeen, TaskFilter taskFilter = null, SellenorDBFilter filter = null)
		{
			using var databaseAutoClose = OpenDatabase(lockOnLoad: false);
			var context = databaseAutoClose.DB.CreateContext();
			var selector = CreateBasicSelector(includeSeen, filter);
			OrderByCreationDateDesc(selector);
			
			bool useCount = taskFilter is not null;
			long count = 0;
			if (useCount)
			{
				AddActivePeriodFilter(selector, taskFilter.ActivePeriod);
				// Example: 120 matching tasks with Limit 20 and Offset 40 give a count of 120 and
				// at most 20 loaded tasks.
				count = context.Database.Count(DBSchema.Task.ClassSchema, selector);
				if(taskFilter.Limit.HasValue)
				{
					// Negative values are clamped to zero, so a Limit of -5 becomes 0; the same
					// clamping applies to Offset and in GetTasksByStates.
					selector.Limit = Math.Max(taskFilter.Limit.Value, 0);
				}
				if (taskFilter.Offset.HasValue)
				{
					selector.Offset = Math.Max(taskFilter.Offset.Value, 0);
				}
			}

			
			context.LoadEntities(out SellenorDBCollection<DBSchema.Task> tasks, selector);
			var tasksList = PocoEntity.Import<DBSchema.Poco.Task, DBSchema.Task>(tasks);
			return new SellenorListTotal<DBSchema.Poco.Task>( useCount ?  count : tasksList.Count, tasksList);
		}

		/// <summary>
		/// Looks the task up without load locking through GetTaskByIdentifierSync, which turns the
		/// internal not-found exception into ExceptionNotFound. The TaskKeeper is disposed once the
		/// POCO has been filled.
		/// </summary>
		public DBSchema.Poco.Task GetByIdentifier(string identifier, SellenorDBFilter f = null)
		{
			using var task = GetTaskByIdentifierSync(identifier:identifier, filter: f);

			var taskPoco = new DBSchema.Poco.Task();
			taskPoco.Fill(task.Task, false);

			return taskPoco;
		}

		/// <summary>
		/// Running means Created or InProcess here. Paging and period from the task filter apply as
		/// in GetTasksByStates.
		/// </summary>
		public SellenorList<DBSchema.Poco.Task> GetRunning(bool includeSeen, TaskFilter taskFilter = null, SellenorDBFilter filter = null)
		{
			var tasks = GetTasksByStates(new[] { DBSchema.Root.TaskState.Created, DBSchema.Root.TaskState.InProcess },
				includeSeen, filter, taskFilter);
			return PocoEntity.Import<DBSchema.Poco.Task, DBSchema.Task>(tasks);
		}

		public SellenorList<DBSchema.Poco.Task> GetOldRunning(string duration, SellenorDBFilter filter = null)
		{
			// Null, blank or unparsable durations are rejected before any database access.
			if (string.IsNullOrWhiteSpace(duration) || !SellenorDuration.TryParse(duration, out var parsedDuration))
			{
				throw new ExceptionBadRequest("Given duration is invalid");
			}

			// Cutoff for stale tasks. With a two-hour duration at 14:00 the cutoff is 12:00, so a
			// Created task last modified at 11:30 matches and one modified at 12:30 does not.
			var time = SellenorDateTime.Now - parsedDuration;

			using var databaseAutoClose = OpenDatabase(lockOnLoad: false);

			// includeSeen is true, so seen tasks are checked for staleness as well.
			var selector = CreateBasicSelector(true, filter);
			OrderByCreationDateDesc(selector);

			// Criteria: Select all tasks with state = Not yet started or running and which were not modified after "time"
			var stateGroup = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.OR);
			stateGroup.AddNode(SellenorDBFilter.F(DBSchema.Task.MemberSchema.State, DBSchema.Root.TaskState.Created, SellenorDBFilter.Compare.EQ, false));
			stateGroup.AddNode(SellenorDBFilter.F(DBSchema.Task.MemberSchema.State, DBSchema.Root.TaskState.InProcess, SellenorDBFilter.Compare.EQ, false));
			// The two state comparisons form one OR node, so either state satisfies it; the cutoff
			// below is added as a separate node.
			selector.AddNode(stateGroup);

			selector.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.LastModDate, time, SellenorDBFilter.Compare.LT));

			// Get and return the tasks
			databaseAutoClose.DB.CreateContext().LoadEntities(out SellenorDBCollection<DBSchema.Task> tasks, selector);

			return PocoEntity.Import<DBSchema.Poco.Task, DBSchema.Task>(tasks);
		}

		/// <summary>
		/// Same selection as GetOldRunning but without sorting. Matching tasks are soft-deleted by
		/// setting Deleted rather than being removed, and the returned POCOs are built from the
		/// flagged entities.
		/// </summary>
		public SellenorList<DBSchema.Poco.Task> ClearOldRunning(string duration, SellenorDBFilter filter = null)
		{
			if (string.IsNullOrWhiteSpace(duration) || !SellenorDuration.TryParse(duration, out var parsedDuration))
			{
				throw new ExceptionBadRequest("Given duration is invalid");
			}

			var time = SellenorDateTime.Now - parsedDuration;

			// Criteria: Select all tasks with state = Not yet started or running and which were not modified after "time"
			var selector = CreateBasicSelector(true, filter);

			// State clause
			var stateGroup = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.OR);
			stateGroup.AddNode(SellenorDBFilter.F(DBSchema.Task.MemberSchema.State, DBSchema.Root.TaskState.Created, SellenorDBFilter.Compare.EQ, false));
			stateGroup.AddNode(SellenorDBFilter.F(DBSchema.Task.MemberSchema.State, DBSchema.Root.TaskState.InProcess, SellenorDBFilter.Compare.EQ, false));
			selector.AddNode(stateGroup);

			// Modification date clause, too
			selector.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.LastModDate, time, SellenorDBFilter.Compare.LT));

			// Mark found tasks as deleted
			using var databaseConnection = OpenDatabase(lockOnLoad: true);
			// ClearTasksBySelector loads, flags and commits within its own transaction on this
			// locking connection.
			var tasks = ClearTasksBySelector(databaseConnection.DB, selector);

			return PocoEntity.Import<DBSchema.Poco.Task, DBSchema.Task>(tasks, true);
		}

		public SellenorList<DBSchema.Poco.Task> GetFailed(bool includeSeen, TaskFilter taskFilter = null, SellenorDBFilter filter = null)
		{
			var tasks = GetTasksByState(DBSchema.Root.TaskState.Failed, includeSeen, filter, taskFilter);
			return PocoEntity.Import<DBSchema.Poco.Task, DBSchema.Task>(tasks);
		}

		/// <summary>
		/// Soft-deletes every visible Failed task matching the filter, seen or not, and returns
		/// them as POCOs; ClearFinished and ClearCancelled do the same for their states.
		/// </summary>
		public SellenorList<DBSchema.Poco.Task> ClearFailed(SellenorDBFilter filter = null)
		{
			var tasks = ClearTasksByState(DBSchema.Root.TaskState.Failed, filter);
			return PocoEntity.Import<DBSchema.Poco.Task, DBSchema.Task>(tasks, true);
		}

		public SellenorList<DBSchema.Poco.Task> GetFinished(bool includeSeen, TaskFilter taskFilter = null, SellenorDBFilter filter = null)
		{
			var tasks = GetTasksByState(DBSchema.Root.TaskState.Finished, includeSeen, filter, taskFilter);
			return PocoEntity.Import<DBSchema.Poco.Task, DBSchema.Task>(tasks);
		}

		public SellenorList<DBSchema.Poco.Task> ClearFinished(SellenorDBFilter filter = null)
		{
			var tasks = ClearTasksByState(DBSchema.Root.TaskState.Finished, filter);
			return PocoEntity.Import<DBSchema.Poco.Task, DBSchema.Task>(tasks, true);
		}

		public SellenorList<DBSchema.Poco.Task> GetCancelled(bool includeSeen, TaskFilter taskFilter = null, SellenorDBFilter filter = null)
		{
			var tasks = GetTasksByState(DBSchema.Root.TaskState.Cancelled, includeSeen, filter, taskFilter);
			return PocoEntity.Import<DBSchema.Poco.Task, DBSchema.Task>(tasks);
		}

		public SellenorList<DBSchema.Poco.Task> ClearCancelled(SellenorDBFilter filter = null)
		{
			var tasks = ClearTasksByState(DBSchema.Root.TaskState.Cancelled, filter);
			return PocoEntity.Import<DBSchema.Poco.Task, DBSchema.Task>(tasks, true);
		}

		/// <summary>
		/// Throws ExceptionBadRequest for a null or empty id list. Otherwise each id becomes an
		/// equality node in one OR bracket, so ids a and b match tasks whose Identifier is a or b.
		/// A duplicated id only adds a redundant node.
		/// </summary>
		public SellenorList<DBSchema.Poco.Task> DeleteMulti(IEnumerable<string> ids, SellenorDBFilter filter = null)
		{
			if (ids is null || !ids.Any())
			{
				throw new ExceptionBadRequest("Must give at least one identifier to delete tasks");
			}

			// Seen tasks are included, but the permission-based type exclusions still apply, so
			// ids of tasks the user cannot list are left untouched.
			var selector = CreateBasicSelector(true, filter);

			// Base data filter
			var group = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.OR);
			foreach (var id in ids)
			{
				group.AddNode(DBSchema.Task.MemberSchema.Identifier, id);
			}
			selector.AddNode(group);

			// Mark found tasks as deleted
			using var databaseAutoClose = OpenDatabase(lockOnLoad: true);
			var tasks = ClearTasksBySelector(databaseAutoClose.DB, selector);

			return PocoEntity.Import<DBSchema.Poco.Task, DBSchema.Task>(tasks);
		}

		/// <summary>
		/// Loads every non-deleted, permitted task with the identifier inside a ReadCommitted
		/// transaction on a locking connection, sets Seen on all of them and commits. A missing
		/// identifier raises ExceptionNotFound before anything is changed.
		/// </summary>
		public DBSchema.Poco.Task MarkSingleSeen(string identifier, SellenorDBFilter filter = null)
		{
			using var databaseAutoClose = OpenDatabase(true);

			using var transaction = databaseAutoClose.DB.CreateTransaction(IsolationLevel.ReadCommitted);

			var context = databaseAutoClose.DB.CreateContext();

			var selector = CreateBasicSelector(true, filter);
			selector.AddNode(SellenorDBFilter.F(DBSchema.Task.MemberSchema.Identifier, identifier, SellenorDBFilter.Compare.EQ, false));
			context.LoadEntities(out SellenorDBCollection<DBSchema.Task> tasks, selector);

			if (tasks.Count == 0)
			{
				throw new ExceptionNotFound("could not find task for ID " + identifier);
			}

			// Locally cache task and warn if we have found multiple tasks (should never happen)
			var foundTask = tasks[0];
			if (tasks.Count > 1)
			{
				logger.LogWarning("Found {TasksFoundCount} tasks with ID {TaskId}. Marking *all* as seen. Returning object with object ID {TaskObjectID}", tasks.Count, identifier, foundTask.ObjectID);
			}

			#region Change task parameters

			foreach (var task in tasks)
			{
				task.Seen = true;
				context.UpdateEntity(task);
			}

			#endregion Change task parameters

			transaction.Commit();

			// Return poco of task
			var taskPoco = new DBSchema.Poco.Task();
			// foundTask is the same object as tasks[0], so the returned POCO already shows Seen as
			// true.
			taskPoco.Fill(foundTask, false);

			return taskPoco;
		}

		/// <summary>
		/// Moves each matching task that is not in a final state to Cancelled. Tasks already
		/// Cancelled are skipped and Failed or Finished ones only produce a warning. Every other
		/// state, such as Created or InProcess, is changed.
		/// </summary>
		public DBSchema.Poco.Task Cancel(string identifier, SellenorDBFilter filter = null)
		{
			using var databaseAutoClose = OpenDatabase(true);

			using var transaction = databaseAutoClose.DB.CreateTransaction(IsolationLevel.ReadCommitted);

			var context = databaseAutoClose.DB.CreateContext();

			var selector = CreateBasicSelector(true, filter);
			selector.AddNode(SellenorDBFilter.F(DBSchema.Task.MemberSchema.Identifier, identifier, SellenorDBFilter.Compare.EQ, false));
			context.LoadEntities(out SellenorDBCollection<DBSchema.Task> tasks, selector);

			if (tasks.Count == 0)
			{
				throw new ExceptionNotFound("Could not find task for ID " + identifier);
			}

			// Locally cache task and warn if we have found multiple tasks (should never happen)
			var foundTask = tasks[0];
			if (tasks.Count > 1)
			{
				logger.LogWarning("Found {TasksFoundCount} tasks with ID {TaskId}. Cancelling *all*. Returning object with object ID {TaskObjectID}", tasks.Count, identifier, foundTask.ObjectID);
			}

			// Only cancel, if task state allows it
			var anyTaskCancelled = false;
			
			foreach (var task in tasks)
			{
				switch ((DBSchema.Root.TaskState)task.State)
				{
					case DBSchema.Root.TaskState.Cancelled:
						// continue applies to the foreach and moves straight to the next task.
						continue;

					case DBSchema.Root.TaskState.Failed:
						logger.LogWarning("Cannot cancel failed task \'{TaskId}\'", identifier);
						break;

					case DBSchema.Root.TaskState.Finished:
						logger.LogWarning("Cannot cancel finished task \'{TaskId}\'", identifier);
						break;

					default:
						anyTaskCancelled = true;
						// set state to cancelled and toggle the seen flag so that
						// the backend knows that it has to stop task executions
						task.State = (long)DBSchema.Root.TaskState.Cancelled;
						// Appends a line with the current time, a Z, and the display name of the
						// requesting user.
						task.ProcessingHistory += "Cancelled at " + SellenorDateTime.Now.AsString(false, false) + "Z by " + _currentUserService.GetCurrentUser().DisplayName + ".\r\n";
						task.Seen = false;
						context.UpdateEntity(task);
						break;
				}
			}

			// Commit only if a task was cancelled
			if (anyTaskCancelled)
			{
				// When nothing changed, the transaction is left uncommitted and is disposed at the
				// end of the method.
				transaction.Commit();
			}

			// Return "original" task
			var taskPoco = new DBSchema.Poco.Task();
			// Because foundTask refers to tasks[0], the POCO shows Cancelled if that task was
			// changed in the loop and its earlier state otherwise.
			taskPoco.Fill(foundTask, false);

			return taskPoco;
		}

		/// <summary>
		/// Marks every task with the identifier as Failed and unseen, appending the reason and
		/// optional stack trace to its history. No caller filter is used, but CreateBasicSelector
		/// still applies the deleted flag and permission exclusions. A missing task returns
		/// silently instead of throwing.
		/// </summary>
		public void SetFailed(string identifier, string failReason, string stackTrace = null)
		{
			using var databaseAutoClose = OpenDatabase(true);

			using var transaction = databaseAutoClose.DB.CreateTransaction(IsolationLevel.ReadCommitted);

			var context = databaseAutoClose.DB.CreateContext();

			var selector = CreateBasicSelector(true, null);
			selector.AddNode(SellenorDBFilter.F(DBSchema.Task.MemberSchema.Identifier, identifier, SellenorDBFilter.Compare.EQ, false));
			context.LoadEntities(out SellenorDBCollection<DBSchema.Task> tasks, selector);

			if (tasks.Count == 0)
			{
				return;
			}

			// Warn if we have found multiple tasks (should never happen)
			if (tasks.Count > 1)
			{
				logger.LogWarning("Found {TasksFoundCount} tasks with ID {TaskId}. Failing *all*.", tasks.Count, identifier);
			}

			#region Set task state

			var anyTaskFailed = false;
			
			foreach (var task in tasks)
			{
				// The flag becomes true on the first loop pass. An empty result has already
				// returned above, so the commit below runs whenever this loop is reached.
				anyTaskFailed = true;

				task.State = (long)DBSchema.Root.TaskState.Failed;

				// The entry starts with a line break, then Failed at, the current time, Z and the
				// reason, and ends with another line break. The stack trace follows on its own
				// line when given.
				task.ProcessingHistory += "\r\nFailed at " + SellenorDateTime.Now.AsString(false, false) + "Z: " + failReason + "\r\n";

				if (stackTrace is not null)
				{
					task.ProcessingHistory += stackTrace + "\r\n";
				}

				task.Seen = false;

				context.UpdateEntity(task);
			}

			#endregion Set task state

			// If task was changed commit transaction
			if (anyTaskFailed)
			{
				transaction.Commit();
			}
		}

		/// <summary>
		/// Replaces the RelatedObjects list of each matching task with the given ids. A null or
		/// empty id list, or no matching task, returns without writing anything.
		/// </summary>
		public void ResetRelatedObjects(string identifier, IEnumerable<string> geminiIds)
		{
			if (geminiIds is null || !geminiIds.Any())
			{
				return;
			}

			using var databaseAutoClose = OpenDatabase(true);

			using var transaction = databaseAutoClose.DB.CreateTransaction(IsolationLevel.ReadCommitted);

			var context = databaseAutoClose.DB.CreateContext();

			var selector = CreateBasicSelector(true, null);
			selector.AddNode(SellenorDBFilter.F(DBSchema.Task.MemberSchema.Identifier, identifier, SellenorDBFilter.Compare.EQ, false));
			context.LoadEntities(out SellenorDBCollection<DBSchema.Task> tasks, selector);

			if (tasks.Count == 0)
			{
				return;
			}

			// Warn if we have found multiple tasks (should never happen)
			if (tasks.Count > 1)
			{
				logger.LogWarning("Found {TasksFoundCount} tasks with ID {TaskId}. Resetting related objects for *all*.", tasks.Count, identifier);
			}

			#region Set task state

			// One converted array is built and assigned to every matching task.
			var convertedIds = new SellenorWStringArray(geminiIds);
			foreach (var task in tasks)
			{
				task.RelatedObjects = convertedIds;

				context.UpdateEntity(task);
			}

			#endregion Set task state

			// If task was changed commit transaction
			if (context.HasChangedEntities())
			{
				// Commits only when the context reports changed entities after the UpdateEntity
				// calls.
				transaction.Commit();
			}
		}

		/// <summary>
		/// Finds tasks whose Data text contains the identifier under either the AffectedUser or the
		/// AffectedUserIdentifier key, using LIKE with wildcards on both sides. No sort order is
		/// added.
		/// </summary>
		public SellenorList<DBSchema.Poco.Task> AppliedPoliciesForUser(string identifier, bool includeSeen, SellenorDBFilter filter)
		{
			using var databaseAutoClose = OpenDatabase(lockOnLoad: false);

			// Select all potential task candidates
			var selector = CreateBasicSelector(includeSeen, filter);

			// Group of bracket clause
			var tasksByDataBracket = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.OR);

			// The pattern expects exactly one space after the colon. For identifier u1 it matches
			// text containing "AffectedUser": "u1" anywhere in Data.
			var userAffectedDataString = $"%\"AffectedUser\": \"{identifier}\"%";
			tasksByDataBracket.AddNode(SellenorDBFilter.F(DBSchema.Task.MemberSchema.Data, userAffectedDataString, SellenorDBFilter.Compare.LIKE, false));

			var userAffectedDataStringFromIdentifier = $"%\"AffectedUserIdentifier\": \"{identifier}\"%";
			tasksByDataBracket.AddNode(SellenorDBFilter.F(DBSchema.Task.MemberSchema.Data, userAffectedDataStringFromIdentifier, SellenorDBFilter.Compare.LIKE, false));

			selector.AddNode(tasksByDataBracket);

			databaseAutoClose.DB.CreateContext().LoadEntities(out SellenorDBCollection<DBSchema.Task> tasks, selector);

			return PocoEntity.Import<DBSchema.Poco.Task, DBSchema.Task>(tasks);
		}

		/// <summary>
		/// Creates a new database object from the task connection string on every call, names it
		/// Task, registers the schema set and opens it with the requested load locking. The
		/// returned auto-close wrapper belongs to the caller. Methods in this class dispose it with
		/// using, and GetTaskKeeperByIdentifier also detaches it.
		/// </summary>
		public SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> OpenDatabase(bool lockOnLoad)
		{
			var database = SellenorDBDatabaseDBServices.CreateDB(DatabaseServices.GetConfigByConnection(_databaseConfiguration.Value.GetDatabaseConnectionStringTasks()));
			database.DisplayName = "Task";

			DBSchema.Root.RegisterSchema(database.SchemaSet);

			// Assigned before Open(). Methods that update tasks through a transaction pass true;
			// listing and counting methods pass false.
			database.LockOnLoad = lockOnLoad;
			database.Open();

			return database;
		}

		/// <summary>
		/// Returns the first task with the identifier, wrapped in a TaskKeeper with the detached
		/// connection. ExceptionTaskNotFound is thrown when none matches, and extra matches are
		/// only logged.
		/// </summary>
		public TaskKeeper GetTaskKeeperByIdentifier(string identifier, bool lockOnLoad, SellenorDBFilter filter)
		{
			using var databaseAutoClose = OpenDatabase(lockOnLoad);

			var context = databaseAutoClose.DB.CreateContext();

			// Select all potential task candidates
			var selector = CreateBasicSelector(true, filter);

			selector.AddNode(SellenorDBFilter.F(DBSchema.Task.MemberSchema.Identifier, identifier, SellenorDBFilter.Compare.EQ, false));

			context.LoadEntities(out SellenorDBCollection<DBSchema.Task> tasks, selector);
			if (tasks.Count == 0)
			{
				throw new TasksService.ExceptionTaskNotFound("Could not find task for ID " + identifier);
			}

			// Locally cache task and warn if we have found multiple tasks (should never happen)
			var foundTask = tasks[0];
			if (tasks.Count > 1)
			{
				logger.LogWarning("Found {TasksFoundCount} tasks with ID {TaskId}. Using object with object ID {TaskObjectID}", tasks.Count, identifier, foundTask.ObjectID);
			}

			// The TaskKeeper receives the result of Detach() on the wrapper that the using
			// declaration disposes when the method returns.
			return new TaskKeeper(foundTask, databaseAutoClose.Detach());
		}

		/// <summary>
		/// Lists tasks, sorted by creation date, whose creator display name or identifier equals
		/// the given values. At least one value must be non-blank or ArgumentException is thrown. A
		/// blank value is left out of the OR bracket, so only the other field is compared.
		/// </summary>
		public SellenorList<DBSchema.Poco.Task> GetTasksCreatedByUser(string userDisplayName, string userIdentifier, bool includeSeen, SellenorDBFilter filter = null)
		{
			if (string.IsNullOrWhiteSpace(userDisplayName) && string.IsNullOrWhiteSpace(userIdentifier))
			{
				throw new ArgumentException("'userDisplayName' or 'userIdentifier' are not set! At least one of those needs to be set.");
			}

			using var databaseAutoClose = OpenDatabase(lockOnLoad: false);

			// Select all potential task candidates, order by creation date
			var selector = CreateBasicSelector(includeSeen, filter);

			OrderByCreationDateDesc(selector);

			// Group-of bracket clause
			var tasksByUserBracket = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.OR);

			if (!string.IsNullOrWhiteSpace(userDisplayName))
			{
				tasksByUserBracket.AddNode(DBSchema.Task.MemberSchema.CreatedByDisplayName, userDisplayName);
			}

			if (!string.IsNullOrWhiteSpace(userIdentifier))
			{
				tasksByUserBracket.AddNode(DBSchema.Task.MemberSchema.CreatedByIdentifier, userIdentifier);
			}

			selector.AddNode(tasksByUserBracket);

			databaseAutoClose.DB.CreateContext().LoadEntities(out SellenorDBCollection<DBSchema.Task> tasks, selector);
			return PocoEntity.Import<DBSchema.Poco.Task, DBSchema.Task>(tasks);
		}

		/// <summary>
		/// Purges the database from all "deleted" tasks.
		/// </summary>
		public long Purge(CancellationToken cancellationToken = default)
		{
			// Physically removes soft-deleted tasks and returns the count from Delete. The
			// selector is built directly rather than through CreateBasicSelector, so no permission
			// or seen filters apply, and Deleted != false selects only flagged tasks.
			using var databaseAutoClose = OpenDatabase(lockOnLoad: false);

			var selector = new SellenorDBSelector(true);
			selector.AddNode(SellenorDBFilter.F(DBSchema.Task.MemberSchema.Deleted, false, SellenorDBFilter.Compare.NE));

			return databaseAutoClose.DB.Delete(DBSchema.Task.ClassSchema, selector);
		}

		/// <summary>
		/// Restricts CreationDate to the half-open range of the time frame derived from the period
		/// string, from Start inclusive to End exclusive. When no time frame is derived, the
		/// selector is left unchanged.
		/// </summary>
		private static void AddActivePeriodFilter(SellenorDBSelector selector, string activePeriod)
		{
			var timeFrame = TimeFrame.CreateFilterFromPeriod(activePeriod);
			if(timeFrame is null)
			{
				return;
			}
			
			selector.AddNode(SellenorDBFilter.F(DBSchema.Task.MemberSchema.CreationDate, timeFrame.Start, SellenorDBFilter.Compare.GE));
			selector.AddNode(SellenorDBFilter.F(DBSchema.Task.MemberSchema.CreationDate, timeFrame.End, SellenorDBFilter.Compare.LT));
		}

		/// <summary>
		/// Builds the shared base selector in this order: the caller filter, Deleted equal to
		/// false, Seen equal to false unless includeSeen is set, then one not-equal node per task
		/// type the current user lacks permission for.
		/// </summary>
		private SellenorDBSelector CreateBasicSelector(bool includeSeen, SellenorDBFilter filter)
		{
			var selector = new SellenorDBSelector(true);

			if (filter is not null)
			{
				selector.AddNode(filter.Filter);
			}

			// Add basic nodes
			selector.AddNode(SellenorDBFilter.F(DBSchema.Task.MemberSchema.Deleted, false, SellenorDBFilter.Compare.EQ));

			if (!includeSeen)
			{
				selector.AddNode(SellenorDBFilter.F(DBSchema.Task.MemberSchema.Seen, false, SellenorDBFilter.Compare.EQ));
			}

			// This is a hack. For the time being this is the less cumbersome method than setting up such filters in front-end components.

			// The happy/sad case: Privilege May apply policy
			var currentUser = _currentUserService.GetCurrentUser();

			// Permissions are fetched once into a list and reused for the three checks below.
			var allUserPermissions = _permissionsService.GetPermissions(currentUser).ToList();

			if (!_permissionsService.IsAllowed(allUserPermissions, ObjAccess.Perm_Clerk_Policy.ClassSchema, ObjAccess.Perm_Clerk_Policy.MemberSchema.ApplyPolicy))
			{
				selector.AddNode(SellenorDBFilter.F(DBSchema.Task.MemberSchema.Type, DBSchema.Root.TaskType.Clerk_ApplyPolicy, SellenorDBFilter.Compare.NE));
			}

			if (!_permissionsService.IsAllowed(allUserPermissions, ObjAccess.Perm_TNT_MasterConfig.ClassSchema, ObjAccess.Perm_TNT_MasterConfig.MemberSchema.Apply))
			{
				selector.AddNode(SellenorDBFilter.F(DBSchema.Task.MemberSchema.Type, DBSchema.Root.TaskType.TNT_ApplyMasterConfig, SellenorDBFilter.Compare.NE));
			}

			// Deploy-server tasks stay visible when the user may deploy either servers or tenants;
			// only lacking both permissions hides them.
			if (!_permissionsService.IsAllowed(allUserPermissions, ObjAccess.Perm_TNT_Server.ClassSchema, ObjAccess.Perm_TNT_Server.MemberSchema.Deploy) &&
				!_permissionsService.IsAllowed(allUserPermissions, ObjAccess.Perm_TNT_Tenant.ClassSchema, ObjAccess.Perm_TNT_Tenant.MemberSchema.Deploy))
			{
				selector.AddNode(SellenorDBFilter.F(DBSchema.Task.MemberSchema.Type, DBSchema.Root.TaskType.TNT_DeployServer, SellenorDBFilter.Compare.NE));
			}

			return selector;
		}

		/// <summary>
		/// Adds a sort on CreationDate, with false passed as the direction flag. It is called by
		/// every list method here that returns sorted tasks.
		/// </summary>
		private static void OrderByCreationDateDesc(SellenorDBSelector selector)
		{
			selector.Sorter.AddSortNode(DBSchema.Task.MemberSchema.CreationDate, false);
		}

		/// <summary>
		/// Soft-deletes all visible tasks in one state, seen or not, on a locking connection, and
		/// returns them.
		/// </summary>
		private SellenorDBCollection<DBSchema.Task> ClearTasksByState(DBSchema.Root.TaskState state, SellenorDBFilter filter = null)
		{
			var selector = CreateBasicSelector(includeSeen: true, filter);
			
			// Base state filter
			using var databaseAutoClose = OpenDatabase(lockOnLoad: true);
			selector.AddNode(SellenorDBFilter.F(DBSchema.Task.MemberSchema.State, state, SellenorDBFilter.Compare.EQ, false));
			
			return ClearTasksBySelector(databaseAutoClose.DB, selector);
		}

		/// <summary>
		/// Loads the matching tasks, sets Deleted on each and commits in a ReadCommitted
		/// transaction; the commit runs even when nothing matched. The returned collection holds
		/// the flagged entities.
		/// </summary>
		private static SellenorDBCollection<DBSchema.Task> ClearTasksBySelector(SellenorDBDatabaseDB database, SellenorDBSelector selector)
		{
			using var transaction = database.CreateTransaction(IsolationLevel.ReadCommitted);

			var context = database.CreateContext();

			context.LoadEntities(out SellenorDBCollection<DBSchema.Task> tasks, selector);

			foreach (var task in tasks)
			{
				task.Deleted = true;

				context.UpdateEntity(task);
			}

			transaction.Commit();

			return tasks;
		}

		private SellenorDBCollection<DBSchema.Task> GetTasksByState(DBSchema.Root.TaskState state, bool includeSeen, SellenorDBFilter filter, TaskFilter taskFilter = null)
		{
			return GetTasksByStates(new[] { state }, includeSeen, filter, taskFilter);
		}

		/// <summary>
		/// Counts tasks per state with four separate Count queries on one read connection. Running
		/// here means InProcess only, while GetRunning also includes Created. Each selector call
		/// resolves the user's permissions again.
		/// </summary>
		public TasksCountResponse GetTasksCountByStates(bool includeSeen, string activePeriod)
		{
			var failedSelector = CreateSelectorForTaskCount(DBSchema.Root.TaskState.Failed, includeSeen, activePeriod);
			var cancelledSelector = CreateSelectorForTaskCount(DBSchema.Root.TaskState.Cancelled, includeSeen, activePeriod);
			var finishedSelector = CreateSelectorForTaskCount(DBSchema.Root.TaskState.Finished, includeSeen, activePeriod);
			var runningSelector = CreateSelectorForTaskCount(DBSchema.Root.TaskState.InProcess, includeSeen, activePeriod);

			using var databaseAutoClose = OpenDatabase(lockOnLoad: false);
			var totalFailed = databaseAutoClose.DB.Count(DBSchema.Task.ClassSchema, failedSelector);
			var totalCancelled = databaseAutoClose.DB.Count(DBSchema.Task.ClassSchema, cancelledSelector);
			var totalFinished = databaseAutoClose.DB.Count(DBSchema.Task.ClassSchema, finishedSelector);
			var totalRunning = databaseAutoClose.DB.Count(DBSchema.Task.ClassSchema, runningSelector);

			return new TasksCountResponse(totalRunning, totalFinished, totalFailed, totalCancelled);
		}

		/// <summary>
		/// Combines the base selector without a caller filter, the active-period range and a
		/// one-node bracket for the state.
		/// </summary>
		private SellenorDBSelector CreateSelectorForTaskCount(DBSchema.Root.TaskState state, bool includeSeen, string activePeriod)
		{
			var selector = CreateBasicSelector(includeSeen, filter: default);
			AddActivePeriodFilter(selector, activePeriod);

			// Base state filter
			var stateGroup = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.OR);
			stateGroup.AddNode(SellenorDBFilter.F(DBSchema.Task.MemberSchema.State, state));

			selector.AddNode(stateGroup);
			return selector;
		}

		/// <summary>
		/// Shared loader for state lists. It uses the base selector sorted by creation date, the
		/// optional period, Limit and Offset from the task filter, and an OR bracket with one
		/// equality node per state, so Created and InProcess together match either.
		/// </summary>
		private SellenorDBCollection<DBSchema.Task> GetTasksByStates(IEnumerable<DBSchema.Root.TaskState> states, bool includeSeen, SellenorDBFilter filter, TaskFilter taskFilter = null)
		{
			using var databaseAutoClose = OpenDatabase(lockOnLoad: false);

			// Select task with given state, sorted by creation date
			var selector = CreateBasicSelector(includeSeen, filter);
			OrderByCreationDateDesc(selector);

			var context = databaseAutoClose.DB.CreateContext();

			if (taskFilter is not null)
			{

				AddActivePeriodFilter(selector, taskFilter.ActivePeriod);
				
				if(taskFilter.Limit.HasValue)
				{
					selector.Limit = Math.Max(taskFilter.Limit.Value, 0);
				}
				if (taskFilter.Offset.HasValue)
				{
					selector.Offset = Math.Max(taskFilter.Offset.Value, 0);
				}
			}

			// Base state filter
			var stateGroup = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.OR);
			foreach (var state in states)
			{
				stateGroup.AddNode(SellenorDBFilter.F(DBSchema.Task.MemberSchema.State, state, SellenorDBFilter.Compare.EQ));
			}
			selector.AddNode(stateGroup);

			context.LoadEntities(out SellenorDBCollection<DBSchema.Task> tasks, selector);

			
			
			return tasks;
		}

		/// <summary>
		/// Converts the not-found exception into ExceptionNotFound with the same message. The
		/// nested exception has already logged that message in its constructor.
		/// </summary>
		private TaskKeeper GetTaskByIdentifierSync(string identifier, SellenorDBFilter filter)
		{
			// Get task keeper object by identifier but synchronously throw the appropriate exception
			try
			{
				return GetTaskKeeperByIdentifier(identifier: identifier, lockOnLoad: false, filter);
			}
			catch (TasksService.ExceptionTaskNotFound e)
			{
				throw new ExceptionNotFound(e.Message);
			}
		}

		/// <summary>
		/// Base implementation of an exception that is used for logging
		/// </summary>
		public abstract class ExceptionTaskLogging : Exception
		{
			/// <summary>
			/// Base for the nested exceptions. Each subclass constructor writes its message through
			/// LegacyLogger.LogInfo when the instance is created, whether or not it is thrown.
			/// </summary>
			protected ExceptionTaskLogging(string message, Exception ex = null)
				: base(message, ex)
			{
			}
		}

		public class ExceptionTaskCancelled : TasksService.ExceptionTaskLogging
		{
			public ExceptionTaskCancelled(DBSchema.Task task)
				: base(CreateMessage(task))
			{
				// Message is the base Exception property, set by the base constructor to the text
				// from CreateMessage, for example Task t1 was cancelled.
				LegacyLogger.LogInfo(SwaggerDisplayName, Message);
			}

			private static string CreateMessage(DBSchema.Task task)
			{
				return "Task " + task.Identifier + " was cancelled.";
			}
		}

		public class ExceptionTaskBadConfiguration : TasksService.ExceptionTaskLogging
		{
			public ExceptionTaskBadConfiguration(string message, Exception ex = null)
				: base(message, ex)
			{
				LegacyLogger.LogInfo(SwaggerDisplayName, Message);
			}
		}

		public class ExceptionTaskNotFound : TasksService.ExceptionTaskLogging
		{
			public ExceptionTaskNotFound(string message)
				: base(message)
			{
				// Logs the constructor argument, which is the same text passed to the base as
				// Message.
				LegacyLogger.LogInfo(SwaggerDisplayName, message);
			}
		}
	}
}
