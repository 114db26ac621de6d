/*
 * Upgrades a configuration from 18.0 to 18.1. For single configurations, the template transport
 * chain is imported and template jobs are reassigned to it. Sophos engines of two kinds are
 * switched to 64-bit in every configuration. A trailer position pattern is imported for single or
 * master configurations. A separate static routine adds a missing master-configuration tag to a
 * tenant configuration.
 */
using System;
using System.Linq;

using MelvoRa.Gemini;
using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigData.Tenant;
using MelvoRa.Msx.ConfigUpdate.ImportServices;

namespace MelvoRa.Msx.ConfigUpdate.GROUP
{
	class UpdateStep_180_181 : UpdateStep
	{
		/// <summary>
		/// chain builtin id
		/// </summary>
		private const long TransportChainId = -2;

		/// <summary>
		/// transport chain builtin id
		/// </summary>
		private const long TemplateChainId = -8;

		internal UpdateStep_180_181(ConfigurationInstance ciCurrentConfig, Cymerel.Util.IReport Report)
			: base(ciCurrentConfig, new Version(18, 0, 0, 0), new Version(18, 1, 0, 0), Report)
		{
		}

		internal override void DoUpdate(Import imp)
		{
			if (_ciCurrentConfig.IsSingleConfig)
			{
				// This import must precede MoveTemplateJobs, which looks up the chain by
				// TemplateChainId and assigns it to jobs.
				imp.ImportSingleEntity(TC.ChainTransport.ClassSchema, TemplateChainId, null);
				MoveTemplateJobs();
			}
			UpdateSophos(_ciCurrentConfig.Context, imp);

			// for single and simple switch the master layout is also changed
			if (_ciCurrentConfig.IsSingleConfig || _ciCurrentConfig.IsMasterConfigType())
			{
				imp.ImportSingleEntity(TC.TrailerPositionPattern.ClassSchema, -8L, true, null);
			}
		}


		/// <summary>
		/// Selects template jobs whose Chain is TransportChainId and points each at the chain with
		/// TemplateChainId. For example, a template job on chain -2 ends up on chain -8.
		/// Non-template jobs on that chain are not touched.
		/// </summary>
		private void MoveTemplateJobs()
		{
			SellenorDBContext ctxCurrentConfig = _ciCurrentConfig.Context;
			SellenorDBSelector sel = new SellenorDBSelector(true);
			sel.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, TemplateChainId));
			TC.ChainTransport transportTemplateChain = Contexts.GetSingleInstance<TC.ChainTransport>(ctxCurrentConfig, sel);
			SellenorDBSelector selJob = new SellenorDBSelector(true);
			selJob.AddNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.Chain, TransportChainId));
			selJob.AddNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.IsTemplate, true));
			SellenorDBCollection<TC.JobBase> jobs;
			ctxCurrentConfig.LoadEntities(out jobs, selJob);
			foreach (TC.JobBase job in jobs)
			{
				// Only the Chain property is assigned here, then the job is saved with UpdateEntity.
				job.Chain = transportTemplateChain;
				ctxCurrentConfig.UpdateEntity(job);
			}
		}

		/// <summary>
		/// Both engine classes are set to 64-bit and given their own folder; each engine is saved
		/// on its own.
		/// </summary>
		private void UpdateSophos(SellenorDBContext ctxCurrentConfig, Import imp)
		{
			SellenorDBEntityCollection epSAVIs = ctxCurrentConfig.LoadEntitiesBySchema(TC.EPAVSophos3.ClassSchema);
			foreach (TC.EPAVSophos3 epSAVI in epSAVIs)
			{
				_report.Add(string.Format("Updating EPAVSophos3 engine \'{0}\' with id {1} - set to 64bit and update filepath", epSAVI.DisplayName, epSAVI.ID));
				epSAVI.Is32Bit = false;
				epSAVI.PathFilename = "SAVIx64\\tk_sophos3.dll";
				ctxCurrentConfig.UpdateEntity(epSAVI);
			}
			SellenorDBEntityCollection epSAVI2s = ctxCurrentConfig.LoadEntitiesBySchema(TC.EPAVSophos4.ClassSchema);
			foreach (TC.EPAVSophos4 epSAVI2 in epSAVI2s)
			{
				_report.Add(string.Format("Updating EPAVSophos4 engine \'{0}\' with id {1} - set to 64bit and update filepath", epSAVI2.DisplayName, epSAVI2.ID));
				epSAVI2.Is32Bit = false;
				epSAVI2.PathFilename = "SAVI2x64\\tk_sophos3.dll";
				ctxCurrentConfig.UpdateEntity(epSAVI2);
			}
		}

		/// <summary>
		/// Returns false after writing a report line on each failed precondition: a non-tenant
		/// configuration, a missing parameter or an existing tag. It returns true once the new tag
		/// is saved. For example, name "X" and identifier "Y" with no tag present give a tag with
		/// DataStr1 "Y" and DataStr2 "X".
		/// </summary>
		internal static bool BugFix18843(Import imp, BugFixParameters p, Cymerel.Util.IReport report)
		{
			SellenorDBContext ctx = imp.CurrentConfigContext;
			if (!TenantServices.IsTenantConfigType(ctx))
			{
				report.Add("Can fix tenant configurations only");
				return false;
			}
			// Both keys are checked before indexing, so the lookups below cannot fail on a missing
			// key.
			if(!p.Named.ContainsKey("name") || !p.Named.ContainsKey("identifier") )
			{
				report.Add("Must set 'name' and 'identifier' parameters");
				return false;
			}
			string name = p.Named["name"];
			string identifier = p.Named["identifier"];

			SellenorDBSelector selTags = new SellenorDBSelector(true);
			// because tenant config cannot exist without master config
			selTags.AddNode(SellenorDBFilter.F(TC.ConfigTag.MemberSchema.KeyID, TC.Root.ConfigTagKey.MasterConfigId));
			SellenorDBCollection<TC.ConfigTag> tags;
			ctx.LoadEntities(out tags, selTags);
			// Any existing master-config tag stops the routine and only the first is reported, so
			// repeated runs create at most one tag.
			if (0 < tags.Count)
			{
				TC.ConfigTag oneTag = tags[0];
				report.Add(string.Format("At least one tag exists for master configuration '{0}' with identifier '{1}' [ID:{2}]",
					oneTag.DataStr2, oneTag.DataStr1, oneTag.ID));
				return false;
			}

			TC.ConfigTag newTag = Contexts.CreateInstance<TC.ConfigTag>(ctx);
			newTag.KeyID = (long)TC.Root.ConfigTagKey.MasterConfigId;
			newTag.DataStr1 = identifier;
			newTag.DataStr2 = name;
			// UpdateEntity is what stores the newly created tag in the context.
			ctx.UpdateEntity(newTag);
			return true;
		}
	}
}
