/*
 * Base for quarantine change-log entries; it implements IChangeLogEntry from its payload alone.
 * The Gemini ID is built by the quarantine type from the item's LocationKey. The content type is
 * fixed to nested JSON, and the text form is the payload's JSON.
 */
#region Usings

using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Extensions;

#endregion

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog;

public abstract class QuarantineChangeLogEntryBase : IChangeLogEntry
{
	#region constructors

	protected QuarantineChangeLogEntryBase(QuarantineChangeLogDataBase data, QuarantineType quarantineType)
	{
		this.Data = data;
		this.QuarantineType = quarantineType;
	}

	#endregion

	#region properties

	internal QuarantineType QuarantineType { get; }
	public QuarantineChangeLogDataBase Data { get; }
	public abstract long Action { get; }

	#endregion

	#region interface implementations

	/// <summary>
	/// Reports a change unconditionally, so an entry is never skipped as unchanged.
	/// </summary>
	public bool HasChanged()
	{
		return true;
	}

	public string GeminiID => this.QuarantineType.GenerateGeminiIdForChangeLog(this.Data.Item.LocationKey);
	public long ContentType => (long)ObjAccess.Root.ChangeLogContentType.NestedJson;

	/// <summary>
	/// The crypt engine and date flag are ignored; only the payload JSON is returned.
	/// </summary>
	public string AsString(SellenorDBICrypt cryptEngine, bool dateAsLocal)
	{
		return this.Data.ToJson();
	}

	#endregion

}
