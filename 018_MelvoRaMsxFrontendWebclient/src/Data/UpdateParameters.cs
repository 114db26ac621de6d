/*
 * Optional settings for a single update: a bulk loader plus callbacks at points along the load,
 * entity export, referenced-object and POCO-creation steps. Every property is a settable delegate
 * or object that stays null unless a caller assigns it.
 */
using System;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
    public class UpdateParameters<TGeminiType> : ParametersBase<TGeminiType>
        where TGeminiType : SellenorDBEntity, new()
    {
        public IBulkLoader Bulk { get; set; }
        public Action<SellenorDBContext> BeforeLoad { get; set; }
        public Action<TGeminiType> AfterLoad { get; set; }
        public Action<TGeminiType> AfterEntityExport { get; set; }
        public Action<TGeminiType> BeforeReferencedObjects { get; set; }
        public Action<TGeminiType> AfterReferencedObjects { get; set; }
        public Action<TGeminiType> BeforePocoCreation { get; set; }
        public Action<TGeminiType, PocoEntity> AfterPocoCreation { get; set; }
    }
}
