using System.Linq;
using FluentValidation;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations.Validation
{
	public abstract partial class AbstractConfigurationValidator
	{
		/// <summary>
		/// Validates each job of type TJob in the context, the job templates left out; withDerived, as LoadEntities takes it,
		/// adds the jobs of the derived schemas (JobWDVirus passes false: its derived kinds have rules of their own).
		/// </summary>
		protected IRuleBuilderInitialCollection<SellenorDBContext, TJob> RuleForEachJob<TJob>(bool withDerived) where TJob : TC.JobBase, new()
		{
			return RuleForEach(ctx => ctx.LoadEntities<TJob>(withDerived).Where(job => !job.IsTemplate));
		}
	}
}
