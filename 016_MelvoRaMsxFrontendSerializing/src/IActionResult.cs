namespace MelvoRa.Msx.Frontend.Serializing
{
	/// <summary>
	/// Result of an action on a list of items, as the web services return it (see ActionResult).
	/// </summary>
	public interface IActionResult
	{
		int StatusCode { get; }
		string StatusDescription { get; }
		bool Successful { get; }
	}
}
