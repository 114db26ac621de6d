using System.Linq;
using FluentValidation;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations.Validation
{
	public abstract partial class AbstractConfigurationValidator
	{
		/// <summary>
		/// Validates each job of type TJob in the context; with excludeTemplates the job templates
		/// are left out.
		/// </summary>
		protected IRuleBuilderInitialCollection<SellenorDBContext, TJob> RuleForEachJob<TJob>(bool excludeTemplates) where TJob : TC.JobBase, new()
		{
			return RuleForEach(ctx => ctx.LoadEntities<TJob>().Where(job => !excludeTemplates || !job.IsTemplate));
		}
	}
}
