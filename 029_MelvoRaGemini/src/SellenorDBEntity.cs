using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using MelvoRa.Cymerel;

namespace MelvoRa.Gemini
{
    /// <summary>
    /// General root class for all persistent entities: object id, master id, modification date
    /// and the set of changed schema elements.
    /// </summary>
    public partial class SellenorDBEntity : SellenorReflection
    {
        /// <summary>
        /// Id of an entity that was never saved; also given to deleted entities.
        /// </summary>
        internal const long UnsavedId = -2147483548L;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static readonly SellenorRFLSchema _myRflSchema;

        private long m_id = UnsavedId;
        private long m_masterId;
        private SellenorDateTime m_lastModDate = SellenorDateTime.UtcNow;
        private readonly List<ChangedValue> _changes = new List<ChangedValue>();
        private int _keepModificationDate;
        private readonly Dictionary<string, object> _tags = new Dictionary<string, object>();
        private const string TagCreating = "TAG-Creating";

        static SellenorDBEntity()
        {
            // The XML rows name the base elements with the class key prefix "pbs" (pbs:id, pbs:classkey).
            _myRflSchema = SellenorRFLSchema.Create(CreateRFL, "pbs", "SellenorDBEntity", "urn:schemas:group-ag:content-classes:pbs", "SellenorDBEntity", typeof(SellenorDBEntity).Namespace);
            _myRflSchema.IsFrameworkClass = true;
            // Flags: 1 not persistent, 4 auto increment, 8 master id.
            MemberSchema.ID = _myRflSchema.AddSchemaElement(typeof(long), "ID", 4L);
            MemberSchema.MasterID = _myRflSchema.AddSchemaElement(typeof(long), "MasterID", 8L);
            MemberSchema.LastModDate = _myRflSchema.AddSchemaElement(typeof(SellenorDateTime), "LastModDate", 0L);
            MemberSchema.ClassKey = _myRflSchema.AddSchemaElement(typeof(SellenorKey), "ClassKey", 1L);
            MemberSchema.ClassName = _myRflSchema.AddSchemaElement(typeof(string), "ClassName", 1L);
            _myRflSchema.Complete = true;
        }

        public SellenorDBEntity() { }

        protected SellenorDBEntity(SellenorDBEntity other) : base(other) { }

        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public new static SellenorRFLSchema ClassSchema => GetRFLClassSchema(false);

        public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            return _myRflSchema;
        }

        public override SellenorRFLSchema Schema => _myRflSchema;

        public override SellenorReflection CloneRFL() { return new SellenorDBEntity(this); }

        private static SellenorReflection CreateRFL() { return new SellenorDBEntity(); }

        /// <summary>
        /// The context the entity was created in or registered with; null after deletion.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public SellenorDBContext DBContext { get; set; }

        public long ID
        {
            get { return m_id; }
            set
            {
                // Ids are handed out by the store; that is no modification of the entity. The
                // context's cache is keyed by id, so it has to follow the change.
                long old = m_id;
                m_id = value;
                DBContext?.EntityChangedId(Schema, old, value);
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public long ObjectID
        {
            get { return ID; }
            set { ID = value; }
        }

        public long MasterID
        {
            get { return m_masterId; }
            set { SetChanged(MemberSchema.MasterID, m_masterId, value); m_masterId = value; }
        }

        public SellenorDateTime LastModDate
        {
            get { return m_lastModDate; }
            set { SetChanged(MemberSchema.LastModDate, m_lastModDate, value); m_lastModDate = value; }
        }

        /// <summary>
        /// The schema's; a copy of all elements (CopyData with no exclusion) sets it, which leaves it as it is.
        /// </summary>
        public SellenorKey ClassKey { get => Schema.ClassKey; set { } }

        public string ClassName { get => Schema.ClassName; set { } }

        public string GeminiID => Schema.CreateGeminiId(ObjectID);

        public bool IsUnsaved => m_id == UnsavedId;

        public bool IsChanged => _changes.Count != 0;

        public IEnumerable<SellenorRFLSchemaElement> ChangedElements => _changes.Select(c => c.SE);

        /// <summary>
        /// The changed elements, each with the value it had before its first change.
        /// </summary>
        public IEnumerable<ChangedValue> ChangesWithPreviousValues => _changes;

        /// <summary>
        /// If set, setting a value equal to the current one does not mark the entity changed.
        /// </summary>
        public bool ChangeOnlyIfValueChanged { get; set; }

        public void SetUnchanged()
        {
            _changes.Clear();
        }

        /// <summary>
        /// Records that the element was set; with ChangeOnlyIfValueChanged only when the value
        /// differs. Outside a KeepModificationDate scope it also sets LastModDate to now.
        /// </summary>
        protected void SetChanged(SellenorRFLSchemaElement se, object oldValue, object newValue)
        {
            if (ChangeOnlyIfValueChanged && Equals(oldValue, newValue))
            {
                return;
            }

            if (se != null && !_changes.Exists(c => c.SE == se))
            {
                _changes.Add(new ChangedValue(se, oldValue));
            }

            if (_keepModificationDate == 0 && se != MemberSchema.LastModDate)
            {
                m_lastModDate = SellenorDateTime.UtcNow;
            }
        }

        /// <summary>
        /// While an instance is alive (until Dispose), changes do not touch the entity's LastModDate.
        /// </summary>
        public sealed class KeepModificationDate : IDisposable
        {
            private SellenorDBEntity _entity;

            public KeepModificationDate(SellenorDBEntity entity)
            {
                _entity = entity;
                _entity._keepModificationDate++;
            }

            public void Dispose()
            {
                if (_entity != null)
                {
                    _entity._keepModificationDate--;
                    _entity = null;
                }
            }
        }

        /// <summary>
        /// While an instance is alive (until Dispose), the entity has ChangeOnlyIfValueChanged set.
        /// </summary>
        public sealed class KeepValueIfUnchanged : IDisposable
        {
            private SellenorDBEntity _entity;
            private readonly bool _previous;

            public KeepValueIfUnchanged(SellenorDBEntity entity)
            {
                _entity = entity;
                _previous = entity.ChangeOnlyIfValueChanged;
                entity.ChangeOnlyIfValueChanged = true;
            }

            public void Dispose()
            {
                if (_entity != null)
                {
                    _entity.ChangeOnlyIfValueChanged = _previous;
                    _entity = null;
                }
            }
        }

        /// <summary>
        /// A changed element and its value before the change.
        /// </summary>
        public class ChangedValue
        {
            public ChangedValue(SellenorRFLSchemaElement se, object value)
            {
                SE = se;
                Value = value;
            }

            public SellenorRFLSchemaElement SE { get; }
            public object Value { get; }
        }

        /// <summary>
        /// Tags are runtime marks on this instance; they are not stored.
        /// </summary>
        public void SetTag(string name, object value)
        {
            _tags[name] = value;
        }

        public object GetTag(string name)
        {
            return _tags.TryGetValue(name, out var value) ? value : null;
        }

        public bool HasTag(string name)
        {
            return _tags.ContainsKey(name);
        }

        /// <summary>
        /// Marks the entity as being created (not yet known to the caller's store).
        /// </summary>
        public void SetCreating()
        {
            SetTag(TagCreating, true);
        }

        public bool IsCreating()
        {
            return HasTag(TagCreating);
        }

        public new class MemberSchema : SellenorReflection.MemberSchema
        {
            // Reading an element first builds the entity schema that sets them.
            static MemberSchema() { GetRFLClassSchema(false); }

            public static SellenorRFLSchemaElement ID { get; internal set; }
            public static SellenorRFLSchemaElement MasterID { get; internal set; }
            public static SellenorRFLSchemaElement LastModDate { get; internal set; }
            public static SellenorRFLSchemaElement ClassKey { get; internal set; }
            public static SellenorRFLSchemaElement ClassName { get; internal set; }
        }
    }

    /// <summary>
    /// Base class for the link entities of n:m relations.
    /// </summary>
    public class SellenorDBEntityMN : SellenorDBEntity
    {
        protected SellenorDBEntityMN() { }

        protected SellenorDBEntityMN(SellenorDBEntityMN other) : base(other) { }
    }
}
