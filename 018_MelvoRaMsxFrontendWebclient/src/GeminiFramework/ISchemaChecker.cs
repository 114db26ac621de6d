using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.GeminiFramework
{
    /// <summary>
    /// Checks if schema name for edit is valid
    /// </summary>
    public interface ISchemaChecker
    {
        /// <summary>
        /// Checks is schema exists and found in allowed base schema
        /// </summary>
        /// <param name="schemaname">On input 'schemaname' that is optionally passed in http request, else allowedBaseSchema's name<br/>
        /// On output: valid schemaname</param>
        /// <param name="allowedBaseSchema">Allowed base schema ie. AdminClassProfile for notification templates, <see cref="SellenorRFLSchema.GetDerivedOrclass"/> <see cref="SellenorRFLSchema.GetDerivedName"/></param>
        /// <param name="schema">On outout the requested schema of allowedBaseSchema</param>
        void CheckSchema(string schemaname, SellenorRFLSchema allowedBaseSchema, out SellenorRFLSchema schema);
    }
}
