/*
 * Declares the read side of the controller services for one POCO type and its database entity
 * type: list all, filter by selector, or fetch one by id, by selector, or by schema name plus
 * selector. Most getters return the POCO. The two getters with an access right out parameter
 * return the entity type instead and require a non-null parameters callback.
 */
using System;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
  public interface IControllerServicesReadOnly<TPocoType, TGeminiType>
    where TPocoType : PocoEntity, new()
    where TGeminiType : SellenorDBEntity, new()
  {
    SellenorList<TPocoType> GetAll(Action<GetParameters<TGeminiType>>? parameters = null);
    SellenorList<TPocoType> GetFiltered(SellenorDBSelector selector, Action<GetParameters<TGeminiType>>? parameters = null);
    TPocoType GetSingle(long id, Action<GetParameters<TGeminiType>>? parameters = null);
    TGeminiType GetSingle(long id, Action<GetParameters<TGeminiType>> getParameters, out ObjAccess.AccessRight accessRight);
    TPocoType GetSingle(SellenorDBSelector selector, Action<GetParameters<TGeminiType>>? parameters = null);
    TPocoType GetSingle(string schemaname, SellenorDBSelector selector, Action<GetParameters<TGeminiType>>? parameters = null);
    TGeminiType GetSingleBySchema(string schemaname, SellenorDBSelector selector, Action<GetParameters<TGeminiType>> parameters, out ObjAccess.AccessRight accessRight);
  }
}
