/*
 * Holds settings for how entity references are resolved, and finds the extra schemata to add for a
 * schema by checking its ancestors against ReferencedSchemataToAdd.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using MelvoRa.Gemini;
using MelvoRa.Gemini.ToolConfiguration;
using ObjAccess;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
	public class ReferenceResolving
	{
		public bool UseDependentSchemata { get; set; }
		public long ReferenceDepth = 1;

		public Dictionary<SellenorRFLSchema, IObjectDependency> DependentSchemata { get; } = new();

		public Dictionary<SellenorRFLSchema, IEnumerable<SellenorRFLSchema>> ReferencedSchemataToAdd { get; } = new();

		public IEnumerable<SellenorRFLSchema> ReferencedSchemataBySchema(SellenorRFLSchema s)
		{
			var ancestors = s.GetAncestors(true, false);
			foreach (var ancestor in ancestors)
			{
                IEnumerable<SellenorRFLSchema> result;
				// The first ancestor with an entry wins, in the order GetAncestors returns them.
				// With no match, an empty array is returned rather than null.
				if (ReferencedSchemataToAdd.TryGetValue(ancestor, out result))
					return result;
			}
            return Array.Empty<SellenorRFLSchema>();
		}
	}
}
