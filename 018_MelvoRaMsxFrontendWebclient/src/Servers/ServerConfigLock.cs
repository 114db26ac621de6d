using System;

namespace MelvoRa.Msx.Frontend.Webclient.Servers
{
	/// <summary>
	/// Static substitute for a workaround of tenant config lock issue 
	/// </summary>
	public static class ServerConfigLock
	{
		/// <summary>
		/// The semaphore for any tenant synchronization
		/// </summary>
		public static Object Lock_ServerModification { get; } = new object();
	}
}
