/*
 * The visitor that IObjectDependency.Iterate receives, with one Call overload for containments and
 * one for references.
 */
namespace MelvoRa.Gemini.Dependencies {
    public interface IObjectDependencyIterator {

        bool ProcessingReferences { get; }
        bool Call( IContainment containment );
        bool Call( IReference reference );
    }
}
