/*
 * Models classes and their members at runtime and moves values between reflected instances by
 * property name. SellenorRFLSchema holds one class's key, table, namespace and factory, and a
 * parent chain. It keeps its elements in an ordered list and in a case-insensitive name index.
 * Assigning Parent copies the parent's current elements into both, so inherited members can be
 * found by name. SellenorRFLSchemaElement describes one attribute or relation: it reads, writes,
 * copies and compares that member on instances through reflection, converting common input types
 * first. Tags on schemas and elements drive table mapping, deprecation, encryption, size limits,
 * time zones and enumerations.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MelvoRa.Cymerel;

namespace MelvoRa.Gemini
{
    using System.Diagnostics;

    [DebuggerDisplay("Schema: {ClassName,nq} ({ClassKey.Value}): {SchemaElements.Count} elements")]
    public partial class SellenorRFLSchema
    {
        /// <summary>
        /// Builds a fresh instance of the described class. The Type property calls it on every read
        /// only to learn the runtime type, so each read creates a throwaway object.
        /// </summary>
        public delegate SellenorReflection GeminiFactory();

        /// <summary>
        /// Backing field for Parent. IsRFLType walks it directly, while assignments go through the
        /// Parent setter so that inherited elements get copied.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SellenorRFLSchema _parent;
        /// <summary>
        /// This schema's own table name. TableName may return the Base schema's value instead.
        /// </summary>
        private SellenorKey _tableName;

        /// <summary>
        /// Returns the unique key for this class.
        /// </summary>
        public SellenorKey ClassKey { get; private set; }

        /// <summary>
        /// The name of the table this schema is stored in (or will be tried to be stored in)
        /// </summary>
        public SellenorKey TableName
        {
            get
            {
                // For example, with framework F <- A <- B and B tagged sqltable=baseclass, B.Base
                // is A, so B reports A's table name.
                return this.UseBaseTableName ? Base._tableName : this._tableName;
            }
        }

        /// <summary>
        /// returns true if this class should use the base class' table name instead of its own
        /// </summary>
        public bool UseBaseTableName
        {
            get
            {
                // Checks this schema and each non-framework ancestor, stopping at the first
                // framework class, so the tag on any such ancestor also applies to its subclasses.
                // The value must match "baseclass" exactly, since the comparison is ordinal and
                // case-sensitive.
                for (SellenorRFLSchema schema = this; (schema != null && !schema.IsFrameworkClass); schema = schema.Parent)
                {
                    if (schema.Tags.TryGetTagValue("sqltable", out string tagValue))
                    {
                        if (String.Equals(tagValue, "baseclass", StringComparison.Ordinal))
                            return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Returns the name of this class.
        /// </summary>
        public string ClassName { get; private set; }

        /// <summary>
        /// Name of the code-directory, where C# namespace belongs too.
        /// </summary>
        public string NamespaceName { get; private set; }

        /// <summary>
        /// Returns the namespace of this class.
        /// </summary>
        public SellenorKey NameSpace { get; private set; }

        /// <summary>
        /// Marks the boundary where Base, UseBaseTableName and GetAncestors (unless told otherwise)
        /// stop climbing.
        /// </summary>
        public bool IsFrameworkClass { get; set; }

        /// <summary>
        /// Returns the List of LineItems that describe the class.
        /// </summary>
        public List<SellenorRFLSchemaElement> SchemaElements { get; private set; }
        /// <summary>
        /// Both filters run again on each enumeration and include inherited elements. A relation is
        /// any element with a RelatedSchema.
        /// </summary>
        public IEnumerable<SellenorRFLSchemaElement> RelationElements => SchemaElements.Where(elem => elem.IsRelation());
        public IEnumerable<SellenorRFLSchemaElement> PropertyElements => SchemaElements.Where(elem => !elem.IsRelation());

        /// <summary>
        /// Returns the List of PureLineItems that describe the class (aka "Relations")
        /// </summary>
        public List<SellenorRFLSchemaElement> PureRelationElements { get; private set; }

        /// <summary>
        /// Returns the Dictionary containing LineItems identified by their name.
        /// </summary>
        public Dictionary<string, SellenorRFLSchemaElement> SchemaElementsByName { get; private set; }

        /// <summary>
        /// Returns the Schema where this class was derived from.
        /// </summary>
        public SellenorRFLSchema Parent
        {
            get
            {
                return this._parent;
            }
            set
            {
                this._parent = value;

                // A null parent only clears the link. EmptyCreation relies on this when it assigns
                // null during construction.
                if (value == null)
                    return;

                // Copies the parent's elements as they are now, keeping each element's own
                // OwningSchema for its qualified key. Elements the parent gains later are not
                // copied. Assigning a second non-null parent adds the same names again, and
                // Dictionary.Add throws on a key that already exists.
                InsertSE(this._parent.SchemaElements);
                // Pure relations are already in the parent's SchemaElements, so the line above
                // indexed them. This line only adds them to this schema's pure-relation list.
                InsertPureSE(this._parent.PureRelationElements);
            }
        }

        /// <summary>
        /// If the schema has a parent that belongs to the framework, find the topmost 'empty' schema
        /// </summary>
        public SellenorRFLSchema Base
        {
            get
            {
                // Never returns null: a schema without a parent returns itself. With framework F
                // <- A <- B, B.Base climbs to A and stops, because A's parent is a framework
                // class.
                SellenorRFLSchema result = this;
                while (result?.Parent != null && !result.Parent.IsFrameworkClass)
                {
                    result = result.Parent;
                }
                return result;
            }
        }

        public SellenorRFLSchemaElement SortElement { get; set; }

        public SellenorRFLSchemaElement PrioElement
        {
            get
            {
                // The tag value is an element name resolved through SE, so an unknown name gives
                // null rather than an error.
                return this.Tags.HasTag("priobased") ? SE(Tags["priobased"]) : null;
            }
        }

        public bool IsDeprecated
        {
            // Unlike UseBaseTableName, this check climbs the whole chain, framework classes
            // included.
            get { return Tags.HasTag("deprecated") ? true : (Parent == null ? false : Parent.IsDeprecated); }
        }

        /// <summary>
        /// Null after EmptyCreation until Initialize assigns it. CreateInstance tolerates null;
        /// Type does not.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        private GeminiFactory Factory { get; set; }

        public SellenorRFLTagCollection Tags { get; private set; }

        /// <summary>
        /// Needs a factory, and builds a new instance on every call.
        /// </summary>
        public Type Type => Factory().GetType();

        public bool Complete { get; set; }

        public List<long> DbgIDs { get; set; }

        /// <summary>
        /// True only for schemas built through CreateMN, which makes a SellenorRFLSchemaMN.
        /// </summary>
        public virtual bool IsMNTable => false;

        /// <summary>
        /// For example, namespace "Shop", class "Order" and id 42 give "Shop-Order-42". If either
        /// name is empty or the id is 0, the GeminiId is not valid and its string is built from
        /// unset fields.
        /// </summary>
        public string CreateGeminiId(long objectId)
        {
            return new GeminiId(NamespaceName, ClassName, objectId).AsString();
        }

        /// <summary>
        /// Parsed or built identifier of one object. Valid is true only when both names are
        /// non-empty and the id is non-zero.
        /// </summary>
        public class GeminiId
        {
            internal GeminiId(string namespaceName, string className, long id) : this()
            {
                // Leaves the object in the invalid state set by the chained private constructor.
                if (String.IsNullOrEmpty(namespaceName) || String.IsNullOrEmpty(className) || id == 0L)
                    return;

                this.NamespaceName = namespaceName;
                this.ClassName = className;
                this.Id = id;
                this.Valid = true;
            }

            private GeminiId()
            {
                this.Valid = false;
            }

            public bool Valid { get; }
            public string NamespaceName { get; }
            public string ClassName { get; }
            public long Id { get; }
            private const string Separator = "-";

            public static GeminiId FromString(string geminiid)
            {
                // Splits into at most three tokens, so every separator after the second stays in
                // the id token. "Shop-Order--5" gives "Shop", "Order" and "-5", which parses to a
                // valid id of -5. "Shop-Order-4-2" leaves "4-2", which fails to parse.
                var tokens = geminiid.Split(new[] { Separator }, 3, StringSplitOptions.None);
                if (tokens.Length < 3)
                    return new GeminiId();

                var namespaceName = tokens[0];
                var className = tokens[1];
                // A non-numeric id token yields an invalid GeminiId instead of throwing.
                if (!long.TryParse(tokens[2], out long objectid))
                    return new GeminiId();

                // The constructor checks again, so "Shop-Order-0" or an empty namespace token
                // still ends up invalid.
                return new GeminiId(namespaceName, className, objectid);
            }

            internal string AsString()
            {
                return $"{NamespaceName}{Separator}{ClassName}{Separator}{Id}";
            }
        }

        /// <summary>
        /// The lookup is case-insensitive and accepts a plain name or "ClassKey:Name". For elements
        /// ending in _refid it also accepts the name without that suffix. Returns null when nothing
        /// matches.
        /// </summary>
        public SellenorRFLSchemaElement SE(string seName)
        {
            return SchemaElementsByName.ContainsKey(seName) ? SchemaElementsByName[seName] : null;
        }

        /// <summary>
        /// Indexes SchemaElements in insertion order. Inherited elements come first only when
        /// Parent was set before this schema's own elements were added.
        /// </summary>
        public SellenorRFLSchemaElement SE(int index)
        {
            return SchemaElements[index];
        }

        /// <summary>
        /// Lists the nearest parent first. With framework F &lt;- A &lt;- B, B.GetAncestors(true)
        /// gives [B, A]; adding includeFramework gives [B, A, F] and keeps climbing past every
        /// framework class.
        /// </summary>
        public List<SellenorRFLSchema> GetAncestors(bool includeSelf = false, bool includeFramework = false)
        {
            var result = new List<SellenorRFLSchema>();
            SellenorRFLSchema schema = this;
            if (includeSelf)
            {
                result.Add(schema);
            }

            while (schema?.Parent != null && (includeFramework || !schema.Parent.IsFrameworkClass))
            {
                schema = schema.Parent;
                result.Add(schema);
            }

            return result;
        }

        public SellenorReflection CreateInstance()
        {
            // Returns null when no factory was assigned.
            return Factory?.Invoke();
        }

        /// <summary>
        /// A caption tag that already exists wins over the class name. Otherwise the class name is
        /// stored as the tag, so later calls read it from there.
        /// </summary>
        public string GetCaption()
        {
            if (Tags.TryGetTagValue("ARCH::SCHEMANAME", out string result))
                return result;

            string name = ClassName;
            SetCaption(name);
            return name;
        }

        private void SetCaption(string name)
        {
            Tags.SetTag("ARCH::SCHEMANAME", name);
        }

        /// <summary>
        /// True when the given schema is this one or any ancestor, framework classes included.
        /// </summary>
        public bool IsRFLType(SellenorRFLSchema schema)
        {
            for (SellenorRFLSchema tmpSchema = this; tmpSchema != null; tmpSchema = tmpSchema._parent)
            {
                if (tmpSchema == schema)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// For example, class key "ORD" and element "Total" give "ORD:Total".
        /// </summary>
        public static string BuildSchemaElementName(string classkey, string elementname)
        {
            return $"{classkey}:{elementname}";
        }

        /// <summary>
        /// Splits at the first colon only: "A:B:C" gives classkey "A" and elementname "B:C". A name
        /// with no colon gives an empty classkey.
        /// </summary>
        public static void SplitSchemaElementName(string name, out string classkey, out string elementname)
        {
            int index = name.IndexOf(":", StringComparison.Ordinal);
            if (index < 0)
            {
                classkey = String.Empty;
                elementname = name;
                return;
            }
            classkey = name.Substring(0, index);
            elementname = name.Substring(index + 1);
        }

        /// <summary>
        /// Hands the instance and stream to each element in SchemaElements order.
        /// </summary>
        public void StreamObject(Object instance, grpostream outputStream)
        {
            foreach (SellenorRFLSchemaElement element in SchemaElements)
            {
                element.StreamElement(instance, outputStream);
            }
        }

        #region Creation functionality

        /// <summary>
        /// Elements with the aggregate flag are returned but not registered; see InsertSE.
        /// </summary>
        public SellenorRFLSchemaElement AddSchemaElement(Type myType, string myName, long myFlags = 0L)
        {
            return InsertSE(myType, myName, null, myFlags);
        }

        public SellenorRFLSchemaElement AddRelationSchemaElement(Type myType, string myName, SellenorRFLSchema relatedSchema, string oppositeRel = "")
        {
            return InsertSE(myType, myName, relatedSchema, 0L, oppositeRel);
        }

        /// <summary>
        /// Built with no CLR type, which is what makes it a pure relation, and with Flags 3. A
        /// non-empty mnRel makes it an n:m relation. The element goes into both
        /// PureRelationElements and the name index.
        /// </summary>
        public SellenorRFLSchemaElement AddPureRelationElement(string myName, SellenorRFLSchema relatedSchema, string oppositeRel, string mnRel = "")
        {
            var se = new SellenorRFLSchemaElement(myName, this, relatedSchema, oppositeRel, mnRel);
            PureRelationElements.Add(se);
            InsertSE(se, this);
            return se;
        }

        /// <summary>
        /// Resets every member so that a subclass constructor finds empty collections before
        /// Initialize fills in the identity.
        /// </summary>
        private void EmptyCreation()
        {
            ClassName = string.Empty;
            NamespaceName = string.Empty;
            ClassKey = null;
            Factory = null;
            NameSpace = null;
            IsFrameworkClass = false;
            // Goes through the Parent setter, which returns early on null.
            Parent = null;
            SortElement = null;
            _tableName = null;
            Complete = false;
            SchemaElements = new List<SellenorRFLSchemaElement>();
            PureRelationElements = new List<SellenorRFLSchemaElement>();
#pragma warning disable CA1307
            // Keys differing only in case collide, so "Name" and "name" cannot both be registered.
            SchemaElementsByName = new Dictionary<string, SellenorRFLSchemaElement>(StringComparer.OrdinalIgnoreCase);
#pragma warning restore CA1307
            Tags = new SellenorRFLTagCollection();
        }

        public static SellenorRFLSchema Create(GeminiFactory pFactory, string myClassKey, string myTableName, string myNameSpace, string myName, string myNamespaceName)
        {
            var result = new SellenorRFLSchema();
            result.Initialize(pFactory, myClassKey, myTableName, myNameSpace, myName, myNamespaceName);
            return result;
        }

        /// <summary>
        /// Returned through the base type; IsMNTable tells the two kinds apart.
        /// </summary>
        public static SellenorRFLSchema CreateMN(GeminiFactory pFactory, string myClassKey, string myTableName, string myNameSpace, string myName, string myNamespaceName)
        {
            var result = new SellenorRFLSchemaMN();
            result.Initialize(pFactory, myClassKey, myTableName, myNameSpace, myName, myNamespaceName);
            return result;
        }

        /// <summary>
        /// Runs EmptyCreation so the lists, index and tags exist before Initialize or any Add call.
        /// </summary>
        protected SellenorRFLSchema()
        {
            EmptyCreation();
        }
        /// <summary>
        /// ClassKey, _tableName and NameSpace take strings here, so SellenorKey must be assignable from
        /// string.
        /// </summary>
        private void Initialize(GeminiFactory pFactory, string myClassKey, string myTableName, string myNameSpace, string myName, string myNamespaceName)
        {
            ClassName = myName;
            NamespaceName = myNamespaceName;
            ClassKey = myClassKey;
            _tableName = myTableName;
            NameSpace = myNameSpace;
            Factory = pFactory;
        }

        #endregion // Creation functionality

        #region Inserting items

        /// <summary>
        /// New elements start with IDX 0 and are owned by this schema.
        /// </summary>
        private SellenorRFLSchemaElement InsertSE(Type myType, string myName, SellenorRFLSchema relatedSchema, long myFlags, string oppositeRel = "")
        {
            var item = new SellenorRFLSchemaElement(myType, myName, 0, this, relatedSchema, myFlags, oppositeRel);
            // Aggregate elements skip registration, so they appear neither in SchemaElements nor
            // in SE lookups.
            if (item.IsAggregateProp())
                return item;

            InsertSE(item, this);
            return item;
        }
        /// <summary>
        /// Inserts the given LineItem into the SchemaElements List and the SchemaElementsByName Dictionary.
        /// Otherwise, the LineItem is the copy of another LineItem of which we need the Owner (The Class the SchemaElement is a Part from).
        /// </summary>
        private void InsertSE(SellenorRFLSchemaElement schemaElement, SellenorRFLSchema schema)
        {
            // Each element gets two keys, or four when its name ends in _refid. With key "ORD" and
            // name "Customer_refid" the keys are "ORD:Customer_refid", "Customer_refid",
            // "ORD:Customer" and "Customer". Dictionary.Add throws on an existing key, so such an
            // element cannot coexist with a separate element named "Customer". The 6 removed is
            // the length of "_refid".
            SchemaElements.Add(schemaElement);
            string qualName = BuildSchemaElementName(schema.ClassKey.Value, schemaElement.Name);
            SchemaElementsByName.Add(qualName, schemaElement);
            SchemaElementsByName.Add(schemaElement.Name, schemaElement);
            if (schemaElement.Name.EndsWith("_refid", StringComparison.OrdinalIgnoreCase))
            {
                SchemaElementsByName.Add(qualName.Substring(0, qualName.Length - 6), schemaElement);
                SchemaElementsByName.Add(schemaElement.Name.Substring(0, schemaElement.Name.Length - 6), schemaElement);
            }
        }

        private void InsertSE(IList<SellenorRFLSchemaElement> schemaElements)
        {
            foreach (SellenorRFLSchemaElement schemaElement in schemaElements)
            {
                // Uses each element's OwningSchema for the qualified key, so inherited elements
                // keep their declaring class's key. The list also includes whatever the parent
                // inherited itself.
                InsertSE(schemaElement, schemaElement.OwningSchema);
            }
        }

        private void InsertPureSE(IList<SellenorRFLSchemaElement> schemaElements)
        {
            foreach (SellenorRFLSchemaElement schemaElement in schemaElements)
            {
                // Only extends the list, because the name index already received these elements
                // through SchemaElements.
                PureRelationElements.Add(schemaElement);
            }
        }

        #endregion // Inserting items
    }

    [DebuggerDisplay("{IsDeprecated?\"[DEPRECATED]\":\"\",nq}{Crypted?\"[ENCR]\":\"\",nq}{Name,nq} ({OwningSchema.ClassName,nq}): {IsPureRelation()?\"-->\":\"\",nq}{GetTypeName(30),nq}{DBSize!=System.Int32.MaxValue?\",\"+DBSize+\"max\":\"\",nq}{IsRelation()&&!IsPureRelation()?\"-->\"+RelatedSchema.ClassName:\"\",nq}{DBSizeEnforce?\"!\":\"\",nq}")]
    public partial class SellenorRFLSchemaElement
    {
        /// <summary>
        /// Suffix marking an id-valued element whose object form lives in the property named
        /// without it. The literal 6 used throughout this class is its length.
        /// </summary>
        private const string PostfixReference = "_refid";
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Type _type;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _oppositeRelationName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _mnTargetRelationName;

        public SellenorRFLSchemaElement(Type myType, string myName, int intIdx, SellenorRFLSchema owningSchema, SellenorRFLSchema relatedSchema, long myFlags, string oppositeRel = "")
        {
            this._type = myType;
            this.Name = myName;
            this.IDX = intIdx;
            this.OwningSchema = owningSchema;
            this.RelatedSchema = relatedSchema;
            this.Flags = myFlags;
            this._oppositeRelationName = oppositeRel;
            this._mnTargetRelationName = string.Empty;
            this.Tags = new SellenorRFLTagCollection();
        }

        /// <summary>
        /// Flags 3 sets both low bits, so IsPersistantProp returns false for every pure relation.
        /// </summary>
        public SellenorRFLSchemaElement(string myName, SellenorRFLSchema owningSchema, SellenorRFLSchema relatedSchema, string oppositeRelationName, string mnTargetRelationName)
        {
            this._type = null;
            this.Name = myName;
            this.IDX = 0;
            this.OwningSchema = owningSchema;
            this.RelatedSchema = relatedSchema;
            this._oppositeRelationName = oppositeRelationName;
            this._mnTargetRelationName = mnTargetRelationName;
            this.Flags = 3L;
            this.Tags = new SellenorRFLTagCollection();
        }

        /// <summary>
        /// Takes the smallest negative IDX already in the schema, or -1 if there is none. With
        /// existing IDX values -1 and -3, the new element gets -3. The element is a string
        /// attribute with flag 1 and is not added to the schema.
        /// </summary>
        public static SellenorRFLSchemaElement CreateRuntimeElement(SellenorRFLSchema schema, string name)
        {
            int idx = -1;
            var runtimeSe = schema.SchemaElements.Where(se => se.IDX < 0).OrderBy(se => se.IDX).FirstOrDefault();
            if (runtimeSe != null)
            {
                idx = runtimeSe.IDX;
            }
            return new SellenorRFLSchemaElement(typeof(string), name, idx, schema, null, 1L, "");
        }

        /// <summary>
        /// Returns the name of the column.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// returns the column name this element maps to
        /// </summary>
        public string ColumnName => this.Name.EndsWith(PostfixReference, StringComparison.OrdinalIgnoreCase) ? Name.Substring(0, this.Name.Length - 6) : Name;

        /// <summary>
        /// Returns the schema that contains this element
        /// </summary>
        public SellenorRFLSchema OwningSchema { get; private set; }

        /// <summary>
        /// In case the element is of type relation, returns the schema pointed at by the relation
        /// </summary>
        public SellenorRFLSchema RelatedSchema { get; private set; }

        /// <summary>
        /// In case the element is a back-pointing relation, returns the schema element pointed to
        /// </summary>
        public SellenorRFLSchemaElement OppositeRelation
        {
            get
            {
                // Without a related schema there is nothing to look the opposite side up in.
                if (this.RelatedSchema == null) // just to be save
                    return null;

                // A name given at construction takes precedence over the tag. The lookup runs in
                // RelatedSchema, so it is case-insensitive and may use a qualified name.
                string opposite = this._oppositeRelationName;
                if (String.IsNullOrEmpty(opposite))
                    this.Tags.TryGetValue("oppositereferencename", out opposite);

                if (String.IsNullOrEmpty(opposite))
                    return null;

                return this.RelatedSchema.SE(opposite);
            }
        }

        /// <summary>
        /// in case the element is an n:m relation table, returns the schema element that points from the n:m table to the target table
        /// </summary>
        public SellenorRFLSchemaElement MNTargetRelation
        {
            get
            {
                // Looks the target-side element up on the n:m link schema, which is this element's
                // RelatedSchema.
                if (this.RelatedSchema == null) // just to be save
                    return null;
                if (string.IsNullOrEmpty(this._mnTargetRelationName))
                    return null;
                return this.RelatedSchema.SE(this._mnTargetRelationName);
            }
        }

        /// <summary>
        /// Bit mask tested by Is (all bits) and IsOf (any bit).
        /// </summary>
        public long Flags { get; }
        /// <summary>
        /// Uses the declared type if there is one. Otherwise it takes the n:m target's type, then
        /// the related schema's type, each found by calling that schema's factory.
        /// </summary>
        public Type Type => _type ?? (MNTargetRelation?.RelatedSchema.Type ?? RelatedSchema.Type);

        public string GetTypeName(int maxcount)
        {
            // Long names are cut: with maxcount 30, a 35-character name becomes its first 30
            // characters plus "[...]".
            string name = (Type == null) ? (IsMNRelationSE) ? MNTargetRelation.RelatedSchema.ClassName : RelatedSchema.ClassName : Type.Name;
            return (name.Length > maxcount) ? name.Substring(0, maxcount) + "[...]" : name;
        }

        public int IDX { get; }

        public bool Crypted
        {
            get
            {
                // Only "true", in any case, counts; other values and a missing tag give false.
                if (Tags.TryGetValue("DBEncrypt", out string tagValue))
                    return string.Equals(tagValue, "true", StringComparison.InvariantCultureIgnoreCase);
                return false;
            }
        }

        public int DBSize
        {
            get
            {
                // A missing or non-numeric tag gives Int32.MaxValue, which the debugger display
                // treats as no size.
                if (Tags.TryGetValue("DBSize", out string tagValue))
                {
                    if (Int32.TryParse(tagValue, out int resultint))
                        return resultint;
                    else
                        return Int32.MaxValue;
                }
                return Int32.MaxValue;
            }
        }

        public bool DBSizeEnforce
        {
            get
            {
                if (Tags.TryGetValue("DBSizeEnforce", out string tagValue))
                    return string.Equals(tagValue, "true", StringComparison.InvariantCultureIgnoreCase);
                return false;
            }
        }

        public System.DateTimeKind EnforcedTimeZone
        {
            get
            {
                // Only "local" and "utc", in any case, select a kind; empty or other values give
                // Unspecified.
                if (Tags.TryGetTagValue("timezone", out string tag))
                {
                    if (String.IsNullOrEmpty(tag))
                        return DateTimeKind.Unspecified;
                    if (tag.Equals("local", StringComparison.InvariantCultureIgnoreCase))
                        return DateTimeKind.Local;
                    else if (tag.Equals("utc", StringComparison.InvariantCultureIgnoreCase))
                        return DateTimeKind.Utc;
                    else
                        return DateTimeKind.Unspecified;
                }
                return DateTimeKind.Unspecified;
            }
        }

        public bool IsDeprecated
        {
            get
            {
                // Checks only this element's tags, unlike the schema's IsDeprecated, which climbs
                // the parent chain.
                return Tags.HasTag("deprecated") ? true : false;
            }
        }

        public bool IsGenerated
        {
            get
            {
                return Tags.HasTag("gemini::generated") ? true : false;
            }
        }

        public bool IsEnumeration
        {
            get
            {
                return Tags.HasTag("gemini::enumtypename") ? true : false;
            }
        }

        public string EnumerationType
        {
            get
            {
                // Empty string when the enumeration tag is absent, so callers never get null here.
                if (!IsEnumeration)
                    return string.Empty;
                return Tags["gemini::enumtypename"];
            }
        }

        public SellenorRFLTagCollection Tags { get; }

        /// <summary>
        /// Copies data of a lineitem from a given to another given instance. This method is used in the SellenorDBObjects's CreateCopy
        /// to be independent of the classlibrary.
        /// </summary>
        public void CopyData(SellenorReflection instanceDest, SellenorReflection instanceSrc)
        {
            // Elements with the virtual flag are not copied.
            if (Is(NUM.PRP_VIRTUAL))
                return;
            Type srcType = instanceSrc.GetType();
            Type destType = instanceDest.GetType();

            if (srcType == null || destType == null)
                throw new GeminiException(string.Format("FATAL: Framework type mismatch: Reflection type is null (srcIsNull='{0}', destIsNull='{1}')", srcType == null, destType == null));

            PropertyInfo srcPi = srcType.GetProperty(Name);
            PropertyInfo destPi = destType.GetProperty(Name);

            // Both instances must expose the property before anything is read, so a mismatch
            // leaves the destination untouched. The error includes each instance's ID property
            // value, or "-" if it has none.
            if (srcPi == null || destPi == null)
            {
                var srcId = srcType.GetProperty(SellenorDBEntity.MemberSchema.ID.Name)?.GetValue(instanceSrc);
                var destId = destType.GetProperty(SellenorDBEntity.MemberSchema.ID.Name)?.GetValue(instanceDest);
                throw new GeminiException(string.Format("FATAL: Framework type mismatch: Property with name '{0}' is null  (srcIsNull='{1}.{2} ({3})', destIsNull='{4}.{5} ({6})')", this.Name, srcType.Name, srcPi == null, srcId ?? "-", destType.Name, destPi == null, destId ?? "-"));
            }

            //> get data and copy
            object data = GetData(instanceSrc);
            // Reads the raw property and writes it back through SetData, so SetData's conversions
            // and checks also apply to copies.
            SetData(instanceDest, data);
        }

        /// <summary>
        /// Sets data of a LineItem in a given instance. This method is used in the SellenorDBObjects's AssignFromXML
        /// to be independent of the classlibrary.
        /// </summary>
        /// <param name="instance">Reflection instance that receives the data</param>
        /// <param name="data">This data will be assigned</param>
        public void SetData(SellenorReflection instance, object data)
        {
            // May be shortened below when a _refid element receives an object instead of an id. A
            // null value skips all checks and is assigned as is.
            string propName = this.Name;
            if (data != null)
            {
                // Starts as the declared type. Each branch below either converts the value to fit
                // it or widens it to the value's own type, so that the final instance check
                // passes.
                Type dataType = _type;
                // Pure relations accept a single entity, a SellenorDBEntityCollection or a typed entity
                // enumerable, each checked against the target schema. Anything else throws.
                if (IsPureRelationSE)
                {
                    // For n:m relations, the value is checked against the target schema, not the
                    // link table.
                    var relatedSchema = IsMNRelationSE ? MNTargetRelation.RelatedSchema : RelatedSchema;

                    Type paramType = data.GetType();
                    if (typeof(SellenorDBEntity).IsAssignableFrom(paramType) && Entities.IsOfSchema((SellenorDBEntity)data, relatedSchema, true))
                    {
                        dataType = data.GetType();
                    }
                    else if (typeof(SellenorDBEntityCollection).IsAssignableFrom(paramType) && Entities.AreAllOfSchema((SellenorDBEntityCollection)data, relatedSchema, true))
                    {
                        // Untyped collections are wrapped in a SellenorDBCollection of the target class
                        // so that the value fits the typed property.
                        data = Activator.CreateInstance(typeof(SellenorDBCollection<>).MakeGenericType(relatedSchema.Type), (SellenorDBEntityCollection)data);
                        dataType = data.GetType();
                    }
                    else if (paramType.IsGenericType && typeof(SellenorDBEntity).IsAssignableFrom(paramType.GetGenericArguments()[0]) && Entities.AreAllOfSchema((IEnumerable<SellenorDBEntity>)data, relatedSchema, true))
                    {
                        dataType = data.GetType();
                    }
                    else
                    {
                        throw new GeminiException("FATAL: Pure relation " + OwningSchema.ClassName + "." + ColumnName + " can only be set using an object of type " + RelatedSchema.NamespaceName + "." + RelatedSchema.ClassName + " or derived.");
                    }
                }
                else if (this.Name.EndsWith(PostfixReference, StringComparison.OrdinalIgnoreCase))
                {
                    // A value of the declared type goes to the property named without the suffix,
                    // for example "Customer" instead of "Customer_refid". A short, int or long id
                    // keeps the suffixed name and is accepted as its own type.
                    if (_type.IsInstanceOfType(data))
                    {
                        propName = propName.Substring(0, propName.Length - 6);
                    }
                    else if (data is long || data is short || data is int)
                    {
                        dataType = data.GetType();
                    }
                }
                else if (_type == typeof(long))
                {
                    // Narrower integers and enums pass the final check as their own type instead
                    // of being rejected.
                    if (data is short || data is int || data.GetType().IsEnum)
                    {
                        dataType = data.GetType();
                    }
                }
                else if (_type == typeof(SellenorWStringArray) && data is string)
                {
                    // Splits on SplitChar, which defaults to ";".
                    data = new SellenorWStringArray((string)data, SplitChar);
                }
                else if (_type == typeof(MelvoRa.Cymerel.Timer.SellenorTimer) && data is string)
                {
                    data = new MelvoRa.Cymerel.Timer.SellenorTimer((string)data);
                }
                else if (_type == typeof(SellenorDuration) && data is string)
                {
                    data = SellenorDuration.Parse((string)data);
                }
                else if (_type == typeof(SellenorDateTime) && data is DateTime)
                {
                    bool localTime = false;
                    // The value is marked local only when the timezone tag says "local"; "utc",
                    // other values and no tag all give false.
                    if (this.EnforcedTimeZone != DateTimeKind.Unspecified)
                        localTime = DateTimeKind.Local == EnforcedTimeZone;
                    data = new SellenorDateTime((DateTime)data, localTime);
                }
                else if (_type == typeof(byte[]) && (data is string))
                {
                    // Byte-array elements accept a hex string.
                    data = MelvoRa.Cymerel.Util.Services.FromHexString((string)data);
                }
                else if (_type == typeof(bool) && data is int)
                {
                    var intValue = (int)data;
                    // Any non-zero int becomes true; for example 2 gives true and 0 gives false.
                    data = intValue != 0;
                }
                // For pure relations every branch above either set dataType or threw, so dataType
                // is never null here.
                if (!dataType.IsInstanceOfType(data))
                {
                    throw new GeminiException("FATAL: Gemini Framework type mismatch in " + this.OwningSchema.ClassName + "." + propName + ". Need " + this._type.FullName + ", have " + data.GetType().FullName);
                }
            }
            // Looks the property up on the runtime type, using the possibly shortened name.
            PropertyInfo pi = instance.GetType().GetProperty(propName);
            if (pi == null)
            {
                throw new GeminiException("FATAL: Property " + propName + " was not found in schema " + OwningSchema.ClassName);
            }

            pi.SetValue(instance, data, null);
        }

        private object GetDataInternal(SellenorReflection instance, bool tryObject)
        {
            Type pitype = instance.GetType();
            string propName = this.Name;
            // With tryObject set, a _refid element reads the object property without the suffix
            // instead of the stored id.
            if (tryObject && this.Name.EndsWith(PostfixReference, StringComparison.InvariantCultureIgnoreCase))
            {
                propName = propName.Substring(0, propName.Length - 6);
            }
            PropertyInfo pi = pitype.GetProperty(propName);

            if (pi == null)
            {
                throw new GeminiException("FATAL: Property '" + propName + "' not found in instance of type '" + instance.Schema.ClassName + "'.");
            }
            return pi.GetValue(instance, null);
        }

        public object GetData(SellenorReflection instance)
        {
            return this.GetDataInternal(instance, false);
        }

        /// <summary>
        /// Requires a relation whose object property holds a generic entity collection, and returns
        /// that collection's EntityCollection property. A null value or a non-collection value
        /// throws.
        /// </summary>
        public void GetData(SellenorReflection instance, out SellenorDBEntityCollection col)
        {
            if (!this.IsRelationSE)
            {
                throw new GeminiException("FATAL: Property '" + this.Name + "' is not a relation.");
            }
            object data = GetDataInternal(instance, true);
            if (data == null)
            {
                throw new GeminiException("FATAL: Relation '" + this.Name + "' does not point to multiple objects.");
            }
            Type pitype = data.GetType();
            if (!pitype.IsGenericType || !typeof(SellenorDBEntity).IsAssignableFrom(pitype.GetGenericArguments()[0]))
            {
                throw new GeminiException("FATAL: Relation '" + this.Name + "' is not a generic SellenorDBCollection.");
            }
            PropertyInfo pi = pitype.GetProperty("EntityCollection");
            col = (SellenorDBEntityCollection)pi.GetValue(data, null);
        }

        public void GetData<T>(SellenorReflection instance, out T data)
        {
            // Reads the object form when T can hold the declared type, or when T is generic with a
            // first argument that can. For "Customer_refid" declared as Customer, T Customer reads
            // "Customer" and T long reads "Customer_refid".
            bool tryObject = typeof(T).IsAssignableFrom(_type) || (typeof(T).IsGenericType && typeof(T).GetGenericArguments()[0].IsAssignableFrom(_type));
            object result = this.GetDataInternal(instance, tryObject);
            if (typeof(T).IsEnum)
            {
                // The stored value must be a boxed long; it is narrowed to int before the final
                // cast to the enum.
                result = (int)(long)result;
            }
            else if (typeof(T) == typeof(long))
            {
                if (result == null)
                {
                    // A missing value reads as 0 and a related entity as its ObjectID, so callers
                    // asking for long always get an id.
                    result = 0L;
                }
                else if (result is SellenorDBEntity entity)
                {
                    result = entity.ObjectID;
                }
            }
            data = (T)result;
        }

        /// <summary>
        /// Compare one given value to the value of the specified element.
        /// </summary>
        /// <returns>-1 if the DB value is lower than the given one, 0 if they are equal, 1 if the DB value is higher than the given value</returns> 
        public int Compare(SellenorReflection I1, object I2)
        {
            // Defaults to a case-sensitive comparison.
            return Compare(I1, I2, true);
        }

        /// <summary>
        /// Compare one given value to the value of the specified element.
        /// </summary>
        /// <returns>-1 if the DB value is lower than the given one, 0 if they are equal, 1 if the DB value is higher than the given value</returns> 
        public int Compare(SellenorReflection I1, object I2, bool caseSensitive)
        {
            //Return value
            long result = 0;

            // A second instance is reduced to its value for this same element, so two objects can
            // be compared field to field.
            if (I2 is SellenorReflection)
                I2 = this.GetData((SellenorReflection)I2);

            // Untyped and long elements are compared as ids via GetData<long>. A short, int or
            // enum on the right is widened; anything else must be a boxed long. Stored 5 against
            // int 7 gives -1.
            if (_type == null || _type == typeof(long))
            {
                long nodeIndex1, nodeIndex2;
                this.GetData((SellenorReflection)I1, out nodeIndex1);

                if (I2 is short)
                    nodeIndex2 = (short)I2;
                else if (I2 is int || I2.GetType().IsEnum)
                    nodeIndex2 = (int)I2;
                else
                    nodeIndex2 = (long)I2;

                result = nodeIndex1.CompareTo(nodeIndex2);
            }
            else if (_type == typeof(string))
            {
                string string1;
                this.GetData((SellenorReflection)I1, out string1);
                string string2 = (string)I2;

                // The ignoreCase argument is the inverse of caseSensitive.
                result = String.Compare(string1, string2, !caseSensitive);
            }
            else if (_type == typeof(bool))
            {
                bool b1;
                this.GetData((SellenorReflection)I1, out b1);
                bool b2 = (bool)I2;

                result = b1.CompareTo(b2);
            }
            else if (_type == typeof(double))
            {
                double d1;
                this.GetData((SellenorReflection)I1, out d1);
                double d2 = (double)I2;

                result = d1.CompareTo(d2);
            }
            else if (_type == typeof(SellenorDateTime))
            {
                SellenorDateTime gd1;

                this.GetData((SellenorReflection)I1, out gd1);
                SellenorDateTime gd2 = (SellenorDateTime)I2;

                // Uses SellenorDateTime's comparison operators; values that are neither lower nor
                // higher give 0.
                if (gd1 < gd2)
                    result = -1;
                else if (gd1 > gd2)
                    result = +1;
            }
            else if (_type == typeof(SellenorKey))
            {
                SellenorKey typeKey;
                this.GetData((SellenorReflection)I1, out typeKey);

                if (I2 is string)
                {
                    // Compared case-sensitively whatever caseSensitive says. Only a string or a
                    // SellenorKey is accepted on the right.
                    result = string.Compare(typeKey.Value, (string)I2);
                }
                else if (I2 is SellenorKey)
                {
                    result = string.Compare(typeKey.Value, ((SellenorKey)I2).Value);
                }
                else
                {
                    throw new GeminiException(string.Format("[{0}:{1}] FATAL: Cannot compare type {2} to {3}.", OwningSchema.ClassName, this.Name, this._type, I2.GetType()));
                }
            }
            else if (typeof(SellenorDBEntity).IsAssignableFrom(_type))
            {
                long nodeIndex1, nodeIndex2;
                this.GetData((SellenorReflection)I1, out nodeIndex1);

                if (I2 == null)
                    nodeIndex2 = 0;
                else if (I2 is short)
                    nodeIndex2 = (short)I2;
                else if (I2 is int || I2.GetType().IsEnum)
                    nodeIndex2 = (int)I2;
                else
                    nodeIndex2 = (long)I2;

                result = nodeIndex1.CompareTo(nodeIndex2);
            }
            else
            {
                throw new GeminiException(string.Format("[{0}:{1}] FATAL: Cannot compare by type {2}.", this.OwningSchema.ClassName, this.Name, this._type));
            }

            // Folds the raw result to -1, 0 or 1 so that callers can rely on exact values.
            if (result < 0)
                return -1;
            else if (result > 0)
                return 1;

            return 0;
        }

        /// <summary>
        /// Streams the Element into a grpostream.
        /// </summary>
        /// <param name="os">Output grpostream</param>
        public void StreamElement(Object instance, grpostream os)
        {
        }

        /// <summary>
        /// Streams the Element into a grpostream as plain text
        /// </summary>
        /// <param name="os">Output grpostream</param>
        public void StreamElementPlain(Object instance, grpostream os)
        {
        }

        /// <summary>
        /// Streams the Element into a grpostream as plain text
        /// </summary>
        public void StreamElementPlain(Object instance, string res)
        {
        }

        /// <summary>
        /// Same caching as the schema's GetCaption: an existing tag wins, otherwise the element
        /// name is stored as the tag.
        /// </summary>
        private string GetCaption()
        {
            if (Tags.TryGetTagValue("ARCH::SCHEMANAME", out string result))
                return result;

            string name = Name;
            SetCaption(name);
            return name;
        }

        private void SetCaption(string name)
        {
            Tags.SetTag("ARCH::SCHEMANAME", name);
        }

        /// <summary>
        /// Returns, whether the LineItem is in DB or not.
        /// </summary>
        public bool IsPersistantProp()
        {
            // False when either of the two low flag bits is set, so runtime elements (flag 1) and
            // pure relations (flags 3) report not persistent.
            return !this.IsOf(3L);
        }

        public bool IsAggregateProp()
        {
            return this.IsOf(NUM.PRP_AGGREGATE);
        }

        /// <summary>
        /// All bits of value must be set: with Flags 1, Is(3) is false while IsOf(3) is true.
        /// </summary>
        public bool Is(long value)
        {
            return (this.Flags & value) == value;
        }

        /// <summary>
        /// Any shared bit is enough.
        /// </summary>
        public bool IsOf(long value)
        {
            return (this.Flags & value) != 0L;
        }

        public bool IsAttributeSE
        {
            get
            {
                return this.IsAttribute();
            }
        }

        /// <summary>
        /// Same test as IsRelation: any element with a RelatedSchema.
        /// </summary>
        public bool IsRelationSE
        {
            get
            {
                return !this.IsAttribute();
            }
        }

        public bool IsPureRelationSE
        {
            get
            {
                return this.IsPureRelation();
            }
        }

        public bool IsMNRelationSE
        {
            get
            {
                return this.IsMNRelation();
            }
        }

        public bool IsSingleRelation
        {
            get
            {
                // Needs the reftype tag. Without it the result is false even for relations; any
                // value other than "multi" gives true.
                return this.Tags.TryGetTagValue("gemini::reftype", out string tagValue)
                    && false == string.Equals(tagValue, "multi", StringComparison.InvariantCultureIgnoreCase);
            }
        }

        public string MNTableName
        {
            get
            {
                // Only n:m relations have a link table; it is named after the related link
                // schema's class.
                if (!IsMNRelation())
                    return null;
                return RelatedSchema.ClassName;
            }
        }

        public string SplitChar
        {
            get
            {
                // Falls back to ";" when no splitchar tag is set.
                if (false == this.Tags.TryGetTagValue("splitchar", out string tagValue))
                    return ";";
                return tagValue;
            }
        }

        public bool IsAttribute()
        {
            // The split between attribute and relation rests only on RelatedSchema, not on Flags
            // or type.
            return this.RelatedSchema == null;
        }

        public bool IsRelation()
        {
            return !this.IsAttribute();
        }

        public bool IsPureRelation()
        {
            // A relation with no CLR type of its own; its type comes from the related schema.
            return this.IsRelation() && this._type == null;
        }

        public bool IsMNRelation()
        {
            // A pure relation that also names a target element on its link schema.
            return IsPureRelation() && false == string.IsNullOrEmpty(_mnTargetRelationName);
        }

        public List<long> DbgIDs { get; set; }
    }

    /// <summary>
    /// Schema of an n:m link table; it differs from its base only in IsMNTable.
    /// </summary>
    [DebuggerDisplay("MN Schema: {ClassName,nq} ({ClassKey.Value}): {SchemaElements.Count} elements")]
    public class SellenorRFLSchemaMN : SellenorRFLSchema
    {
        /// <summary>
        /// Internal, so outside code obtains instances through CreateMN.
        /// </summary>
        internal SellenorRFLSchemaMN() : base()
        {

        }

        public override bool IsMNTable => true;
    }

}
