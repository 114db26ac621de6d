/*
 * Maps an index table record: a DocumentClass string, a one-to-one link to a JobArchive, and a
 * contained set of KeyValueMap records. Only DocumentClass is a field on this class. Both
 * relations are held on the other records in a member named ArchiveIndexTable. They are read by
 * querying DBContext with this ObjectID and written by updating those records. InitSchema builds
 * the static schema lazily.
 */
namespace TC
{
    public class IndexTable: SellenorDBEntityTC
    {
        private static MelvoRa.Gemini.SellenorRFLSchema _schema;
        /// <summary>
        /// The first call always creates the schema object. Members are added only when
        /// ignoreInitialization is false and Complete is still false. Related classes are asked
        /// with true, because only their schema object is needed.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if(_schema == null)
            {
                _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "ixta", "IndexTable", "urn:schemas:group-ag:content-classes:indextable", "IndexTable", typeof(IndexTable).Namespace);
            }
            if(ignoreInitialization == false && _schema.Complete == false)
            {
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "ixta";
                MemberSchema.DocumentClass = _schema.AddSchemaElement(typeof(string), "DocumentClass",0);
                // Names JobArchive's ArchiveIndexTable member, with single reference in both
                // directions.
                MemberSchema.ArchiveJob = _schema.AddPureRelationElement("ArchiveJob", JobArchive.GetRFLClassSchema(true), "ArchiveIndexTable", string.Empty);
                MemberSchema.ArchiveJob.Tags["gemini::reftype"] = "single"; 
                MemberSchema.ArchiveJob.Tags["gemini::reversereftype"] = "single";
                MemberSchema.KeyValues = _schema.AddPureRelationElement("KeyValues", KeyValueMap.GetRFLClassSchema(true), "ArchiveIndexTable", string.Empty);
                MemberSchema.KeyValues.Tags["oppositereferencename"] = "ArchiveIndexTable"; 
                // Tagged containment and multi: one table holds many maps, and each map points
                // back with a single reference.
                MemberSchema.KeyValues.Tags["gemini::containment"] = "true"; 
                MemberSchema.KeyValues.Tags["gemini::reftype"] = "multi"; 
                MemberSchema.KeyValues.Tags["gemini::reversereftype"] = "single";
                _schema.Complete = true;
            }
        }


        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrDocumentClass;
        public string DocumentClass
        {
            get
            {
                return m_wstrDocumentClass;
            }
            set
            {
                // The field still holds the old value here, which SetChanged receives together
                // with the new one.
                SetChanged(MemberSchema.DocumentClass, m_wstrDocumentClass, value);

                m_wstrDocumentClass = value;
            }
        }

        public JobArchive ArchiveJob
        {
            get
            {
              // Queries DBContext for the JobArchive whose ArchiveIndexTable refers to this
              // ObjectID.
              return MelvoRa.Gemini.Contexts.GetInstanceFrom<JobArchive>(DBContext, JobArchive.MemberSchema.ArchiveIndexTable, this.ObjectID);
            }
            set
            {
                // Example: if job A is linked and B is assigned, A.ArchiveIndexTable becomes null
                // and then B.ArchiveIndexTable becomes this. Assigning null only clears A.
                // Assigning A again skips the clearing because the reference comparison finds the
                // same object.
                JobArchive old = ArchiveJob;
                if((object)old != (object)value && (object)old != null)
                {
                    old.ArchiveIndexTable = null;
                }

                if((object)value != null)
                { 
                    value.ArchiveIndexTable = this;
                }
            }
        }
        public MelvoRa.Gemini.SellenorDBCollection<KeyValueMap> KeyValues
        {
            get
            {
              // Returns the KeyValueMap records in DBContext whose ArchiveIndexTable equals this
              // ObjectID.
              return MelvoRa.Gemini.Contexts.GetInstances<KeyValueMap>(DBContext, KeyValueMap.MemberSchema.ArchiveIndexTable, base.ObjectID);
            }
            set
            {
                // Set mode makes the given collection the full set of maps for this table.
                MelvoRa.Gemini.Contexts.MaintainInstances<KeyValueMap>(DBContext, value, KeyValueMap.GetRFLClassSchema(true), KeyValueMap.MemberSchema.ArchiveIndexTable, base.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Set);
            }
        }

        /// <summary>
        /// Add and Remove modes change only the maps passed in, leaving the others linked.
        /// </summary>
        public void KeyValuesAdd(MelvoRa.Gemini.SellenorDBCollection<KeyValueMap> others)
        {
            MelvoRa.Gemini.Contexts.MaintainInstances<KeyValueMap>(DBContext, others, KeyValueMap.GetRFLClassSchema(true), KeyValueMap.MemberSchema.ArchiveIndexTable, base.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
        }
        public void KeyValuesRemove(MelvoRa.Gemini.SellenorDBCollection<KeyValueMap> others)
        {
            MelvoRa.Gemini.Contexts.MaintainInstances<KeyValueMap>(DBContext, others, KeyValueMap.GetRFLClassSchema(true), KeyValueMap.MemberSchema.ArchiveIndexTable, base.ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
        }

        public IndexTable()
        {
            m_wstrDocumentClass = "";
        }

        /// <summary>
        /// Copies only DocumentClass. Both relations are held on the other records, so the copy
        /// starts with none.
        /// </summary>
        public IndexTable(IndexTable other) : base(other)
        {
            m_wstrDocumentClass = other.m_wstrDocumentClass;
      }
        public static new MelvoRa.Gemini.SellenorRFLSchema ClassSchema
        {
            get {
                return GetRFLClassSchema(false);
            }
        }
        new public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema; 
        }
        /// <summary>
        /// Returns the static schema as it stands, without calling InitSchema.
        /// </summary>
        public override MelvoRa.Gemini.SellenorRFLSchema Schema
        {
            get {
                return _schema; 
            }
        }


        public IndexTable Clone()
        {
            return (IndexTable)CloneRFL();
        }
        public override MelvoRa.Gemini.SellenorReflection CloneRFL()
        {
            return new IndexTable(this);
        }
        private static MelvoRa.Gemini.SellenorReflection CreateRFL()
        {
            return new IndexTable();
        }

        /// <summary>
        /// Hides the base MemberSchema. Its static elements stay null until InitSchema runs with
        /// ignoreInitialization false.
        /// </summary>
        public new class MemberSchema: SellenorDBEntityTC.MemberSchema
        {
            public static MelvoRa.Gemini.SellenorRFLSchemaElement DocumentClass {get; internal set;}
      public static MelvoRa.Gemini.SellenorRFLSchemaElement ArchiveJob{get; internal set;}
      public static MelvoRa.Gemini.SellenorRFLSchemaElement KeyValues{get; internal set;}
        }
    }
}
