/*
 * Reads tenants through a read-only transaction context and records how long each read took.
 * GetTenant looks up one tenant by identifier, optionally also by unique log name and a minimum
 * state, and GetProvisionedTenants loads all tenants whose State equals Provisioned. Both log
 * their elapsed milliseconds in a finally block, so timing is recorded on every exit path.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Extensions.Logging;
using TNT;
using static TNT.Root;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using JetBrains.Annotations;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants
{
	public class TenantReaderService : ITenantReaderService
	{
		private readonly ILogger<TenantReaderService> _logger;
		private readonly ITransactionFactory _transactionFactory;

		public TenantReaderService(ILogger<TenantReaderService> logger, ITransactionFactory transactionFactory)
		{
			_logger = logger;
			_transactionFactory = transactionFactory;
		}

		[CanBeNull]
		public Tenant GetTenant(string tenantId, bool provisionedOrRevokedOnly, bool checkForLogid = false)
		{
			long start = Stopwatch.GetTimestamp();
			try
			{
				SellenorDBSelector selector = new(true);
				// The OR bracket lets tenantId match the Identifier or, with checkForLogid, the
				// UniqueLogName.
				SellenorDBFilter.Bracket idOrName = SellenorDBFilter.OR;
				selector.AddNode(idOrName);
				idOrName.AddNode(SellenorDBFilter.F(Tenant.MemberSchema.Identifier, tenantId));
				if (checkForLogid)
				{
					idOrName.AddNode(SellenorDBFilter.F(Tenant.MemberSchema.UniqueLogName, tenantId));
				}
				if (provisionedOrRevokedOnly)
				{
					// Keeps tenants whose State compares greater than or equal to Provisioned.
					selector.AddNode(SellenorDBFilter.F(Tenant.MemberSchema.State, TenantState.Provisioned, SellenorDBFilter.Compare.GE));
				}

				using var ctx = _transactionFactory.CreateReadonlyContextTNT();
				ctx.Context.LoadEntities(out SellenorDBCollection<Tenant> tenants, selector);

				if (tenants.Count == 0)
				{
					return null;
				}

				Tenant tenant = tenants[0];
				// Several matches return the first loaded entry with a warning rather than
				// failing.
				if (tenants.Count > 1)
				{
					_logger.LogWarning("Found {TenantsCount} tenants with identifier '{TenantId}'. Using object ID {TenantObjectID}", tenants.Count, tenantId, tenant.ObjectID);
				}

				return tenant;
			}
			finally
			{
				long end = Stopwatch.GetTimestamp();
				long elapsedTicks = end - start;
				// Stopwatch timestamps are scaled by TimestampToTicks into TimeSpan ticks.
				var elapsed = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks));
				// The parameter-type array must match GetTenant's signature for GetMethod to find
				// it, so changing the parameters means updating this array.
				MethodTimeLogger.Log(GetType().GetMethod(nameof(GetTenant), new[] { typeof(string), typeof(bool), typeof(bool) }), (long)elapsed.TotalMilliseconds);
			}
		}

		public IList<Tenant> GetProvisionedTenants()
		{
			long start = Stopwatch.GetTimestamp();
			try
			{
				using var ctx = _transactionFactory.CreateReadonlyContextTNT();
				SellenorDBSelector selector = new(true);
				// Matches Provisioned exactly, unlike GetTenant's greater-or-equal filter.
				selector.AddNode(SellenorDBFilter.F(Tenant.MemberSchema.State, TenantState.Provisioned));
				ctx.Context.LoadEntities(out SellenorDBCollection<Tenant> tenants, selector);
				return tenants;
			}
			finally
			{
				long end = Stopwatch.GetTimestamp();
				long elapsedTicks = end - start;
				var elapsed = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks));
				MethodTimeLogger.Log(GetType().GetMethod(nameof(GetProvisionedTenants), new Type[] {}), (long)elapsed.TotalMilliseconds);
			}
		}
	}
}
