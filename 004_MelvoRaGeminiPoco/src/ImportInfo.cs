using System.Collections.Generic;

using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace MelvoRa.Gemini.Poco
{
	/// <summary>
	/// Contains import parameter for a given schema element.
	/// </summary>
	public class ImportInfo
	{
		/// <summary>
		/// If objects are imported, ignore object IDs if true
		/// </summary>
		public bool? IgnoreObjectId { get; set; } = null;


		/// <summary>
		/// Per-schema import settings applied to child objects. Null means the target keeps its
		/// existing handling.
		/// </summary>
		public ReferenceHandlingType ReferenceHandling { get; set; } = null;


		public class ReferenceHandlingType : Dictionary<SellenorRFLSchemaElement, ImportInfo> {}
	}
}
