/*
 * Adds writes to the read-only controller services: create, update and delete for one POCO type
 * that is backed by one database entity type. Each method takes an optional callback, null by
 * default, that receives a parameters object typed to the entity. This lets callers adjust a
 * single call without needing extra overloads.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Data
{
  using MelvoRa.Gemini;
  using MelvoRa.Gemini.Poco;
  using System;
  using System.Collections.Generic;


  public interface IControllerServices<TPocoType, TGeminiType>
    : IControllerServicesReadOnly<TPocoType, TGeminiType>
    where TPocoType: PocoEntity,new()
    where TGeminiType: SellenorDBEntity, new()
  {
    /// <summary>
    /// The three create overloads differ only in how the schema is given: by name string, by a
    /// SellenorRFLSchema object, or not at all.
    /// </summary>
    TPocoType CreateSingle(string schemaname, TPocoType poco, Action<CreationParameters<TGeminiType>>? parameters = null);
    TPocoType CreateSingle(TPocoType poco, Action<CreationParameters<TGeminiType>>? parameters = null);
    TPocoType CreateSingleBySchema(SellenorRFLSchema schema, TPocoType poco, Action<CreationParameters<TGeminiType>>? parameters = null);

    /// <summary>
    /// UpdateSingleInstance has no id or selector argument, unlike the UpdateSingle overloads
    /// below.
    /// </summary>
    TPocoType UpdateSingleInstance(TPocoType poco, Action<UpdateParameters<TGeminiType>>? parameters = null);
    TPocoType UpdateSingle(long id, TPocoType poco, Action<UpdateParameters<TGeminiType>>? parameters = null);
    TPocoType UpdateSingle(SellenorDBSelector selector, TPocoType poco, Action<UpdateParameters<TGeminiType>>? parameters = null);
    SellenorList<TPocoType> UpdateMulti(IEnumerable<TPocoType> pocos, Action<UpdateMultiParameters<TGeminiType>>? parameters = null);

    /// <summary>
    /// The bulk delete reports a DeleteMultipleResult, while DeleteSingle returns nothing.
    /// </summary>
    DeleteMultipleResult DeleteMulti(IEnumerable<long> ids, Action<DeleteParameters<TGeminiType>>? parameters = null);
    void DeleteSingle(long id, Action<DeleteParameters<TGeminiType>>? parameters = null);
  }
}
