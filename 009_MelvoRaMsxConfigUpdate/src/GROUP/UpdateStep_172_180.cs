/*
 * Upgrades a stored configuration from version 17.2 to 18.0 by running one fixed sequence of edits
 * against the current configuration context. DoUpdate calls the helpers in order. They import or
 * replace template database connections, then delete two others. They remove S/MIME engines whose
 * display name ends in tk_smime.dll, along with their dependent entities. Savapi engines are taken
 * out of virus jobs before the engines themselves are deleted. Trailer position patterns are
 * reimported, KAS and KAV engine settings are adjusted, and PGP-related entities are imported.
 * Most changes are also written to _report.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using MelvoRa.Gemini;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Msx.ConfigData.Tenant;
using MelvoRa.Msx.ConfigUpdate.ImportServices;

namespace MelvoRa.Msx.ConfigUpdate.GROUP
{
	class UpdateStep_172_180 : UpdateStep
	{
		internal UpdateStep_172_180(ConfigurationInstance ciCurrentConfig, Cymerel.Util.IReport Report)
			: base(ciCurrentConfig, new Version(17, 2, 0, 0), new Version(18, 0, 0, 0), Report)
		{
		}

		internal override void DoUpdate(Import imp)
		{
			SellenorDBContext ctxCurrentConfig = _ciCurrentConfig.Context;
			// SPR 19982: Re-import 2 new DBConnections
			ImportDBBConnection(ctxCurrentConfig, imp, -5, false);
			// force overwrite of "Default File Queue SQLCE" with new "unix-enabled" version
			ImportDBBConnection(ctxCurrentConfig, imp, -3, true);

			// The removals run after the imports. Each deletes a template only when exactly one
			// match exists, so a repeated run finds nothing and changes nothing.
			RemoveOldSQLDBConnecton(ctxCurrentConfig, -4);
			RemoveOldSQLDBConnecton(ctxCurrentConfig, -2);

			RemoveOldSMIMEEngines(ctxCurrentConfig);
			// Engines are detached from jobs inside this call before they are deleted, so no job
			// is left listing a deleted engine.
			RemoveOldSavapiEngines(ctxCurrentConfig);

			// Unlike the connection imports, both patterns are reimported with overwrite set on
			// every run, whether or not they already exist.
			UpdateTrailerPositionPattern(ctxCurrentConfig, imp, -6);
			UpdateTrailerPositionPattern(ctxCurrentConfig, imp, -5);
			UpdateKAS(ctxCurrentConfig, imp);
			UpdateKAV(ctxCurrentConfig, imp);
			// Only single or master configurations are changed by this step; any other
			// configuration type gets no PGP imports.
			UpdateForGnuPG2_2(ctxCurrentConfig, imp);
		}

		/// <summary>
		/// Imports the template connection with the given id only when no template with that id
		/// exists yet or overwrite is set; without overwrite a second run leaves an existing entry untouched.
		/// </summary>
		private void ImportDBBConnection(SellenorDBContext ctxCurrentConfig, Import imp, long id, bool overwrite=false)
		{
			SellenorDBSelector sel = new SellenorDBSelector(true);
			// Both filter nodes are added to one selector, so a match must be a template and carry
			// exactly this ID.
			sel.Filter.AddFilterNode(SellenorDBFilter.F(TC.DBConnection.MemberSchema.IsTemplate, true));
			sel.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, id));
			// Without the overwrite flag, an existing matching template skips the import.
			if (overwrite || 0 == ctxCurrentConfig.LoadEntitiesBySchema(TC.DBConnection.ClassSchema, sel, true).Count)
			{
				// The overwrite flag is passed through. With false, this line is reached only when
				// no matching template exists.
				imp.ImportEntitiesBySelector(TC.DBConnection.ClassSchema, sel, overwrite, null);
			}
		}
		/// <summary>
		/// Deletes the template connection with the given ID only when the query returns exactly
		/// one entity; zero or several matches leave the configuration as it is.
		/// </summary>
		private void RemoveOldSQLDBConnecton(SellenorDBContext ctxCurrentConfig, long id)
		{
			SellenorDBSelector sel = new SellenorDBSelector(true);
			sel.Filter.AddFilterNode(SellenorDBFilter.F(TC.DBConnection.MemberSchema.IsTemplate, true));
			sel.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, id));
			SellenorDBEntityCollection entitiesDBC = ctxCurrentConfig.LoadEntitiesBySchema(TC.DBConnection.ClassSchema, sel, true);
			if (1 == entitiesDBC.Count)
			{
				TC.DBConnection oldDBCTemplate = entitiesDBC[0] as TC.DBConnection;
				_report.Add(string.Format("Removing DBConnection '{0}' with id {1}", oldDBCTemplate.DisplayName, oldDBCTemplate.ID));
				ctxCurrentConfig.DeleteEntity(entitiesDBC[0]);
			}
		}

		/// <summary>
		/// Only engines with UseWinCert false are loaded. Of those, a name such as
		/// "...\TK_SMIME.DLL" matches, because the suffix test ignores case.
		/// </summary>
		private void RemoveOldSMIMEEngines(SellenorDBContext ctxCurrentConfig)
		{
			SellenorDBSelector sel = new SellenorDBSelector(true);
			sel.Filter.AddFilterNode(SellenorDBFilter.F(TC.EPSMIME.MemberSchema.UseWinCert, false));
			SellenorDBEntityCollection entitiesEPSMIME = ctxCurrentConfig.LoadEntitiesBySchema(TC.EPSMIME.ClassSchema, sel, true);
			foreach (TC.EPSMIME epSMIME in entitiesEPSMIME)
			{
				if (epSMIME.DisplayName.EndsWith("tk_smime.dll", StringComparison.OrdinalIgnoreCase))
				{
					// The certificate key entity and every key/value map are deleted before the
					// engine, so its dependents go first.
					ctxCurrentConfig.DeleteEntity(epSMIME.CertKeySlama);
					foreach (TC.KeyValueMap keyValueMap in epSMIME.KeyValueMap)
					{
						ctxCurrentConfig.DeleteEntity(keyValueMap);
					}
					_report.Add(string.Format("Removing old S/MIME engine with id {0}", epSMIME.ID));
					ctxCurrentConfig.DeleteEntity(epSMIME);
				}
			}
		}

		/// <summary>
		/// Matching scanners are gathered into a separate list and removed in one call after the
		/// loop, so UsedScanners is not altered while it is being enumerated.
		/// </summary>
		private void RemoveOldSavapiEnginesFromJob(TC.JobWDVirus job, SellenorDBContext ctxCurrentConfig)
		{
			SellenorDBCollection<TC.EPAntivirus> removeEngList = new SellenorDBCollection<TC.EPAntivirus>();
			foreach (var scanner in job.UsedScanners)
			{
#pragma warning disable 618
				// Warning 618 is the compiler's obsolete-member warning, suppressed here around
				// uses of TC.EPAVSavapi.
				if (scanner is TC.EPAVSavapi)
					removeEngList.Add(scanner);
#pragma warning restore 618
			}
			// The job is saved only when at least one scanner was removed; jobs without Savapi
			// engines are not written.
			if (removeEngList.Count > 0)
			{
				_report.Add(string.Format("Removing {0} old Savapi Engines from Job '{1}'", removeEngList.Count, job.DisplayName));
				job.UsedScannersRemove(removeEngList);
				ctxCurrentConfig.UpdateEntity(job);
			}
		}

		private void RemoveOldSavapiEngines(SellenorDBContext ctxCurrentConfig)
		{
			SellenorDBEntityCollection jobList = ctxCurrentConfig.LoadEntitiesBySchema(TC.JobWDVirus.ClassSchema);
			foreach (TC.JobWDVirus job in jobList)
			{
				RemoveOldSavapiEnginesFromJob(job, ctxCurrentConfig);
			}
#pragma warning disable 618
			// Second phase: each remaining Savapi engine is deleted after its Updater and all of
			// its return code maps.
			SellenorDBEntityCollection savapiEps = ctxCurrentConfig.LoadEntitiesBySchema(TC.EPAVSavapi.ClassSchema);
			foreach (TC.EPAVSavapi savapiEp in savapiEps)
			{
				ctxCurrentConfig.DeleteEntity(savapiEp.Updater);
				foreach (TC.ReturnCodeMap rc in savapiEp.ReturnCodeMaps)
				{
					ctxCurrentConfig.DeleteEntity(rc);
				}

				_report.Add(string.Format("Old Savapi engine with id {0} removed", savapiEp.ID));
				ctxCurrentConfig.DeleteEntity(savapiEp);
			}
#pragma warning restore 618
		}

		private void UpdateTrailerPositionPattern(SellenorDBContext ctxCurrentConfig, Import imp, long id)
		{
			SellenorDBSelector sel = new SellenorDBSelector(true);
			sel.Filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, id));
			ctxCurrentConfig.LoadEntitiesBySchema(TC.TrailerPositionPattern.ClassSchema, sel, false);
			// The import runs with overwrite true for the entity with this ID, replacing the
			// stored pattern if one is present.
			imp.ImportEntitiesBySelector(TC.TrailerPositionPattern.ClassSchema, sel, true, null);
		}

		private void UpdateKAS(SellenorDBContext ctxCurrentConfig, Import imp)
		{
			SellenorDBEntityCollection epKASs = ctxCurrentConfig.LoadEntitiesBySchema(TC.EPKAS.ClassSchema);
			foreach (TC.EPKAS epKAS in epKASs)
			{
				// Engines without an Updater are skipped. Only the updater entity is saved, not
				// the engine itself.
				if (null != epKAS.Updater)
				{
					_report.Add(string.Format("Updating UpdateInfo of KAS engine '{0}' with id {1} - set no use check to 'true' and UpdateParameterBuiltIn", epKAS.DisplayName, epKAS.ID));
					epKAS.Updater.NoUseCheck = true;
					epKAS.Updater.UpdateParameterBuiltIn = "Update2\\downloads\\bases";
					ctxCurrentConfig.UpdateEntity(epKAS.Updater);
				}
			}
		}

		private void UpdateKAV(SellenorDBContext ctxCurrentConfig, Import imp)
		{
			SellenorDBEntityCollection epKAVs = ctxCurrentConfig.LoadEntitiesBySchema(TC.EPAVKaspersky.ClassSchema);
			// Every KAV engine is switched to 64-bit with the new DLL path and saved. Its updater
			// is changed and saved separately only when present.
			foreach (TC.EPAVKaspersky epKAV in epKAVs)
			{
				_report.Add(string.Format("Updating KAV engine \'{0}\' with id {1} - set to 64bit and update filepath", epKAV.DisplayName, epKAV.ID));
				epKAV.Is32Bit = false;
				epKAV.PathFilename = "KAV64\\tk_kaspersky.dll";
				ctxCurrentConfig.UpdateEntity(epKAV);

				if (null != epKAV.Updater)
				{
					_report.Add(string.Format("Updating UpdateInfo of KAV engine '{0}' with id {1} - set UpdateParameterBuiltIn", epKAV.DisplayName, epKAV.ID));
					epKAV.Updater.UpdateParameterBuiltIn = "Update2\\downloads\\bases";
					ctxCurrentConfig.UpdateEntity(epKAV.Updater);
				}
			}
		}

		private void UpdateForGnuPG2_2(SellenorDBContext ctxCurrentConfig, Import imp)
		{
			// for single and simple switch the master layout is also changed
			if (_ciCurrentConfig.IsSingleConfig)
			{
				// The EPPGP entity with ID -64 is imported only for single configurations; the
				// imports below also apply to master configurations.
				imp.ImportSingleEntity(TC.EPPGP.ClassSchema, -64L, null);
			}
			if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsMasterConfigType())
			{
				imp.ImportSingleEntity(TC.FingerPrintCategory.ClassSchema, -423L, true, null);
				imp.ImportSingleEntity(TC.PGPExeOptions.ClassSchema, -3L, null);
				// once more with the same message: "Version of PGP" selection changed in layout
				imp.OverwriteSchemaElementData<TC.EPPGP2>(TC.EPPGP2.MemberSchema.CustomOptions, -46L, -46L);
			}
		}
	}
}
