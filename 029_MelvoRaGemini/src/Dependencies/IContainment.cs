/*
 * Describes a contained object: its schema element, a recursion count, and the work lists it
 * inherits from IObject.
 */
using System;

namespace MelvoRa.Gemini.Dependencies {
    public interface IContainment : IObject {
        Int64 Recursions { get; }
        SellenorRFLSchemaElement SchemaElement { get; }
    }
}
