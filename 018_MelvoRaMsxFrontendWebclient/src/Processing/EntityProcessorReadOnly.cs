/*
 * Wraps a processor so that reads pass through, while UpdateEntity, DeleteEntities and Backup
 * throw ExceptionReadOnly naming the refused operation.
 */
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Processing;

public class EntityProcessorReadOnly(IEntityProcessor parent) : EntityProcessorDelegate(parent) {

    /// <summary>
    /// An unsaved entity is reported as CREATE, a saved one as EDIT.
    /// </summary>
    public override SingleEntityProcessingResult UpdateEntity(SellenorDBEntity entity)
        => throw new Exceptions.ExceptionReadOnly(entity.IsUnsaved ? "CREATE" : "EDIT");

    public override MultipleEntityProcessingResult DeleteEntities(SellenorRFLSchema schema, SellenorDBSelector sel)
        => throw new Exceptions.ExceptionReadOnly("DELETE");

    public override bool Backup()
        => throw new Exceptions.ExceptionReadOnly("BACKUP");
}
