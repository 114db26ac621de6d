/*
 * Returns the IStatisticsProcessor for a given username.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Statistics
{
	public interface IStatisticsProcessorsFactory
	{
        IStatisticsProcessor GetStatisticsProcessor(string username);
	}
}
