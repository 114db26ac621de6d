/*
 * Base wrapper that forwards each IEntityProcessor call unchanged to the parent given to its
 * constructor. Subclasses override only the virtual members whose behaviour should differ.
 */
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Processing;

public abstract class EntityProcessorDelegate(IEntityProcessor parent) : IEntityProcessor {
    /// <summary>
    /// Not virtual, so disposing any wrapper always disposes the parent processor too.
    /// </summary>
    public void Dispose() => parent.Dispose();

    public virtual SellenorDBEntity? GetEntityByID(SellenorRFLSchema schema, long id, Data.ReferenceResolving p)
        => parent.GetEntityByID(schema, id, p);

    public virtual SellenorDBEntityCollection GetEntities(SellenorRFLSchema schema, SellenorDBSelector selector, Data.ReferenceResolving p)
        => parent.GetEntities(schema, selector, p);

    public virtual int LoadEntities<T>(out SellenorDBCollection<T> col, SellenorDBSelector selector, Data.ReferenceResolving p) where T : SellenorDBEntity, new()
        => parent.LoadEntities(out col, selector, p);

    public virtual SingleEntityProcessingResult UpdateEntity(SellenorDBEntity entity)
        => parent.UpdateEntity(entity);

    public virtual MultipleEntityProcessingResult DeleteEntities(SellenorRFLSchema schema, SellenorDBSelector sel)
        => parent.DeleteEntities(schema, sel);

    public virtual bool Backup()
        => parent.Backup();
}
