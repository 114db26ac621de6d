/*
 * A reference reduced to the schema element that defines it.
 */
namespace MelvoRa.Gemini.Dependencies {
    public interface IReference {
        SellenorRFLSchemaElement SchemaElement { get; }
    }
}
