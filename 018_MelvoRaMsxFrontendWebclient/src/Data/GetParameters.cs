using System;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
    /// <summary>
    /// Optional hooks for reading entities and turning them into pocos; each runs only if set.
    /// </summary>
    public class GetParameters<TGeminiType> : ParametersBase<TGeminiType>
        where TGeminiType : SellenorDBEntity, new()
    {
        public IBulkLoader Bulk { get; set; }
        public bool? IgnoreObjectId { get; set; }
        public Action<TGeminiType> BeforePocoCreation { get; set; }
        public Action<TGeminiType, PocoEntity> BeforePocoFill { get; set; }
        public Action<TGeminiType, PocoEntity> AfterPocoCreation { get; set; }
    }
}
