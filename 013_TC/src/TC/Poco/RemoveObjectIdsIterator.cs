using MelvoRa.Gemini;
using MelvoRa.Gemini.Dependencies;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TC.Poco
{
    using OBDALIA.Poco;
    /// <summary>
    /// Walks an entity and its schema children and sets each visited ID to null. The starting
    /// object keeps its ID unless includingSelf is true.
    /// </summary>
    public class RemoveObjectIdsIterator : ObjectDependencyIterator<SellenorDBEntityTC>
    {
        readonly bool _includingSelf;
        bool _firstCall;

        public RemoveObjectIdsIterator(SellenorDBEntityTC obj, bool includingSelf = false) : base(obj)
        {
            _includingSelf = includingSelf;
            _firstCall = true;
        }

        protected override bool Process(SellenorDBEntityTC obj)
        {
            // Only the first Process call is skipped when includingSelf is false, so every later
            // object loses its ID.
            if (_firstCall && !_includingSelf)
            {
                _firstCall = false;
                return true;
            }

            obj.ID = null;
            return true;
        }

        protected override SellenorDBEntityTC GetChild(SellenorDBEntityTC obj, SellenorRFLSchemaElement schemaElement)
        {
            var field = GetFieldFromPoco(obj.GetType(), schemaElement);
            return field?.GetValue(obj) as SellenorDBEntityTC;
        }

        protected override List<SellenorDBEntityTC> GetChildren(SellenorDBEntityTC obj, SellenorRFLSchemaElement schemaElement)
        {
            var field = GetFieldFromPoco(obj.GetType(), schemaElement);
            var children = field?.GetValue(obj) as IEnumerable<SellenorDBEntityTC>;
            // A null field, or one that is not an entity enumerable, gives an empty list instead
            // of null.
            return children == null ? new List<SellenorDBEntityTC>() : children.ToList();
        }

        /// <summary>
        /// Tries the plain column name first, then the column name plus "_" plus the related class
        /// name. For example, column "Admission" with class "AdmissionEntry" becomes
        /// "Admission_AdmissionEntry". Null when the poco has neither.
        /// </summary>
        private FieldInfo GetFieldFromPoco(Type type, SellenorRFLSchemaElement schemaElement)
        {
            //Sonderfall: Eine Child-Referenz heißt immer so wie die ColumnName der Schemaelement. Wir sind
            //per Definition im Child und haben kein anderes SchemaElement...
            var field = type.GetField(schemaElement.ColumnName);
            if (field != null) return field;

            //Sonderfall: Bei mehrfachreferenzierten Klassen hat die Referenz noch den Klassennamen als Suffix
            string prop = schemaElement.ColumnName + "_" + schemaElement.RelatedSchema.ClassName;
            field = type.GetField(prop);
            if (field != null) return field;

            // A relation the poco does not carry (UpdateInfo's WebService) holds nothing whose ID could be stripped.
            return null;
        }
    }
}
