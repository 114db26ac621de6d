/*
 * Describes, per schema, which related entities belong to an entity (containments, walked
 * recursively) and which are only referenced, and uses that tree to delete, copy or walk an entity
 * graph. Trees registered in Dependencies_ for the schemas returned by GetAncestors are merged
 * into one fresh tree, so merging never alters the registered ones. RemoveWithDependencies clears
 * references and deletes contained entities depth first, then the entity itself. The copy methods
 * copy the entity, then its contained entities into the target's context, then its references.
 * ObjectDependency.Iterate feeds the same tree to an IObjectDependencyIterator and closes each
 * list with a null call, which ObjectDependencyIterator<T> uses to keep a stack of entity sets.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace MelvoRa.Gemini.Dependencies
{
    /// <summary>
    /// Inside this class and its nested types, Object names the nested dependency-tree class
    /// declared below, not System.Object, because nested types are found before the System using.
    /// </summary>
    public abstract class ObjectDependenciesBase
    {
        /// <summary>
        /// Builds a description with no tree at all; the throwaway instance of T only supplies its
        /// schema, and Iterate on the result walks an empty tree.
        /// </summary>
        public IObjectDependency NoDependencies<T>() where T : SellenorDBEntity, new()
        {
            return new ObjectDependency((new T()).Schema, null);
        }

        /// <summary>
        /// Looks up the merged tree for T's schema, using a fresh instance of T only to reach the
        /// schema.
        /// </summary>
        public IObjectDependency ForSchema<T>() where T : SellenorDBEntity, new()
        {
            T entity = new T();
            SellenorRFLSchema schema = entity.Schema;
            return ForSchema(schema);
        }

        /// <summary>
        /// Deletes entity after clearing its listed references and deleting every contained entity.
        /// With keepSelf true the entity stays, but its references are still nulled and its
        /// dependents still deleted. A null entity is ignored.
        /// </summary>
        public void RemoveWithDependencies<T>(T entity, bool keepSelf = false)
            where T : SellenorDBEntity, new()
        {
            if (entity == null)
                return;

            // Null when no registered tree applies, in which case only the entity itself is
            // deleted.
            Object dependencies = GetDependencies(entity.Schema);
            SellenorDBContext context = entity.DBContext;

            if (dependencies != null)
            {
                // References are cleared before dependents are deleted, and all deletions go
                // through the entity's own context.
                RemoveReferences(entity, dependencies.ReferencesToProcess);
                RemoveDependentObjects(context, entity, dependencies.ObjectsToProcess, /* depth */ 0);
            }

            if (!keepSelf)
            {
                context.DeleteEntity(entity);
            }
        }

        /// <summary>
        /// copy an object and its dependencies into the given target context
        /// </summary>
        /// <typeparam name="T">type of object and dependencies</typeparam>
        /// <param name="ctx">target context for new object and dependencies</param>
        /// <param name="entity">object to copy</param>
        /// <param name="exclude">attributes to exclude - 0x01 for exclusion of ID and the MasterID, 0x02 for exclusion of the master relation, 0x04 for exclusion of Audit Trail settings, 0xFF for exclusion of 'everything'</param>
        /// <param name="update">iff true, update the object in the context after setting all attributes via copying</param>
        /// <returns>copy of object</returns>
        public T CopyToContextWithDependencies<T>(SellenorDBContext ctx, T entity, long exclude = 0x7, bool update = true) where T : SellenorDBEntity, new()
        {
            if (entity == null)
            {
                return null;
            }
            // The default exclude 0x7 is 0x01|0x02|0x04, so ID/MasterID, the master relation and
            // audit trail settings are all left out of the copy and of every dependent copy.
            T copy = Contexts.CopyToContext<T>(ctx, entity, exclude, update);
            // Dependencies are read from the original entity and attached to the new copy.
            CopyDependenciesTo(copy, entity, exclude, update);
            return copy;
        }

        /// <summary>
        /// Unlike CopyToContextWithDependencies, a null source or target throws a GeminiException
        /// instead of returning null.
        /// </summary>
        public void CopyDependenciesTo<T>(T tgt, T src, long exclude = 0x7, bool update = true)
            where T : SellenorDBEntity, new()
        {
            if (src == null)
                throw new GeminiException("Cannot copy dependencies: source object of type " + new T().ClassName + " is NULL");
            if (tgt == null)
                throw new GeminiException("Cannot copy dependencies: target object of type " + new T().ClassName + " is NULL");

            // The tree comes from src's schema; when no tree applies, tgt is left as it is.
            Object dependencies = GetDependencies(src.Schema);

            if (dependencies == null)
                return;

            // Every dependent copy is created in the target's context, not the source's.
            SellenorDBContext context = tgt.DBContext;
            // Contained objects, with their own nested references, are copied before the top-level
            // references.
            CopyReferencedObjects(context, src, tgt, dependencies.ObjectsToProcess, /* depth */ 0, exclude, update);
            CopyReferences(context, src, tgt, dependencies.ReferencesToProcess);
        }

        /// <summary>
        /// Tries the text as a class name first (exact match, then case-insensitive) and only then
        /// as a class key. Returns null, not an empty description, when neither matches.
        /// </summary>
        public IObjectDependency ForSchema(string schemaname)
        {
            if (!KnownSchemata_.FindSchemaByClassName(schemaname, out SellenorRFLSchema schema) &&
                !KnownSchemata_.FindSchemaByClassKey(schemaname, out schema))
            {
                return null;
            }

            return ForSchema(schema);
        }

        /// <summary>
        /// Always returns a description, even when GetDependencies yields null.
        /// </summary>
        public IObjectDependency ForSchema(SellenorRFLSchema schema)
        {
            return new ObjectDependency(schema, GetDependencies(schema));
        }

        /// <summary>
        /// Nulls each listed relation on the entity. Entries that are not relations, or whose name
        /// is not in the entity's schema, are skipped.
        /// </summary>
        private static void RemoveReferences(SellenorDBEntity entity, IEnumerable<IReference> references)
        {
            if (entity == null)
                return;

            foreach (IReference si in references)
            {
                SellenorRFLSchemaElement relationship = si.SchemaElement;
                if (!relationship.IsRelation() ||
                    !entity.Schema.SchemaElementsByName.ContainsKey(relationship.Name))
                    continue;

                // leave self
                relationship.SetData(entity, null);
            }
        }

        /// <summary>
        /// Deletes, depth first, every entity reached through the listed containments, handling
        /// each child's own dependents and references before the child is deleted. Recursions says
        /// how often the same list is applied one level further down. With Recursions 2, it is
        /// applied to the entity at depth 0, a child at depth 1 and a grandchild at depth 2, where
        /// 2 &lt; 2 stops further repetition. The nested ObjectsToProcess apply to every child
        /// regardless, starting at depth 0.
        /// </summary>
        private void RemoveDependentObjects(SellenorDBContext context, SellenorDBEntity entity, IEnumerable<IContainment> containments, long recursionDepth)
        {
            if (entity == null)
                return;

            foreach (IContainment con in containments)
            {
                SellenorRFLSchemaElement se = con.SchemaElement;

                if (!se.IsRelation() ||
                    !entity.Schema.SchemaElementsByName.ContainsKey(se.Name))
                    continue;

                if (se.IsSingleRelation)
                {
                    se.GetData(entity, out SellenorDBEntity child);

                    if (child == null)
                        continue;

                    if (recursionDepth < con.Recursions)
                    {
                        // Apply the same containment list to the child, one level deeper.
                        RemoveDependentObjects(context, child, containments, recursionDepth + 1);
                    }

                    // The child's own nested containments start again at depth 0.
                    RemoveDependentObjects(context, child, con.ObjectsToProcess, /* depth */ 0);

                    RemoveReferences(child, con.ReferencesToProcess);

                    // leave self
                    context.DeleteEntity(child);
                }
                else
                {
                    se.GetData(entity, out SellenorDBEntityCollection children);

                    // Same steps as the single-relation branch, for each member of a to-many
                    // relation.
                    foreach (SellenorDBEntity child in children)
                    {
                        if (recursionDepth < con.Recursions)
                        {
                            RemoveDependentObjects(context, child, containments, recursionDepth + 1);
                        }

                        RemoveDependentObjects(context, child, con.ObjectsToProcess, /* depth */ 0);

                        RemoveReferences(child, con.ReferencesToProcess);

                        // leave self
                        context.DeleteEntity(child);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the listed references from source to target without copying the referenced
        /// entities. M:N relations hand target the collection read from source. Other relations are
        /// copied with CopyData unless IsPureRelation is true, in which case nothing is copied.
        /// Elements that are not relations, or not in source's schema, are skipped.
        /// </summary>
        private void CopyReferences(SellenorDBContext context, SellenorDBEntity source, SellenorDBEntity target, IEnumerable<IReference> references)
        {
            if (source == null)
                return;

            foreach (IReference si in references)
            {
                SellenorRFLSchemaElement se = si.SchemaElement;

                if (!se.IsRelation() ||
                    !source.Schema.SchemaElementsByName.ContainsKey(se.Name))
                    continue;

                // This is the case:
                // entity1    1:1    entity2    (source -> entity2)
                // entity1    1:N    entity3    (source -> entity1)
                if (se.IsMNRelation())
                {
                    // reference into another object that is not part of dependency network
                    se.GetData(source, out SellenorDBEntityCollection col);
                    se.SetData(target, col);
                }
                else if (!se.IsPureRelation())
                {
                    se.CopyData(target, source);
                }
            }
        }

        /// <summary>
        /// Copies each contained entity into context and attaches the copy to target. It then
        /// copies the child's dependents from the original onto the copy, using the same depth rule
        /// as RemoveDependentObjects, and finally the child's references.
        /// </summary>
        private void CopyReferencedObjects(SellenorDBContext context, SellenorDBEntity source, SellenorDBEntity target, IEnumerable<IContainment> containments, long recursionDepth, long exclude, bool update)
        {
            if (source == null)
                return;

            foreach (IContainment con in containments)
            {
                SellenorRFLSchemaElement se = con.SchemaElement;

                if (!se.IsRelation() ||
                        !source.Schema.SchemaElementsByName.ContainsKey(se.Name))
                    continue;

                if (se.IsSingleRelation)
                {
                    se.GetData(source, out SellenorDBEntity child);

                    if (child == null)
                        continue;

                    SellenorDBEntity childCopy = Contexts.CopyToContext(context, child, exclude, update);
                    // MasterID is reset on every dependent copy, whatever the 0x01 flag in exclude
                    // says.
                    childCopy.MasterID = 0;

                    // Attached before descending, so the copy is already linked when its own
                    // dependents are copied.
                    se.SetData(target, childCopy);

                    if (recursionDepth < con.Recursions)
                    {
                        // Walks the original child and its copy in parallel, reading from the
                        // original and writing to the copy.
                        CopyReferencedObjects(context, child, childCopy, containments, recursionDepth + 1, exclude, update);
                    }

                    CopyReferencedObjects(context, child, childCopy, con.ObjectsToProcess, /* depth */ 0, exclude, update);

                    CopyReferences(context, child, childCopy, con.ReferencesToProcess);
                }
                else
                {
                    SellenorDBEntityCollection children;
                    se.GetData(source, out children);

                    // Copies are gathered in a fresh collection and set on target in one SetData
                    // call after the loop.
                    SellenorDBEntityCollection childrenCopy = new SellenorDBEntityCollection();
                    foreach (SellenorDBEntity child in children)
                    {
                        SellenorDBEntity childCopy = Contexts.CopyToContext(context, child, exclude, update);
                        childCopy.MasterID = 0;

                        childrenCopy.Add(childCopy);

                        if (recursionDepth < con.Recursions)
                        {
                            CopyReferencedObjects(context, child, childCopy, containments, recursionDepth + 1, exclude, update);
                        }

                        CopyReferencedObjects(context, child, childCopy, con.ObjectsToProcess, /* depth */ 0, exclude, update);

                        CopyReferences(context, child, childCopy, con.ReferencesToProcess);
                    }

                    se.SetData(target, childrenCopy);
                }
            }
        }

        /// <summary>
        /// Merges the trees registered for every schema returned by schema.GetAncestors(true,
        /// false). Returns null when none applies or all of them are empty.
        /// </summary>
        protected Object GetDependencies(SellenorRFLSchema schema)
        {
            IEnumerable<SellenorRFLSchema> ancestors = schema.GetAncestors(true, false);
            return MergeDependencies(Dependencies_
                .Where((kv) => ancestors.Contains(kv.Key))
                .Select((kv) => kv.Value));
        }

        private static Object MergeDependencies(IEnumerable<Object> col)
        {
            // Built only from clones, so adding references and combining Recursions never changes
            // the trees stored in Dependencies_.
            Object merged = new Object();
            foreach (Object dependencies in col)
            {
                Reference.Add(merged.ReferencesToProcess, dependencies.ReferencesToProcess);
                Containment.Add(merged.ObjectsToProcess, dependencies.ObjectsToProcess);
            }

            // An empty merge becomes null, and callers test for null before using the result.
            if (merged.ReferencesToProcess.Count == 0 && merged.ObjectsToProcess.Count == 0)
                return null;

            return merged;
        }

        /// <summary>
        /// Example: namespace N, class C and id x give "N::C::x".
        /// </summary>
        public static string CreateSpecialDependencyName(SellenorRFLSchema schema, string id)
        {
            return string.Format("{0}::{1}::{2}", schema.NameSpace, schema.ClassName, id);
        }

        /// <summary>
        /// Schemas that ForSchema(string) can resolve by class name or class key.
        /// </summary>
        protected readonly SellenorRFLSchemaSet KnownSchemata_ = SellenorRFLSchemaSet.Create();
        protected Dictionary<string, Object> SpecialDependenciesByName_ = new Dictionary<string, Object>();
        /// <summary>
        /// Registered trees keyed by schema; in this class only GetDependencies reads them.
        /// </summary>
        protected Dictionary<SellenorRFLSchema, Object> Dependencies_ = new Dictionary<SellenorRFLSchema, Object>();

        /// <summary>
        /// Pairs a schema with its merged tree, which may be null, and answers queries and walks
        /// against it.
        /// </summary>
        public class ObjectDependency : IObjectDependency
        {
            public ObjectDependency(SellenorRFLSchema schema, Object dependencies)
            {
                Schema = schema;
                Dependencies = dependencies;
            }

            public SellenorRFLSchema Schema { get; }

            protected Object Dependencies { get; }

            /// <summary>
            /// Collects the single related entity of entity for each containment and reference
            /// whose related schema is T's schema, leaving out null results. A reference on the
            /// same element overwrites a containment entry. Only the top level of the tree is
            /// searched.
            /// </summary>
            public IDictionary<SellenorRFLSchemaElement, T> GetSingleRelationObjectsBySchema<T>(SellenorDBEntity entity) where T : SellenorDBEntity, new()
            {
                var relations = new Dictionary<SellenorRFLSchemaElement, T>();
                SellenorRFLSchema tSchema = ((new T()) as SellenorDBEntity).Schema;

                foreach (IContainment o in Dependencies.ObjectsToProcess.Where((o) => (o.SchemaElement.RelatedSchema == tSchema)))
                {
                    o.SchemaElement.GetData(entity, out T t);

                    if (t != null)
                    {
                        relations[o.SchemaElement] = t;
                    }
                }

                foreach (IReference d in Dependencies.ReferencesToProcess.Where((d) => (d.SchemaElement.RelatedSchema == tSchema)))
                {
                    d.SchemaElement.GetData(entity, out T t);

                    if (t != null)
                    {
                        relations[d.SchemaElement] = t;
                    }
                }

                return relations;
            }

            /// <summary>
            /// A null tree is walked as empty, so the iterator still receives the closing null
            /// calls.
            /// </summary>
            public void Iterate(IObjectDependencyIterator iterator)
            {
                Object dependencies = Dependencies ?? new Object();
                // Stops at once when the iterator returned false; top-level references come only
                // after all containments.
                if (!Iterate(dependencies.ObjectsToProcess, iterator))
                    return;

                if (iterator.ProcessingReferences)
                {
                    Iterate(dependencies.ReferencesToProcess, iterator);
                }
            }

            /// <summary>
            /// Depth first: each containment is announced, then its nested containments, then its
            /// references if ProcessingReferences is true. A null call closes every list, empty
            /// ones included. A stack-based iterator can therefore pop once per announced
            /// containment: after the nested containment list, or after the reference list when
            /// references are processed. Any false from the iterator aborts the whole walk.
            /// </summary>
            private bool Iterate(IEnumerable<IContainment> objects, IObjectDependencyIterator iterator)
            {
                foreach (IContainment con in objects)
                {
                    if (!iterator.Call(con))
                        return false;
                    if (!Iterate(con.ObjectsToProcess, iterator))
                        return false;
                    if (iterator.ProcessingReferences && !Iterate(con.ReferencesToProcess, iterator))
                        return false;
                }

                return iterator.Call((IContainment)null);
            }

            private bool Iterate(IEnumerable<IReference> references, IObjectDependencyIterator iterator)
            {
                foreach (IReference o in references)
                {
                    if (!iterator.Call(o))
                        return false;
                }

                return iterator.Call((IReference)null);
            }

        }
        /// <summary>
        /// A reference entry; when merging, two entries count as equal if they hold the same schema
        /// element.
        /// </summary>
        protected class Reference : IReference
        {
            public Reference(SellenorRFLSchemaElement se)
            {
                 SchemaElement = se;
            }

            public SellenorRFLSchemaElement SchemaElement { get; }

            /// <summary>
            /// Appends only sources whose schema element is not already in targets. Except also
            /// drops duplicates within sources, so two entries for one element are added once.
            /// </summary>
            public static void Add(List<IReference> targets, IEnumerable<IReference> sources)
            {
                targets.AddRange(sources.Except(targets, Comparer.Instance));
            }

            private sealed class Comparer : IEqualityComparer<IReference>
            {
                public static Comparer Instance { get { return _instance;  } }
                private static Comparer _instance = new Comparer();

                public bool Equals(IReference x, IReference y)
                {
                    return (x.SchemaElement.Equals(y.SchemaElement));
                }

                public int GetHashCode(IReference r)
                {
                    return r.SchemaElement.GetHashCode();
                }
            }
        }
        /// <summary>
        /// One node of the tree: entities to copy or delete along with the parent
        /// (ObjectsToProcess) and relations only to clear or copy (ReferencesToProcess).
        /// </summary>
        public class Object : IObject
        {
            public List<IReference> ReferencesToProcess { get; set; } = new List<IReference>();

            public List<IContainment> ObjectsToProcess { get; set; } = new List<IContainment>();
        }
        /// <summary>
        /// A containment entry holds the relation to follow, how many extra levels the same sibling
        /// list repeats (Recursions), and the nested tree for the related entities.
        /// </summary>
        protected class Containment : Object, IContainment
        {
            public Containment(SellenorRFLSchemaElement se)
            {
                SchemaElement = se;
            }

            public long Recursions { get; set; }

            public SellenorRFLSchemaElement SchemaElement { get; }

            /// <summary>
            /// Deep copy: nested containments are cloned recursively, while reference entries,
            /// which only hold a schema element, are shared.
            /// </summary>
            public virtual Containment Clone()
            {
                Containment clone = new Containment(SchemaElement);
                FillClone(clone);
                return clone;
            }

            protected void FillClone(Containment clone)
            {
                clone.Recursions = Recursions;
                Reference.Add(clone.ReferencesToProcess, ReferencesToProcess);
                Add(clone.ObjectsToProcess, ObjectsToProcess.Select((c) => (c as Containment).Clone()));
            }

            /// <summary>
            /// Merges sources into targets by schema element identity (==). New elements are
            /// appended as deep clones. Existing ones absorb the source's references and nested
            /// containments recursively and combine Recursions.
            /// </summary>
            public static void Add(List<IContainment> targets, IEnumerable<IContainment> sources)
            {
                foreach (IContainment source in sources)
                {
                    IContainment target = targets.Find((i) => (i.SchemaElement == source.SchemaElement));

                    if (target == null)
                    {
                        targets.Add((source as Containment).Clone());
                    }
                    else
                    {
                        Reference.Add(target.ReferencesToProcess, source.ReferencesToProcess);
                        Add(target.ObjectsToProcess, source.ObjectsToProcess);
                        (target as Containment).Recursions |= source.Recursions;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Walks entities along an ObjectDependency tree and calls Process once per distinct entity
    /// reached. A stack holds the entity sets on the current path: the root at the bottom and, for
    /// each open containment, the entities reached through it. Subclasses supply Process and how to
    /// read one or many related entities.
    /// </summary>
    public abstract class ObjectDependencyIterator<T> : ObjectDependencyIteratorDelegate
        where T : class
    {
        /// <summary>
        /// When true, the current set is processed as soon as its first containment or reference is
        /// announced; when false, at its closing null call. Children are processed as they are
        /// found either way.
        /// </summary>
        public bool ProcessBaseFirst { get; set; } = true;

        /// <summary>
        /// The null parent is never consulted, because this class overrides every member of the
        /// delegate.
        /// </summary>
        protected ObjectDependencyIterator(T obj) : base(null)
        {
            _objectStack.Push(new[] { obj });
        }

        #region IObjectDependencyIterator Members

        /// <summary>
        /// References are skipped by default. A subclass that returns true receives them too, and
        /// then the reference list's closing call pops the set instead of the containment list's.
        /// </summary>
        public override bool ProcessingReferences
        {
            get
            {
                return false;
            }
        }

        public override bool Call(IContainment containment)
        {
            if (containment == null)
            {
                // Peek when references follow, since the reference list's closing call will pop
                // this set.
                IEnumerable<T> objs = ProcessingReferences ? _objectStack.Peek() : _objectStack.Pop();
                if (!ProcessBaseFirst && !Process(objs))
                    return false;
            }
            else
            {
                IEnumerable<T> objs = _objectStack.Peek();
                if (ProcessBaseFirst)
                {
                    if (!Process(objs))
                        return false;
                }

                // Entities reached via a containment become a new stack level; reference targets
                // do not.
                return Process(objs, containment.SchemaElement, true);
            }

            return true;
        }

        public override bool Call(IReference reference)
        {
            if (reference == null)
            {
                IEnumerable<T> objs = _objectStack.Pop();
                if (!ProcessBaseFirst && !Process(objs))
                    return false;
            }
            else
            {
                IEnumerable<T> objs = _objectStack.Peek();
                if (ProcessBaseFirst)
                {
                    if (!Process(objs))
                        return false;
                }

                return Process(objs, reference.SchemaElement, false);
            }

            return true;
        }

        #endregion

        protected abstract bool Process(T obj);

        protected abstract T GetChild(T obj, SellenorRFLSchemaElement schemaElement);

        protected abstract List<T> GetChildren(T obj, SellenorRFLSchemaElement schemaElement);

        private readonly Stack<IEnumerable<T>> _objectStack = new Stack<IEnumerable<T>>();
        /// <summary>
        /// Ensures each entity is processed at most once across the whole walk, so a base set
        /// processed on every announced element is handled only the first time.
        /// </summary>
        private readonly HashSet<T> _seenObjects = new HashSet<T>();

        private bool Process(IEnumerable<T> objects)
        {
            foreach (T o in objects)
            {
                if (_seenObjects.Contains(o))
                    continue;
                _seenObjects.Add(o);
                if (!Process(o))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Resolves the element on every object in the set, drops null results and processes the
        /// unseen ones. Example: set [A, B] with a to-many element giving [C] and [C, D] yields [C,
        /// C, D], and C is processed once. Only containments push the result.
        /// </summary>
        private bool Process(IEnumerable<T> objects, SellenorRFLSchemaElement schemaElement, bool isContainment)
        {
            var newobjects = new List<T>();

            foreach (T o in objects)
            {
                if (schemaElement.IsSingleRelation)
                {
                    T c = GetChild(o, schemaElement);
                    if (c != null)
                        newobjects.Add(c);
                }
                else
                {
                    List<T> cl = GetChildren(o, schemaElement);
                    if (cl != null)
                        newobjects.AddRange(cl);
                }
            }

            foreach (T o in newobjects)
            {
                if (_seenObjects.Contains(o))
                    continue;
                _seenObjects.Add(o);
                if (!Process(o))
                    return false;
            }

            if (isContainment)
            {
                _objectStack.Push(newobjects);
            }

            return true;
        }
    }

    /// <summary>
    /// A very simple object dependency iterator, which allows for sequentially calling
    /// iterator delegates.
    ///
    /// Since an iterator cannot be changed after construction, this class is used to
    /// simulate multiple iterators by allowing for chaining iterators.
    /// When being called, the iterator forwards the call to the next iterator in the
    /// chain.
    ///
    /// This is an implementation of the delegation design pattern.
    /// </summary>
    public class ObjectDependencyIteratorDelegate : IObjectDependencyIterator
    {
        /// <summary>
        /// Next iterator in the chain; may be null.
        /// </summary>
        private readonly IObjectDependencyIterator _parent;

        public ObjectDependencyIteratorDelegate(IObjectDependencyIterator parent)
        {
            _parent = parent;
        }

        /// <summary>
        /// Without a parent, references count as processed and every call answers true, so the walk
        /// runs to its end.
        /// </summary>
        public virtual bool ProcessingReferences
        {
            get { return _parent?.ProcessingReferences ?? true; }
        }

        public virtual bool Call(IContainment containment)
        {
            return _parent?.Call(containment) ?? true;
        }

        public virtual bool Call(IReference reference)
        {
            return _parent?.Call(reference) ?? true;
        }
    }
}
