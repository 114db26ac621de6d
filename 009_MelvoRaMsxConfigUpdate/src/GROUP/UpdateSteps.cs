/*
 * Holds two upgrade steps for this group, each bound by its constructor to a version range: 17.0
 * to 17.1 and 17.1 to 17.2. The runner finds them by their name prefix and constructs them through
 * the (ConfigurationInstance, IReport) constructor. The first step imports missing template
 * records from the reference configuration into the current context. It then runs a fixed sequence
 * of private helpers that rewrite, convert or delete records there. It also carries a static fix
 * the runner can call on its own. The second step only delegates removal of the product type to a
 * helper.
 */
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.ConfigUpdate.ImportServices;
using System;
using System.Linq;

namespace MelvoRa.Msx.ConfigUpdate.GROUP
{
	/// <summary>
	/// The internal constructor's parameter list must stay (ConfigurationInstance, IReport),
	/// because the runner looks the constructor up by exactly that signature.
	/// </summary>
	internal class UpdateStep_170_171 : UpdateStep
	{
		internal UpdateStep_170_171(ConfigurationInstance ciCurrentConfig, IReport Report)
			: base(ciCurrentConfig, new Version(17, 0, 0, 0), new Version(17, 1, 0, 0), Report)
		{
		}

		/// <summary>
		/// Each block follows one pattern: query the current context with a selector and import the
		/// same selector from the reference configuration only when nothing matched. Running the
		/// step again therefore does not duplicate templates that already exist.
		/// </summary>
		internal override void DoUpdate(Import imp)
		{
			// Import hier ALLE Schema die im 16.070 noch gefehlt haben
			SellenorDBContext ctxCurrentConfig = _ciCurrentConfig.Context;
			SellenorDBSelector selNoID = new SellenorDBSelector(true);
			selNoID = new SellenorDBSelector(true);
			// Template rows here are marked by IsTemplate true together with Priority -1.
			selNoID.Filter.AddFilterNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.IsTemplate, true));
			selNoID.Filter.AddFilterNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.Priority, -1));
			SellenorDBEntityCollection sellenorSchemaCol = ctxCurrentConfig.LoadEntitiesBySchema(TC.JobCWClean.ClassSchema, selNoID, true);
			if (sellenorSchemaCol.Count == 0)
			{
				imp.ImportEntitiesBySelector(TC.JobCWClean.ClassSchema, selNoID);
			}
			selNoID = new SellenorDBSelector(true);
			selNoID.Filter.AddFilterNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.IsTemplate, true));
			selNoID.Filter.AddFilterNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.Priority, -1));
			sellenorSchemaCol = ctxCurrentConfig.LoadEntitiesBySchema(TC.JobSafe.ClassSchema, selNoID, true);
			if (sellenorSchemaCol.Count == 0)
			{
				imp.ImportEntitiesBySelector(TC.JobSafe.ClassSchema, selNoID);
			}
			selNoID = new SellenorDBSelector(true);
			selNoID.Filter.AddFilterNode(SellenorDBFilter.F(TC.SafeOptions.MemberSchema.IsTemplate, true));
			// This block selects templates by a positive ID rather than by Priority -1.
			selNoID.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, 0, SellenorDBFilter.Compare.GT));
			sellenorSchemaCol = ctxCurrentConfig.LoadEntitiesBySchema(TC.SafeOptions.ClassSchema, selNoID, true);
			if (sellenorSchemaCol.Count == 0)
			{
				imp.ImportEntitiesBySelector(TC.SafeOptions.ClassSchema, selNoID);
			}
			selNoID = new SellenorDBSelector(true);
			selNoID.Filter.AddFilterNode(SellenorDBFilter.F(TC.ChainBase.MemberSchema.IsTemplate, true));
			selNoID.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, 0, SellenorDBFilter.Compare.GT));
			sellenorSchemaCol = ctxCurrentConfig.LoadEntitiesBySchema(TC.ChainServerJob.ClassSchema, selNoID, true);
			if (sellenorSchemaCol.Count == 0)
			{
				// The chain template is looked up in the reference configuration. The ID of its
				// first match then narrows the JobBase template query to that chain. If the
				// reference has no such chain template, no job template is imported.
				sellenorSchemaCol = imp.ReferenceConfigContext.LoadEntitiesBySchema(TC.ChainServerJob.ClassSchema, selNoID, true);
				//JobBase MUSS Datensatz Priority -1 Template enthalten wenn das ändert dann ändert auch der Standartcode im Export und Import, erstmal ein Muss dann für 16.026/16.053
				//Um die Templates vom ChainServerJob abzugrenzen wird das im Standardcode gesucht.
				if (sellenorSchemaCol.Count > 0)
				{
					selNoID = new SellenorDBSelector(true);
					selNoID.Filter.AddFilterNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.IsTemplate, true));
					selNoID.Filter.AddFilterNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.Priority, -1));
					selNoID.Filter.AddFilterNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.Chain, sellenorSchemaCol[0].ID));
					sellenorSchemaCol = ctxCurrentConfig.LoadEntitiesBySchema(TC.JobBase.ClassSchema, selNoID, true);
					if (sellenorSchemaCol.Count == 0)
					{
						imp.ImportEntitiesBySelector(TC.JobBase.ClassSchema, selNoID);
					}
				}
			}
			// Single records are imported by fixed negative IDs, and only the category import
			// passes the extra true argument.
			imp.ImportSingleEntity(TC.FingerPrint.ClassSchema, -415);
			imp.ImportSingleEntity(TC.FingerPrintCategory.ClassSchema, -416, true);
			imp.ImportSingleEntity(TC.FingerPrint.ClassSchema, -422);
			// These helpers all act on the current context and run only after the template imports
			// above.
			UpdateIOSTrailerPositionPattern(ctxCurrentConfig, imp);
			this.DeleteOldSafeLocations(ctxCurrentConfig);
			UpdateUAQSettings(ctxCurrentConfig);
			DeleteAllJobsWithInvalidChain(ctxCurrentConfig);
			UpdatePGPEXEOptions(ctxCurrentConfig);
			UpdateStellentUsageInWallJobs(ctxCurrentConfig);
			UpdateVSAPIJobs(ctxCurrentConfig);
		}

		/// <summary>
		/// Re-imports the trailer position pattern with ID -4 from the reference configuration,
		/// passing true as the third argument.
		/// </summary>
		private void UpdateIOSTrailerPositionPattern(SellenorDBContext ctxCurrentConfig, Import imp)
		{
			SellenorDBSelector sel = new SellenorDBSelector(true);
			sel.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, -4));
			SellenorDBEntityCollection trailerPositionPatterns = ctxCurrentConfig.LoadEntitiesBySchema(TC.TrailerPositionPattern.ClassSchema, sel, true);
			imp.ImportEntitiesBySelector(TC.TrailerPositionPattern.ClassSchema, sel, true);
		}

		/// <summary>
		/// Derives UAQRequestHttp from the boolean UAQRequestWeb: true maps to WebClient, false or
		/// null to Off. Every tool server is rewritten.
		/// </summary>
		private void UpdateUAQSettings(SellenorDBContext ctxCurrentConfig)
		{
			foreach (TC.ToolServer tsWork in ctxCurrentConfig.LoadEntitiesBySchema(TC.ToolServer.ClassSchema))
			{
				if (tsWork.UAQRequestWeb == true)
				{
					// The column stores the enum as its integer value.
					tsWork.UAQRequestHttp = Convert.ToInt32(TC.Root.UAQRequestHttpType.WebClient);
				}
				else
				{
					tsWork.UAQRequestHttp = Convert.ToInt32(TC.Root.UAQRequestHttpType.Off);
				}
				ctxCurrentConfig.UpdateEntity(tsWork);
			}
		}

		// If a job has no Chain, it cannot be addressed in Jobassignments (<cmd>C&A FID=<fid> OBJ=MimeHeaderCheck,Add,<id></cmd>) which leads ti r23254
		private void DeleteAllJobsWithInvalidChain(SellenorDBContext ctxCurrentConfig)
		{
			// Each removed job is reported with its display name and ID before it is deleted.
			foreach (TC.JobBase jobWork in ctxCurrentConfig.LoadEntitiesBySchema(TC.JobBase.ClassSchema))
			{
				if (jobWork.Chain == null)
				{
					_report.Add(string.Format("***DELETE job '{0}' (id={1}) since it is not connected to a Chain!", jobWork.DisplayName, jobWork.ID));
					ctxCurrentConfig.DeleteEntity(jobWork);
				}
			}
		}
				
		// Remove old safes
		private void DeleteOldSafeLocations(SellenorDBContext ctxCurrentConfig)
		{
			// Every location whose LocType is Safe is deleted, with no check on whether anything
			// still refers to it.
			SellenorDBSelector sel = new SellenorDBSelector(true);
			sel.Filter.AddFilterNode(SellenorDBFilter.F(TC.LocationBase.MemberSchema.LocType, TC.Root.LocationType.Safe));

			foreach (TC.LocationBase lbWork in ctxCurrentConfig.LoadEntitiesBySchema(TC.LocationBase.ClassSchema, sel, true))
			{
				_report.Add(string.Format("***DELETE old safe location '{0}' (id={1})!", lbWork.DisplayName, lbWork.ID));
				ctxCurrentConfig.DeleteEntity(lbWork);
			}
		}

		/// <summary>
		/// Adds the key only when no entry matches it case-insensitively, so an existing
		/// "ignored_signature" blocks a new "IGNORED_SIGNATURE". The new record is attached by
		/// setting its PGPOptions back-reference before it is persisted. The caller must make sure
		/// KeyValueMap is not null.
		/// </summary>
		private static void addKVMapEntryToPGPEXEOptions(SellenorDBContext ctxCurrentConfig, TC.PGPExeOptions opt, string key, string value)
		{
			var exists = opt.KeyValueMap.Any(item => item.Key.Equals(key, StringComparison.OrdinalIgnoreCase));
			if (!exists)
			{
				var kvPGP = ctxCurrentConfig.CreateInstanceBySchema(TC.KeyValuePGP.ClassSchema) as TC.KeyValuePGP;
				kvPGP.Key = key;
				kvPGP.Value = value;
				kvPGP.PGPOptions = opt;
				ctxCurrentConfig.UpdateEntity(kvPGP);
			}
		}

		/// <summary>
		/// Same rule as the PGP helper, but the new KeyValueMap record is linked through EP. It
		/// accepts any EPCrypt, and the caller here passes EPPGP records.
		/// </summary>
		private static void addKVMapEntryToKeyValueMap(SellenorDBContext ctxCurrentConfig, TC.EPCrypt opt, string key, string value)
		{
			var exists = opt.KeyValueMap.Any(item => item.Key.Equals(key, StringComparison.OrdinalIgnoreCase));
			if (!exists)
			{
				var kv = ctxCurrentConfig.CreateInstanceBySchema(TC.KeyValueMap.ClassSchema) as TC.KeyValueMap;
				kv.Key = key;
				kv.Value = value;
				kv.EP = opt;
				ctxCurrentConfig.UpdateEntity(kv);
			}
		}

		private void UpdatePGPEXEOptions(SellenorDBContext ctxCurrentConfig)
		{
			foreach (TC.PGPExeOptions pgpOptWork in ctxCurrentConfig.LoadEntitiesBySchema(TC.PGPExeOptions.ClassSchema))
			{
				// Records with a null map are skipped and receive neither default entry.
				if (pgpOptWork.KeyValueMap != null)
				{
					addKVMapEntryToPGPEXEOptions(ctxCurrentConfig, pgpOptWork, "IGNORED_SIGNATURE", "gpg: signature verification suppressed");
					addKVMapEntryToPGPEXEOptions(ctxCurrentConfig, pgpOptWork, "ORIGINAL_CHARSET", "gpg: armor header: Charset:");
				}
			}
			foreach (TC.EPPGP pgpOptWork in ctxCurrentConfig.LoadEntitiesBySchema(TC.EPPGP.ClassSchema))
			{
				if (pgpOptWork.KeyValueMap != null)
				{
					addKVMapEntryToKeyValueMap(ctxCurrentConfig, pgpOptWork, "IGNORED_SIGNATURE", "gpg: signature verification suppressed");
					addKVMapEntryToKeyValueMap(ctxCurrentConfig, pgpOptWork, "ORIGINAL_CHARSET", "gpg: armor header: Charset:");
				}
			}
		}

		private void UpdateStellentUsageInWallJobs(SellenorDBContext ctxCurrentConfig)
		{
			foreach (TC.JobCWContent jobWork in ctxCurrentConfig.LoadEntitiesBySchema(TC.JobCWContent.ClassSchema))
			{
				// The excerpt flag becomes true only if an excerpter was referenced, and the
				// reference is then cleared. A job with an excerpter ends with ExcerptText true
				// and no excerpter; a job without one ends with false.
				jobWork.ExcerptText = (jobWork.StellentExcerpter != null);
				jobWork.StellentExcerpter = null;
				ctxCurrentConfig.UpdateEntity(jobWork);
			}
			foreach (TC.JobCWCreditCard jobWork in ctxCurrentConfig.LoadEntitiesBySchema(TC.JobCWCreditCard.ClassSchema))
			{
				// Credit card jobs always get the flag, whatever their previous excerpter.
				jobWork.ExcerptText = true;
				jobWork.StellentExcerpter = null;
				ctxCurrentConfig.UpdateEntity(jobWork);
			}
			foreach (TC.JobSimpleAction jobWork in ctxCurrentConfig.LoadEntitiesBySchema(TC.JobSimpleAction.ClassSchema))
			{
				jobWork.ExcerptAttachments = (jobWork.StellentExcerpter != null);
				jobWork.StellentExcerpter = null;
				ctxCurrentConfig.UpdateEntity(jobWork);
			}
		}

		/// <summary>
		/// First deletes the template rows (IsTemplate true, Priority -1). Then, for each remaining
		/// record, it creates a JobWDVirus that copies the old record's data and takes over its ID.
		/// </summary>
		private void UpdateVSAPIJobs(SellenorDBContext ctxCurrentConfig)
		{
			SellenorDBSelector selObj = new SellenorDBSelector(true);
			selObj.Filter.AddFilterNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.IsTemplate, true));
			selObj.Filter.AddFilterNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.Priority, -1));
			foreach (TC.JobAVAPI jobTemplate in ctxCurrentConfig.LoadEntitiesBySchema(TC.JobAVAPI.ClassSchema, selObj, true))
			{
				ctxCurrentConfig.DeleteEntity(jobTemplate);
			}
			foreach (TC.JobAVAPI jobWork in ctxCurrentConfig.LoadEntitiesBySchema(TC.JobAVAPI.ClassSchema, true))
			{
				// The old ObjectID is captured first and written into the new record's ID column,
				// so the converted job keeps the same ID.
				long jobId = jobWork.ObjectID;
				TC.JobWDVirus jobNew = Contexts.CreateInstance<TC.JobWDVirus>(ctxCurrentConfig);
				SellenorReflection.CopyData(jobNew, jobWork, jobNew.Schema.SchemaElements, 7L);
				jobNew.Schema.SE(SellenorDBEntity.MemberSchema.ID.ColumnName).SetData(jobNew, jobId);
				// Every converted job gets Priority 1 rather than the copied value.
				jobNew.Priority = 1;
				ctxCurrentConfig.UpdateEntity(jobNew);
			}
		}


		/// <summary>
		/// Ensures the PDF analyzer record with ID -61 exists in the current configuration. If it
		/// is missing, the record is imported, and every PDF protect job whose Engine_RefID is not
		/// -61 is then repointed and saved. If the import fails, the error is logged and no job is
		/// touched. If the record already exists, the jobs are not checked at all.
		/// </summary>
		internal static void BugFix18265(Import imp, IReport report)
		{
			var es = TC.EPPdfAnalyzer.ClassSchema;
			SellenorDBSelector selNoID = new SellenorDBSelector(true);
			selNoID.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, -61));
			SellenorDBEntityCollection sellenorSchemaCol = imp.CurrentConfigContext.LoadEntitiesBySchema(es,selNoID, true);
			if (sellenorSchemaCol.Count == 0)
			{
				report.Add("No Instance of EPPdfAnalyzer found - import from RefConfig");
				if (imp.ImportEntitiesBySelector(es, selNoID))
				{
					report.Add("SUCCESS: EPPDFAnalyzer imported");
					es = TC.JobWDPdfProtect.ClassSchema;
					sellenorSchemaCol = imp.CurrentConfigContext.LoadEntitiesBySchema(es);
					if (sellenorSchemaCol.Count != 0)
					{
						foreach (TC.JobWDPdfProtect jpdfprotect in sellenorSchemaCol)
						{
							if (-61 != jpdfprotect.Engine_RefID)
							{
								report.Add("Correcting reference to EPPDFAnalyzer on job '" + jpdfprotect.DisplayName + "'");
								jpdfprotect.Engine_RefID = -61;
								imp.CurrentConfigContext.UpdateEntity(jpdfprotect);
							}
						}
					}
				}
				else
				{
					report.Add("!!!ERROR: EPPDFAnalyzer could not be imported");
					return;
				}
			}
			else
			{
				report.Add("EPPDFAnalyzer already in existent - nothing to do!");
			}
		}
	}

	/// <summary>
	/// Moves a configuration from 17.1 to 17.2, and its only change is removing the product type.
	/// </summary>
	internal class UpdateStep_171_172 : UpdateStep
	{
		internal UpdateStep_171_172(ConfigurationInstance ciCurrentConfig, IReport Report) : base(ciCurrentConfig, new Version(17, 1, 0, 0), new Version(17, 2, 0, 0), Report)
		{

		}

		internal override void DoUpdate(Import imp)
		{
			CfgHelper.RemoveProductType(imp.CurrentConfigContext);
		}
	}
}
