/*
 * Creates one NotificationRecipientProgressLogger for each task run. ActivatorUtilities takes the
 * report and the recipient collection as explicit constructor arguments and resolves the remaining
 * ILogger parameter from the service provider.
 */
using System;
using Clerk;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using Microsoft.Extensions.DependencyInjection;

namespace MelvoRa.Msx.Frontend.Webclient.ClerkModule.Tasks
{
    public class NotificationRecipientProgressLoggerFactory
    {
        private readonly IServiceProvider _serviceProvider;

        public NotificationRecipientProgressLoggerFactory(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public NotificationRecipientProgressLogger Create(IReport report, SellenorDBCollection<NotificationRecipient> notificationRecipients)
        {
            return ActivatorUtilities.CreateInstance<NotificationRecipientProgressLogger>(_serviceProvider, report, notificationRecipients);
        }
    }
}
