/*
 * Adds hooks for updates of many entities: callbacks that receive the loaded entities and all
 * objects as sequences, plus a sort for the returned objects.
 */
using System;
using System.Collections.Generic;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
    public class UpdateMultiParameters<TGeminiType> : UpdateParameters<TGeminiType>
        where TGeminiType : SellenorDBEntity, new()
    {
        public Action<IEnumerable<TGeminiType>> AfterLoadMulti { get; set; }
        public Action<IEnumerable<TGeminiType>> AfterAllObjects { get; set; }
        public Gemini.ISellenorDBSort SortReturnedObjects { get; set; }
    }
}
