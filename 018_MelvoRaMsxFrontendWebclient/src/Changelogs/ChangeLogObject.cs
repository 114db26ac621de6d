/*
 * Records the changes to one entity and to its related entities as a tree of change-log nodes.
 * Each node wraps its entity in an EntityObject that holds the action, the entity and its changed
 * values. For each schema element, a node keeps a "before" value and an "after" value, with
 * separate maps for single relations and multi relations. The "before" value is either read from
 * the entity's current relation or supplied by the caller, and the "after" value is filled by
 * child creation or by the Set methods. AsString and HasChanged pass the whole tree to
 * ChangeLogSerializer. ChangeLogObject4Access is the variant whose node holds an access right
 * instead of an entity.
 */
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Changelogs.SerializerJson;
using static ObjAccess.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Changelogs
{
    public class ChangeLogObject : IChangeCollector, IChangeLogEntry
    {
        /// <summary>
        /// A "before" entry with a null Change means no related entity was attached when the
        /// snapshot was taken.
        /// </summary>
        internal Dictionary<SellenorRFLSchemaElement, RelatedEntity> RelatedSingleEntitiesBefore = new Dictionary<SellenorRFLSchemaElement, RelatedEntity>();
        /// <summary>
        /// A null value marks the relation as empty after the change.
        /// </summary>
        internal IDictionary<SellenorRFLSchemaElement, ChangeLogObject> RelatedSingleEntitiesAfter = new Dictionary<SellenorRFLSchemaElement, ChangeLogObject>();
        internal Dictionary<SellenorRFLSchemaElement, RelatedEntities> RelatedMultiEntitiesBefore = new Dictionary<SellenorRFLSchemaElement, RelatedEntities>();
        /// <summary>
        /// Every Set, Delete and Remove path for a multi relation stores a fresh list here, and
        /// CreateMultiChild appends to that list.
        /// </summary>
        internal IDictionary<SellenorRFLSchemaElement, IList<ChangeLogObject>> RelatedMultiEntitiesAfter =
            new Dictionary<SellenorRFLSchemaElement, IList<ChangeLogObject>>();


        public ChangeLogObject(SellenorDBEntity e, ChangeType type)
        {
            Entity = new EntityObject(e, type);
        }

        /// <summary>
        /// Used for child nodes and by the access-right subclass. Entity stays null until SetEntity
        /// or the subclass constructor assigns it.
        /// </summary>
        protected ChangeLogObject() { }

        public IChangeCollector CreateSingleChild(SellenorRFLSchemaElement se, bool isReference)
        {
            // The child has no entity yet, so AddChanges on it does nothing until SetEntity fills
            // it.
            var child = new ChangeLogObject { Parent = this };
            RelatedSingleEntitiesAfter[se] = child;
            return child;
        }

        public IChangeCollector CreateMultiChild(SellenorRFLSchemaElement se, bool isReference)
        {
            var child = new ChangeLogObject { Parent = this };
            // Precondition: a list for se must already exist, created by SetBeforeRelationMulti,
            // AddDeletedMulti, SetCustomRelationMulti or Remove. Otherwise the dictionary indexer
            // throws KeyNotFoundException.
            RelatedMultiEntitiesAfter[se].Add(child);
            return child;
        }

        public IChangeCollector GetSingleChild(SellenorRFLSchemaElement se)
        {
            // Returns null both when se was never recorded and when its "after" value was set to
            // null.
            if (!RelatedSingleEntitiesAfter.TryGetValue(se, out ChangeLogObject value))
            {
                return null;
            }

            return value;
        }


        public void SetChildEntity(SellenorRFLSchemaElement se, SellenorDBEntity e)
        {
            if (e != null)
            {
                // An existing child keeps its identity, so its Parent and its own nested relations
                // are kept. It only gets a new EntityObject, which starts with an empty Changes
                // list, so changes collected on the old one are dropped.
                if (RelatedSingleEntitiesAfter.TryGetValue(se, out ChangeLogObject existing) && existing != null)
                {
                    var type = e.IsCreating() ? ChangeType.Create : ChangeType.Update;
                    RelatedSingleEntitiesAfter[se].Entity = new EntityObject(e, type);
                }
                else
                {
                    // A node created here is always logged as Create, even for an entity that
                    // already exists, and it has no Parent.
                    RelatedSingleEntitiesAfter[se] = new ChangeLogObject(e, ChangeType.Create);
                }
            }
            else
            {
                // A null entity records the relation as cleared.
                RelatedSingleEntitiesAfter[se] = null;
            }
        }

        public void SetEntity(SellenorDBEntity e)
        {
            // A null argument leaves the current Entity untouched.
            if (e != null)
            {
                Entity = new EntityObject(e, e.IsCreating() ? ChangeType.Create : ChangeType.Update);
            }
        }

        public void AddChanges(SellenorDBEntity e)
        {
            // Changes are appended, so calling this twice for the same entity adds them twice.
            // When Entity is null the call does nothing.
            Entity?.Changes.AddRange(e.ChangesWithPreviousValues);
        }

        public void AddDeletedSingle(SellenorRFLSchemaElement se, bool isReference)
        {
            // Requires Entity to be set. It reads the related entity that is still attached to the
            // parent object, so the deletion entry carries that entity's data.
            se.GetData(Entity.Object, out SellenorDBEntity child);

            RelatedSingleEntitiesBefore[se] = new RelatedEntity
            {
                Change = child == null ? null : new ChangeLogObject(child, ChangeType.Delete),
                IsReference = isReference
            };
            // After a deletion the relation is empty.
            RelatedSingleEntitiesAfter[se] = null;
        }

        public void AddDeletedMulti(SellenorRFLSchemaElement se, bool isReference)
        {
            // Each item of the current collection becomes a Delete node, and the "after" list
            // starts empty.
            se.GetData(Entity.Object, out SellenorDBEntityCollection all);

            RelatedMultiEntitiesBefore[se] = new RelatedEntities
            {
                Changes = new List<ChangeLogObject>(all.Select(e => new ChangeLogObject(e, ChangeType.Delete))),
                IsReference = isReference
            };
            RelatedMultiEntitiesAfter[se] = new List<ChangeLogObject>();

        }

        public void Remove(SellenorRFLSchemaElement se)
        {
            // The multi map gets an empty list even when se is a single relation, so a later
            // CreateMultiChild on se does not throw.
            RelatedSingleEntitiesAfter.Remove(se);
            RelatedMultiEntitiesAfter[se] = new List<ChangeLogObject>();
        }

        public void SetBeforeRelationSingle(SellenorRFLSchemaElement se, bool isReference)
        {
            // The current related entity becomes the "before" node, marked Create or Update by
            // IsCreating. The "after" value is reset to null until CreateSingleChild or
            // SetChildEntity fills it.
            se.GetData(Entity.Object, out SellenorDBEntity e);

            RelatedSingleEntitiesBefore[se] = new RelatedEntity
            {
                Change = e == null ? null : new ChangeLogObject(e, e.IsCreating() ? ChangeType.Create : ChangeType.Update),
                IsReference = isReference
            };
            RelatedSingleEntitiesAfter[se] = null;
        }

        public void SetBeforeRelationMulti(SellenorRFLSchemaElement se, bool isReference)
        {
            // Works the same way as SetBeforeRelationSingle, but for every item of the current
            // collection.
            se.GetData(Entity.Object, out SellenorDBEntityCollection all);

            RelatedMultiEntitiesBefore[se] = new RelatedEntities
            {
                Changes = new List<ChangeLogObject>(all.Select(e => new ChangeLogObject(e, e.IsCreating() ? ChangeType.Create : ChangeType.Update))),
                IsReference = isReference
            };
            RelatedMultiEntitiesAfter[se] = new List<ChangeLogObject>();
        }

        /// <param name="se">The schema element to log the change on</param>
        /// <param name="customName">the custom name of the schema element</param>
        /// <param name="isReference">Is it a reference or not</param>
        /// <param name="before">The before entity</param>
        /// <param name="after">The after entity</param>
        public void SetCustomRelationSingle(SellenorRFLSchemaElement se, string customName, bool isReference, SellenorDBEntity before, SellenorDBEntity after)
        {
            // Both sides come from the caller rather than from Entity.Object. CustomName is kept
            // only on the "before" entry.
            RelatedSingleEntitiesBefore[se] = new RelatedEntity
            {
                Change = before == null ? null : new ChangeLogObject(before, before.IsCreating() ? ChangeType.Create : ChangeType.Update),
                IsReference = isReference,
                CustomName = customName
            };
            // The "after" entity is always logged as Update, whatever its IsCreating state.
            RelatedSingleEntitiesAfter[se] = after == null ? null : new ChangeLogObject(after, ChangeType.Update);
        }

        /// <param name="se">The schema element to log the change on</param>
        /// <param name="before">The before collection</param>
        /// <param name="after">The after collection</param>
        /// <param name="customName">the custom name of the schema element</param>
        /// <param name="isReference">Is it a reference or not</param>
        public void SetCustomRelationMulti(SellenorRFLSchemaElement se, string customName, IEnumerable<SellenorDBEntity> before, IEnumerable<SellenorDBEntity> after, bool isReference)
        {
            RelatedMultiEntitiesBefore[se] = new RelatedEntities
            {
                Changes = new List<ChangeLogObject>(before.Select(e => new ChangeLogObject(e, e.IsCreating() ? ChangeType.Create : ChangeType.Update))),
                IsReference = isReference,
                CustomName = customName
            };

            // A null after collection gives an empty list. The before collection must not be null,
            // because Select is called on it directly.
            RelatedMultiEntitiesAfter[se] = new List<ChangeLogObject>(after?.Select(e2 => new ChangeLogObject(e2, ChangeType.Update)) ?? new ChangeLogObject[0]);
        }

        public class EntityObject : IEntityObject
        {
            public EntityObject(SellenorDBEntity e, ChangeType type)
            {
                Changes = new List<SellenorDBEntity.ChangedValue>();
                Action = (int)type;
                Object = e;
                // For Create the ID is not captured here, so GeminiID reads the entity's current
                // ID each time it is accessed. For Update and Delete the ID is fixed when the
                // object is built.
                _geminiId = type == ChangeType.Create ? null : e.GeminiID;
            }

            public long Action { get; }
            public SellenorDBEntity Object { get; }
            public List<SellenorDBEntity.ChangedValue> Changes { get; }

            private readonly string _geminiId;
            public string GeminiID => _geminiId ?? Object.GeminiID;
        }

        public IChangeCollector Parent { get; private set; }

        public bool HasChanged()
        {
            var serializer = new ChangeLogSerializer();
            return serializer.HasChanged(this);
        }

        public long Action => Entity.Action;

        public string GeminiID => Entity.GeminiID;

        public IEntityObject Entity { get; protected set; }

        /// <summary>
        /// Entity nodes report 1. ChangeLogObject4Access overrides this with 2.
        /// </summary>
        public virtual long ContentType => 1L;

        public string AsString(SellenorDBICrypt cryptEngine, bool dateAsLocal)
        {
            // The crypt engine and the date mode only affect serialization. HasChanged uses a
            // serializer with default options.
            var serializer = new ChangeLogSerializer(new ChangeLogSerializer.Options
            {
                CryptEngine = cryptEngine,
                DateAsLocal = dateAsLocal
            });

            return serializer.Serialize(this);
        }
    }

    public class ChangeLogObject4Access : ChangeLogObject
    {
        public ChangeLogObject4Access(ObjAccess.AccessRight ar, ChangeType type)
        {
            Entity = new EntityObject4Access(ar, type);
        }

        public override long ContentType => 2L;

        private sealed class EntityObject4Access : IEntityObject
        {
            public EntityObject4Access(ObjAccess.AccessRight ar, ChangeType type)
            {
                Changes = new List<SellenorDBEntity.ChangedValue>();
                Action = (int)type;
                _object = ar;
                // Follows the same ID rule as EntityObject: a Create reads the access right's
                // current GeminiIdentifier each time.
                _geminiId = type == ChangeType.Create ? null : ar.GeminiIdentifier;
            }

            public long Action { get; private set; }
            public SellenorDBEntity Object => _object;
            public List<SellenorDBEntity.ChangedValue> Changes { get; }

            readonly string _geminiId;
            readonly ObjAccess.AccessRight _object;
            public string GeminiID => _geminiId ?? _object.GeminiIdentifier;
        }
    }

    class RelatedEntity
    {
        public bool IsReference { get; set; }

        public string CustomName { get; set; }

        public ChangeLogObject Change { get; set; }
    }

    class RelatedEntities
    {
        public bool IsReference { get; set; }

        public string CustomName { get; set; }

        public IList<ChangeLogObject> Changes { get; set; }
    }

    /// <summary>
    /// Two nodes count as the same when their wrapped objects are equal under object.Equals. Nodes
    /// without an entity compare equal only to other nodes without an entity.
    /// </summary>
    class SameEntity : IEqualityComparer<ChangeLogObject>
    {
        public bool Equals(ChangeLogObject x, ChangeLogObject y)
        {
            return Equals(x.Entity?.Object, y.Entity?.Object);
        }

        public int GetHashCode(ChangeLogObject obj)
        {
            // A node without an entity falls back to its own hash code.
            return obj.Entity?.Object.GetHashCode() ?? obj.GetHashCode();
        }
    }
}
