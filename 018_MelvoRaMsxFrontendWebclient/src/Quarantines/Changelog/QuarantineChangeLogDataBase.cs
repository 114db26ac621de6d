/*
 * Base for quarantine change-log payloads: the constructor turns the incoming quarantine item into
 * a poco via Fill and stores the direction. ToJson passes the object to Json.NET, which serializes
 * by runtime type, so subclass properties such as Comment or Target appear in the JSON.
 */
#region Usings

using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using Newtonsoft.Json;
using QuarantineItem = TC.Poco.QuarantineItem;

#endregion

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog;

public abstract class QuarantineChangeLogDataBase
{
	#region constructors

	/// <summary>
	/// Direction falls back to Inbox when a subclass passes none, as
	/// ReleasedToMailboxQuarantineChangeLogData does.
	/// </summary>
	protected QuarantineChangeLogDataBase(TC.QuarantineItem item, DirectionOption direction = DirectionOption.Inbox)
	{
		var itemPoco = new QuarantineItem();
		itemPoco.Fill(item, false);
		this.Item = itemPoco;
		this.Direction = direction;
	}

	#endregion

	#region properties

	public QuarantineItem Item { get; }
	public DirectionOption Direction { get; }

	#endregion

}

public static class QuarantineChangeLogDataBaseExtensions
{
	#region methods

	public static string ToJson(this QuarantineChangeLogDataBase dataBase)
	{
		return JsonConvert.SerializeObject(dataBase);
	}

	#endregion

}
