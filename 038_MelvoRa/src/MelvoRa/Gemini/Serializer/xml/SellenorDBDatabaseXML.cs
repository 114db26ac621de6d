/*
 * Keeps an entity database as an XML DOM in memory. The constructor and LoadFile only store the
 * raw text; Open parses it, finds the Root/Tables elements and indexes each table element by its
 * name; Close drops that parsed state again. Reads go through LoadEntities, which builds each row
 * into an entity from its classkey child and SetData, filters it by schema and selector, and
 * merges it with entities already registered. Writes (UpdateEntity, DeleteInternal) edit the DOM
 * in place, and GetString or SaveFile stamp a new DataVersionKey on Root and serialize the whole
 * document. Most methods time themselves and log the elapsed milliseconds in a finally block, so
 * the time is logged even when they throw.
 */
namespace MelvoRa.Gemini.Serializer.xml
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Xml;

    using MelvoRa.Cymerel;
    using MelvoRa.Cymerel.Timer;
    using MelvoRa.Cymerel.Util;

    /// <summary>
    /// XML Datenbank
    /// </summary>
    [DebuggerDisplay("{GetType().Name,nq} ({SchemaSet.Schemata.Length} known schemata" +
                     ", {_domTableMap.Count} schemata in XML" +
                     "{null!=CryptEngine?\", \"+CryptEngine.GetType().Name:\"\",nq})")]
    public class SellenorDBDatabaseXML : SellenorDBDatabase
    {
        /// <summary>
        /// Entities whose ObjectID equals this value are passed to RegisterEntity before being
        /// written in UpdateEntity, and rows that load with it are left out by LoadEntities.
        /// </summary>
        private const long TempIdToken = -2147483548L;

        /// <summary>
        /// Raw XML text kept for the object's whole life. Every Open parses it again, so a Close
        /// followed by Open discards every DOM edit that wasn't first taken out with GetString.
        /// </summary>
        private readonly string _xmlData;
        
        /// <summary>
        /// Reading options such as date kind and the persistence filter. The constructor replaces
        /// this default instance with a copy of the caller's options.
        /// </summary>
        private readonly Options _options = new Options();

        /// <summary>
        /// Taken from the Root element's DataVersionKey attribute in GetTablesNode, replaced on
        /// every GetString, and set back to null by Close.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _dataVersionKey;

        /// <summary>
        /// Index from a table element's name to that element. Open builds it and Close sets it back
        /// to null, so the read and write methods need an open database.
        /// </summary>
        private SellenorKey.Dictionary<XmlNode> _domTableMap;
        /// <summary>
        /// The Tables element under Root and the parent of all table elements. Table rows are added
        /// or removed below it.
        /// </summary>
        private XmlElement _domTables;
        private XmlDocument _xmlDoc;
        /// <summary>
        /// Holds the prefixes declared on Root, Tables and each table, so XPath terms such as
        /// pbs:id resolve in SelectSingleNode and SelectNodes.
        /// </summary>
        private XmlNamespaceManager _xmlNsManager;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="xmlString">XML Datensatz</param>
        /// <param name="opt">Optionen</param>
        public SellenorDBDatabaseXML(string xmlString, Options opt = null)
        {
            // Not parsed here: parsing and its errors wait for Open. The single-object path passes
            // null because it never opens the database.
            _xmlData = xmlString;
            // The copy constructor takes only the base Options fields, so a DeserializationOptions
            // passed here loses CryptEngine and KeepChanges. DeserializeSingleObject therefore
            // sets those on the instance itself. Later changes to the caller's object also don't
            // reach this database.
            _options = new Options(opt);
        }

        /// <summary>
        /// Wenn true dann kann mit InsertEntity() ein Objekt geschrieben werden.
        /// </summary>
        protected override bool CanInsertEntity => true;
        
        /// <summary>
        /// Serialization Options
        /// </summary>
        public SellenorDBSerializerXML.Options SerializationOptions { get; set; }

        /// <summary>
        /// Kein setter.
        /// </summary>
        public override string DataVersionKey
        {
            // Both null (never opened, or after Close) and an empty attribute value come back as
            // string.Empty, so callers never get null.
            get
            {
                // suppress null values
                if (string.IsNullOrEmpty(_dataVersionKey))
                {
                    return string.Empty;
                }

                return _dataVersionKey;
            }
        }
        
        /// <summary>
        /// This is a light optimization to prevent multiple File reads as it would never work in any other way. 
        /// Note that much more often files are still read even twice or three times:
        /// Once for dbVersion and once (twice if caching is preventing us to use the cache ) per entity.
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="encoding">Optionaler Text-Encoder</param>
        /// <returns>the new database</returns>
        static public SellenorDBDatabaseXML LoadFile(string filepath, Encoding encoding, Options opt = null)
        {
            // The whole file is read as text at once, and the encoding only decodes it. The XML
            // itself is parsed later by Open.
            return new SellenorDBDatabaseXML(File.ReadAllText(filepath, encoding), opt);
        }

        /// <summary>
        /// This is a light optimization to prevent multiple File reads as it would never work in any other way. 
        /// Note that much more often files are still read even twice or three times:
        /// Once for dbVersion and once (twice if caching is preventing us to use the cache ) per entity.
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns>the new database</returns>
        static public SellenorDBDatabaseXML LoadFile(string filepath, Options opt = null)
        {
            // Uses UTF-8 to decode the file.
            return LoadFile(filepath, Encoding.UTF8, opt);
        }
        
        /// <summary>
        /// Deserialisiert ein einzelnes Objekt aus dem XML Format.
        /// </summary>
        /// <param name="schemaset">Schemaset welches zur Deserialisierung benutzt wird.</param>
        /// <param name="xmldata">Xml zu deserialisierendes Objekt.</param>
        /// <returns>Das deserialisierte Objekt</returns>
        static public SellenorDBEntity DeserializeSingleObject(SellenorRFLSchemaSet schemaset, string xmldata,
                                                          DeserializationOptions opt)
        {
            // Raw Stopwatch timestamp. The finally block turns the difference into a TimeSpan and
            // logs its whole milliseconds.
            long t0 = Stopwatch.GetTimestamp();

            try
            {
                // A throwaway database that is never opened: building and filling one entity needs
                // only SchemaSet, CryptEngine and KeepChanges. Without options, KeepChanges falls
                // back to a fresh DeserializationOptions' default, which is false.
                var db = new SellenorDBDatabaseXML(null, opt)
                        {
                            SchemaSet = schemaset,
                            CryptEngine = opt?.CryptEngine,
                            KeepChanges = opt?.KeepChanges ?? new DeserializationOptions().KeepChanges
                        };

                // Erstelle das neue DOM
                var xmlDoc = new XmlDocument();
                try
                {
                    xmlDoc.LoadXml(xmldata);
                }
                catch (Exception e)
                {
                    // Any parse failure is rethrown as a GeminiException, with the parser's
                    // exception kept as the inner one.
                    throw new GeminiException("XML parsing error. (Structure corrupt?).", e);
                }
            
                // Erstelle ein generisches Objekt auf das die Werte gesetzt werden können
                foreach (XmlNode node in xmlDoc.ChildNodes)
                {
                    // Only text nodes are skipped. The method returns with the first other child,
                    // so any later top-level node is never read.
                    if (node.NodeType == XmlNodeType.Text)
                        continue;

                    // The concrete entity type comes from the text of the node's classkey child,
                    // not from the element's own name.
                    var entity = db.CreateInstanceBySchemaName(GetClassName(node));
                    using (new SellenorDBEntity.KeepModificationDate(entity))
                    {
                        // Fills the entity from the node's child elements. As in LoadEntities,
                        // this runs inside a KeepModificationDate scope that is disposed right
                        // after loading.
                        db.LoadXmlEntity(entity, entity.Schema, node);
                    }

                    return entity;
                }
                // Reached only when the document has no child other than text nodes.
                throw new GeminiException("No entity found in XML data.");
            }
            finally
            {
                long t1 = Stopwatch.GetTimestamp();
                long dt = t1 - t0;
            
                // TimestampToTicks scales Stopwatch units to TimeSpan ticks. For example, with a
                // factor of 0.5 a difference of 20000 units becomes 10000 ticks, which is logged
                // as 1 ms.
                var dtTimespan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * dt));

                // The MethodInfo is looked up by name and parameter types on every call, so
                // renaming this method or changing its parameters must be mirrored here.
                Diagnostics.MethodTimeLogger.Log(
                    typeof(SellenorDBDatabaseXML).GetMethod("DeserializeSingleObject",
                        new[] { typeof(SellenorRFLSchemaSet), typeof(string), typeof(DeserializationOptions) }), 
                    (long)dtTimespan.TotalMilliseconds);

            }
        }
        
        /// <summary>
        /// Writes the complete XML String into a File.
        /// </summary>
        /// <param name="filepath">path of the file</param>
        /// <param name="encoding">optional text encoding</param>
        public void SaveFile(string filepath, Encoding encoding = null)
        {
            // Encoding priority: the argument, then SerializationOptions.Encoding, then
            // SellenorDBSerializerXML.DefaultEncoding. The chosen encoding is passed to both
            // GetString and File.WriteAllText.
            encoding = encoding ?? SerializationOptions?.Encoding ?? SellenorDBSerializerXML.DefaultEncoding;
            string xmlString = GetString(encoding);
            File.WriteAllText(filepath, xmlString, encoding);
        }

        /// <summary>
        /// Return the data base as Xml String.
        /// <remarks>You can use the modification flag for this, but it would need to be
        /// reset accordingly when the database is saved...</remarks>
        /// </summary>
        /// <param name="encoding">optional text encoding</param>
        /// <returns>Database XML as string</returns>
        public string GetString(Encoding encoding = null)
        {
            // Needs an open database, since _xmlDoc is written to below.
            long t0 = Stopwatch.GetTimestamp();
            // Each call, even with no change since the last one, creates a new version key and
            // writes it into both the field and the Root attribute before serializing. Each string
            // therefore carries the key made by its own call.
            try
            {
                // Generate data version key only after the db was changed.
                // Every time a db is saved a new data version key is created.
                _dataVersionKey = Services.CreateDataVersionKey();

                // reset data version key
                _xmlDoc.DocumentElement.SetAttribute("DataVersionKey", _dataVersionKey);

                // The encoding handed on is the argument or SerializationOptions.Encoding and may
                // still be null here. Only SaveFile falls back to DefaultEncoding.
                return Services.ToString(new SellenorXmlDocument(_xmlDoc, encoding ?? SerializationOptions?.Encoding));
            }
            finally
            {
                long t1 = Stopwatch.GetTimestamp();
                long dt = t1 - t0;
            
                var dtTimespan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * dt));

                Diagnostics.MethodTimeLogger.Log(typeof(SellenorDBDatabaseXML).GetMethod("GetString", new[] { typeof(Encoding) }), (long)dtTimespan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Open the Xml created in the constructor. If the database is closed and reopened the cache is deleted.
        /// </summary>
        public override void Open()
        {
            long t0 = Stopwatch.GetTimestamp();

            try
            {
                // Erstelle das neue DOM
                XmlDocument xmlDoc = new XmlDocument();
                try
                {
                    // Parses the text given to the constructor again. Malformed XML ends up as a
                    // GeminiException.
                    xmlDoc.LoadXml(_xmlData);
                }
                catch (Exception e)
                {
                    throw new GeminiException("XML-DB parsing error. (Structure corrupt?).", e);
                }
                // A new manager on each Open, so prefixes registered during an earlier open don't
                // carry over.
                XmlNamespaceManager nsManager = new XmlNamespaceManager(xmlDoc.NameTable);

                // Add Namespaces
                SellenorDBSerializerXML.AddBasicNamespaces(xmlDoc.DocumentElement, nsManager);

                // Tables holen
                _domTables = GetTablesNode(xmlDoc, out string missingTag);
                // GetTablesNode also copies DataVersionKey from Root into the field as a side
                // effect, and reports which of Root or Tables it failed to find.
                if (null == _domTables)
                {
                    throw new GeminiException("XML-DB parsing error. No \"" + missingTag + "\" tag. (Structure corrupt?).");
                }
            
                // Add Namespaces
                AddKnownNamespaces(_domTables, nsManager);

                // Speicher things
                _xmlDoc = xmlDoc;
                // The DOM and its namespace manager are kept only after Root and Tables were
                // found.
                _xmlNsManager = nsManager;

                // Turn the Tables into a Hashtable
                _domTableMap = new SellenorKey.Dictionary<XmlNode>();
                // Each non-text child of Tables becomes one map entry keyed by its element name.
                // For example, a <Person> child is stored under "Person", and a schema finds it
                // only if its Base.TableName matches. Each table's own xmlns: attributes are
                // registered as well.
                foreach (XmlNode node in _domTables.ChildNodes)
                {
                    if (node.NodeType == XmlNodeType.Text)
                        continue;

                    SellenorKey table = (SellenorKey)node.Name;

                    // Add Namespaces
                    AddKnownNamespaces(node as XmlElement, nsManager);

                    _domTableMap.Add(table, node);
                }
            }
            finally
            {
                long t1 = Stopwatch.GetTimestamp();
                long dt = t1 - t0;
            
                var dtTimespan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * dt));

                Diagnostics.MethodTimeLogger.Log(typeof(SellenorDBDatabaseXML).GetMethod("Open", new Type[] { }), (long)dtTimespan.TotalMilliseconds);

            }
        }

        /// <summary>
        /// Close the in memory data base.
        /// </summary>
        public override void Close()
        {
            // Close drops only the parsed state. _xmlData and the options stay, so Open can be
            // called again.
            _xmlDoc = null;
            _xmlNsManager = null;
            _domTables = null;
            _domTableMap = null;
            _dataVersionKey = null;
        }

        /// <summary>
        /// Macht ein Update auf die Datenbank
        /// </summary>
        /// <param name="context">Aktueller Kontext</param>
        /// <param name="entity">Objekt</param>
        protected override void UpdateEntity(SellenorDBContext context, SellenorDBEntity entity)
        {
            long t0 = Stopwatch.GetTimestamp();

            try
            {
                // An entity still carrying the temporary id token goes through RegisterEntity
                // before any XML is built for it.
                if (entity.ObjectID == TempIdToken)
                {
                    RegisterEntity(context, entity);
                }

                // Without SerializationOptions nothing is written to the DOM, and only the
                // registration above takes place.
                if (SerializationOptions != null)
                {
                    // Create new XmlNode
                    XmlElement row = SellenorDBSerializerXML.CreateXmlElement(entity, _xmlDoc, _xmlNsManager, SerializationOptions, CryptEngine);

                    // Grab the Table
                    XmlElement domTable = Services.GrantChildNode(_domTables, entity.Schema.Base.TableName.Value);

                    // Check if a Node with the ID exists
                    XmlNode searchRow = domTable.SelectSingleNode($"Row[pbs:id={entity.ID}]", _xmlNsManager);
                    // Rows are matched on their pbs:id child; for example, ID 42 gives the XPath
                    // Row[pbs:id=42]. A matching row is replaced in place, so it keeps its
                    // position among its siblings.
                    if (searchRow != null)
                    {
                        domTable.ReplaceChild(row, searchRow);
                    }
                    else
                    {
                        // Add Namespaces from db table
                        SellenorDBSerializerXML.AddNamespaces(domTable, _xmlNsManager, entity.Schema);
                        // Only a new row adds the schema's namespaces to the table element, and
                        // this happens before the row is appended.
                        domTable.AppendChild(row);
                    }
                }
            }
            finally
            {
                long t1 = Stopwatch.GetTimestamp();
                long dt = t1 - t0;
            
                var dtTimespan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * dt));

                Diagnostics.MethodTimeLogger.Log(
                        typeof(SellenorDBDatabaseXML).GetMethod("UpdateEntity",BindingFlags.Instance|BindingFlags.NonPublic,  null, new Type[] { typeof(SellenorDBContext), typeof(SellenorDBEntity) }, null), 
                        (long)dtTimespan.TotalMilliseconds);

            }
        }
        
        /// <summary>
        /// Builds the matching entities of one table. Each row becomes an entity and is filtered by
        /// id, schema and selector. It is swapped for an already registered instance when one
        /// exists, then accepted or rejected by the registration. The collection is sorted at the
        /// end. A schema with no table element gives an empty collection.
        /// </summary>
        protected override SellenorDBEntityCollection LoadEntities(SellenorDBRegistration reg, SellenorRFLSchema schemaClass, bool withDerived, SellenorDBSelector selector)
        {
            long t0 = Stopwatch.GetTimestamp();

            try
            {
                SellenorDBEntityCollection collection = new SellenorDBEntityCollection();

                // Grab the Table
                XmlNode domTable = GetTableNodeForSchema(schemaClass);
                if (domTable == null)
                {
                    // empty list
                    return collection;
                }

                // Durch die Children laufen und nach Rows suchen
                foreach (XmlNode node in domTable.ChildNodes)
                {
                    if (node.NodeType == XmlNodeType.Text)
                        continue;

                    // A row whose classkey yields no instance (null) is skipped without error.
                    var entity = CreateInstanceBySchemaName(GetClassName(node));
                    if (entity == null)
                    {
                        continue;
                    }

                    // A continue inside this using still disposes the scope, so every skipped row
                    // also leaves it properly.
                    using (new SellenorDBEntity.KeepModificationDate(entity))
                    {
                        LoadXmlEntity(entity, entity.Schema, node);
                        // Without KeepChanges, the values just set would count as modifications.
                        // Clearing the flags makes a freshly loaded entity look unchanged.
                        if (!KeepChanges)
                        {
                            // unmark modified flags
                            entity.SetUnchanged();
                        }

                        // Rows that load with the temporary id token are left out of the result
                        // and never registered.
                        if (entity.ObjectID == TempIdToken)
                        {
                            // invalid
                            continue;
                        }

                        SellenorRFLSchema tmpSchema = entity.Schema;
                        // With withDerived, the entity's schema only has to pass IsRFLType against
                        // the requested one; without it, the schema must equal schemaClass. For
                        // example, loading a base schema with withDerived false skips rows whose
                        // classkey names another schema stored in the same table.
                        if (withDerived ? !tmpSchema.IsRFLType(schemaClass) : tmpSchema != schemaClass)
                        {
                            // Not matching schema
                            continue;
                        }

                        // Selector filtering happens before registration, so rejected rows are
                        // never registered.
                        if (!selector.Match(entity))
                        {
                            continue;
                        }

                        SellenorDBEntity regEntity;
                        // If the registration already holds an entity with this ObjectID, that
                        // instance goes into the result and the freshly loaded one is dropped.
                        if (PeekEntity(reg, schemaClass, entity.ObjectID, out regEntity))
                        {
                            entity = regEntity;
                        }
                        else
                        {
                            // Otherwise the loaded entity itself is registered, with update set to
                            // false.
                            RegisterEntity(reg, entity, update:false);
                        }

                        // UseEntity can still veto an entity at this point. A vetoed entity has
                        // already been registered but is not returned.
                        if (!reg.UseEntity(entity))
                        {
                            // reject entity
                            continue;
                        }

                        // Add to collection
                        collection.Add(entity);
                    }
                }

                // Sorting runs once, on the fully filtered list, after all rows have been read.
                selector.Sorter.Sort(collection);

                return collection;
            }
            finally
            {
                long t1 = Stopwatch.GetTimestamp();
                long dt = t1 - t0;
            
                var dtTimespan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * dt));

                Diagnostics.MethodTimeLogger.Log(typeof(SellenorDBDatabaseXML).GetMethod("LoadEntities",BindingFlags.Instance|BindingFlags.NonPublic,  null, new Type[] { typeof(SellenorDBRegistration), typeof(SellenorRFLSchema), typeof(bool), typeof(SellenorDBSelector) }, null), (long)dtTimespan.TotalMilliseconds);
            }
        }

        protected override long CountInternal(SellenorRFLSchema schemaClass, bool withDerived, SellenorDBSelector selector)
        {
            long t0 = Stopwatch.GetTimestamp();

            try
            {
                // Counting builds the entities through a new context and takes the size of the
                // result, so it costs as much as loading them.
                return CreateContext().LoadEntitiesBySchema(schemaClass, selector, withDerived).Count;
            }
            finally
            {
                long t1 = Stopwatch.GetTimestamp();
                long dt = t1 - t0;
            
                var dtTimespan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * dt));

                Diagnostics.MethodTimeLogger.Log(typeof(SellenorDBDatabaseXML).GetMethod("CountInternal",BindingFlags.Instance|BindingFlags.NonPublic,  null, new Type[] { typeof(SellenorRFLSchema), typeof(bool), typeof(SellenorDBSelector) }, null), (long)dtTimespan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Removes the rows of the entities found by schema and selector, which are first located
        /// through a full load. It drops the table element when no Row is left. Returns 0 without
        /// SerializationOptions, without a table element, or when nothing matches.
        /// </summary>
        protected override long DeleteInternal(SellenorRFLSchema schemaClass, bool withDerived, SellenorDBSelector selector)
        {
            long t0 = Stopwatch.GetTimestamp();

            try
            {
                if (SerializationOptions == null)
                {
                    return 0;
                }

                // Grab the Table
                XmlElement domTable = GetTableNodeForSchema(schemaClass);
                if (domTable == null)
                {
                    // empty
                    return 0;
                }

                // The ids come from loaded entities, so the selector works on entity values rather
                // than on raw XML. The projection to id strings is lazy and runs both for Any()
                // and for string.Join.
                var idList = CreateContext().LoadEntitiesBySchema(schemaClass, selector, withDerived)
                                            .Select(e => e.ObjectID.ToString());
                if (!idList.Any())
                {
                    // nothing to delete
                    return 0;
                }

                // One XPath union selects all rows at once: ids 4 and 7 give
                // Row[pbs:id=4]|Row[pbs:id=7].
                string xpath = "Row[pbs:id=" + string.Join("]|Row[pbs:id=", idList) + "]";
                var nodeList = domTable.SelectNodes(xpath, _xmlNsManager);

                foreach (XmlNode node in nodeList)
                {
                    domTable.RemoveChild(node);
                }

                // Only Row elements count here. When none is left, the table element is detached
                // from Tables, its map entry is removed, and the prefixes it declared are removed
                // from the manager.
                if (domTable.SelectNodes("Row", _xmlNsManager).Count == 0)
                {
                    // remove the whole table if empty
                    domTable.ParentNode.RemoveChild(domTable);
                    RemoveTableNodeEntryForSchema(schemaClass);
                    // Runs after the element is detached; the element still holds its attributes,
                    // so its xmlns: prefixes can still be read.
                    RemoveNamespaces(domTable, _xmlNsManager);
                }

                // The return value is the number of nodes the XPath selected.
                return nodeList.Count;
            }
            finally
            {
                long t1 = Stopwatch.GetTimestamp();
                long dt = t1 - t0;
            
                var dtTimespan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * dt));

                Diagnostics.MethodTimeLogger.Log(typeof(SellenorDBDatabaseXML).GetMethod("DeleteInternal",BindingFlags.Instance|BindingFlags.NonPublic,  null, new Type[] { typeof(SellenorRFLSchema), typeof(bool), typeof(SellenorDBSelector) }, null), (long)dtTimespan.TotalMilliseconds);
            }
        }
        
        /// <summary>
        /// Decodes a binary field according to its dt:dt attribute. "bin.hex" and "bin.base64" pick
        /// those decoders; any other value, including the empty one used when the attribute is
        /// missing, goes to Services.ToBinary.
        /// </summary>
        private byte[] AsBinary(string str, string type)
        {
            if (type == "bin.hex")
            {
                return MelvoRa.Cymerel.Util.Services.FromHexString(str);
            }

            if (type == "bin.base64")
            {
                return MelvoRa.Cymerel.Util.Services.FromBase64String(str);
            }
            
            return MelvoRa.Cymerel.Util.Services.ToBinary(str);
        }

        /// <summary>
        /// Turning text into bool is left entirely to StringTools.EvalBool.
        /// </summary>
        private bool AsBool(string value)
        {
            return StringTools.EvalBool(value);
        }

        #region Complex types
        /// <summary>
        /// Types of the complex fields that SetData handles in its default branch. element.Type is
        /// compared against each of them with ==.
        /// </summary>
        internal static class ComplexType
        {
            public static readonly Type ByteArray = typeof(byte[]);
            public static readonly Type SellenorDateTime = typeof(SellenorDateTime);
            public static readonly Type SellenorDuration = typeof(SellenorDuration);
            public static readonly Type SellenorTimer = typeof(SellenorTimer);
            public static readonly Type SellenorWStringArray = typeof(SellenorWStringArray);
        }
        #endregion
        //----------------------------------------------------------------------------
        // Das XML Dom manipulieren
        //----------------------------------------------------------------------------
        #region Set Data
        private void SetData(SellenorDBEntity entity, SellenorRFLSchemaElement element, XmlNode node)
        {
            long t0 = Stopwatch.GetTimestamp();

            try
            {
                // The field's text is the value of the node's first child, or empty when the
                // element has none; for example, <Age/> gives "".
                XmlNode child = node.FirstChild;
                string val = child != null ? child.Value : String.Empty;

                // Dispatch uses the TypeCode of the element's CLR type. Class types such as byte[]
                // or SellenorDateTime get TypeCode.Object and land in the default branch.
                var tc = Type.GetTypeCode(element.Type);

                switch (tc)
                {
                    case TypeCode.Int32:
                        // A failed TryParse leaves 0, so empty or invalid text stores 0 instead of
                        // throwing; "" and "12a" both set 0.
                        int.TryParse(val, out var valInt);
                        element.SetData(entity, valInt);
                        break;
                    
                    // Same rule as Int32: text that fails to parse is stored as 0.
                    case TypeCode.Int64:
                        long.TryParse(val, out var valLng);
                        element.SetData(entity, valLng);
                        break;

                    case TypeCode.String:
                        // Decrypts only when there is text, the element is marked Crypted and an
                        // engine is set. Otherwise the text is stored as read, so a crypted field
                        // read without an engine keeps its encrypted form.
                        if (!string.IsNullOrEmpty(val) && element.Crypted && CryptEngine != null)
                        {
                            // encrypted
                            CryptEngine.Decrypt(ref val);
                        }

                        element.SetData(entity, val);
                        break;

                    // Truthiness of the text is decided by AsBool.
                    case TypeCode.Boolean:
                        var valBool = AsBool(val);
                        element.SetData(entity, valBool);
                        break;

                    default:
                        // The relation check is a separate if, so the type checks below still run
                        // after the related id was set. Only the referenced id is parsed, and it
                        // becomes 0 when invalid.
                        if (element.IsRelationSE)
                        {
                            // Nur die Id ist interessant
                            long.TryParse(val, out var valEnt);
                            element.SetData(entity, valEnt);
                        }

                        if (element.Type == ComplexType.ByteArray)
                        {
                            // The dt:dt attribute is looked up by its qualified name on the field
                            // element itself.
                            XmlNode attr = node.Attributes.GetNamedItem("dt:dt");
                            string binType = attr != null ? attr.Value : string.Empty;
                            
                            byte[] cdata = AsBinary(val, binType);
                            element.SetData(entity, cdata);
                        }

                        // Complex-Types
                        else if (element.Type == ComplexType.SellenorDateTime)
                        {
                            var dateAsLocal = _options.DateAsLocal; 
                            
                            // A time zone enforced on the element overrides the DateAsLocal
                            // option. For example, with DateAsLocal false and EnforcedTimeZone
                            // Local the text is parsed as local; with Utc it is parsed as not
                            // local.
                            if (element.EnforcedTimeZone != DateTimeKind.Unspecified )
                            {
                                // in case somebody uses the Serialize<T> coupled with manipulated xsd definitions 
                                dateAsLocal = DateTimeKind.Local == element.EnforcedTimeZone;
                            }
                            
                            // The result of TryParse isn't checked; whatever dt holds afterwards
                            // is stored.
                            SellenorDateTime.TryParse(val, out var dt, dateAsLocal);
                            element.SetData(entity, dt);
                        }
                        else if (element.Type == ComplexType.SellenorDuration)
                        {
                            var dur = SellenorDuration.Parse(val);
                            element.SetData(entity, dur);
                        }
                        else if (element.Type == ComplexType.SellenorTimer)
                        {
                            var timer = new SellenorTimer(val);
                            element.SetData(entity, timer);
                        }
                        else if (element.Type == ComplexType.SellenorWStringArray)
                        {
                            // Same decryption rule as for plain strings, applied before the text
                            // is split.
                            if (!string.IsNullOrEmpty(val) && element.Crypted && CryptEngine != null)
                            {
                                // encrypted
                                CryptEngine.Decrypt(ref val);
                            }

                            // The text is split into the array at the element's SplitChar.
                            var wstrArr = new SellenorWStringArray(val, element.SplitChar);
                            element.SetData(entity, wstrArr);
                        }

                        break;
                }
            }
            finally
            {
                long t1 = Stopwatch.GetTimestamp();
                long dt = t1 - t0;
            
                var dtTimespan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * dt));

                Diagnostics.MethodTimeLogger.Log(typeof(SellenorDBDatabaseXML).GetMethod("SetData",BindingFlags.Instance|BindingFlags.NonPublic,  null, new Type[] { typeof(SellenorDBEntity), typeof(SellenorRFLSchemaElement), typeof(XmlNode) }, null), (long)dtTimespan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Fills an entity from a row. Each child element is matched by name to a schema element,
        /// and names not in the schema are skipped. With IgnoreNonPersistant (true by default),
        /// non-persistent properties are skipped too; everything else goes through SetData.
        /// </summary>
        private void LoadXmlEntity(SellenorDBEntity entity, SellenorRFLSchema schema, XmlNode node)
        {
            // durch children iterieren
            foreach (XmlNode current in node.ChildNodes)
            {
                // nur Elemente
                if (current.NodeType == XmlNodeType.Text)
                {
                    continue;
                }
                
                if (!schema.SchemaElementsByName.TryGetValue(current.Name, out var element))
                {
                    continue;
                }

                if (_options.IgnoreNonPersistant)
                {
                    // ignore client-only props
                    if (!element.IsPersistantProp())
                    {
                        continue;
                    }
                }

                SetData(entity, element, current);
            }
        }
        #endregion

        /// <summary>
        /// Finds a row's class name: the first child whose name ends in ":classkey", compared
        /// without case (e.g. pbs:ClassKey). It returns that child's first child value, or an empty
        /// string when there is no such child or it has no content.
        /// </summary>
        private static string GetClassName(XmlNode node)
        {
            // durch children iterieren
            foreach (XmlNode current in node.ChildNodes)
            {
                // ClassKey suchen
                if (current.Name.EndsWith(":classkey", StringComparison.OrdinalIgnoreCase))
                {
                    XmlNode child = current.FirstChild;
                    if (child == null)
                        return string.Empty;
                    return child.Value;
                }
            }

            return string.Empty;
        }

        //----------------------------------------------------------------------------
        #region XmlHelpers

        private XmlElement GetTableNodeForSchema(SellenorRFLSchema schema)
        {
            // Tables are looked up by schema.Base.TableName. A name with no table element yields
            // null, because TryGetValue leaves node null.
            SellenorKey table = schema.Base.TableName;
            _domTableMap.TryGetValue(table, out var node);
            return node as XmlElement;
        }

        /// <summary>
        /// Only the index entry is removed; the caller detaches the element itself.
        /// </summary>
        private void RemoveTableNodeEntryForSchema(SellenorRFLSchema schema)
        {
            SellenorKey table = schema.Base.TableName;
            _domTableMap.Remove(table);
        }

        /// <summary>
        /// Walks the fixed structure Root/Tables. It skips XML declarations and requires an element
        /// named exactly "Root" (case-sensitive). It copies Root's DataVersionKey attribute into
        /// the field, then requires Root's first non-text child to be named "Tables". On failure it
        /// returns null, with missingTag set to the expected name.
        /// </summary>
        private XmlElement GetTablesNode(XmlDocument doc, out string missingTag)
        {
            // Ignore things like <?xml version="1.0" encoding="utf-8"?>
            XmlNode node = doc.FirstChild;
            while (node != null && node.NodeType == XmlNodeType.XmlDeclaration)
            {
                node = node.NextSibling;
            }

            // Only declarations are skipped, so a comment or doctype ahead of Root makes this
            // report Root as missing.
            if (node == null || !node.Name.Equals("Root", StringComparison.Ordinal))
            {
                missingTag = "Root";
                return null;
            }

            // The attribute is optional; when it is absent, the field keeps whatever value it had.
            XmlNode dbVersionNode = node.Attributes.GetNamedItem("DataVersionKey");
            if (dbVersionNode != null)
            {
                _dataVersionKey = dbVersionNode.Value;
            }

            node = node.FirstChild;
            // Only text nodes are skipped before Tables, so any other node in front of it leads to
            // "Tables" being reported missing.
            while (node != null && node.NodeType == XmlNodeType.Text)
            {
                node = node.NextSibling;
            }                

            if (node == null || !node.Name.Equals("Tables", StringComparison.Ordinal))
            {
                missingTag = "Tables";
                return null;
            }

            missingTag = string.Empty;
            return node as XmlElement;
        }

        /// <summary>
        /// Registers each xmlns:prefix attribute's prefix with its URI; a default xmlns without a
        /// prefix isn't registered. A null element, as from a table node cast with as, is ignored.
        /// </summary>
        private static void AddKnownNamespaces(XmlElement elem, XmlNamespaceManager nsManager)
        {
            if (elem == null)
            {
                return;
            }

            foreach (XmlAttribute attr in elem.Attributes)
            {
                if (GetNamespace(attr, out var nspace))
                {
                    nsManager.AddNamespace(nspace, attr.Value);
                }
            }
        }

        /// <summary>
        /// Counterpart of AddKnownNamespaces, used when a table element is removed; here the
        /// element must not be null.
        /// </summary>
        internal static void RemoveNamespaces(XmlElement elem, XmlNamespaceManager nsManager)
        {
            foreach (XmlAttribute attr in elem.Attributes)
            {
                if (GetNamespace(attr, out var nspace))
                {
                    nsManager.RemoveNamespace(nspace, attr.Value);
                }
            }
        }

        /// <summary>
        /// Only attributes whose name starts with "xmlns:" qualify.
        /// </summary>
        private static bool GetNamespace(XmlAttribute attr, out string ns)
        {
            var idx = attr.Name.IndexOf(":", StringComparison.Ordinal);
            if (idx < 0)
            {
                ns = null;
                return false;
            }

            if (!attr.Name.Substring(0, idx).Equals("xmlns", StringComparison.Ordinal))
            {
                ns = null;
                return false;
            }

            // Index 6 is just past "xmlns:" (five letters plus the colon), so "xmlns:pbs" gives
            // "pbs".
            ns = attr.Name.Substring(6);
            return true;
        }

        #endregion

        /// <summary>
        /// Reading options, which each database's constructor copies.
        /// </summary>
        public class Options
        {
            /// <summary>
            /// True by default: LoadXmlEntity skips elements of properties that aren't persistent.
            /// </summary>
            public bool IgnoreNonPersistant { get; set; } = true;

            public bool IgnoreMasterId { get; set; } = true;
            
            /// <summary>
            /// Ctor
            /// </summary>
            public Options()
            {
            }

            /// <summary>
            /// Copy-Ctor
            /// </summary>
            /// <param name="other"></param>
            public Options(Options other)
            {
                // A null source keeps all defaults: IgnoreNonPersistant true, IgnoreMasterId true,
                // DateAsLocal false.
                if (other == null)
                {
                    return;
                }

                DateAsLocal = other.DateAsLocal;
                IgnoreNonPersistant = other.IgnoreNonPersistant;
                IgnoreMasterId = other.IgnoreMasterId;
            }

            /// <summary>
            /// Aktiviert Local Time für alle aktuellen SellenorDateTime Werte im XML.
            /// ACHTUNG! Der Status Local oder UTC gilt nur bis das Objekt gespeichert wird. 
            /// Ein Speicherung aus einem so geladenen Objekt erzeugt immer Werte in UTC, da
            /// das so der Architektur der Datenbank entspricht.
            /// Wenn hier 'false' angegeben wurde, dann kann mit den Entitäten wie gewohnt 
            /// gearbeitet werden: Ein gespeichertes XML kann immer wieder korrekt in den UTC
            /// Zustand geladen werden.
            /// </summary>
            public bool DateAsLocal { get; set; } = false;
        }

        /// <summary>
        /// DeserializationOptions
        /// </summary>
        public class DeserializationOptions : Options
        {
            /// <summary>
            /// CryptEngine.
            /// </summary>
            public SellenorDBICrypt CryptEngine { get; set; }
            
            /// <summary>
            /// Keep the entity's modification flags.
            /// </summary>
            public bool KeepChanges { get; set; } = false;
        }
    }
}
