/*
 * Upgrades a configuration from version 18.1 to 19.0 by running a fixed sequence of steps from
 * DoUpdate against the import service's current config context. Each step either copies entities
 * from the reference config by ID or selector, or edits, creates or deletes entities in place.
 * Most steps run only for single or master configs. Custom-action sequences and password
 * management are also added for tenant configs, and the global summary step imports for master
 * configs but deletes for tenant configs. Progress and warnings are written to _report.
 */
using System;
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini;
using MelvoRa.Gemini.ObjectAccess;
using MelvoRa.Gemini.Tenant;
using MelvoRa.Msx.Oem;

namespace MelvoRa.Msx.ConfigUpdate.GROUP
{
	/// <summary>
	/// UpdateStep: 18.1 --> 19.0
	/// </summary>
	class UpdateStep_181_190 : UpdateStep
	{
		/// <summary>
		/// Initialisierung des Update-Schrittes von 18.1 auf 19.0
		/// </summary>
		/// <param name="ciCurrentConfig">Konfiguration die upgedatet werden soll.</param>
		/// <param name="Report">Report</param>
		internal UpdateStep_181_190(ConfigurationInstance ciCurrentConfig, MelvoRa.Cymerel.Util.IReport Report)
			: base(ciCurrentConfig, //Update: 18.1 --> 19.0
				  new Version(18, 1, 0, 0), new Version(19, 0, 0, 0),
				  Report)
		{ }

		# region overrides

		internal override void DoUpdate(MelvoRa.Msx.ConfigUpdate.ImportServices.Import imp)
		{
			// Order matters here: template decompression jobs are imported before password
			// management is added to decompression jobs, so freshly imported jobs that lack
			// password management also receive one.
			AddWDVirusCustomActions(imp);
			ImportDecompTplJobs(imp);
			AddPwdMgmtToJobs(imp, TC.JobCompression.ClassSchema);
			AddPwdMgmtToJobs(imp, TC.JobDecompression.ClassSchema);
			ReplaceFingerprintDataContentForBug18997(imp);
			MoveGlobalSummary(imp);
			ImportWebCryptSMTPJob(imp);
			ImportDkimJobs(imp);
			ImportCompressNotifications(imp);
		}

		private void ImportCompressNotifications(MelvoRa.Msx.ConfigUpdate.ImportServices.Import imp)
		{
			if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsMasterConfigType())
			{
				// Each notification template is copied from the reference config by its fixed ID.
				imp.ImportSingleEntity(TC.NotificationTPL.ClassSchema, -112, true);
				imp.ImportSingleEntity(TC.NotificationTPL.ClassSchema, -113, true);
				imp.ImportSingleEntity(TC.NotificationTPL.ClassSchema, -114, true);
			}
		}

		private void ImportWebCryptSMTPJob(MelvoRa.Msx.ConfigUpdate.ImportServices.Import imp)
		{
			if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsMasterConfigType())
			{
				imp.ImportSingleEntity(TC.JobWebCryptSMTP.ClassSchema, 154, true);
				imp.ImportSingleEntity(TC.NotificationTPL.ClassSchema, -110, true);
				imp.ImportSingleEntity(TC.NotificationTPL.ClassSchema, -111, true);
			}
		}

		private void ImportDkimJobs(MelvoRa.Msx.ConfigUpdate.ImportServices.Import imp)
		{
			if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsMasterConfigType())
			{
				imp.ImportSingleEntity(TC.JobDkimCreate.ClassSchema, 151, true);
				imp.ImportSingleEntity(TC.JobDkimValidate.ClassSchema, 152, true);
				// OR binding makes the selector match a notification template whose ID equals any
				// one of the four listed values.
				var selector = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
				selector.AddNodes(new[] { -106L, -107L, -108L, -109L }
					.Select(id => SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, id, SellenorDBFilter.Compare.EQ)));
				imp.ImportEntitiesBySelector(TC.NotificationTPL.ClassSchema, selector);
			}
		}

		private void MoveGlobalSummary(MelvoRa.Msx.ConfigUpdate.ImportServices.Import imp)
		{
			TC.GlobalSummary gsumCurrent;
			// A master config gets global summary -1 from the reference only when it has no single
			// GlobalSummary instance yet.
			if (_ciCurrentConfig.IsMasterConfigType() &&
				!Contexts.TryGetSingleInstance(imp.CurrentConfigContext, out gsumCurrent))
			{
				imp.ImportSingleEntity(TC.GlobalSummary.ClassSchema, -1);
			}

			if (_ciCurrentConfig.IsTenantConfigType())
			{
				// In a tenant config, every GlobalSummary whose MasterID is 0 is loaded and
				// deleted. Summaries that carry a non-zero MasterID are kept.
				var selector = new SellenorDBSelector(true);
				selector.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.MasterID, 0));

				var ctx = _ciCurrentConfig.Context;
				SellenorDBCollection<TC.GlobalSummary> gsums;
				ctx.LoadEntities(out gsums, selector);
				foreach (var gsum in gsums)
				{
					ctx.DeleteEntity(gsum);
				}
			}
		}

		private void ReplaceFingerprintDataContentForBug18997(MelvoRa.Msx.ConfigUpdate.ImportServices.Import imp)
		{
			if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsMasterConfigType())
			{
				// Only the Data and LastPos members of the FingerPrintData entity with ID -43 are
				// overwritten. Its other members stay as they are.
				imp.OverwriteSchemaElementData<TC.FingerPrintData>(
					new[] { TC.FingerPrintData.MemberSchema.Data, TC.FingerPrintData.MemberSchema.LastPos }, -43);
			}
		}

		private void AddWDVirusCustomActions(MelvoRa.Msx.ConfigUpdate.ImportServices.Import imp)
		{
			if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsMasterConfigType() || _ciCurrentConfig.IsTenantConfigType())
			{
				// Jobs that already have an ASCustom sequence are skipped, so running this step
				// twice adds nothing new.
				foreach (TC.JobWDVirus job in imp.CurrentConfigContext.LoadEntitiesBySchema(TC.JobWDVirus.ClassSchema))
				{
					if (job.ASCustom == null)
					{
						_report.Add(string.Format("Adding action sequence for custom actions to WD Virus job '{0}' with id {1}",
							job.DisplayName, job.ID));
						// The new sequence is activated and saved first, and only then assigned to
						// the job before the job itself is saved.
						TC.ActionSequence actionSequence = Contexts.CreateInstance<TC.ActionSequence>(imp.CurrentConfigContext);
						actionSequence.Active = true;
						imp.CurrentConfigContext.UpdateEntity(actionSequence);

						job.ASCustom = actionSequence;
						imp.CurrentConfigContext.UpdateEntity(job);
					}
				}
			}
		}

		/// <summary>
		/// Replaces the template decompression jobs with those from the reference config. Only the
		/// first template transport chain found in each config is used.
		/// </summary>
		private void ImportDecompTplJobs(MelvoRa.Msx.ConfigUpdate.ImportServices.Import imp)
		{
			if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsMasterConfigType())
			{
				_report.Add("Removing old JobDecompression template jobs.");
				var selector = new SellenorDBSelector(true);
				selector.Filter.AddFilterNode(SellenorDBFilter.F(TC.ChainBase.MemberSchema.IsTemplate, true));
				var chains = imp.CurrentConfigContext.LoadEntitiesBySchema(TC.ChainTransport.ClassSchema, selector, true);
				// Returning here leaves the current config untouched.
				if (chains.Count == 0)
				{
					_report.Add("No template transport chain found in current config!");
					return;
				}

				selector = new SellenorDBSelector(true);
				selector.Filter.AddFilterNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.IsTemplate, true));
				// Only template decompression jobs attached to the current template chain are
				// deleted.
				selector.Filter.AddFilterNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.Chain, chains[0].ID));
				imp.CurrentConfigContext.LoadEntitiesBySchema(TC.JobDecompression.ClassSchema, selector, true)
					.ForEach(j => imp.CurrentConfigContext.DeleteEntity(j));

				_report.Add("Adding new JobDecompression template jobs.");
				selector = new SellenorDBSelector(true);
				selector.Filter.AddFilterNode(SellenorDBFilter.F(TC.ChainBase.MemberSchema.IsTemplate, true));
				chains = imp.ReferenceConfigContext.LoadEntitiesBySchema(TC.ChainTransport.ClassSchema, selector, true);
				// If this return is taken, the old template jobs have already been deleted and no
				// replacements are imported.
				if (chains.Count == 0)
				{
					_report.Add("No template transport chain found in reference config!");
					return;
				}

				selector = new SellenorDBSelector(true);
				selector.Filter.AddFilterNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.IsTemplate, true));
				// Matches on the reference chain's ID, so the imported jobs carry the Chain
				// reference as it appears in the reference config.
				selector.Filter.AddFilterNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.Chain, chains[0].ID));
				imp.ImportEntitiesBySelector(TC.JobDecompression.ClassSchema, selector);
			}
		}

		private void AddPwdMgmtToJobs(MelvoRa.Msx.ConfigUpdate.ImportServices.Import imp, SellenorRFLSchema classSchema)
		{
			// classSchema is the compression or decompression job schema, and each job of that
			// schema without password management gets a new PwdMgmtJob.
			if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsMasterConfigType() || _ciCurrentConfig.IsTenantConfigType())
			{
				TC.PwdMgmt pwdMgmt = GetPwdMgmt(imp);
				// With no PwdMgmt available, no job is changed.
				if (pwdMgmt == null)
				{
					_report.Add("No password management found in current config or reference config!");
					return;
				}

				foreach (TC.JobBase job in imp.CurrentConfigContext.LoadEntitiesBySchema(classSchema))
				{
					if (job.PasswordManagement == null)
					{
						_report.Add(string.Format("Adding password management to job '{0}' with id {1}", job.DisplayName, job.ID));
						TC.PwdMgmtJob pwdMgmJob = Contexts.CreateInstance<TC.PwdMgmtJob>(imp.CurrentConfigContext);

						pwdMgmJob.GlobalConfig = pwdMgmt;
						// Each new job-level entry starts at generation 1 and points to the one
						// global PwdMgmt shared by all jobs.
						pwdMgmJob.Generation = 1;
						MovePasswordOptions(imp, job, pwdMgmJob);

						job.PasswordManagement = pwdMgmJob;
						imp.CurrentConfigContext.UpdateEntity(job);
					}
				}
			}
		}

		/// <summary>
		/// Returns the first PwdMgmt in the current config. If there is none, it imports ID 1 from
		/// the reference and loads again. It returns null only when the config is still empty after
		/// that.
		/// </summary>
		private TC.PwdMgmt GetPwdMgmt(MelvoRa.Msx.ConfigUpdate.ImportServices.Import imp)
		{
			var coll = imp.CurrentConfigContext.LoadEntitiesBySchema(TC.PwdMgmt.ClassSchema, false);
			if (coll.Count == 0)
			{
				imp.ImportSingleEntity(TC.PwdMgmt.ClassSchema, 1);
				coll = imp.CurrentConfigContext.LoadEntitiesBySchema(TC.PwdMgmt.ClassSchema, false);
				_report.Add("Added default password manager.");
			}

			return coll.Count > 0 ? coll[0] as TC.PwdMgmt : null;
		}

		/// <summary>
		/// Picks the typed overload that matches the job's runtime type. A job of any other type
		/// keeps its options, and pwdMgmJob is not saved here.
		/// </summary>
		private static void MovePasswordOptions(MelvoRa.Msx.ConfigUpdate.ImportServices.Import imp, TC.JobBase job, TC.PwdMgmtJob pwdMgmJob)
		{
			TC.JobCompression jobComp = job as TC.JobCompression;
			if (jobComp != null)
			{
				MovePasswordOptions(imp, jobComp, pwdMgmJob);
			}

			TC.JobDecompression jobDecomp = job as TC.JobDecompression;
			if (jobDecomp != null)
			{
				MovePasswordOptions(imp, jobDecomp, pwdMgmJob);
			}
		}

		private static void MovePasswordOptions(MelvoRa.Msx.ConfigUpdate.ImportServices.Import imp, TC.JobCompression job, TC.PwdMgmtJob pwdMgmJob)
		{
			// The password and its usage are copied to pwdMgmJob before the job options are
			// cleared, because reversing the order would copy the cleared values.
			pwdMgmJob.Password = job.Options.Password;
			pwdMgmJob.PasswordUsage = job.Options.PasswordUsage;
			imp.CurrentConfigContext.UpdateEntity(pwdMgmJob);

			// After the move, the options hold an empty password and usage 99, and both entities
			// are saved.
			job.Options.Password = string.Empty;
			job.Options.PasswordUsage = 99;
			imp.CurrentConfigContext.UpdateEntity(job.Options);
		}

		private static void MovePasswordOptions(MelvoRa.Msx.ConfigUpdate.ImportServices.Import imp, TC.JobDecompression job, TC.PwdMgmtJob pwdMgmJob)
		{
			// Same steps as the compression overload, reading from the decompression job's
			// Options.
			pwdMgmJob.Password = job.Options.Password;
			pwdMgmJob.PasswordUsage = job.Options.PasswordUsage;
			imp.CurrentConfigContext.UpdateEntity(pwdMgmJob);

			job.Options.Password = string.Empty;
			job.Options.PasswordUsage = 99;
			imp.CurrentConfigContext.UpdateEntity(job.Options);
		}

		#endregion //overrides
	}
}
