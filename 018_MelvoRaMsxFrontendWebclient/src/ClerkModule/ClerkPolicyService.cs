using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Clerk;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using Microsoft.Extensions.Options;
using PolicyAbsence = Clerk.Poco.PolicyAbsence;
using PolicyAbsence4Order = Clerk.Poco.PolicyAbsence4Order;

namespace MelvoRa.Msx.Frontend.Webclient.ClerkModule
{
	public class ClerkPolicyService : IClerkPolicyService
	{
		public ClerkPolicyService(
			IControllerServices<PolicyAbsence, Clerk.PolicyAbsence> policyAbsenceService,
			IControllerServices<PolicyAbsence, PolicyAbsenceOneTime> policyAbsenceOneTimeService,
			IControllerServices<PolicyAbsence, PolicyAbsencePeriodic> policyAbsencePeriodicService,
			IControllerServices<PolicyAbsence4Order, Clerk.PolicyAbsence> policyAbsenceService4Order,
			IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
			ICurrentTenantService currentTenantService
		)
		{
			_policyAbsenceService = policyAbsenceService;
			_policyAbsenceOneTimeService = policyAbsenceOneTimeService;
			_policyAbsencePeriodicService = policyAbsencePeriodicService;
			_policyAbsenceService4Order = policyAbsenceService4Order;
			// CurrentValue is read once when the service is built. Configuration changes made
			// later are not seen by this instance.
			_webClientConfiguration = webClientConfiguration.CurrentValue;
			_currentTenantService = currentTenantService;
		}
		private static SellenorDBSelector CreateSortByOrderSelector()
		{
			var selector = new SellenorDBSelector();
			selector.AddNode(SellenorDBSort.S(PolicyItem.MemberSchema.Order));
			return selector;
		}
		public Task<SellenorList<PolicyAbsence>> GetAllAsync(CancellationToken cancellationToken = default)
		{
			SellenorDBSelector selector = CreateSortByOrderSelector();
			return Task.FromResult(_policyAbsenceService.GetFiltered(selector, parameters =>
			{
				// Effective policies are always denied here. Only non-effective policies are ever
				// listed, read, updated, reordered or deleted through this service.
				parameters.AlwaysDenyAccess = policyAbsence => policyAbsence.IsEffective;
				// When MultiTenant is on, the tenant's HideClerkOptionAlways is copied onto every
				// template present. If the tenant has no ConfigLimits, null is copied and replaces
				// any value the template already had.
				parameters.AfterPocoCreation = (policy, poco) =>
				{
					PolicyAbsence policyAbsenceApi = (PolicyAbsence)poco;
					if (_webClientConfiguration.MultiTenant)
					{
						TNT.Tenant tenant = _currentTenantService.GetTenant();
						if (policyAbsenceApi.Template_AbsenceOneTime != null)
						{
							policyAbsenceApi.Template_AbsenceOneTime.HideClerkOptionAlways = tenant.ConfigLimits?.HideClerkOptionAlways;
						}
						if (policyAbsenceApi.Template_AbsencePeriodic != null)
						{
							policyAbsenceApi.Template_AbsencePeriodic.HideClerkOptionAlways = tenant.ConfigLimits?.HideClerkOptionAlways;
						}
					}
				};
			}));
		}
		public Task<PolicyAbsence> GetAsync(long id, CancellationToken cancellationToken = default)
		{
			return Task.FromResult(_policyAbsenceService.GetSingle(id, parameters =>
					{
						parameters.AlwaysDenyAccess = policyAbsence => policyAbsence.IsEffective;
						parameters.AfterPocoCreation = (policy, poco) =>
						{
							PolicyAbsence policyAbsenceApi = (PolicyAbsence)poco;
							if (_webClientConfiguration.MultiTenant)
							{
								TNT.Tenant tenant = _currentTenantService.GetTenant();
								if (policyAbsenceApi.Template_AbsenceOneTime != null)
								{
									policyAbsenceApi.Template_AbsenceOneTime.HideClerkOptionAlways = tenant.ConfigLimits?.HideClerkOptionAlways;
								}
								if (policyAbsenceApi.Template_AbsencePeriodic != null)
								{
									policyAbsenceApi.Template_AbsencePeriodic.HideClerkOptionAlways = tenant.ConfigLimits?.HideClerkOptionAlways;
								}
							}
						};
					}
				)
			);
		}

		public Task<PolicyAbsence> GetTemplateOneTimeAsync(CancellationToken cancellationToken = default)
		{
			// The template is built in an in-memory context, so nothing is written to the
			// database. It is returned only as a blank form for the client to fill.
			SellenorDBContext dbContext = SellenorDBDatabase.CreateMemoryContext();

			PolicyAbsenceOneTime policy = Clerk.Poco.Services.CreateEntity<PolicyAbsenceOneTime>(dbContext);
			// Every PolicyPermission-typed property is set to All before Fill. This means the
			// blank template carries full access rights when addAccessRights is on.
			AllowEverything(policy);
			dbContext.UpdateEntity(policy);

			var absence = Clerk.Poco.Services.CreateEntity<AbsenceOneTime>(dbContext);
			dbContext.UpdateEntity(absence);

			// The template absence is linked only after both entities exist in the same memory
			// context.
			policy.Template = absence;

			PolicyAbsence pocoRes = new PolicyAbsence();
			pocoRes.Fill(policy, false);
			return Task.FromResult(pocoRes);
		}
		public Task<PolicyAbsence> GetTemplatePeriodicAsync(CancellationToken cancellationToken = default)
		{
			SellenorDBContext dbContext = SellenorDBDatabase.CreateMemoryContext();

			PolicyAbsencePeriodic policy = Clerk.Poco.Services.CreateEntity<PolicyAbsencePeriodic>(dbContext);
			AllowEverything(policy);
			dbContext.UpdateEntity(policy);

			var absence = Clerk.Poco.Services.CreateEntity<AbsencePeriodic>(dbContext);
			dbContext.UpdateEntity(absence);

			policy.Template = absence;

			PolicyAbsence pocoRes = new PolicyAbsence();
			pocoRes.Fill(policy, false);
			return Task.FromResult(pocoRes);
		}
		public Task<PolicyAbsence> CreateOneTimeAsync(PolicyAbsence policy, CancellationToken cancellationToken = default)
		{
			// Time zone handling runs on the incoming poco before it is mapped to an entity.
			// Validation therefore sees the converted values.
			policy.ProcessTimezone();
			return Task.FromResult(_policyAbsenceOneTimeService.CreateSingle(policy, parameters =>
					{
						parameters.AfterEntityExport = policyAbsenceOneTime =>
						{
							if (string.IsNullOrWhiteSpace(policyAbsenceOneTime.DisplayName))
							{
								throw new ExceptionBadRequest("Must set DisplayName in policy item");
							}
							CheckFormatStrings(policyAbsenceOneTime);
							// Display names must be unique. On create, any existing policy with
							// the same name is checked against.
							policyAbsenceOneTime.DBContext.CheckForExistingEntity(
													new SellenorDBField(PolicyItem.MemberSchema.DisplayName, policyAbsenceOneTime.DisplayName));

							// The order is assigned inside the export callback, after the name
							// checks pass. A policy that fails those checks therefore never takes
							// a slot. Two creates running at the same time can read the same
							// highest order.
							policyAbsenceOneTime.Order = GetNextOrder(policyAbsenceOneTime.DBContext);
						};

						parameters.AfterReferencedObjects = policyAbsenceOneTime =>
						{
							// Referenced users, groups and the template are only available in this
							// later callback. That is why these checks are not done during export.
							CheckReferences(policyAbsenceOneTime);
							FillMissingValues(policyAbsenceOneTime);
						};

						// store policy item without any access rights; allow access to everybody
						parameters.CreateAccessRights = false;
					}
				)
			);
		}
		public Task<PolicyAbsence> CreatePeriodicAsync(PolicyAbsence policy, CancellationToken cancellationToken = default)
		{
			policy.ProcessTimezone();
			return Task.FromResult(_policyAbsencePeriodicService.CreateSingle(policy, parameters =>
					{
						parameters.AfterEntityExport = policyAbsencePeriodic =>
						{
							if (string.IsNullOrWhiteSpace(policyAbsencePeriodic.DisplayName))
							{
								throw new ExceptionBadRequest("Must set DisplayName in policy item");
							}
							CheckFormatStrings(policyAbsencePeriodic);
							policyAbsencePeriodic.DBContext.CheckForExistingEntity(
													new SellenorDBField(PolicyItem.MemberSchema.DisplayName, policyAbsencePeriodic.DisplayName));

							policyAbsencePeriodic.Order = GetNextOrder(policyAbsencePeriodic.DBContext);
						};

						parameters.AfterReferencedObjects = policyAbsencePeriodic =>
						{
							CheckReferences(policyAbsencePeriodic);
							FillMissingValues(policyAbsencePeriodic);
						};

						// store policy item without any access rights; allow access to everybody
						parameters.CreateAccessRights = false;
					}
				)
			);
		}
		private static long GetNextOrder(SellenorDBContext dbContext)
		{
			SellenorDBSelector selector = new SellenorDBSelector { Limit = 1 };
			selector.AddNode(SellenorDBFilter.F(Clerk.PolicyItem.MemberSchema.IsEffective, false));
			selector.AddNode(SellenorDBSort.S(Clerk.PolicyItem.MemberSchema.Order, upwards: false));
			dbContext.LoadEntities(out SellenorDBCollection<Clerk.PolicyAbsence> policies, selector);

			// With no non-effective policies stored yet, numbering starts at 1.
			if (policies.Count == 0)
			{
				return 1;
			}

			// The next order is the highest existing Order among non-effective policies plus one.
			// For example, a highest order of 7 gives 8. A highest order of -3 or below gives a
			// value that is not positive, so 1 is used instead. Only the single top row is loaded.
			long highestOrder = policies[0].Order + 1;
			return (highestOrder > 0) ? highestOrder : 1;
		}
		public Task<PolicyAbsence> UpdateAsync(long id, PolicyAbsence policy, CancellationToken cancellationToken = default)
		{
			policy.ProcessTimezone();
			return Task.FromResult(_policyAbsenceService.UpdateSingle(id, policy, parameters =>
				{
					parameters.AlwaysDenyAccess = policyAbsence => policyAbsence.IsEffective;
					parameters.AfterEntityExport = policyAbsence =>
					{
						if (string.IsNullOrWhiteSpace(policyAbsence.DisplayName))
						{
							throw new ExceptionBadRequest("Must set DisplayName in policy item");
						}
						CheckFormatStrings(policyAbsence);
						// On update, the policy's own ObjectID is passed so that keeping its
						// current name does not count as a duplicate.
						policyAbsence.DBContext.CheckForExistingEntity(
														new SellenorDBField(PolicyItem.MemberSchema.DisplayName, policyAbsence.DisplayName), policyAbsence.ObjectID);
					};

					parameters.AfterReferencedObjects = policyAbsence =>
					{
						CheckReferences(policyAbsence);
						FillMissingValues(policyAbsence);
					};
				}));
		}
		/// <summary>
		/// Only the given policies are updated. Their new orders must not clash with each other or
		/// with stored policies left out of the call.
		/// </summary>
		public Task<SellenorList<Clerk.Poco.PolicyAbsence4Order>> ChangeOrderAsync(IEnumerable<Clerk.Poco.PolicyAbsence4Order> policies, CancellationToken cancellationToken = default)
		{
			return Task.FromResult(_policyAbsenceService4Order.UpdateMulti(policies, parameters =>
			{
				parameters.AlwaysDenyAccess = e => e.IsEffective;
				//  need to be changed in the DB so that we have no duplicates, simply check whether order value exists already;
				//	NOTE: we could be smarter here and only preload policies that we know could collide. This would be
				//	the case for new policies if we had a subset that could collide (e.g. only filter for order values
				//	equal to or higher than the minimum of the new policies). For existing policies it becomes more
				//	complicated: Consider subset of policies who have reduced their order value. Any policy with a
				//	higher order value than the smallest of the given policies could collide. Additionally, consider a
				//	subset of policies enriched with the policy above them (if any). This handles the case of a swap, i.e.
				//	partial set has all policies but one policy and the latter has same order value as some of the
				//	policies of the partial set.
				parameters.AfterAllObjects = col =>
				{
					// An empty batch skips the duplicate check, because there is no context to
					// load from.
					if (!col.Any())
					{
						return;
					}

					// The dictionary starts with stored policies keyed by Order. Each policy in
					// the batch is then added under its new Order. Any hit, whether from a stored
					// row or from an earlier item in the batch, is rejected as a duplicate.
					Dictionary<long, Clerk.PolicyAbsence> policiesByOrder = PreloadMissingItems(col.First().DBContext, col);
					foreach (Clerk.PolicyAbsence policy in col)
					{
						long order = policy.Order;
						if (policiesByOrder.ContainsKey(order))
						{
							Clerk.PolicyAbsence other = policiesByOrder[order];
							throw new ExceptionBadRequest("Duplicate order value in policy items '" + policy.DisplayName + "' and '" + other.DisplayName + "'");
						}
						policiesByOrder[order] = policy;
					}
				};
			})
			);
		}
		public Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default)
		{
			return Task.FromResult(_policyAbsenceService.DeleteMulti(ids, parameters =>
			{
				parameters.AlwaysDenyAccess = e => e.IsEffective;
				// Change notifications are built before the delete, while the template and its
				// rules are still loaded.
				parameters.NotifyBeforeDelete = NotifyDependentObjects;
				parameters.BeforeDelete = RemoveDependentObjects;
			}));
		}
		public Task DeleteAsync(long id, CancellationToken cancellationToken = default)
		{
			_policyAbsenceService.DeleteSingle(id, parameters =>
			{
				parameters.AlwaysDenyAccess = e => e.IsEffective;
				parameters.NotifyBeforeDelete = NotifyDependentObjects;
				parameters.BeforeDelete = RemoveDependentObjects;
			});
			return Task.CompletedTask;
		}
		// the following are needed by ChangeOrderAsync
		private static Dictionary<long, Clerk.PolicyAbsence> PreloadMissingItems(SellenorDBContext dbContext, IEnumerable<Clerk.PolicyAbsence> given)
		{
			// Filters are AND-bound: a row loads if it is not effective and its ID differs from
			// every given policy's ID, so only the policies missing from the call are loaded. The
			// result feeds a dictionary keyed by Order.
			var selector = new SellenorDBSelector(SellenorDBFilter.Binding.AND);
			selector.AddNode(SellenorDBFilter.F(Clerk.PolicyItem.MemberSchema.IsEffective, false));
			foreach (var policy in given)
			{
				selector.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, policy.ID, SellenorDBFilter.Compare.NE));
			}

			dbContext.LoadEntities(out SellenorDBCollection<Clerk.PolicyAbsence> existingPolicies, selector);
			if (existingPolicies.Count == 0)
			{
				return new Dictionary<long, Clerk.PolicyAbsence>();
			}

			return existingPolicies.ToDictionary(pol => pol.Order);
		}

		private readonly IControllerServices<PolicyAbsence, PolicyAbsenceOneTime> _policyAbsenceOneTimeService;
		private readonly IControllerServices<PolicyAbsence, PolicyAbsencePeriodic> _policyAbsencePeriodicService;
		private readonly IControllerServices<PolicyAbsence, Clerk.PolicyAbsence> _policyAbsenceService;
		private readonly IControllerServices<PolicyAbsence4Order, Clerk.PolicyAbsence> _policyAbsenceService4Order;
		private readonly WebClientConfiguration _webClientConfiguration;
		private readonly ICurrentTenantService _currentTenantService;

		private static void AllowEverything(Clerk.PolicyAbsence policyAbsence)
		{
			IEnumerable<SellenorRFLSchemaElement> permissionElements = policyAbsence.Schema.PropertyElements.Where(se => se.IsEnumeration && se.EnumerationType == nameof(Root.PolicyPermission));
			foreach (var permissionElement in permissionElements)
			{
				permissionElement.SetData(policyAbsence, Root.PolicyPermission.Changeable);
			}
		}
		/// <summary>
		/// The format is checked by formatting the current time with it. Only a FormatException
		/// becomes a bad request; any other exception passes through unchanged.
		/// </summary>
		private static void CheckValidFormatString(string fieldname, string format)
		{
			try
			{
				var dateTime = SellenorDateTime.Now;
				dateTime.AsFormattedString(format);
			}
			catch (FormatException ex)
			{
				throw new ExceptionBadRequest("Invalid format string for " + fieldname) { Details = ex.Message };
			}
		}

		/// <summary>
		/// An empty or null format is replaced with the default rather than rejected. Only
		/// non-empty formats are validated.
		/// </summary>
		private static void CheckFormatStrings(Clerk.PolicyAbsence pol)
		{
			if (!string.IsNullOrEmpty(pol.DateFormat))
			{
				CheckValidFormatString("DateFormat", pol.DateFormat);
			}
			else
			{
				pol.DateFormat = DateTimeFormatsDefault.Date;
			}

			if (!string.IsNullOrEmpty(pol.DateTimeFormat))
			{
				CheckValidFormatString("DateTimeFormat", pol.DateTimeFormat);
			}
			else
			{
				pol.DateTimeFormat = DateTimeFormatsDefault.DateTime;
			}

			if (!string.IsNullOrEmpty(pol.TimeFormat))
			{
				CheckValidFormatString("TimeFormat", pol.TimeFormat);
			}
			else
			{
				pol.TimeFormat = DateTimeFormatsDefault.Time;
			}
		}
		private static void CheckReferences(Clerk.PolicyAbsence pol)
		{
			// A policy must affect at least one user or group.
			if (pol.AffectedUsers.Count == 0 && pol.AffectedGroups.Count == 0)
			{
				throw new ExceptionBadRequest("Affected users/groups are missing");
			}

			if (pol is PolicyAbsenceOneTime oneTime && oneTime.Template == null)
			{
				throw new ExceptionBadRequest("Onetime absence is missing");
			}

			if (pol is PolicyAbsencePeriodic periodic && periodic.Template == null)
			{
				throw new ExceptionBadRequest("Periodic absence is missing");
			}
		}
		private static void FillMissingValues(Clerk.PolicyAbsence pol)
		{
			// Every policy saved through create or update is forced to non-effective, and its
			// template is marked as a template. This keeps it visible to the access rules above.
			pol.IsEffective = false;

			if (pol is PolicyAbsenceOneTime policyAbsenceOneTime)
			{
				policyAbsenceOneTime.Template.IsTemplate = true;
			}

			if (pol is PolicyAbsencePeriodic policyAbsencePeriodic)
			{
				policyAbsencePeriodic.Template.IsTemplate = true;
			}
		}
		private static void NotifyDependentObjects(IChangeCollector clob, Clerk.PolicyAbsence pol)
		{
			// detect absence objects of which we require child change notifications; add to changed objects
			Absence absence;
			SellenorRFLSchemaElement templateSchemaElement;
			// Only one-time and periodic policies have a template to report. Any other type makes
			// the delete fail.
			if (pol is PolicyAbsenceOneTime policyAbsenceOneTime)
			{
				absence = policyAbsenceOneTime.Template;
				templateSchemaElement = PolicyAbsenceOneTime.MemberSchema.Template;
			}
			else if (pol is PolicyAbsencePeriodic policyAbsencePeriodic)
			{
				absence = policyAbsencePeriodic.Template;
				templateSchemaElement = PolicyAbsencePeriodic.MemberSchema.Template;
			}
			else
			{
				throw new ExceptionNotImplemented("Invalid absence policy item type: " + pol.Schema.ClassName);
			}

			// add change for absence with deleted rule(s)
			clob.AddDeletedSingle(templateSchemaElement, false);
			IChangeCollector childClob = clob.CreateSingleChild(templateSchemaElement, false);
			childClob.SetEntity(absence);
			childClob.AddDeletedMulti(Absence.MemberSchema.Rules, false);
			// nested absence rule and limit entities are no longer contained in changed object; no need to add child changes: default is to delete them
			// child of rule is date reference of to-time which either is not loaded or not deleted (cascading delete is disabled)
		}

		private static void RemoveDependentObjects(Clerk.PolicyAbsence pol)
		{
			if (pol is PolicyAbsenceOneTime policyAbsenceOneTime)
			{
				RemoveAbsence(policyAbsenceOneTime.Template);
			}
			if (pol is PolicyAbsencePeriodic policyAbsencePeriodic)
			{
				RemoveAbsence(policyAbsencePeriodic.Template);
			}
		}

		/// <summary>
		/// A null template is skipped, so a policy without one can still be deleted.
		/// </summary>
		private static void RemoveAbsence(Absence absence)
		{
			// remove template in policy; remove rules after removing link to parent, only then remove limits/durations
			if (absence == null)
			{
				return;
			}
			var dbContext = absence.DBContext;
			// Rules are deleted before the absence, so the link to the parent is gone before the
			// absence itself is removed.
			foreach (var rule in absence.Rules)
			{
				dbContext.DeleteEntity(rule);
				// date reference not deleted: cascading delete is disabled
				// absence duration is a child of date reference; date reference is not loaded (-> cannot notify date reference that absence duration is removed) and not deleted
				//   however, absence durations unreference their date reference in case of removal from rule and thus we can child changes
			}
			dbContext.DeleteEntity(absence);
		}

	}
	/// <summary>
	/// The defaults are taken from a freshly constructed PolicyAbsence. They follow whatever that
	/// type sets on a new instance.
	/// </summary>
	public class DateTimeFormatsDefault : IDateTimeFormats
	{
		private static readonly Clerk.PolicyAbsence Policy = new Clerk.PolicyAbsence();

		public static string Date => Policy.DateFormat;
		public static string DateTime => Policy.DateTimeFormat;
		public static string Time => Policy.TimeFormat;

		public string DateFormat { get; } = Date;
		public string DateTimeFormat { get; } = DateTime;
		public string TimeFormat { get; } = Time;
	}

	public class DateTimeFormatsFromPolicy : IDateTimeFormats
	{
		public DateTimeFormatsFromPolicy(Clerk.PolicyAbsence pol)
		{
			// Each empty format falls back to its own default, independently of the other two.
			DateFormat = string.IsNullOrEmpty(pol.DateFormat) ? DateTimeFormatsDefault.Date : pol.DateFormat;
			DateTimeFormat = string.IsNullOrEmpty(pol.DateTimeFormat) ? DateTimeFormatsDefault.DateTime : pol.DateTimeFormat;
			TimeFormat = string.IsNullOrEmpty(pol.TimeFormat) ? DateTimeFormatsDefault.Time : pol.TimeFormat;
		}

		public string DateFormat { get; }
		public string DateTimeFormat { get; }
		public string TimeFormat { get; }
	}
}
