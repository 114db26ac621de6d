/*
 * Extension methods that pass a PocoEntity export into a SellenorDBEntity unchanged to
 * Services.ExportToGeminiObject, in an untyped and a typed form.
 */
namespace MelvoRa.Gemini.Poco
{
    /// <summary>
    /// Lets callers write poco.ExportToGeminiObject(entity, parameters) for Services.ExportToGeminiObject.
    /// </summary>
    public static class PocoEntityExportExtensions
    {
        public static void ExportToGeminiObject(this PocoEntity poco, SellenorDBEntity gemini, Services.ExportParameters exportParameters)
            => Services.ExportToGeminiObject(poco, gemini, exportParameters);

        /// <summary>
        /// The typed form requires TGemini to be a SellenorDBEntity with a parameterless
        /// constructor, matching the ExportParameters&lt;TGemini&gt; it passes on.
        /// </summary>
        public static void ExportToGeminiObject<TGemini>(this PocoEntity poco, TGemini gemini, Services.ExportParameters<TGemini> exportParameters)
            where TGemini : SellenorDBEntity, new()
            => Services.ExportToGeminiObject(poco, gemini, exportParameters);
    }
}
