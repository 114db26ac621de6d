using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;

namespace MelvoRa.Gemini;

/// <summary>
/// Collection with specific generic type.
/// It forwards all operations to an internal, generics-free DBGenEntityCollection instance.
/// </summary>
[DebuggerDisplay("{CollectionType.FullName,nq} collection ({Count} item{1 != Count ? \"s\" : \"\",nq})")]
public class SellenorDBCollection<TEntity> : ISellenorDBCollection, IList<TEntity>, IReadOnlyList<TEntity>
    where TEntity : SellenorDBEntity
{
#pragma warning disable S2743 // Static fields should not be used in generic types
    /// <summary>
    /// Despite its name this is a property, so every read builds a new collection; callers that add
    /// to it never change a shared instance.
    /// </summary>
    [NotNull] public static SellenorDBCollection<TEntity> Empty => new();
#pragma warning restore S2743 // Static fields should not be used in generic types

    /// <summary>
    ///     Return the type of this collection.
    ///     This is just <c>typeof(TEntity)</c>.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Type CollectionType = typeof(TEntity);

    /// <summary>
    ///     Default constructor.
    /// </summary>
    public SellenorDBCollection() => EntityCollection = new();

    /// <summary>
    ///     Create a collection with one item
    /// </summary>
    public SellenorDBCollection([NotNull] TEntity item) => EntityCollection = new(item);

    /// <summary>
    ///     Create a copy of an existing collection.
    ///     This is a copy constructor that creates a new DB entity collection instance
    ///     with the same contents as the original.
    /// </summary>
    /// <param name="col">Collection to copy</param>
    [SuppressMessage("ReSharper", "SuggestBaseTypeForParameter")]
    [PublicAPI]
    public SellenorDBCollection([NotNull] SellenorDBEntityCollection col) => EntityCollection = new(col);

    /// <summary>
    ///     Create a copy of an existing collection.
    ///     This is a copy constructor that creates a new DB entity collection instance
    ///     with the same contents as the original.
    /// </summary>
    [PublicAPI]
    public SellenorDBCollection([NotNull] SellenorDBCollection<TEntity> other) => EntityCollection = new(other.EntityCollection);

    /// <summary>
    ///     Initialise this collection from an IEnumarable
    /// </summary>
    public SellenorDBCollection([JetBrains.Annotations.NotNull] IEnumerable<TEntity> other)
    {
        // Repeats the field initializer, so the value is typeof(TEntity) either way.
        CollectionType = typeof(TEntity);
        // Copies the enumerable into a new store; later changes to the source are not seen here.
        EntityCollection = new(other);
    }

    /// <summary>
    /// The internal collection of database entities, without generic type information
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
    public SellenorDBEntityCollection EntityCollection { get; set; }

    /// <summary>
    ///     Check the index range
    /// </summary>
    public void CheckIDX(int idx) => EntityCollection.CheckIDX(idx);

    /// <summary>
    ///     Sort collection elements
    /// </summary>
    public void Sort([NotNull] SellenorRFLSchemaElement element, bool upwards, bool caseSensitive) =>
        EntityCollection.Sort(element, upwards, caseSensitive);

    /// <summary>
    ///     Sort collection elements
    /// </summary>
    public void Sort([NotNull] SellenorRFLSchemaElement element, bool upwards) => EntityCollection.Sort(element, upwards);

    /// <summary>
    ///     Sort collection elements
    /// </summary>
    public void Apply([NotNull] ISellenorDBSort sort) => EntityCollection.Apply(sort);

    /// <summary>
    ///     Filter out collection elements
    /// </summary>
    public void Apply([NotNull] ISellenorDBFilter filter) => EntityCollection.Apply(filter);

    /// <summary>
    ///     Select this elements from a nested join -- use with caution! Not file invariant!
    /// </summary>
    public void Apply([NotNull] SellenorDBSelector select) => EntityCollection.Apply(select);

    /// <summary>
    /// Forwards to the store and reports whether any record holds the given id in the field
    /// described by the schema element.
    /// </summary>
    public bool ContainsFieldByValue([NotNull] SellenorRFLSchemaElement element, long id) =>
        EntityCollection.ContainsFieldByValue(element, id);

    /// <summary>
    ///     Remove all entities fulfilling an predicate using the filters
    /// </summary>
    public void Remove([NotNull] ISellenorDBFilter filter) => EntityCollection.Remove(filter);

    #region IEnumerate og IEnumerator ---------------------------------------------------------------------------

    /// <returns>Enumerator</returns>
    public IEnumerator<TEntity> GetEnumerator() =>
        new DBEnumerator<TEntity>(EntityCollection.GetEnumerator());

    /// <returns>Enumerator</returns>
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    #endregion -------------------------------------------------------------------------------

    #region ICollection simple forwards --------------------------------------------------------

    /// <summary>
    ///     Add a single element to collection
    /// </summary>
    public void Add([NotNull] TEntity item)
    {
        // Widening to the base type needs no runtime check; any TEntity is a SellenorDBEntity.
        SellenorDBEntity value = item;
        EntityCollection.Add(value);
    }

    /// <summary>
    ///     Remove all elements from collection
    /// </summary>
    public void Clear() => EntityCollection.Clear();

    /// <summary>
    /// Searches as a base-typed record, so the match depends on the store's equality for
    /// SellenorDBEntity.
    /// </summary>
    public bool Contains([NotNull] TEntity item)
    {
        // Widening to the base type lets the generics-free store search for the record.
        SellenorDBEntity value = item;
        return EntityCollection.Contains(value);
    }

    /// <summary>
    /// Always the store's count; this class keeps no items of its own.
    /// </summary>
    public int Count => EntityCollection.Count;

    /// <summary>
    ///     Copy to an array of actual collection instance type
    /// </summary>
    public void CopyTo(TEntity[] array, int arrayIndex)
    {
        // The typed array is passed as a base-typed array through array covariance, so the store
        // writes into the caller's array directly.
        SellenorDBEntityCollection f_this = EntityCollection;
        // Array covariance: storing a record that is not a TEntity into this array throws
        // ArrayTypeMismatchException at runtime.
        SellenorDBEntity[] f_array = array;
        f_this.CopyTo(f_array, arrayIndex);
    }

    /// <summary>
    /// Read through the ICollection&lt;SellenorDBEntity&gt; interface of the store.
    /// </summary>
    public bool IsReadOnly => ((ICollection<SellenorDBEntity>)EntityCollection).IsReadOnly;

    /// <summary>
    ///     Remove element from collection
    /// </summary>
    public bool Remove([NotNull] TEntity item)
    {
        // The cast only works if the store is a List<SellenorDBEntity>; this calls the List removal and
        // returns false when the item is absent.
        SellenorDBEntity value = item;
        return ((List<SellenorDBEntity>)EntityCollection).Remove(value);
    }

    #endregion -------------------------------------------------------------------------------

    #region IList simple forwards ------------------------------------------------------------

    /// <summary>
    /// Found by the store's own search over base-typed records.
    /// </summary>
    public int IndexOf(TEntity item) => EntityCollection.IndexOf(item);

    /// <summary>
    ///     Insert an element into the list
    /// </summary>
    public void Insert(int index, TEntity item) => EntityCollection.Insert(index, item);

    /// <summary>
    ///     Remove an element from list
    /// </summary>
    public void RemoveAt(int index) => EntityCollection.RemoveAt(index);

    /// <summary>
    ///     Type casting []
    /// </summary>
    public TEntity this[int index]
    {
        // Reads store a base-typed record, so each get casts it to TEntity with Entities.CastTo.
        get => Entities.CastTo<TEntity>(EntityCollection[index]);
        // Writes widen to the base type and go straight into the store.
        set => EntityCollection[index] = value;
    }

    #endregion -------------------------------------------------------------------------------

    #region Adding elements from different collections -----------------------------------

    /// <summary>
    ///     Add a generic collection to this collection
    /// </summary>
    public void Add(SellenorDBEntityCollection col) => EntityCollection.AddRange(col);

    /// <summary>
    /// Typecasting add method -- adds elements from another collection
    /// with a specific type to this one. Both types should be child classes
    /// of DBEntity
    /// </summary>
    public void Add<TEntityOther>(IEnumerable<TEntityOther> other) where TEntityOther : TEntity
    {
        // Each element goes through the typed Add, so elements are added one by one in enumeration
        // order.
        foreach (TEntityOther elem in other) Add(elem);
    }

    #endregion -------------------------------------------------------------------------------
}
