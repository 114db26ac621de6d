/*
 * Outcome of a single-entity operation; a null Entity marks failure, described by Status, Reason
 * and Report.
 */
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Processing;

public class SingleEntityProcessingResult
{
	public SellenorDBEntity Entity { get; set; }
	public long Status { get; set; }
	public string Reason { get; set; }
	public string Report { get; set; }
}
