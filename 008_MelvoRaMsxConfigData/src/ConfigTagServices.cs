/*
 * Reads and writes ConfigTag entities in a SellenorDBContext, selecting them by KeyID, which is
 * the ConfigTagKey enum converted to int. GetConfigTags is the shared lookup behind the existence
 * check, the strict single read, removal and the version read. SaveConfigTag runs its own KeyID
 * query and requires exactly one match. CreateOrUpdateConfigTag chooses between SaveConfigTag and
 * AddConfigTag based on HasConfigTag.
 */
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using System;

namespace MelvoRa.Msx.ConfigData
{
	public class ConfigTagServices
	{
		/// <summary>
		/// Declared internal, so code outside this assembly can only catch it as a general
		/// Exception.
		/// </summary>
		internal class ConfigTagNotFoundException : Exception
		{
			public ConfigTagNotFoundException(string message) : base(message)
			{ }
		}

		public static SellenorDBCollection<TC.ConfigTag> GetConfigTags(SellenorDBContext ctx, TC.Root.ConfigTagKey configTagKey, string datastr1 = null)
		{
			SellenorDBSelector sel_cfg_tg = new SellenorDBSelector(true);
			sel_cfg_tg.Filter.AddFilterNode(TC.ConfigTag.MemberSchema.KeyID, Convert.ToInt32(configTagKey), SellenorDBFilter.Compare.EQ);
			// A null or empty datastr1 skips the second filter node, so every tag with the key is
			// returned.
			if (!string.IsNullOrEmpty(datastr1))
				sel_cfg_tg.Filter.AddFilterNode(TC.ConfigTag.MemberSchema.DataStr1, datastr1, SellenorDBFilter.Compare.EQ, false);

			return ctx.LoadEntities<TC.ConfigTag>(sel_cfg_tg);
		}

		public static bool HasConfigTag(SellenorDBContext ctx, TC.Root.ConfigTagKey configTagKey, string datastr1 = null)
		{
			var cfg_tags = GetConfigTags(ctx, configTagKey, datastr1);
			// True only when the lookup returned a non-null collection holding at least one tag.
			return !(cfg_tags is null || cfg_tags.Count < 1);
		}


		public static TC.ConfigTag ReadConfigTag(SellenorDBContext ctx, TC.Root.ConfigTagKey configTagKey)
		{
			var configTags = GetConfigTags(ctx, configTagKey);
			if (configTags is null)
				throw new ConfigTagNotFoundException($"!!!ERROR: Zero ConfigTags are found: Key ID was '{configTagKey}'");

			// Exactly one tag is required: two or more throw ArgumentException, and zero throws
			// ConfigTagNotFoundException.
			if (configTags.Count != 1)
			{
				if (configTags.Count > 1)
					throw new ArgumentException($"!!!ERROR: Multiple ConfigTag are found (Count {configTags.Count}): Key ID was '{configTagKey}'");

				throw new ConfigTagNotFoundException($"!!!ERROR: ConfigTag is missing: Key ID was '{configTagKey}'");
			}

			return configTags[0];
		}

		public static void SaveConfigTag(SellenorDBContext ctx, TC.Root.ConfigTagKey configTagKey, string data1, string data2 = null, long? lng1 = null, long? lng2 = null)
		{
			SellenorDBSelector sel_cfg_tg = new SellenorDBSelector(true);
			sel_cfg_tg.Filter.AddFilterNode(TC.ConfigTag.MemberSchema.KeyID, Convert.ToInt32(configTagKey), SellenorDBFilter.Compare.EQ);
			SellenorDBCollection<TC.ConfigTag> cfg_vers = ctx.LoadEntities<TC.ConfigTag>(sel_cfg_tg);

			// HasConfigTag accepts any count of one or more, but this check demands exactly one,
			// so with two tags under the key CreateOrUpdateConfigTag reaches this throw.
			if (cfg_vers.Count != 1)
				throw new ArgumentException($"Configuration version error. Key ID: '{configTagKey}'; Count = {cfg_vers.Count}");

			TC.ConfigTag cfg_ver = cfg_vers[0];
			cfg_ver.DataStr1 = data1;
			// A null data2 stores the enum member's name instead, whereas AddConfigTag stores
			// data2 unchanged. A null lng1 or lng2 keeps the stored value.
			cfg_ver.DataStr2 = data2 ?? configTagKey.ToString();
			if (lng1 != null)
				cfg_ver.DataLng1 = lng1.Value;
			if (lng2 != null)
				cfg_ver.DataLng2 = lng2.Value;
			ctx.UpdateEntity(cfg_ver);
		}

		/// <summary>
		/// No check for an existing tag, so calling this twice creates duplicates that
		/// ReadConfigTag then rejects. A null lng1 leaves DataLng1 at its default.
		/// </summary>
		public static void AddConfigTag(SellenorDBContext ctx, TC.Root.ConfigTagKey configTagKey, string data1, string data2, long? lng1 = null)
		{
			TC.ConfigTag cfg_ver = Contexts.CreateInstance<TC.ConfigTag>(ctx);
			cfg_ver.KeyID = Convert.ToInt32(configTagKey);
			cfg_ver.DataStr1 = data1;
			cfg_ver.DataStr2 = data2;
			if (lng1 != null)
				cfg_ver.DataLng1 = lng1.Value;
			ctx.UpdateEntity(cfg_ver);
		}

		/// <summary>
		/// Either save or update the ConfigTag with the given parameters
		/// </summary>
		public static void CreateOrUpdateConfigTag(SellenorDBContext ctx, TC.Root.ConfigTagKey configTagKey, string data1, string data2 = null)
		{
			if (HasConfigTag(ctx, configTagKey))
			{
				SaveConfigTag(ctx, configTagKey, data1, data2, null, null);
			}
			else
			{
				AddConfigTag(ctx, configTagKey, data1, data2);
			}
		}

		public static void RemoveConfigTag(SellenorDBContext ctx, TC.Root.ConfigTagKey configTagKey)
		{
			var configTags = GetConfigTags(ctx, configTagKey);
			if (configTags != null)
			{
				// Deletes every tag with the key; an empty result deletes nothing.
				foreach (var configTag in configTags)
				{
					ctx.DeleteEntity(configTag);
				}
			}
		}

		/// <summary>
		/// Returns the specified ConfigTag value as a <see cref="Version"/> object, where Build and Revision are always 0.
		/// Returns 0.0.0.0 if the value is not parseable as version.
		/// </summary>
		public static Version ReadConfigTagAsVersion(SellenorDBContext ctx, TC.Root.ConfigTagKey configTagKey)
		{
			Version configVersion;
			// ReadConfigTag runs first, so a missing or duplicated tag throws instead of yielding
			// 0.0.0.0. For a DataStr1 of "1.2.3" the result is 1.2.0.0.
			if (!Version.TryParse(ReadConfigTag(ctx, configTagKey).DataStr1, out configVersion))
			{
				return new Version(0, 0, 0, 0);
			}
			return new Version(configVersion.Major, configVersion.Minor, 0, 0);
		}
	}
}
