/*
 * Builds the chain of action processors for one user on each call. It reads the current
 * WebClientConfiguration once, chooses the multi-tenant or single-tenant remoting processor, and
 * builds a DatabaseProcessor. It wraps both in a DatabaseOptionalActionProcessor and adds a
 * ReadOnlyActionProcessor around that when the configuration is read-only. All dependencies are
 * pulled from the service provider at call time. The elapsed time is logged in a finally block, so
 * a failed build is timed as well.
 */
using System;
using System.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors;

public class ActionProcessorsFactory : IActionProcessorsFactory
{
    /// <summary>
    /// Every dependency is resolved from this provider inside CreateActionProcessor, on each call,
    /// rather than being injected once.
    /// </summary>
    private readonly IServiceProvider _serviceProvider;

    public ActionProcessorsFactory(IServiceProvider serviceProvider)
    {
        _serviceProvider = serviceProvider;
    }

    public IActionProcessor CreateActionProcessor(string username, bool accessCheckNeeded)
    {
        // The timestamp is taken before the try block so the finally block always has a start
        // value, even when resolution throws.
        var executionStartTs = Stopwatch.GetTimestamp();

        try
        {
            // The configuration is read once, so every processor in the chain receives the same
            // snapshot even if the options change during the build.
            var webclientConfiguration = _serviceProvider.GetRequiredService<IOptionsMonitor<WebClientConfiguration>>().CurrentValue;

            // When access is checked through remoting, a caller's true is overridden to false, so
            // the remoting processor does not repeat the local check.
            if (webclientConfiguration.RoleConfiguration.CheckQuarantineAccessViaRemoting)
            {
                accessCheckNeeded = false;
            }

            var remotingClientFactory = _serviceProvider.GetRequiredService<IRemotingClientFactory>();

            var mailDataCompressor = _serviceProvider.GetRequiredService<IMailDataCompressor>();
            var changeLogService = _serviceProvider.GetRequiredService<IChangeLogService>();

            var accessService = _serviceProvider.GetRequiredService<IAccessService>();
            var controllerServicesAccessChecker = _serviceProvider.GetRequiredService<IControllerServicesAccessChecker>();

            var userService = _serviceProvider.GetRequiredService<ICurrentUserService>();

            IActionProcessor remotingActionProcessor;
            // The two remoting variants take the same arguments, except that the multi-tenant one
            // also needs a factory for the current tenant's working client.
            if (webclientConfiguration.MultiTenant)
            {
                var workingClientForCurrentTenantFactory = _serviceProvider.GetRequiredService<IWorkingClientForCurrentTenantFactory>();

                remotingActionProcessor = new MultiTenantRemotingActionProcessor(
                    _serviceProvider.GetRequiredService<ILogger<MultiTenantRemotingActionProcessor>>(),
                    username,
                    accessCheckNeeded,
                    remotingClientFactory,
                    mailDataCompressor,
                    changeLogService,
                    webclientConfiguration, 
                    accessService, 
                    controllerServicesAccessChecker, 
                    workingClientForCurrentTenantFactory, 
                    userService);
            }
            else
            {
                remotingActionProcessor = new SingleTenantRemotingActionProcessor(
                    _serviceProvider.GetRequiredService<ILogger<SingleTenantRemotingActionProcessor>>(),
                    username,
                    accessCheckNeeded,
                    remotingClientFactory,
                    mailDataCompressor,
                    changeLogService,
                    webclientConfiguration, 
                    accessService,
                    controllerServicesAccessChecker, userService);
            }

            var databaseProcessorLogger = _serviceProvider.GetRequiredService<ILogger<DatabaseProcessor>>();
            var databaseConfiguration = _serviceProvider.GetRequiredService<IDatabaseConfiguration>();
            var accessRightsService = _serviceProvider.GetRequiredService<IAccessRightsService>();
            var locationCache = _serviceProvider.GetRequiredService<ILocationCache>();

            // The database processor is built whichever remoting variant was chosen, and it shares
            // the same compressor, change-log service, user service and location cache.
            var databaseProcessor = new DatabaseProcessor(databaseProcessorLogger, webclientConfiguration, mailDataCompressor, databaseConfiguration, userService, changeLogService, accessRightsService, locationCache, accessService);

            // The remoting processor and the database processor both go into one wrapper, and that
            // wrapper is what callers receive.
            var ap = new DatabaseOptionalActionProcessor(remotingActionProcessor, userService, webclientConfiguration, databaseProcessor, locationCache);

            // A read-only configuration adds the ReadOnlyActionProcessor as the outermost layer,
            // around the full chain.
            if (webclientConfiguration.ReadOnly)
            {
                return new ReadOnlyActionProcessor(ap);
            }

            return ap;
        }
        finally
        {
            var executionEndTs = Stopwatch.GetTimestamp();
            // The Stopwatch difference multiplied by TimestampToTicks is used as TimeSpan ticks.
            // For example, a product of 25,004,000 ticks gives 2500.4 ms, which the cast below
            // truncates to 2500.
            var executionTimeSpan = new TimeSpan((long) ((executionEndTs - executionStartTs) * MethodTimer.MethodTimerHelper.TimestampToTicks));

            // The method is looked up by reflection by name and by the (string, bool) signature on
            // every call. Changing that signature without updating this array makes GetMethod
            // return null.
            MethodTimeLogger.Log(typeof(ActionProcessorsFactory).GetMethod(nameof(CreateActionProcessor), new[] { typeof(string), typeof(bool) }), (long) executionTimeSpan.TotalMilliseconds);
        }
    }
}
