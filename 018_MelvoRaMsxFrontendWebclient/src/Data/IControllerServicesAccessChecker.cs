/*
 * Declares access checks on entities and schema elements. They come in two shapes. The
 * tuple-returning check takes caller-supplied predicates that can force allow or deny for an
 * entity. The bool-returning checks hand back the granted ObjAccess.AccessRight through an out
 * parameter. An entity is named either by a SellenorDBEntity instance or by a string gemini id.
 */
using System;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
  public interface IControllerServicesAccessChecker
  {
    (bool hasAccess, ObjAccess.AccessRight AccessRight)
      CheckAccess<TGeminiType>(SellenorDBEntity entity,
                                        SellenorRFLSchemaElement ar,
                                        Func<SellenorDBEntity, bool> alwaysAllow,
                                        Func<SellenorDBEntity, bool> alwaysDeny,
                                        ParametersBase<TGeminiType>.GenericGetCheckEntityMap? getCheckEntityMap)
                                        where TGeminiType: SellenorDBEntity,new();

    /// <summary>
    /// The out parameter holds the access right together with the yes or no answer.
    /// </summary>
    bool CheckAccess(string geminiId, SellenorRFLSchema schema, out ObjAccess.AccessRight accessRight);
                                        
    /// <summary>
    /// Takes one schema element for permissions and one for access rights, and gives only a bool.
    /// </summary>
    bool HasPermissionAndAccessBySchemaElement(SellenorDBEntity entity, SellenorRFLSchemaElement permissionsSchema, SellenorRFLSchemaElement accessRightsSchema);

    bool HasAccessRightBySchemaElement(string geminiid, SellenorRFLSchemaElement se, out ObjAccess.AccessRight ar);

    bool IsAccessAllowedBySchemaElement(string geminiid, SellenorRFLSchema schema, SellenorRFLSchemaElement schemaElement, out ObjAccess.AccessRight accessRight);

    /// <summary>
    /// Same as the overload above, but without the access right out parameter.
    /// </summary>
    bool IsAccessAllowedBySchemaElement(string geminiid, SellenorRFLSchema schema, SellenorRFLSchemaElement schemaElement);

    bool IsAccessAllowedBySchemaElement<TGeminiType>(SellenorDBEntity entity, ParametersBase<TGeminiType>.GenericGetCheckEntityMap map, SellenorRFLSchemaElement schemaElement, out ObjAccess.AccessRight accessRight)
          where TGeminiType : SellenorDBEntity, new();
  }
}
