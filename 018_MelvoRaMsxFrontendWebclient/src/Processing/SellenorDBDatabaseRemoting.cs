using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.Json;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using static TC.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Processing;

/// <summary>
/// Database backend that sends entity loads, counts, updates and deletes to a remote config
/// processor. When a transaction is open, updates and deletes are queued in it instead of being
/// sent one by one.
/// </summary>
public class SellenorDBDatabaseRemoting : SellenorDBDatabase
{
	private const string StatusDomain = nameof(SellenorDBDatabaseRemoting);

	private readonly EntityProcessorRemotingConfig _proc;
	private DBTransaction _transaction;

	public SellenorDBDatabaseRemoting(EntityProcessorRemotingConfig entityProcessor)
	{
		_proc = entityProcessor;
		ReferenceResolving = new ReferenceResolving();
	}

	/// <inheritdoc />
	public void BulkLoad(SellenorDBRegistration reg, IBulkLoaderSerializable bl)
	{
		// BulkLoad is for the ConfigData database only!
		// we should register entities to the DB. It is logical these entities
		// should not already exist. In any case this "old" entity instance
		// should not exist in the site database "as is" (because of loading
		// some data we have account config data with unknown contents)
		// The problem in this case is, that the master Id may already
		// exist in the system. So we reset the master ID at the ConfigData's
		// bulk loader
		var resultItems = _proc.BulkLoad(bl);
		foreach (SellenorDBEntity item in resultItems)
		{
			var registerEntity = item;
			// If the context already holds an instance with this schema and ID, that instance is
			// registered again instead of the loaded copy, so callers keep one object per ID.
			var exist = PeekEntity(reg, item.Schema, item.ObjectID, out var oldInstance);
			if (exist)
			{
				registerEntity = oldInstance;
			}

			RegisterEntity(reg, registerEntity, false);
		}
	}

	/// <summary>
	/// Replaces any transaction started before; from now on UpdateEntity and DeleteInternal only
	/// queue work until the returned transaction is executed or disposed.
	/// </summary>
	public DBTransaction StartTransaction(TC.SellenorDBEntityTC e)
	{
		_transaction = new DBTransaction(e, _proc);
		return _transaction;
	}

	protected override bool CanInsertEntity => true;

	/// <inheritdoc />
	protected override void UpdateEntity(SellenorDBContext context, SellenorDBEntity entity)
	{
		if (_transaction != null && !_transaction.Finished)
		{
			// transaction simulation enabled
			if (entity is not TC.SellenorDBEntityTC tcEnt && entity is not TC.SellenorDBEntityTCMN mnEnt)
			{
				var reason = string.Format(
					"Entity from schema '{0}' with ID {1} is NOT a valid configuration object.", entity.ClassName,
					entity.ObjectID);
				throw new ExceptionBadRequest(StatusDomain, reason);
			}
			// Read IsUnsaved before AddEntity, because a create there assigns a temporary ID to
			// the entity.
			bool flagNew = entity.IsUnsaved;
			_transaction.AddEntity(flagNew ? CfgManip_Action.Create : CfgManip_Action.Update, entity);
			if (flagNew)
			{
				context.RegisterEntity(entity, false);
			}
		}
		else
		{
			// Without a transaction each update goes to the remote processor at once; a null
			// result entity means failure, and the status, reason and report are passed on in the
			// exception.
			SingleEntityProcessingResult result = _proc.UpdateEntity(entity);
			if (result.Entity == null)
			{
				throw new ExceptionStatusCode(result.Status, StatusDomain, result.Reason)
				{
					Details = result.Report,
				};
			}
			else
			{
				// set legacy ID and copy properties
				SellenorReflection.CopyData(entity, result.Entity, 7L);

				// A new entity takes the ID assigned by the remote side and is only registered
				// after that, so it is registered under its real ID.
				if (entity.IsUnsaved)
				{
					// This is a newly created AccountConfiguration
					SellenorDBEntity.MemberSchema.ID.SetData(entity, result.Entity.ObjectID);
					context.RegisterEntity(entity, false);
				}
			}
		}
	}

	/// <inheritdoc />
	protected override SellenorDBEntityCollection LoadEntities(SellenorDBRegistration reg, SellenorRFLSchema schemaClass, bool withDerived,
		SellenorDBSelector selector)
	{
		SellenorDBEntityCollection col = [];
		// The result can hold entities outside the requested schema or selector, so each one is
		// registered but only added to the collection when it matches.
		var result = _proc.GetEntities(schemaClass, selector, ReferenceResolving);
		foreach (SellenorDBEntity item in result)
		{
			var registerEntity = item;
			var exist = PeekEntity(reg, item.Schema, item.ObjectID, out var oldInstance);
			if (exist)
			{
				registerEntity = oldInstance;
			}

			RegisterEntity(reg, registerEntity, false);

			// did the loads report according to layer's constraints?
			if (
				(withDerived ? registerEntity.Schema.IsRFLType(schemaClass) : registerEntity.Schema == schemaClass)
				&& ((selector == null) || selector.Match(registerEntity))
				&& (!col.Contains(registerEntity)))
			{
				col.Add(registerEntity);
			}
		}

		selector?.Sort(col);
		return col;
	}

	/// <inheritdoc />
	protected override long CountInternal(SellenorRFLSchema schemaClass, bool withDerived, SellenorDBSelector selector)
	{
		// Counts by loading the entities and keeping those LoadEntities would add: the result can
		// hold entities outside the requested schema or selector. No references are resolved.
		var result = _proc.GetEntities(schemaClass, selector, null);
		return result.Count(item => (withDerived ? item.Schema.IsRFLType(schemaClass) : item.Schema == schemaClass)
			&& ((selector == null) || selector.Match(item)));
	}

	/// <inheritdoc />
	protected override long DeleteInternal(SellenorRFLSchema schemaClass, bool withDerived, SellenorDBSelector selector)
	{
		// While a transaction is open the delete is only queued, so 0 is returned and the real
		// count is unknown at this point.
		if (_transaction != null && !_transaction.Finished)
		{
			_transaction.AddDeleteSelector(schemaClass, selector);
			return 0;
		}
		else
		{
			MultipleEntityProcessingResult result = _proc.DeleteEntities(schemaClass, selector);
			// A count is only returned when the delete fully succeeded; a partial failure returns
			// 0, the same as nothing deleted.
			if (result.Successful && ((result.FailedIds == null) || (result.FailedIds.Count == 0)) &&
			    (result.SuccessEntities != null))
			{
				return result.SuccessEntities.Count;
			}
		}

		return 0;
	}

	public ReferenceResolving ReferenceResolving { get; set; }

	/// <summary>
	/// Collects creates, updates and deletes and sends them to the remote processor as one unit.
	/// Dispose sends it unless Rollback was called.
	/// </summary>
	public class DBTransaction : EntityProcessorRemotingConfig.Transaction, IDisposable
	{
		private readonly HashSet<long> _createdIds = [];
		private readonly Dictionary<string, SellenorDBEntity> _createdEntities = [];
		private readonly Dictionary<string, UpdatedEntity> _updatedEntities = [];
		private readonly SellenorDBEntityCollection _deletedEntities = [];
		private readonly EntityProcessorRemotingConfig _proc;
		private bool _rollback;

		internal bool Finished { get; private set; }

		public DBTransaction(TC.SellenorDBEntityTC entity, EntityProcessorRemotingConfig proc) : base(proc.SerializerOptions)
		{
			_proc = proc;
			MainEntity = entity;
			_rollback = false;
		}

		/// <summary>
		/// Dispose runs the transaction, so a using block commits it unless Rollback or Execute
		/// was called first. The result is thrown away here; use Execute to check it.
		/// </summary>
		public void Dispose()
		{
			// do nothing, will be silently abandoned
			var pending = !_rollback && !Finished;
			Finished = true;
			if (pending)
			{
				_proc.Execute(this);
			}
		}

		# region Internal Members

		internal override void AddEntity(CfgManip_Action action, SellenorDBEntity entity)
		{
			switch (action)
			{
				case CfgManip_Action.Create:
					// Created entities get a temporary ID from a shared counter, so references to
					// them between entries of the batch can be found in AddReferences.
					var id = NextId;
					_createdIds.Add(id);

					SellenorDBEntity.MemberSchema.ID.SetData(entity, id);
					// Entries are keyed by identifier, so adding the same entity again replaces
					// the earlier entry.
					_createdEntities[CreateEntityIdentifier(entity)] = entity;
					AddReferences(entity);
					break;

				case CfgManip_Action.Update:
					// An unchanged entity is not queued at all, and the base class never sees it.
					if (!entity.IsChanged)
					{
						// if not changed, ignore the update entry
						return;
					}

					_updatedEntities[CreateEntityIdentifier(entity)] = new UpdatedEntity
					{
						Entity = entity,
						Changes = entity.ChangedElements.ToList()
					};
					AddReferences(entity);
					break;

				case CfgManip_Action.Delete:
					_deletedEntities.Add(entity);
					break;

			}

			base.AddEntity(action, entity);

			// mark entity as unchanged after writing
			entity.SetUnchanged();
		}

		internal void AddEntitiesToDelete(SellenorDBEntityCollection col)
		{
			_deletedEntities.AddRange(col);
		}

		# endregion

		# region Public API

		/// <summary>
		/// Execute all transactions. Pick MainEntity back from successful result
		/// </summary>
		/// <param name="targetContext"></param>
		/// <returns></returns>
		public TC.SellenorDBEntityTC Execute(SellenorDBContext targetContext)
		{
			var stopwatch = Stopwatch.GetTimestamp();
			try
			{
				Finished = true;
				MultipleEntityProcessingResult result = _proc.Execute(this);
				if (result == null)
				{
					// A null result is treated as nothing to do, and the main entity is returned
					// unchanged.
					return MainEntity;
				}

				if (!result.Successful)
				{
					throw new ExceptionBadRequest(StatusDomain, "Transaction failed")
					{
						Details = result.Report
					};
				}

				// Detaches the context before the entities are written back from the result.
				targetContext.DetachDatabase();

				// Check created entries who is still alive and register them to the database
				foreach (var createdEntity in _createdEntities)
				{
					// Every created entity must appear in the success list; one missing entry
					// fails the whole call, even though the remote side reported success.
					var id = createdEntity.Key;
					if (!result.SuccessIdentifiers.ContainsKey(id))
					{
						var reason = "Identifier '" + id + "' was not found in successs list!";
						throw new ExceptionServerError(StatusDomain, reason)
						{
							Details = result.Report
						};
					}

					var entity = createdEntity.Value;
					var entResult = result.SuccessIdentifiers[id];
					SellenorReflection.CopyData(entity, entResult, 2L);
				}

				// Finally check all updated entries
				foreach (var updateEntity in _updatedEntities)
				{
					var id = updateEntity.Key;
					// An entity that was both created and updated has already been written back by
					// the create loop.
					if (_createdEntities.ContainsKey(id))
					{
						continue;
					}

					if (!result.SuccessIdentifiers.ContainsKey(id))
					{
						throw new ExceptionServerError(StatusDomain, "Transaction failed")
						{
							Details = result.Report
						};
					}

					var entity = updateEntity.Value.Entity;
					var entResult = result.SuccessIdentifiers[id];
					// Only the changed elements are copied back, and the entity's modification
					// date is kept the same.
					using var storeDate = new SellenorDBEntity.KeepModificationDate(entity);
					SellenorReflection.CopyData(entity, entResult, updateEntity.Value.Changes, 0L);
				}

				return MainEntity;
			}
			finally
			{
				var currentTimestamp = Stopwatch.GetTimestamp();
				var elapsedTicks = currentTimestamp - stopwatch;
				// Stopwatch timestamps are not TimeSpan ticks, so they are scaled before the time
				// is logged.
				var elapsed = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks));

				MethodTimeLogger.Log(GetType().GetMethod(nameof(Execute), [typeof(SellenorDBContext)]), (long)elapsed.TotalMilliseconds);
			}
		}

		/// <summary>
		/// Simply execute and return BulkResult
		/// </summary>
		/// <returns></returns>
		public MultipleEntityProcessingResult ExecuteMulti()
		{
			var stopwatch = Stopwatch.GetTimestamp();
			try
			{
				Finished = true;
				return _proc.Execute(this);
			}
			finally
			{
				var currentTimestamp = Stopwatch.GetTimestamp();
				var elapsedTicks = currentTimestamp - stopwatch;
				var elapsed = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks));
				
				MethodTimeLogger.Log(GetType().GetMethod(nameof(ExecuteMulti), []), (long)elapsed.TotalMilliseconds);
			}
		}

		private sealed class UpdatedEntity
		{
			public List<SellenorRFLSchemaElement> Changes;
			public SellenorDBEntity Entity;
		}

		private void AddReferences(SellenorDBEntity entity)
		{
			foreach (var element in entity.ChangedElements)
			{
				// Only relation elements that hold a stored ID are checked; a reference to an
				// entity created in this batch is recorded as a relation, so it can be resolved
				// once real IDs exist.
				if (element.IsRelationSE && !element.IsPureRelationSE)
				{
					// check if the cross-referenced ID is in the list of
					// created entries
					element.GetData(entity, out long id);
					if (_createdIds.Contains(id))
					{
						AddRelation(entity, element);
					}
				}
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static long NextId
		{
			get
			{
				// The counter is static and shared by all transactions, so the lock keeps
				// concurrent transactions from getting the same temporary ID.
				lock (MyLock)
				{
					return ++_nextId;
				}
			}
		}

		// Mark transaction aborted
		public void Rollback()
		{
			_rollback = true;
			Finished = true;
		}

		# endregion

		# region Private

		private TC.SellenorDBEntityTC MainEntity { get; }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static readonly object MyLock = new object();

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static long _nextId = -2147483547L;

		#endregion
	}
}
