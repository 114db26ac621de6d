using System;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
    /// <summary>
    /// Hooks around deleting entities; NotifyBeforeDelete runs before, BeforeDelete inside the
    /// transaction.
    /// </summary>
    public class DeleteParameters<TGeminiType> : ParametersBase<TGeminiType>
        where TGeminiType : SellenorDBEntity, new()
    {
        public IBulkLoader Bulk { get; set; }
        public Action<SellenorDBContext> BeforeLoad { get; set; }
        public Action<ChangeLogObject, TGeminiType> NotifyBeforeDelete { get; set; }
        public Action<TGeminiType> BeforeDelete { get; set; }
    }
}
