/*
 * Points at an existing entity by ObjectID: Services treats 0 as clearing and null as an error.
 */
namespace MelvoRa.Gemini.Poco
{
	public interface IPocoReferenceObject
	{
		long? ObjectID { get; set; }

		string DisplayName { get; set; }

		IChangeCollector ChangeLogData { get; set; }
	}
}
