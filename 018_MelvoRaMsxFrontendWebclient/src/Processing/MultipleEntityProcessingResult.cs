/*
 * Holds the outcome of an operation over many entities. The constructor starts every collection
 * empty, the report as "" and Successful as false, so a result counts as a success only when a
 * producer sets it.
 */
using System.Collections.Generic;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Processing;

public class MultipleEntityProcessingResult
{
	public MultipleEntityProcessingResult()
	{
		SuccessEntities = new SellenorDBEntityCollection();
		FailedIds = new List<long>();
		SuccessIdentifiers = new Dictionary<string, SellenorDBEntity>();
		FailedIdentifiers = new List<string>();
		Report = string.Empty;
		Successful = false;
	}

	public bool Successful { get; set; }
	public SellenorDBEntityCollection SuccessEntities { get; }
	public List<long> FailedIds { get; }
	public string Report { get; set; }
	/// <summary>
	/// Keyed by entity identifier string; transaction execution looks up created and updated
	/// entities here.
	/// </summary>
	internal Dictionary<string, SellenorDBEntity> SuccessIdentifiers { get; }
	internal List<string> FailedIdentifiers { get; }
}
