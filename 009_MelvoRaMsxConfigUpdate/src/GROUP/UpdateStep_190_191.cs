/*
 * Upgrades a configuration from version 19.0 to 19.1. DoUpdate first runs the import-based steps:
 * the location summary updater, the admin notification templates and a copy-to-mailbox job. It
 * then edits the current context directly by adding health checks to servers and running three
 * repair routines. Each repair routine exists as a static pair: one overload takes an Import and
 * forwards its CurrentConfigContext, the other works on any SellenorDBContext and returns whether
 * it found something to change. The routines check the config type themselves and return false
 * when it does not apply.
 */
using System;
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini;
using MelvoRa.Gemini.ObjectAccess;
using MelvoRa.Msx.ConfigData.Tenant;
using MelvoRa.Msx.Oem;

namespace MelvoRa.Msx.ConfigUpdate.GROUP
{
	/// <summary>
	/// UpdateStep: 19.0 --> 19.1
	/// </summary>
	internal class UpdateStep_190_191 : UpdateStep
	{
		/// <summary>
		/// Initialisierung des Update-Schrittes von 19.0 auf 19.1
		/// </summary>
		/// <param name="ciCurrentConfig">Konfiguration die upgedatet werden soll.</param>
		/// <param name="Report">Report</param>
		internal UpdateStep_190_191(ConfigurationInstance ciCurrentConfig, MelvoRa.Cymerel.Util.IReport Report)
			: base(ciCurrentConfig, //Update: 19.0 --> 19.1
				  new Version(19, 0, 0, 0), new Version(19, 1, 0, 0),
				  Report)
		{ }

		internal override void DoUpdate(MelvoRa.Msx.ConfigUpdate.ImportServices.Import imp)
		{
			AddUpdateInfoEPLocSum(imp);
			ImportAdminNotificationTemplates(imp);
			ImportJobCopyToLocation(imp);

			// Runs for every config type, because no type check is made here or inside the method.
			AddHealthCheckPerServer(imp.CurrentConfigContext);
			BugFix19522(imp, _report);
			BugFix19501(imp, _report);
			BugFix19646(imp, _report);
		}

		private void AddHealthCheckPerServer(SellenorDBContext ctx)
		{
			SellenorDBCollection<TC.ToolServer> servers;
			ctx.LoadEntities(out servers);
			foreach (var server in servers)
			{
				// Existing health check objects are never replaced. Each remaining server gets a
				// new HealthCheck that is saved before it is linked.
				if (server.HealthChecking != null)
				{
					_report.Add("WARNING: Server " + server.Name + " already had a health check object assigned. Skipping it");
					continue;
				}

				TC.HealthCheck healthCheck = Contexts.CreateInstance<TC.HealthCheck>(ctx);
				ctx.UpdateEntity(healthCheck);

				server.HealthChecking = healthCheck;
				ctx.UpdateEntity(server);
			}
		}

		private void AddUpdateInfoEPLocSum(MelvoRa.Msx.ConfigUpdate.ImportServices.Import imp)
		{
			// Applies only to single and server configs.
			if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsServerConfigType())
			{
				TC.EPLocSum locSum;
				// If the single EPLocSum is missing, ID -39 is imported and then fetched with
				// GetSingleInstance.
				if (!Contexts.TryGetSingleInstance(imp.CurrentConfigContext, out locSum))
				{
					_report.Add("WARNING: Location summary engine was not found. Importing it from reference configuration.");
					imp.ImportSingleEntity(TC.EPLocSum.ClassSchema, -39);
					locSum = Contexts.GetSingleInstance<TC.EPLocSum>(imp.CurrentConfigContext);
				}


				// Update info -16 is imported and then reloaded by ID, so the engine is linked to
				// the entity now held in the current context.
				imp.ImportSingleEntity(TC.UpdateInfo.ClassSchema, -16, true);
				TC.UpdateInfo updInfo = imp.CurrentConfigContext.LoadEntityByID(TC.UpdateInfo.ClassSchema, -16) as TC.UpdateInfo;

				_report.Add("Adding new update info configuration to location summary engine.");
				locSum.PathFilename = @"summary\tk_summary.dll";
				locSum.Updater = updInfo;

				imp.CurrentConfigContext.UpdateEntity(locSum);
			}
		}

		private void ImportJobCopyToLocation(MelvoRa.Msx.ConfigUpdate.ImportServices.Import imp)
		{
			if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsMasterConfigType())
			{
				imp.ImportSingleEntity(TC.JobCopyToMailbox.ClassSchema, 157);
			}
		}

		private void ImportAdminNotificationTemplates(MelvoRa.Msx.ConfigUpdate.ImportServices.Import imp)
		{
			// The AND of ID <= -120 and ID >= -145 selects admin notification templates with IDs
			// -145 through -120 inclusive, which is 26 IDs. This step runs for every config type.
			var selector = new SellenorDBSelector(SellenorDBFilter.Binding.AND);
			selector.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, -120, SellenorDBFilter.Compare.LE));
			selector.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, -145, SellenorDBFilter.Compare.GE));
			imp.ImportEntitiesBySelector(TC.AdminNotificationTPL.ClassSchema, selector);
		}

		internal static bool BugFix19522(MelvoRa.Msx.ConfigUpdate.ImportServices.Import imp, MelvoRa.Cymerel.Util.IReport report)
		{
			return BugFix19522(imp.CurrentConfigContext, report);
		}

		/// <summary>
		/// Only for tenant configs. It looks at ActionSequences with MasterID greater than 0, finds
		/// the job each one belongs to, and resets MasterID to 0 when that job is a tenant's own
		/// job (job MasterID 0).
		/// </summary>
		internal static bool BugFix19522(SellenorDBContext ctx, MelvoRa.Cymerel.Util.IReport report)
		{
			if (!TenantServices.IsTenantConfigType(ctx))
			{
				return false;
			}

			var selector = new SellenorDBSelector(true);
			selector.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.MasterID, 0, SellenorDBFilter.Compare.GT, false));
			SellenorDBCollection<TC.ActionSequence> curASs;
			ctx.LoadEntities(out curASs, selector);

			long changed = 0;
			foreach (TC.ActionSequence sequence in curASs)
			{
				// The owning job is the first relation to a JobBase-derived schema whose stored
				// job ID is non-zero. If no such relation exists, a warning is logged and the
				// sequence is skipped.
				var refSchemaElement = sequence.Schema.RelationElements
					.Where(se => se.RelatedSchema.IsRFLType(TC.JobBase.ClassSchema))
					.FirstOrDefault(se =>
					{
						long jobId;
						se.GetData(sequence, out jobId);
						return jobId != 0;
					});

				if (refSchemaElement == null)
				{
					report.Add(string.Format("WARNING: Probably unused ActionSequence {0}.", sequence.GeminiID));
					continue;
				}

				var job = refSchemaElement.GetData(sequence) as TC.JobBase;
				if (job.MasterID != 0)
				{
					report.AddVerbose(string.Format("Keeping MasterID for {0} ({1}) in MASTER job {2}.",
						refSchemaElement.OppositeRelation.ColumnName, sequence.GeminiID, job.DisplayName));
				}
				else
				{
					++changed;
					sequence.MasterID = 0;
					report.AddVerbose(string.Format("Reset MasterID for {0} ({1}) in TENANT job {2}.",
						refSchemaElement.OppositeRelation.ColumnName, sequence.GeminiID, job.DisplayName));
				}
			}
			// Pluralizes the count: 1 gives "ActionSequence", while 0 or 3 gives
			// "ActionSequences".
			report.Add(string.Format("Reset MasterID for {0} ActionSequence{1}", changed, (1 != changed ? "s" : "")));
			return 0 != changed;
		}

		internal static bool BugFix19501(MelvoRa.Msx.ConfigUpdate.ImportServices.Import imp, MelvoRa.Cymerel.Util.IReport report)
		{
			return BugFix19501(imp.CurrentConfigContext, report);
		}

		/// <summary>
		/// Only for tenant configs. Non-template jobs found on the chain with MasterID -8 are moved
		/// to transport chain -2 and appended after its highest priority. All non-template jobs on
		/// chain -2 are then renumbered from 1.
		/// </summary>
		internal static bool BugFix19501(SellenorDBContext ctx, MelvoRa.Cymerel.Util.IReport report)
		{
			if (!TenantServices.IsTenantConfigType(ctx))
			{
				return false;
			}

			// Get the master-chain
			var selector = new SellenorDBSelector(true);
			selector.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.MasterID, -8));
			TC.ChainTransport templateChain;
			if (!Contexts.TryGetSingleInstance(ctx, out templateChain, selector))
			{
				report.AddVerbose("WARNING: Template chain (ID: -8) imported from master configuration was not found.");
				return false;
			}

			// Get dirty jobs
			var dirtyJobs = templateChain.Jobs
				.Where(job => !job.IsTemplate)
				.OrderBy(job => job.Priority)
				;

			if(!dirtyJobs.Any())
			{
				report.AddVerbose("Template chain (ID: -8) did not contain any non-template jobs.");
				return false;
			}

			// Get tenant transport chain
			TC.ChainTransport tenantChain;
			ctx.LoadEntityByID(out tenantChain, -2);
			if (tenantChain == null)
			{
				report.Add(string.Format("ERROR: Transport chain (ID: -2) was not found in configuration! Could not move {0} job(s).",
					dirtyJobs.Count()));
				return false;
			}

			TC.JobBase tenantChainLastJob = tenantChain.Jobs
				.OrderByDescending(job => job.Priority)
				.FirstOrDefault();

			// Move dirty jobs to tenant chain
			long priority = (null == tenantChainLastJob) 
				? 1
				: tenantChainLastJob.Priority + 1;

			foreach (TC.JobBase job in dirtyJobs)
			{
				job.Chain = tenantChain;
				job.Priority = priority;
				ctx.UpdateEntity(job);
				++priority;
			}

			// Upate priority of tenant jobs in tenant chain
			var tenantJobs = tenantChain.Jobs
				.Where(job => !job.IsTemplate)
				.OrderBy(job => job.Priority)
				;
			// Renumbering closes gaps, so priorities 2, 6 and 7 become 1, 2 and 3. Only jobs whose
			// IsChanged flag is set after the assignment are saved.
			priority = 1;
			foreach (TC.JobBase job in tenantJobs)
			{
				using (new SellenorDBEntity.KeepValueIfUnchanged(job))
				{
					job.Priority = priority;
				}

				if (job.IsChanged)
				{
					ctx.UpdateEntity(job);
				}

				++priority;
			}

			return true;
		}

		internal static bool BugFix19646(MelvoRa.Msx.ConfigUpdate.ImportServices.Import imp, MelvoRa.Cymerel.Util.IReport report)
		{
			return BugFix19646(imp.CurrentConfigContext, report);
		}

		/// <summary>
		/// Only for single or master configs. Template jobs attached to transport chain -2 are
		/// moved to template chain -8, and their priorities stay as they are.
		/// </summary>
		internal static bool BugFix19646(SellenorDBContext ctx, MelvoRa.Cymerel.Util.IReport report)
		{
			if (!TenantServices.IsSingleConfigType(ctx) && !TenantServices.IsMasterConfigType(ctx))
			{
				return false;
			}

			// Find dirty jobs in template chain
			SellenorDBCollection<TC.JobBase> jobs;
			ctx.LoadEntities(out jobs);
			// The query is lazy, so Any, Count and the foreach each enumerate the loaded jobs
			// again.
			var dirtyJobs = jobs
				.Where(job => job.Chain_RefID == -2)
				.Where(job => job.IsTemplate)
				.OrderBy(job => job.Priority)
				;

			if (!dirtyJobs.Any())
			{
				report.AddVerbose("Transport chain (ID: -2) did not contain any template jobs.");
				return false;
			}

			// Find template transport chain
			TC.ChainTransport templateChain;
			ctx.LoadEntityByID(out templateChain, -8);
			if (templateChain == null)
			{
				report.Add(string.Format("ERROR: Template chain (ID: -8) was not found in configuration! Could not move {0} job(s).",
					dirtyJobs.Count()));
				return false;
			}

			// Move dirty jobs to template chain
			foreach (TC.JobBase job in dirtyJobs)
			{
				report.AddVerbose(string.Format("Moving job '{0}' with ID {1} to template chain.", job.DisplayName, job.ObjectID));
				job.Chain = templateChain;
				ctx.UpdateEntity(job);
			}

			return true;
		}
	}
}
