using System.Linq;

namespace MelvoRa.Gemini
{
    /// <summary>
    /// A static class that provides some extension methods for SellenorDBCollections
    /// </summary>
    public static class Collections
    {
        #region Classes

        /// <summary>
        /// A helper class that combines two SellenorDBCollections in one
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public sealed class ReplaceCollections<T> where T : SellenorDBEntity
        {
            #region Constructors

            /// <summary>
            /// ReplaceCollectionsCollections ctor
            /// </summary>
            /// <param name="remove"></param>
            /// <param name="add"></param>
            public ReplaceCollections(SellenorDBCollection<T> remove, SellenorDBCollection<T> add)
            {
                Remove = remove;
                Add = add;
            }

            #endregion Constructors

            #region Properties

            /// <summary>The collection that contains entries that should be added</summary>
            public SellenorDBCollection<T> Add { get; }
            /// <summary>The collection that contains entries that should be removed</summary>
            public SellenorDBCollection<T> Remove { get; }

            #endregion Properties
        }

        /// <summary>
        /// A helper class that combines two SellenorDBCollections in one
        /// </summary>
        public sealed class ReplaceCollections
        {
            #region Constructors

            /// <summary>
            /// ReplaceCollectionsCollections ctor
            /// </summary>
            /// <param name="remove"></param>
            /// <param name="add"></param>
            public ReplaceCollections(SellenorDBEntityCollection remove, SellenorDBEntityCollection add)
            {
                Remove = remove;
                Add = add;
            }

            #endregion Constructors

            #region Properties

            /// <summary>The collection that contains entries that should be added</summary>
            public SellenorDBEntityCollection Add { get; }
            /// <summary>The collection that contains entries that should be removed</summary>
            public SellenorDBEntityCollection Remove { get; }

            #endregion Properties
        }

        #endregion Classes

        #region Methods

        /// <summary>
        /// Converts the given SellenorDBEntityCollection to the given destination type by iterating all contact items of 
        /// the colection and adding them to the new collection.
        /// </summary>
        /// <typeparam name="TDestination">The destination type.</typeparam>
        /// <param name="src">The source collection</param>
        /// <returns>A new SellenorDBCollection with the according type</returns>
        public static SellenorDBCollection<TDestination> CastTo<TDestination>(SellenorDBEntityCollection src)
            where TDestination : SellenorDBEntity
        {
            // Every item is cast, so one item that is not a TDestination throws
            // InvalidCastException and no result is returned. Null items pass the cast and are
            // added.
            SellenorDBCollection<TDestination> result = new SellenorDBCollection<TDestination>();
            foreach (SellenorDBEntity item in src)
            {
                result.Add((TDestination)item);
            }
            return result;
        }

        /// <summary>
        /// Converts the given SellenorDBEntityCollection to the given destination type by iterating all contact items of 
        /// the colection and adding them to the new collection.
        /// </summary>
        /// <typeparam name="TDestination">The destination type.</typeparam>
        /// <returns>A new SellenorDBCollection with the according type</returns>
        public static SellenorDBCollection<TDestination> CastTo<TDestination, TSource>(SellenorDBCollection<TSource> src)
            where TDestination : SellenorDBEntity
            where TSource : SellenorDBEntity
        {
            // Delegates to the untyped overload through EntityCollection, so the same cast rules
            // apply.
            return CastTo<TDestination>(src.EntityCollection);
        }

        /// <summary>
        /// returns the collection that contains the items that are in both collections (intersection)
        /// </summary>
        /// <param name="setA"></param>
        /// <param name="setB"></param>
        /// <returns></returns>
        public static SellenorDBEntityCollection Intersect(SellenorDBEntityCollection setA, SellenorDBEntityCollection setB)
        {
            // Keeps setA's order and its duplicates and drops null items. Membership is whatever
            // setB.Contains decides.
            return new SellenorDBEntityCollection(setA.Where(item => item != null && setB.Contains(item)));
        }

        /// <summary>
        /// returns the collection that contains the items that are in both collections (intersection)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="setA"></param>
        /// <param name="setB"></param>
        /// <returns></returns>
        public static SellenorDBCollection<T> Intersect<T>(SellenorDBCollection<T> setA, SellenorDBCollection<T> setB) where T : SellenorDBEntity
        {
            return new SellenorDBCollection<T>(Intersect(setA.EntityCollection, setB.EntityCollection));
        }

        /// <summary>
        /// returns an instance of ReplaceCollections that contains the items that should be added and 
        /// removed in order to get from <paramref name="oldCollection"/> to <paramref name="newCollection"/>
        /// </summary>
        /// <param name="oldCollection"></param>
        /// <param name="newCollection"></param>
        /// <returns></returns>
        public static ReplaceCollections Replace(SellenorDBEntityCollection oldCollection, SellenorDBEntityCollection newCollection)
        {
            // Remove is old minus new and Add is new minus old. Example: old {A, B, C} and new {B,
            // C, D} give Remove {A} and Add {D}; B and C are left alone.
            return new ReplaceCollections(Subtract(oldCollection, newCollection), Subtract(newCollection, oldCollection));
        }

        /// <summary>
        /// returns an instance of ReplaceCollections that contains the items that should be added and 
        /// removed in order to get from <paramref name="oldCollection"/> to <paramref name="newCollection"/>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="oldCollection"></param>
        /// <param name="newCollection"></param>
        /// <returns></returns>
        public static ReplaceCollections<T> Replace<T>(SellenorDBCollection<T> oldCollection, SellenorDBCollection<T> newCollection) where T : SellenorDBEntity
        {
            // Same as the untyped Replace; the first constructor argument is the Remove side.
            return new ReplaceCollections<T>(Subtract(oldCollection, newCollection), Subtract(newCollection, oldCollection));
        }

        /// <summary>
        /// returns the items that are in the first collection but not in the second collection (subtract)
        /// </summary>
        /// <param name="setA"></param>
        /// <param name="setB"></param>
        /// <returns></returns>
        public static SellenorDBEntityCollection Subtract(SellenorDBEntityCollection setA, SellenorDBEntityCollection setB)
        {
            // Keeps setA's order and duplicates and drops null items. An item found in setB is
            // dropped however often it occurs in setA.
            return new SellenorDBEntityCollection(setA.Where(item => item != null && !setB.Contains(item)));
        }

        /// <summary>
        /// returns the items that are in the first collection but not in the second collection (subtract)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="setA"></param>
        /// <param name="setB"></param>
        /// <returns></returns>
        public static SellenorDBCollection<T> Subtract<T>(SellenorDBCollection<T> setA, SellenorDBCollection<T> setB) where T : SellenorDBEntity
        {
            return new SellenorDBCollection<T>(Subtract(setA.EntityCollection, setB.EntityCollection));
        }

        /// <summary>
        /// returns a new collection that contains all items from all collections (union)
        /// </summary>
        /// <param name="setA"></param>
        /// <param name="setB"></param>
        /// <returns></returns>
        public static SellenorDBEntityCollection Union(SellenorDBEntityCollection setA, SellenorDBEntityCollection setB)
        {
            // setA's entries come first, in their order. setA itself is not filtered for nulls or
            // duplicates.
            SellenorDBEntityCollection setC = new SellenorDBEntityCollection(setA);
            // Where is evaluated lazily while the loop runs, so Contains sees setC as it grows. An
            // item repeated in setB is added once, and items already in setA are skipped. Example:
            // A {X, Y} and B {Y, Z, Z} give {X, Y, Z}.
            foreach (SellenorDBEntity item in setB.Where(item => item != null && !setC.Contains(item)))
            {
                setC.Add(item);
            }
            return setC;
        }

        /// <summary>
        /// returns a new collection that contains all items from all collections (union)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="setA"></param>
        /// <param name="setB"></param>
        /// <returns></returns>
        public static SellenorDBCollection<T> Union<T>(SellenorDBCollection<T> setA, SellenorDBCollection<T> setB) where T : SellenorDBEntity
        {
            return new SellenorDBCollection<T>(Union(setA.EntityCollection, setB.EntityCollection));
        }
        #endregion Methods
    }
}
