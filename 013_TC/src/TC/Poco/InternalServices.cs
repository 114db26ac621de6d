/*
 * Writes a link between an entity and another object. For a pure relation the link is kept on the
 * opposite side: the old partner is cleared and the new one points at the entity.
 */
using MelvoRa.Gemini;

namespace TC.Poco
{
  internal class InternalServices
  {
    private static void SetData(SellenorRFLSchemaElement schemaElement, SellenorDBEntity entity, SellenorDBEntity oldOther, SellenorDBEntity newOther)
    {
      if (schemaElement.IsPureRelation())
      {
        if (oldOther != null)
        {
          schemaElement.OppositeRelation.SetData(oldOther, null);
        }
        if (newOther != null)
        {
          schemaElement.OppositeRelation.SetData(newOther, entity.ObjectID);
        }
      }
      else
      {
        // Otherwise the entity stores the partner's ObjectID, or 0 when there is none.
        schemaElement.SetData(entity, newOther?.ObjectID ?? 0);
      }
    }
  }
}
