using JetBrains.Annotations;

namespace MelvoRa.Gemini;

/// <summary>
/// Collection of pairs of database fields
/// </summary>
public class SellenorDBCollectionMN<TEntity, TEntityMn> : SellenorDBCollection<TEntity> 
    where TEntity : SellenorDBEntity 
    where TEntityMn : SellenorDBEntityMN
{
    /// <summary>
    /// Initialize empty
    /// </summary>
    public SellenorDBCollectionMN()
    {
    }
    
    /// <summary>
    /// The ID of the master-side entity. Should be used to populate all MN entities in the
    /// collection. This one is the same for all entities.
    /// </summary>
    public long ObjectID;

    /// <summary>
    /// Copy a collection and all information are moving with him
    /// </summary>
    public void Init([NotNull] SellenorDBEntityCollectionMN pair)
    {
        // Master-side records are copied into this collection.
        Add(pair.Entities);
        // Linked records go into a separate private collection, in step with the master records
        // copied just before.
        _mnEntities.Add(pair.MNEntities);
    }

    /// <summary>
    /// Private and only filled by Init; it is not part of the list the base class exposes.
    /// </summary>
    [NotNull] private readonly SellenorDBCollection<TEntityMn> _mnEntities = new();
    public SellenorRFLSchema Schema;
}
