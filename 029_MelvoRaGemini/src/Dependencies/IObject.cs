/*
 * Exposes two lists an object holds for processing, one of references and one of containments.
 */
using System.Collections.Generic;

namespace MelvoRa.Gemini.Dependencies {
    public interface IObject {
        List<IReference> ReferencesToProcess { get; }
        List<IContainment> ObjectsToProcess { get; }
    }
}
