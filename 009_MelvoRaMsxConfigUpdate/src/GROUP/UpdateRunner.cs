/*
 * Builds this group's list of update steps by reflection and applies single named fixes on demand.
 * GetAllUpdateSteps scans the running assembly and constructs every qualifying step with the
 * current configuration and report. DoBugFix maps a fix key to a static method on one of those
 * step classes, runs it through an Import that pairs the current and reference configuration
 * contexts, and saves the current configuration only when the fix reports a change.
 * CollectBugfixes exposes one of these fixes as a delegate.
 */
using MelvoRa.Cymerel.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigUpdate.ImportServices;

namespace MelvoRa.Msx.ConfigUpdate.GROUP
{
	internal class UpdateRunner : MelvoRa.Msx.ConfigUpdate.UpdateRunner
	{
		private bool _IsSmtpVersion;
		internal UpdateRunner(IReport Report, bool IsSMTP)
			: base(Report)
		{
			_IsSmtpVersion = IsSMTP;
		}

		/// <summary>
		/// A type qualifies only if it derives from UpdateStep, lives in exactly this namespace
		/// (ordinal match) and its name starts with "UpdateStep_". Steps are appended in the order
		/// GetTypes returns them, and this method does no sorting. A qualifying type without a
		/// non-public (ConfigurationInstance, IReport) constructor gets a null ConstructorInfo, and
		/// the ?. then adds a null entry.
		/// </summary>
		protected override void GetAllUpdateSteps(ref List<UpdateStep> updateSteps)
		{
			var res = Assembly.GetExecutingAssembly()
				        .GetTypes()
				        .Where(t => t.IsSubclassOf(typeof (UpdateStep)))
				        .Where(t => String.Equals(t.Namespace, typeof (UpdateRunner).Namespace, StringComparison.Ordinal))
						.Where(t => t.Name.StartsWith("UpdateStep_"))
						.Select(t => t.GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(ConfigurationInstance), typeof(IReport) }, null))
						.Select(ci => (UpdateStep)ci?.Invoke(new object[] { _ciCurrentConfig, _report }));
			updateSteps.AddRange(res);
		}

		protected override IReadOnlyDictionary<string, UpdateStep.Bugfix> CollectBugfixes()
		{
			// DoBugFix also reaches this fix under the lowercased form of the same key.
			return new Dictionary<string, UpdateStep.Bugfix>
			{
				{ "BUGFIX_78805", (imp, rep) => UpdateStep_245_250.RemoveOutdatedVersionFromConfigTags(imp, rep) }
			};
		}

		internal override void DoBugFix(string BugId, BugFixParameters p)
		{
			// A null argument becomes a default instance before it reaches the base call and the
			// fix at the second case.
			p = p ?? new BugFixParameters();
			base.DoBugFix(BugId, p);
			_report.Add("Bugfix" + BugId + ": Apply on Configuration '" + this._ciCurrentConfig.DisplayName + "'...");
			Import imp = new Import(_ciCurrentConfig.Context, _ciReferenceConfig.Context, _report);

			bool boolCfgChanged = false;

			// Lowercasing makes the keys case-insensitive, and some fixes answer to both a numeric
			// key and a word alias.
			switch (BugId.ToLower())
			{
				case "18265":
					// This fix returns no result, so a change is always assumed and the
					// configuration is saved.
					UpdateStep_170_171.BugFix18265(imp, _report);
					boolCfgChanged = true;
					break;
				case "18843":
					boolCfgChanged = UpdateStep_180_181.BugFix18843(imp, p, _report);
					break;
				case "19501":
					boolCfgChanged = UpdateStep_190_191.BugFix19501(imp, _report);
					break;
				case "19522":
					boolCfgChanged = UpdateStep_190_191.BugFix19522(imp, _report);
					break;
				case "19646":
					boolCfgChanged = UpdateStep_190_191.BugFix19646(imp, _report);
					break;
				case "20604":
					boolCfgChanged = UpdateStep_202_203.Bugfix20604(imp, _report);
					break;
				case "20748":
					boolCfgChanged = UpdateStep_203_210.Bugfix20748(imp, _report);
					break;
				case "21024":
					boolCfgChanged = UpdateStep_210_211.Bugfix21024(imp, _report);
					break;
				case "azureblob":
					boolCfgChanged = UpdateStep_211_212.FixAzureBlob(imp, _report);
					break;
				case "21136":
					boolCfgChanged = UpdateStep_221_222.Bugfix21136(imp, _report);
					break;
				case "22029":
				case "avuri":
					boolCfgChanged = UpdateStep_230_231.Bugfix22029(imp, _report);
					break;
				case "22494":
					boolCfgChanged = UpdateStep_231_232.Bugfix22494(imp, _report);
					break;
				case "22860":
				case "tplchain":
					boolCfgChanged = UpdateStep_232_240.Bugfix22860(imp, _report);
					break;
				case "23108":
				case "invert":
					boolCfgChanged = UpdateStep_232_240.Bugfix23108(imp, _report);
					break;
				case "connectionjobs":
					boolCfgChanged = UpdateStep_242_243.RemoveConnectJobsAndEngines(imp, _report);
					break;
				case "ndrtemplate":
					boolCfgChanged = UpdateStep_244_245.FixNdrTemplate(imp, _report); 
					break;
				case "bugfix_78805":
					boolCfgChanged = UpdateStep_245_250.RemoveOutdatedVersionFromConfigTags(imp, _report);
					break;
				default:
					_report.Add("Bugfix" + BugId + ": No Fix available - doing nothing");
					boolCfgChanged = false;
					break;
			}

			// The default case leaves the flag false, so an unknown key logs a message and never
			// saves.
			if (boolCfgChanged)
			{
				_ciCurrentConfig.SaveConfig();
			}
			_report.Add("Bugfix" + BugId + ": Fixing Configuration '" + this._ciCurrentConfig.DisplayName + "' finished");
		}
	}
}
