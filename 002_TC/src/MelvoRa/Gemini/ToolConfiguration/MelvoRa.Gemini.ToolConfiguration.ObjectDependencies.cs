/*
 * Describes, per schema, which related entities are owned (containments) and which are only
 * referenced. It uses that description to remove an entity together with its owned entities, to
 * copy an entity with them into another context, or to build DepObject trees for load items and
 * requests. Descriptions are kept in Dependencies_ by schema and merged across a schema's
 * ancestors by GetDependencies; named ones are kept in SpecialDependenciesByName_. Containments
 * nest, each with its own references and contained objects, and carry a Recursions count that lets
 * the same containment list be applied again one level further down. ActionSequence, AddressList
 * and SLAMA are preset containment shapes.
 */
using MelvoRa.Gemini.Dependencies;
using MelvoRa.Gemini.ToolConfiguration;

using System;
using System.Collections.Generic;
using System.Linq;

using TC;

namespace MelvoRa.Gemini.ToolConfiguration
{
    public abstract class ObjectDependencies : ObjectDependenciesBase
    {
        #region Nested Types

        #region // AFromC

        /// ////////////////////////////////////////////////////////////////////
        /// <summary>
        ///   ObjectDependency
        /// </summary>
        private sealed class ObjectDependency : ObjectDependenciesBase.ObjectDependency, IObjectDependency
        {
            /// <summary>
            /// Hides the base property to expose the stored dependencies as this file's Object
            /// type; it is null when the schema has no description.
            /// </summary>
            private new Object Dependencies { get { return (Object)base.Dependencies; } }

            public ObjectDependency(SellenorRFLSchema schema, Object dependencies) : base(schema, dependencies)
            { }

            /// <summary>
            /// Sets the load item on the root DepObject built from the dependencies; nothing is
            /// created when there are no dependencies. A null context is replaced by a new memory
            /// context, so the Dep entities then live only there.
            /// </summary>
            public void AddToItem(SellenorDBContext context, DepLoadItem item)
            {
                context = context ?? SellenorDBDatabase.CreateMemoryContext();

                if(Dependencies == null) { return; }
                Dependencies.AddTo(context, Schema).Item = item;
            }

            /// <summary>
            /// Same as AddToItem, but ties the root DepObject to a load request instead.
            /// </summary>
            public void AddToRequest(SellenorDBContext context, DepLoadRequest request)
            {
                context = context ?? SellenorDBDatabase.CreateMemoryContext();

                if(Dependencies == null) { return; }
                Dependencies.AddTo(context, Schema).Request = request;
            }
        }
        #endregion

        #region // AFromC

        /// ////////////////////////////////////////////////////////////////////
        /// <summary>
        ///   Reference containing context initialization
        /// </summary>
        protected class Reference : ObjectDependenciesBase.Reference
        {
            public Reference(SellenorRFLSchemaElement se) : base(se)
            {}

            /// <summary>
            /// Creates a temporary DepReference naming the relation column and attaches it to the
            /// parent.
            /// </summary>
            public void AddTo(SellenorDBContext context, DepObject parent)
            {
                var r = Contexts.CreateTemporaryInstance<DepReference>(context);
                r.SchemaRelationName = SchemaElement.ColumnName;
                r.Container = parent;
            }
        }
        #endregion

        #region // AFromC

        /// ////////////////////////////////////////////////////////////////////
        /// <summary>
        ///   Object nested type containing context initialization
        /// </summary>
        protected class Object : ObjectDependenciesBase.Object
        {
            /// <summary>
            /// Creates a temporary DepObject for the schema's class name, fills it with
            /// DepReference and DepContainment children from this object's lists, and returns it as
            /// the root of the tree.
            /// </summary>
            public DepObject AddTo(SellenorDBContext ctx, SellenorRFLSchema schema)
            {
                var o = Contexts.CreateTemporaryInstance<DepObject>(ctx);
                o.SchemaClassName = schema.ClassName;

                AddListsToContext(ctx, o, ReferencesToProcess, ObjectsToProcess);

                return o;
            }

            /// <summary>
            /// Shared by Object and Containment so both build their children the same way. Each
            /// reference must be this file's Reference type, because the foreach casts it;
            /// containments only need the base type.
            /// </summary>
            internal static void AddListsToContext(SellenorDBContext                       ctx,       DepObject          parent,
                                                   IEnumerable<IReference>            references, IEnumerable<IContainment> contained)
            {
                foreach(Reference r in references) {  r.AddTo(ctx, parent); }

                foreach(ObjectDependenciesBase.Containment c in contained) { Containment.AddTo(ctx, parent, c); }
            }
        }

        #endregion

        #region // AFromC

        /// ////////////////////////////////////////////////////////////////////
        /// <summary>
        ///   Containment containing context initialization
        /// </summary>
        protected class Containment : ObjectDependenciesBase.Containment
        {
            public Containment(SellenorRFLSchemaElement se) : base(se)
            { }

            /// <summary>
            /// Fills the clone through FillClone so that the clone keeps this file's type and its
            /// AddTo logic.
            /// </summary>
            public override ObjectDependenciesBase.Containment Clone()
            {
                var c = new Containment(SchemaElement);
                base.FillClone(c);
                return c;
            }

            /// <summary>
            /// Creates a temporary DepContainment under the parent that records the related class,
            /// the relation column and the recursion count. It then recurses through the
            /// containment's own lists, so the Dep tree mirrors the containment tree.
            /// </summary>
            public static void AddTo(SellenorDBContext context, DepObject parent, ObjectDependenciesBase.Containment c)
            {
                var containment = Contexts.CreateTemporaryInstance<DepContainment>(context);
                containment.SchemaClassName  = c.SchemaElement.RelatedSchema.ClassName;
                containment.SchemaRelationName = c.SchemaElement.ColumnName;
                containment.Recursions         = c.Recursions;
                containment.Container          = parent;

                Object.AddListsToContext(context, containment, c.ReferencesToProcess, c.ObjectsToProcess);
            }
        }

        #endregion

        #region // AFromC

        /// ////////////////////////////////////////////////////////////////////
        /// <summary>
        ///    ActionSequence nested class
        /// </summary>
        protected class ActionSequence : Containment
        {

            /// <summary>
            /// Owns the sequence's actions. For each action, the notification and reroute recipient
            /// lists are owned along with their child-list references, and the copy location,
            /// external program and both notification templates are referenced. Elements a schema
            /// lacks are skipped later, so this one list covers all these action kinds.
            /// </summary>
            public ActionSequence(SellenorRFLSchemaElement se) : base(se)
            {
                ObjectsToProcess.Add(
                   new Containment(TC.ActionSequence.MemberSchema.Action)
                   {
                       ObjectsToProcess = {
                                              new Containment(TC.ActionNotification.MemberSchema.RecipientList)
                                              {
                                                  ReferencesToProcess = {new Reference(TC.AddressListBase.MemberSchema.ChildrenList)}
                                              },

                                              new Containment(TC.ActionReRoute.MemberSchema.RecipientList)
                                              {
                                                  ReferencesToProcess = {new Reference(TC.AddressListBase.MemberSchema.ChildrenList)}
                                              }
                                          },
                       ReferencesToProcess = {
                                                 new Reference(TC.ActionCopyToLocation.MemberSchema.ACLocation),
                                                 new Reference(TC.ActionRunExternalProgram.MemberSchema.ACRunApplication),
                                                 new Reference(TC.ActionNotification.MemberSchema.NotificationTemplate),
                                                 new Reference(TC.ActionNotification.MemberSchema.SMSNotificationTemplate),
                                              }
                   }
                );
            }
        }

        #endregion

        #region // AFromC

        /// ////////////////////////////////////////////////////////////////////
        /// <summary>
        ///   AddressList nested class
        /// </summary>
        protected class AddressList : Containment
        {
            /// <summary>
            /// Adds a reference to the address list's children list.
            /// </summary>
            public AddressList(SellenorRFLSchemaElement se) : base(se)
            {
                ReferencesToProcess.AddRange(
                   new[] {
                            new Reference(TC.AddressListBase.MemberSchema.ChildrenList),
                         }
                );
            }
        }

        #endregion

        #region // AFromC

        /// ////////////////////////////////////////////////////////////////////
        /// <summary>
        ///   SLAMA nested class
        /// </summary>
        protected class SLAMA : Containment
        {
            /// <summary>
            /// Owns the EList and PList address lists, each with its children-list reference.
            /// </summary>
            public SLAMA(SellenorRFLSchemaElement se) : base(se)
            {
                ObjectsToProcess.AddRange(
                     new[] {
                               new AddressList(TC.SLAMA.MemberSchema.EList),
                               new AddressList(TC.SLAMA.MemberSchema.PList)
                           }
                );
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// Named descriptions looked up by Special&lt;T&gt;; neither dictionary is filled in this
        /// class.
        /// </summary>
        protected Dictionary<string, Object>         SpecialDependenciesByName_ = new Dictionary<string, Object>();
        /// <summary>
        /// Descriptions per schema; GetDependencies merges the entries of every ancestor returned
        /// for a schema.
        /// </summary>
        protected Dictionary<SellenorRFLSchema, Object>   Dependencies_              = new Dictionary<SellenorRFLSchema, Object>();

        /// <summary>
        /// Passes KnownSchemata_ to Root.RegisterSchema; ForSchema(string) later searches that set
        /// by class name or class key.
        /// </summary>
        protected ObjectDependencies()
        {
            Root.RegisterSchema(KnownSchemata_);
        }

        /// <summary>
        /// Pairs T's schema with the named description. An unknown id leaves it null, which gives a
        /// dependency that adds nothing.
        /// </summary>
        public IObjectDependency Special<T>(string id) where T : SellenorDBEntity, new()
        {
            Object dep;
            SpecialDependenciesByName_.TryGetValue(id, out dep);
            return new ObjectDependency(new T().Schema, dep);
        }


        /// ****************************************************************** **
        /// <summary>
        ///   Returns a dependency based on entity without dependencies  
        /// </summary>
        /// <typeparam name="T">Type of entity for which the dependencies are 
        /// to be retrieved</typeparam>
        /// <returns>An empty IObjectDependency</returns>
        public IObjectDependency NoDependencies<T>() where T : SellenorDBEntity, new()
        {
            return new ObjectDependency(new T().Schema, null);
        }

        /// ****************************************************************** **
        /// <summary>
        ///   Returns a collection of defined dependencies for DB Schema type
        /// </summary>
        /// <typeparam name="T">Type derived (indirectly) from DBObject</typeparam>
        /// <returns>A collection of object describing the T schema</returns>
        public IObjectDependency ForSchema<T>() where T : SellenorDBEntity, new()
        {
            var schema = new T().Schema;
            return ForSchema(schema);
        }

        /// <summary>
        /// Clears the entity's listed references, removes its owned entities children first, then
        /// deletes the entity unless keepSelf is true. All of this goes through the entity's own
        /// context, and a null entity is ignored.
        /// </summary>
        public void RemoveWithDependencies<T>(T entity, bool keepSelf = false) where T : SellenorDBEntity, new()
        {
            if (entity == null) { return; }

            var dependencies = GetDependencies(entity.Schema);
            var tc = entity.DBContext;

            if (dependencies != null)
            {
                RemoveReferences(entity, dependencies.ReferencesToProcess);
                RemoveDependentObjects(tc, entity, dependencies.ObjectsToProcess, 0);
            }

            if (!keepSelf) { tc.DeleteEntity(entity); }
        }

        /// <summary>
        /// Returns null for a null entity. Otherwise it copies the entity into ctx and then copies
        /// its owned entities and references onto the copy, passing exclude and update through.
        /// </summary>
        public T CopyToContextWithDependencies<T>(
            SellenorDBContext ctx, 
            T entity, 
            long exclude = 7, 
            bool update = true)
                              where T : SellenorDBEntity, new()
        {
            if(entity == null) { return null; }

            var copy = Contexts.CopyToContext(ctx, entity, exclude, update);
            CopyDependenciesTo(copy, entity, exclude, update);
            return copy;
        }

        /// <summary>
        /// Throws GeminiException when either side is null, and does nothing when src's schema has
        /// no description. Owned entities are copied into the target's context before the
        /// references are copied.
        /// </summary>
        public void CopyDependenciesTo<T>(T tgt, T src, long exclude = 7, bool update = true) where T : SellenorDBEntity, new()
        {
            if(src == null) { throw new GeminiException("Cannot copy dependencies: source object of type " + new T().ClassName + " is NULL"); }
            if(tgt == null) { throw new GeminiException("Cannot copy dependencies: target object of type " + new T().ClassName + " is NULL"); }

            var dependencies = GetDependencies(src.Schema);
            if (dependencies == null) { return; }

            var tc = tgt.DBContext;
            CopyReferencedObjects(tc, src, tgt, dependencies.ObjectsToProcess, exclude, update);
            CopyReferences       (tc, src, tgt, dependencies.ReferencesToProcess);
        }


        /// ****************************************************************** **
        /// <summary>
        ///   Returns a collection of defined dependencies for DB Schema type
        /// </summary>
        /// <param name="schemaname">Class name or class key of a type derived (indirectly) from DBObject</param>
        /// <returns>A collection of object describing the schema, or null if the schema is unknown</returns>
        public IObjectDependency ForSchema(string schemaname)
        {
            // The class name is tried first, and the class key only if that fails.
            if(!KnownSchemata_.FindSchemaByClassName(schemaname, out SellenorRFLSchema schema) &&
               !KnownSchemata_.FindSchemaByClassKey(schemaname, out schema))
            {
                return null;
            }

            return ForSchema(schema);
        }

        /// ****************************************************************** **
        /// <summary>
        ///   Returns a collection of defined dependencies for the schema
        /// </summary>
        /// <param name="schema">Schema derived (indirectly) from DBObject</param>
        /// <returns>A collection of object describing the schema</returns>
        public IObjectDependency ForSchema(SellenorRFLSchema schema)
        {
            return new ObjectDependency(schema, GetDependencies(schema));
        }

        /// <summary>
        /// Sets each listed relation that the entity's schema defines to null; elements belonging
        /// to other schemas are skipped.
        /// </summary>
        private static void RemoveReferences(SellenorDBEntity entity, IEnumerable<IReference> references)
        {
            if(entity == null) { return; }

            foreach(var r in references)
            {
                var element = r.SchemaElement;
                if(element.IsRelation() && entity.Schema.SchemaElementsByName.ContainsKey(element.Name))
                {
                    element.SetData(entity, null);
                }
            }
        }

        /// <summary>
        /// Deletes the entities owned through each containment, children before their owner. For
        /// each related entity, while recursionDepth is below c.Recursions, the full containment
        /// list is applied again one level deeper. Then its nested containments are processed
        /// starting at depth 0, its references are cleared and it is deleted. Example: Recursions 2
        /// from depth 0 deletes the related R1, R1's R2 and R2's R3, but does not follow R3's
        /// relation.
        /// </summary>
        private void RemoveDependentObjects(
            SellenorDBContext context,
            SellenorDBEntity entity, IEnumerable<IContainment> containments,
            long recursionDepth)
        {
            if(entity == null) { return; }

            foreach(var c in containments)
            {
                var element = c.SchemaElement;
                // Skips elements the entity's schema does not define, since merged or preset lists
                // may name relations of other classes.
                if(element.IsRelation() && entity.Schema.SchemaElementsByName.ContainsKey(element.Name))
                {
                    if(element.IsSingleRelation)
                    {
                        element.GetData(entity, out SellenorDBEntity related);
                        if(related != null)
                        {
                            if(recursionDepth < c.Recursions)
                            {
                                RemoveDependentObjects(context, related, containments, recursionDepth + 1);
                            }

                            RemoveDependentObjects(context, related, ((IObject)c).ObjectsToProcess, 0);
                            RemoveReferences      (             related, ((IObject)c).ReferencesToProcess);
                            context.DeleteEntity(related);
                        }
                    }
                    else
                    {
                        // Collection relations get the same treatment for each member.
                        element.GetData(entity, out SellenorDBEntityCollection relatedCol);
                        foreach(SellenorDBEntity related in relatedCol)
                        {
                            if(recursionDepth < c.Recursions)
                            {
                                RemoveDependentObjects(context, related, containments, recursionDepth + 1);
                            }

                            RemoveDependentObjects(context, related, ((IObject)c).ObjectsToProcess, 0);
                            RemoveReferences      (             related, ((IObject)c).ReferencesToProcess);
                            context.DeleteEntity(related);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies each listed relation that the source schema defines onto the target. M:N
        /// relations set the collection read from the source on the target, other relations that
        /// are not pure relations use CopyData, and pure relations are left alone.
        /// </summary>
        private void CopyReferences(SellenorDBContext context, SellenorDBEntity source, SellenorDBEntity target,
            IEnumerable<IReference> references)
        {
            if(source == null) { return; }

            foreach(var r in references)
            {
                var element = r.SchemaElement;
                if(element.IsRelation() && source.Schema.SchemaElementsByName.ContainsKey(element.Name))
                {
                    if(element.IsMNRelation())
                    {
                        element.GetData(source, out SellenorDBEntityCollection mnCol);
                        element.SetData(target, mnCol);
                    }
                    else if(!element.IsPureRelation())
                    {
                        element.CopyData(target, source);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the entities owned through each containment into context and links the copies to
        /// the target. Each copy gets MasterID 0. Recursion over the same containment list and the
        /// nested lists follows the same rule as RemoveDependentObjects, reading from the source
        /// entity and writing to its copy.
        /// </summary>
        private void CopyReferencedObjects(SellenorDBContext context,
                                           SellenorDBEntity source, SellenorDBEntity target, 
                                           IEnumerable<IContainment> containments, 
                                           long exclude, bool update,
                                           long recursionDepth = 0)
        {
            if(source == null) { return; }

            foreach(var c in containments)
            {
                var element = c.SchemaElement;
                if(element.IsRelation() && source.Schema.SchemaElementsByName.ContainsKey(element.Name))
                {
                    if(element.IsSingleRelation)
                    {
                        element.GetData(source, out SellenorDBEntity related);
                        if(related != null)
                        {
                            // The copy, not the source entity, becomes the target's related entity
                            // and the target for the nested copies.
                            var read = Contexts.CopyToContext(context, related, exclude, update);
                            read.MasterID = 0;
                            element.SetData(target, read);

                            if(recursionDepth < c.Recursions)
                            {
                                CopyReferencedObjects(context, related, read, containments, exclude, update, recursionDepth + 1);
                            }

                            CopyReferencedObjects(context, related, read, ((IObject)c).ObjectsToProcess, exclude, update);
                            CopyReferences       (context, related, read, ((IObject)c).ReferencesToProcess);
                        }
                    }
                    else
                    {
                        element.GetData(source, out SellenorDBEntityCollection relatedCol);
                        // After the loop, a new collection holding only the copies replaces the
                        // target's collection.
                        var newCol = new SellenorDBEntityCollection();
                        foreach(SellenorDBEntity related in relatedCol)
                        {
                            var read = Contexts.CopyToContext(context, related, exclude, update);
                            read.MasterID = 0;
                            newCol.Add(read);

                            if(recursionDepth < c.Recursions)
                            {
                                CopyReferencedObjects(context, related, read, containments, exclude, update, recursionDepth + 1);
                            }

                            CopyReferencedObjects(context, related, read, ((IObject)c).ObjectsToProcess, exclude, update);
                            CopyReferences       (context, related, read, ((IObject)c).ReferencesToProcess);
                        }
                        element.SetData(target, newCol);
                    }
                }
            }
        }

        /// <summary>
        /// Merges the descriptions of every schema in the list from GetAncestors(true, false);
        /// returns null when none of them adds anything.
        /// </summary>
        protected Object GetDependencies(SellenorRFLSchema schema)
        {
            var ancestors =  schema.GetAncestors(true, false);
            var sup       = from kv in Dependencies_
                            where  ancestors.Contains(kv.Key)
                            select kv.Value;

            return MergeDependencies(sup);
        }

        /// <summary>
        /// Combines references and containments into a fresh Object through the base Add helpers.
        /// It returns null rather than an empty object when nothing was found, which callers use to
        /// skip work.
        /// </summary>
        private static Object MergeDependencies(IEnumerable<Object> col)
        {
            var result = new Object();
            foreach(var o in col)
            {
                ObjectDependenciesBase.Reference.Add(result.ReferencesToProcess, o.ReferencesToProcess);
                ObjectDependenciesBase.Containment.Add(result.ObjectsToProcess, o.ObjectsToProcess);
            }

            if(result.ReferencesToProcess.Count == 0 && result.ObjectsToProcess.Count == 0) { return null;}
            return result;
        }
    }
}
