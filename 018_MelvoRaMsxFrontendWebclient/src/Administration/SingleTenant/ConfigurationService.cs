/*
 * Serves as the entry point for single-tenant configuration actions. Each method wraps its
 * arguments in a MediatR command and sends it with the caller's cancellation token, so the
 * matching handler (such as the upload or unlock handler) does the work. The handler's task is
 * returned unchanged.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using MelvoRa.Msx.Frontend.Webclient.Administration.SingleTenant.Configuration;
using DirectoryItem = ObjAccess.Poco.DirectoryItem;

namespace MelvoRa.Msx.Frontend.Webclient.Administration.SingleTenant
{
    /// <inheritdoc />
    public class ConfigurationService : IConfigurationService
    {
        private readonly IMediator _mediator;

        public ConfigurationService(IMediator mediator)
        {
            _mediator = mediator;
        }

        public Task<HttpResponseMessage> Download(CancellationToken cancellationToken = default) =>
            _mediator.Send(new DownloadConfigurationCommand(), cancellationToken);

        public Task<DirectoryItem> GetLockedBy(CancellationToken cancellationToken = default) =>
            _mediator.Send(new LockedByConfigurationCommand(), cancellationToken);

        /// <summary>
        /// steal travels in the command; whether an existing lock is taken over is decided by its
        /// handler.
        /// </summary>
        public Task<bool> Lock(bool steal, CancellationToken cancellationToken = default) =>
            _mediator.Send(new LockConfigurationCommand(steal), cancellationToken);

        public Task<bool> Unlock(CancellationToken cancellationToken = default) =>
            _mediator.Send(new UnlockConfigurationCommand(), cancellationToken);

        /// <summary>
        /// The raw bytes go unchanged into the command; parsing and rejection happen in the upload
        /// handler.
        /// </summary>
        public Task Upload(byte[] data, CancellationToken cancellationToken = default) =>
            _mediator.Send(new UploadConfigurationCommand(data), cancellationToken);
    }
}
