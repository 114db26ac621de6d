/*
 * Decorates another config factory: it gets the processor from the wrapped factory with the same
 * username and returns it wrapped in EntityProcessorReadOnly.
 */
using Microsoft.Extensions.Logging;

namespace MelvoRa.Msx.Frontend.Webclient.Processing;

public class ReadOnlyConfigProcessorFactory : IConfigProcessorsFactory
{
	private readonly IConfigProcessorsFactory _configProcessorsFactory;
	private readonly ILogger<ReadOnlyConfigProcessorFactory> _logger;

	/// <summary>
	/// The injected factory decides where configuration comes from; this class only adds the
	/// read-only layer on top.
	/// </summary>
	public ReadOnlyConfigProcessorFactory(ILogger<ReadOnlyConfigProcessorFactory> logger, IConfigProcessorsFactory configProcessorsFactory)
	{
		_logger = logger;
		_configProcessorsFactory = configProcessorsFactory;
	}

	public IEntityProcessor GetConfigProcessor(string username)
	{
		// request config processor from factory
		IEntityProcessor entityProcessor = _configProcessorsFactory.GetConfigProcessor(username);

		// overlay with readonly entity processor
		_logger.LogDebug("Create config processor as readonly.");
		return new EntityProcessorReadOnly(entityProcessor);
	}
}
