/*
 * Builds preset ConfigMerger.Options for merging a master configuration. Each getter starts from a
 * new options object and has private helpers fill it in turn: the blacklist, the ignore filter,
 * the blocking and ignorable relations, the always-existing entities and the master-ID mappings.
 * The upload variant reuses the full preset and changes only DetachDatabase.
 */
using System;
using System.Collections.Generic;
using MelvoRa.Gemini;
using MelvoRa.Gemini.ToolConfiguration;

namespace MelvoRa.Msx.ConfigData
{
	public static class ConfigMergerOptionTemplates
	{
		/// <summary>
		/// Each get builds a new Options object, so a caller can modify the result without
		/// affecting later reads.
		/// </summary>
		public static ConfigMerger.Options MasterConfigMerge
		{
			get
			{
				var opt = new ConfigMerger.Options();
				AddBlacklist(opt);
				AddIgnoreEntities(opt);
				AddRelationConfigurations(opt);
				AddAlwaysExistingEntities(opt);
				AddMappedEntities(opt);
				return opt;
			}
		}

		public static ConfigMerger.Options MasterConfigMergeOnUpload
		{
			get
			{
				// Setting DetachDatabase here changes only this call's instance, since
				// MasterConfigMerge returns a new object on every get.
				var opt = MasterConfigMerge;
				opt.DetachDatabase = false;
				return opt;
			}
		}

		private static void AddBlacklist(ConfigMerger.Options opt)
		{
			// Appends six schemas to the Blacklist, including ConfigTag, which is the schema that
			// ConfigTagServices reads and writes.
			opt.Blacklist.AddRange(new SellenorRFLSchema[] {
				TC.EwsConfiguration.ClassSchema,
				TC.ToolDomain.ClassSchema,
				TC.CollectorInfoAQ.ClassSchema,
				TC.CollectorInfoRQ.ClassSchema,
				TC.CollectorInfoUQ.ClassSchema,
				TC.ConfigTag.ClassSchema,
			});
		}

		private static void AddIgnoreEntities(ConfigMerger.Options opt)
		{
			var filter = new SellenorDBFilter();
			// Matches only LocationBase entries whose LocType equals Template, and stores the
			// filter under the LocationBase schema in IgnoreByFilter.
			filter.AddFilterNode(SellenorDBFilter.F(TC.LocationBase.MemberSchema.LocType, TC.Root.LocationType.Template));
			opt.IgnoreByFilter[TC.LocationBase.ClassSchema] = filter;
		}

		private static void AddMappedEntities(ConfigMerger.Options opt)
		{
			// AddressListSpecial is registered with a null filter, unlike the two entries below.
			opt.MapByMasterId[TC.AddressListSpecial.ClassSchema] = null;

			// FingerPrint entries match when MasterID is greater than 0. NotificationTPL gets the
			// same condition in a separate filter object, so the two dictionary entries don't
			// share one instance.
			var filter = new SellenorDBFilter();
			filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.MasterID, 0, SellenorDBFilter.Compare.GT));
			opt.MapByMasterId[TC.FingerPrint.ClassSchema] = filter;

			var filter2 = new SellenorDBFilter();
			filter2.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.MasterID, 0, SellenorDBFilter.Compare.GT));
			opt.MapByMasterId[TC.NotificationTPL.ClassSchema] = filter2;
		}

		private static void AddAlwaysExistingEntities(ConfigMerger.Options opt)
		{
			var filter = new SellenorDBFilter();
			// DBConnection is registered with two filter nodes: MasterID equal to 0 and IsTemplate
			// false.
			filter.AddFilterNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.MasterID, 0, SellenorDBFilter.Compare.EQ));
			filter.AddFilterNode(SellenorDBFilter.F(TC.DBConnection.MemberSchema.IsTemplate, false));
			opt.AlwaysExisting[TC.DBConnection.ClassSchema] = filter;
			opt.AlwaysExisting[TC.GlobalSummary.ClassSchema] = null;
		}

		private static void AddRelationConfigurations(ConfigMerger.Options opt)
		{

			// Maps each schema to specific relation members, except JobBase and ActionBase, which
			// are registered with null instead of a member list.
			opt.BlockingRelations[TC.JobBase.ClassSchema] = null;
			opt.BlockingRelations[TC.AddressListBase.ClassSchema] = new SellenorRFLSchemaElement[]
			{
				TC.AddressListBase.MemberSchema.ParentList
			};
			opt.BlockingRelations[TC.ActionBase.ClassSchema] = null;
			opt.BlockingRelations[TC.ActionSequence.ClassSchema] = new SellenorRFLSchemaElement[]
			{
				TC.ActionSequence.MemberSchema.Action,
			};
			opt.BlockingRelations[TC.CndLogical.ClassSchema] = new SellenorRFLSchemaElement[]
			{
				TC.CndLogical.MemberSchema.Conditions
			};

			// IgnorableRelations lists the relation members named per schema, for example both
			// fingerprint lists of FPSlama and six members of LocationSummary.
			opt.IgnorableRelations[TC.FPSlama.ClassSchema] = new SellenorRFLSchemaElement[]
			{
				TC.FPSlama.MemberSchema.FingerprintsNeg,
				TC.FPSlama.MemberSchema.FingerprintsPos
			};
			opt.IgnorableRelations[TC.SpamCCCoRE.ClassSchema] = new SellenorRFLSchemaElement[]
			{
				TC.SpamCCCoRE.MemberSchema.Classificator
			};
			opt.IgnorableRelations[TC.SpamCCKAS.ClassSchema] = new SellenorRFLSchemaElement[]
			{
				TC.SpamCCKAS.MemberSchema.KASProg
			};
			opt.IgnorableRelations[TC.SpamCCSASI.ClassSchema] = new SellenorRFLSchemaElement[]
			{
				TC.SpamCCSASI.MemberSchema.SASIProg
			};
			opt.IgnorableRelations[TC.SpamCCSASID.ClassSchema] = new SellenorRFLSchemaElement[]
			{
				TC.SpamCCSASID.MemberSchema.SASIDProg
			};
			opt.IgnorableRelations[TC.LocationSummary.ClassSchema] = new SellenorRFLSchemaElement[]
			{
				TC.LocationSummary.MemberSchema.AddressList,
				TC.LocationSummary.MemberSchema.AddressListE,
				TC.LocationSummary.MemberSchema.BlacklistSummary,
				TC.LocationSummary.MemberSchema.Location,
				TC.LocationSummary.MemberSchema.Template,
				TC.LocationSummary.MemberSchema.WhitelistSummary
			};
			opt.IgnorableRelations[TC.ReturnCodeMap.ClassSchema] = new SellenorRFLSchemaElement[]
			{
				TC.ReturnCodeMap.MemberSchema.ExternalProgram
			};
		}

	}
}
