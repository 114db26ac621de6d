/*
 * An int-backed switch: 0 keeps references and 1 ignores them.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Data
{
	public enum ReferenceHandling : int
	{
		IncludeReferences = 0,
		IgnoreReferences = 1
	}
}
