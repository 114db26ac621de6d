using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Gemini;
using MelvoRa.Cymerel.Util;

namespace MelvoRa.Msx.ConfigUpdate.ImportServices
{
    /// <summary>
    /// Class for performing an Workflow import by shadowing schemas and save all entities to disk.
    /// </summary>
    class Import
    {
        // Data type for storing schematic links
        internal class SchemaLinkBase
        {
            public SellenorRFLSchema SchemaLeft { get; private set; }
            public string SchemaLeftName { get; private set; }
            public SellenorRFLSchema SchemaRight { get; private set; }
            public string SchemaRightName { get; private set; }

            public SchemaLinkBase(SellenorRFLSchema schemaLeft, SellenorRFLSchema schemaRight)
            {
                this.SchemaLeft = schemaLeft;
                // Class names are captured once, at construction, for use in debug output.
                this.SchemaLeftName = schemaLeft.ClassName;
                this.SchemaRight = schemaRight;
                this.SchemaRightName = schemaRight.ClassName;
            }
        }
        // Data type for storing schematic links
        internal class SchemaLink : SchemaLinkBase
        {

            public SellenorRFLSchemaElement SchemaElementLeft { get; private set; }
            public string SchemaElementLeftName { get; private set; }
            public int SchemaElementLeftIndex { get; private set; }
            public SellenorRFLSchemaElement SchemaElementRight { get; private set; }
            public string SchemaElementRightName { get; private set; }
            public int SchemaElementRightIndex { get; private set; }
            public bool AllowVisible { get; private set; }
            public bool AllowDisplay { get; private set; }

            public SchemaLink(
                SellenorRFLSchema schemaLeft,
                SellenorRFLSchema schemaRight,
                SellenorRFLSchemaElement schemaElementLeft,
                SellenorRFLSchemaElement schemaElementRight,
                bool isVisible = false,
                bool isDisplayable = true
                ) : base(schemaLeft, schemaRight)
            {
                this.SchemaElementLeft = schemaElementLeft;
                this.SchemaElementLeftName = schemaElementLeft.Name;
                this.SchemaElementLeftIndex = schemaElementLeft.IDX;
                this.SchemaElementRight = schemaElementRight;
                this.SchemaElementRightName = schemaElementRight.Name;
                this.SchemaElementRightIndex = schemaElementRight.IDX;
                this.AllowDisplay = isDisplayable;
                this.AllowVisible = isVisible;
            }

            public override string ToString()
            {
                // The output has the form "Left.Element <--> Right.Element" and is used only for
                // trace and report text.
                return string.Format(
                    string.Format(
                        "{0}.{1} <--> {2}.{3}",
                        SchemaLeftName,
                        SchemaElementLeftName,
                        SchemaRightName,
                        SchemaElementRightName
                        )
                    );
            }
        }
        // Intern list of schematic links
        private List<SchemaLink> _colSchemaLink;

        // List of all already imported entities
        private List<string> _alreadyImportedEntities;

        // Report
        private IReport _report;

        // Debug output via trace
        private bool m_DebugPrint = true;

        /// <summary>
        /// Shadow both schemas - i.e. tell them that they are linked together
        /// </summary>
        /// <param name="schemaLeft">Base schema</param>
        /// <param name="schemaRight">Linked schema</param>
        /// <param name="isVisible">True if import should be allowed to visualize</param>
        /// <param name="isDisplayable">True if the schemaLink should be displayed in the treeview/table</param>
        private void LinkSchema(
            SellenorRFLSchema schemaLeft,
            SellenorRFLSchema schemaRight,
            bool isVisible = false,
            bool isDisplayable = true
            )
        {
            // Try to find simple 1:1 reference (or 1:n)
            foreach (SellenorRFLSchemaElement element in schemaLeft.PureRelationElements)
            {
                SellenorRFLSchema rightSchemaOfOwningElement = element.RelatedSchema;
                SellenorRFLSchema leftSchemaOfOwningElement = element.OwningSchema;

                // Is the element one from the original schema (no derivation)
                if (schemaRight.Equals(rightSchemaOfOwningElement) &&
                    schemaLeft.Equals(leftSchemaOfOwningElement))
                {
                    LinkSchemaWithElements(
                        schemaLeft,
                        schemaRight,
                        SellenorDBEntity.MemberSchema.ID,
                        element.OppositeRelation,
                        isVisible,
                        isDisplayable
                    );
                }
            }

            // Try to find simple inversed 1:1 reference (or 1:n)
            foreach (SellenorRFLSchemaElement element in schemaRight.PureRelationElements)
            {
                SellenorRFLSchema rightSchemaOfOwningElement = element.RelatedSchema;
                SellenorRFLSchema leftSchemaOfOwningElement = element.OwningSchema;

                // Is the element one from the original schema (no derivation)
                if (schemaLeft.Equals(rightSchemaOfOwningElement) &&
                    schemaRight.Equals(leftSchemaOfOwningElement))
                {
                    LinkSchemaWithElements(
                        schemaLeft,
                        schemaRight,
                        element.OppositeRelation,
                        SellenorDBEntity.MemberSchema.ID,
                        isVisible,
                        isDisplayable
                    );
                }
            }

            // Map all derived schemas of schemaLeft to schemaRight
            // ...from content base classes to real existing classes
            foreach (SellenorRFLSchema subSchemaLeft in GetDerivedSchemas(schemaLeft))
            {
                // Each derived schema of the left side gets its own links to the same right
                // schema, and isDisplayable is always true for them. The recursion follows the
                // derivation tree downward from schemaLeft.
                LinkSchema(subSchemaLeft, schemaRight, isVisible, true);
            }

            // Done.
        }

        /// <summary>
        /// Special case of linking two schemas: Linked with an M:N-Link schema
        /// </summary>
        /// <param name="schemaLeft">Base schema</param>
        /// <param name="schemaRight">Linked schema</param>
        /// <param name="schemaLink">M:N-Link schema</param>
        /// <param name="isVisible"></param>
        /// <param name="isDisplayable"></param>
        private void LinkMNSchema(
            SellenorRFLSchema schemaLeft,
            SellenorRFLSchema schemaRight,
            SellenorRFLSchema schemaLink,
            bool isVisible = false,
            bool isDisplayable = true
            )
        {
            // An M:N relation is stored as two links, left to link schema and link schema to
            // right. The import first reaches the link rows and then, from each row, the right
            // entity.
            LinkSchema(schemaLeft, schemaLink, isVisible, isDisplayable);
            LinkSchema(schemaLink, schemaRight, isVisible, isDisplayable);
        }

        /// <summary>
        /// Shadow both Schemata - i.e. tell both of them that they are linked together
        /// </summary>
        /// <param name="schemaLeft">Base schema</param>
        /// <param name="schemaRight">Linked schema</param>
        /// <param name="schemaElementLeft">Linked element in base schema (content search)</param>
        /// <param name="schemaElementRight">Base element in linked schema (content search)</param>
        /// <param name="isVisible">True if import should be allowed to visualize</param>
        /// <param name="isDisplayable">True if the schemaLink should be displayed in the treeview/table</param>
        private void LinkSchemaWithElements(
            SellenorRFLSchema schemaLeft,
            SellenorRFLSchema schemaRight,
            SellenorRFLSchemaElement schemaElementLeft,
            SellenorRFLSchemaElement schemaElementRight,
            bool isVisible = false,
            bool isDisplayable = true
            )
        {
            SchemaLink link = new SchemaLink(
                schemaLeft,
                schemaRight,
                schemaElementLeft,
                schemaElementRight,
                isVisible,
                isDisplayable
                );
            // Links are appended with no duplicate check, and their order matters. GetSchemaLinks
            // returns them in this order, and GetMatchingSchemaElement prefers the first value
            // match or else falls back to the last candidate. If a pair is registered twice, its
            // children are visited twice; the second visit finds them already imported.
            _colSchemaLink.Add(link);

            // Debug
            string debug = link.ToString();
            DebugPrint(debug);
        }

        /// <summary>
        /// Get all schema links for a given entity (by schema matching, allow derivation)
        /// </summary>
        /// <param name="entity">Base entity</param>
        /// <returns>List of SchemaLinks matching</returns>
        private List<SchemaLink> GetSchemaLinks(SellenorDBEntity entity)
        {
            List<SchemaLink> links = new List<SchemaLink>();
            foreach (SchemaLink link in _colSchemaLink)
            {
                // Check if the given entity is an entity of the schemalink's left schema (base)...
                if (Entities.IsOfSchema(entity, link.SchemaLeft, true))
                {
                    DebugPrint($"^^^ {link.ToString()}");
                    // ...if so, add it to the list of results
                    links.Add(link);
                }
            }

            // ...return the results...
            return links;
        }

        /// <summary>
        /// Return a list of schemaclasses directly derived from the base schema
        /// </summary>
        /// <param name="schemaBase"></param>
        /// <returns></returns>
        private List<SellenorRFLSchema> GetDerivedSchemas(SellenorRFLSchema schemaBase)
        {
            List<SellenorRFLSchema> schemaResults = new List<SellenorRFLSchema>();
            foreach (SellenorRFLSchema schema in ReferenceConfigContext.SchemaSet.Schemata)
            {
                // Only direct children are returned, matched by the parent's caption without
                // regard to case. Deeper descendants are reached because LinkSchema calls itself
                // for each child. The list comes from ReferenceConfigContext, so that context must
                // already be set.
                if (schema.Parent.GetCaption().Equals(schemaBase.GetCaption(), StringComparison.OrdinalIgnoreCase))
                {
                    schemaResults.Add(schema);
                }
            }
            return schemaResults;
        }

        /// <summary>
        /// Get AlreadyImportedKey (separated class and ID by _ as layout) of a given entity
        /// </summary>
        /// <param name="entity">Entity to import</param>
        /// <returns></returns>
        private string GetAlreadyImportedKey(SellenorDBEntity entity)
        {
            // The key combines the class name and the ID, for example "JobSpam_42" or, for a
            // negative ID, "JobSpam_-3". The same ID under different classes gives different keys.
            // The class is the exact schema, not its base.
            return $"{entity.Schema.ClassName}_{entity.ID}";
        }

        /// <summary>
        /// Import one entity (by cloning it from the reference configuration)
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="entityLinked"></param>
        /// <param name="ignoredSchemaLinks"></param>
        /// <param name="doOverwrite"></param>
        /// <param name="recurseLevel"></param>
        /// <returns></returns>
        private bool ImportEntity(
                SellenorDBEntity entity,
                SellenorDBEntity entityLinked = null,
                List<SchemaLinkBase> ignoredSchemaLinks = null,
                bool doOverwrite = false,
                int recurseLevel = 0
                )
        {
            SellenorDBEntityCollection collectionMatches = new SellenorDBEntityCollection();
            SellenorDBEntity entityToSave = null;
            // This stays true unless an existing entity with a negative ID is reused.
            bool doRecurse = true;

            DebugPrint(">>> START ImportEntity", recurseLevel);
            DebugPrint($"### ENTITY {entity.Schema.ClassName}::{entity.ID}", recurseLevel);

            // Searching for current entities existing in the configuration
            if (Entities.IsOfSchema(entity, TC.FileSystemLocation.ClassSchema))
            {
                // FileSystemLocation is a special case
                DebugPrint("### Special Case: FileSystemLocation", recurseLevel);
                collectionMatches = GetExistingObjects(
                        entity,
                        TC.LocationBase.MemberSchema.DisplayName
                    );

                if (collectionMatches.Count > 0)
                {
                    // Recording the key as soon as a match is found has a consequence further
                    // down. The positive-ID branch and the derived-schema branch then see the
                    // entity as already imported and return false. Only the negative-ID branch
                    // goes on to use the match found here.
                    _alreadyImportedEntities.Add(GetAlreadyImportedKey(entity));
                }
            }
            else if (Entities.IsOfSchema(entity, TC.NotificationTPL.ClassSchema))
            {
                // NotificationTPL uses special element to search
                DebugPrint("### Special Case: NotificationTPL", recurseLevel);
                collectionMatches = GetExistingObjects(
                        entity,
                        TC.NotificationTPL.MemberSchema.DisplayName
                    );

                if (collectionMatches.Count > 0)
                {
                    _alreadyImportedEntities.Add(GetAlreadyImportedKey(entity));
                }
            }
            else if (Entities.IsOfSchema(entity, TC.TrailerDocument.ClassSchema))
            {
                // TrailerDocument uses special element to search
                DebugPrint("### Special Case: TrailerDocument", recurseLevel);
                collectionMatches = GetExistingObjects(
                        entity,
                        TC.TrailerDocument.MemberSchema.DisplayName
                    );

                if (collectionMatches.Count > 0)
                {
                    _alreadyImportedEntities.Add(GetAlreadyImportedKey(entity));
                }
            }
            else if (Entities.IsOfSchema(entity, TC.WordList.ClassSchema))
            {
                // Wordlist uses special element to search
                DebugPrint("### Special Case: Wordlist", recurseLevel);
                collectionMatches = GetExistingObjects(
                        entity,
                        TC.WordList.MemberSchema.DisplayName
                    );

                if (collectionMatches.Count > 0)
                {
                    _alreadyImportedEntities.Add(GetAlreadyImportedKey(entity));
                }
            }
            else if (Entities.IsOfSchema(entity, TC.FingerPrintCategory.ClassSchema))
            {
                // FingerprintCategory uses special element to search
                DebugPrint("### Special Case: FingerprintCategory", recurseLevel);
                collectionMatches = GetExistingObjects(
                        entity,
                        TC.FingerPrint.MemberSchema.DisplayName
                    );

                if (collectionMatches.Count > 0)
                {
                    _alreadyImportedEntities.Add(GetAlreadyImportedKey(entity));
                }
            }
            else
            {
                DebugPrint("### Default Case", recurseLevel);
                // Default case: Search after ID
                SellenorDBSelector selector = new SellenorDBSelector(true);
                selector.Filter.AddFilterNode(
                    SellenorDBEntity.MemberSchema.ID,
                    entity.ID,
                    SellenorDBFilter.Compare.EQ
                );
                // The search runs against the base schema, not the exact schema. So an entity of a
                // sibling or derived class with the same ID also counts as a match. That is why
                // the branch below compares the schemas before deciding how to proceed.
                collectionMatches = CurrentConfigContext.LoadEntitiesBySchema(entity.Schema.Base, selector, true);
            }

            // Import if not existing in base configuration
            if (collectionMatches.Count < 1)
            {
                DebugPrint("### Entity does *NOT* exist in current configuration", recurseLevel);
                if (!IsAlreadyImported(entity))
                {
                    DebugPrint("### Entity *NOT* already imported yet - CLONE (1)!", recurseLevel);
                    // Clone the entity from the reference configuration to the current configuration
                    entityToSave = CloneEntity(entity, entity.ID < 0);
                    // The key is added before recursion starts further down. A cycle that leads
                    // back to this entity therefore finds it already imported and returns false
                    // instead of looping.
                    _alreadyImportedEntities.Add(GetAlreadyImportedKey(entity));
                }
                else
                {
                    DebugPrint("### Entity was already imported (1) - Exiting...", recurseLevel);
                    // Exit import here
                    return false;
                }
            }
            else
            {
                DebugPrint("### Entity already exists in current configuration", recurseLevel);
                // Existing entity found
                SellenorDBEntity objEntity = collectionMatches[0];

                // Check type of entity: if the same class was found...
                if (objEntity.Schema.Equals(entity.Schema))
                {
                    DebugPrint($"### Schema matching: {entity.Schema.ClassName}", recurseLevel);
                    // Same type (not derived)
                    // Check id of entity: If id is negative, do not copy
                    if (entity.ID < 0)
                    {
                        DebugPrint("### ID negative!", recurseLevel);
                        if (!doOverwrite)
                        {
                            DebugPrint("### Do *NOT* overwrite", recurseLevel);
                            // Do nothing but usage of existing object...
                            entityToSave = objEntity;
                        }
                        else
                        {
                            DebugPrint("### Do overwrite!", recurseLevel);
                            // Do nothing but usage of existing object...
                            entityToSave = objEntity;

                            // ...and overwrite all data
                            this.CloneEntityData(entityToSave, entity);
                        }

                        // No need to recurse any further
                        DebugPrint("### Set recurse flag to false!", recurseLevel);
                        // An existing entity with a negative ID is used as it is, with or without
                        // overwrite. Its dependents are not visited. This is one of the two ways
                        // the recursion stops.
                        doRecurse = false;
                    }
                    else
                    {
                        DebugPrint("### ID positive!", recurseLevel);
                        // Nothing but usage of existing object...
                        if (!IsAlreadyImported(entity))
                        {
                            DebugPrint("### Entity *NOT* already imported yet - CLONE (2)!", recurseLevel);
                            // Clone the entity from the reference configuration to the current configuration
                            entityToSave = CloneEntity(entity, entity.ID < 0);
                            _alreadyImportedEntities.Add(GetAlreadyImportedKey(entity));
                        }
                        else
                        {
                            DebugPrint("### Entity was already imported (2)!", recurseLevel);
                            // Exit import here
                            return false;
                        }
                    }
                }
                else
                {
                    // Class of existing entity is not the same
                    DebugPrint("### Schema *NOT* matching - derivation!", recurseLevel);
                    if (!this.IsAlreadyImported(entity))
                    {
                        DebugPrint("### Entity *NOT* already imported yet - CLONE (3)!", recurseLevel);
                        // Cloning the found object (keep it's ID!!!)
                        entityToSave = CloneEntity(entity);
                        _alreadyImportedEntities.Add(GetAlreadyImportedKey(entity));
                    }
                    else
                    {
                        DebugPrint("### Entity was already imported (3) - Exiting...", recurseLevel);
                        // Exit import here
                        return false;
                    }
                }
            }

            // Save the entity...
            if (entityToSave != null)
            {
                DebugPrint("### Entity was cloned - saving...", recurseLevel);
                // ... but only when it is different from null
                CurrentConfigContext.UpdateEntity(entityToSave);

                // Check if the entity was linked (i.e. the matching id has to be set)
                if (entityLinked != null)
                {
                    DebugPrint("### Linked entities parameter was set and filled", recurseLevel);

                    // Check for each link the required type of the current imported entity and it's linked entity
                    SellenorRFLSchemaElement elementLeft = GetMatchingSchemaElement(entityLinked, entity, true);
                    SellenorRFLSchemaElement elementRight = GetMatchingSchemaElement(entityLinked, entity, false);

                    // This is a reference comparison against the shared ID element. It decides
                    // which side holds the foreign key. If the left element is the ID, the foreign
                    // key lives on the newly saved entity. If the right element is the ID, it
                    // lives on the linked parent.
                    if (elementLeft != null &&
                        elementLeft == SellenorDBEntity.MemberSchema.ID)
                    {
                        DebugPrint("### ID on *LEFT* schema side - overwriting linked entity...", recurseLevel);
                        // Schema element left is required to be the ID of the current entity: overwrite entityLinked..
                        SellenorDBEntity objTmp = CurrentConfigContext.LoadEntityByID(
                            entityToSave.Schema,
                            entityToSave.ID
                        );
                        DebugPrint($"### objTmp is {objTmp.Schema.ClassName}: {objTmp.ID}", recurseLevel);
                        // The saved entity is reloaded from the current configuration, and its
                        // right-side element is pointed at the parent's ID in the current
                        // configuration. That ID can differ from the reference ID after cloning.
                        // The update is then written back.
                        elementRight.SetData(objTmp, entityLinked.ID);
                        CurrentConfigContext.UpdateEntity(objTmp);
                        DebugPrint($"### objTmp ID now is {objTmp.ID}", recurseLevel);
                    }
                    else if (elementRight != null &&
                        elementRight == SellenorDBEntity.MemberSchema.ID)
                    {
                        DebugPrint("### ID on *RIGHT* schema side - overwriting linked entity...", recurseLevel);
                        // Schema element right is required to be the ID of the entityLinked: overwrite current entity..
                        SellenorDBEntity objTmp = CurrentConfigContext.LoadEntityByID(
                            entityLinked.Schema,
                            entityLinked.ID
                        );
                        DebugPrint($"### objTmp is {objTmp.Schema.ClassName}: {objTmp.ID}", recurseLevel);
                        // This is the mirror case. The parent is reloaded and its left-side
                        // element is set to the ID the saved child now has in the current
                        // configuration.
                        elementLeft.SetData(objTmp, entityToSave.ID);
                        CurrentConfigContext.UpdateEntity(objTmp);
                        DebugPrint($"### objTmp ID now is {objTmp.ID}", recurseLevel);
                    }
                    else
                    {
                        // Entity could not be linked since no match was found
                        DebugPrint("### ID on *NO* schema side - should throw exception here...", recurseLevel);
                    }
                }
            }

            // Recursively inspect further schematic links if flag is set
            if (doRecurse)
            {
                DebugPrint("### Recurse flag is set!", recurseLevel);
                // Search for schemata, calling this entity
                List<SchemaLink> lstSchemaLinks = this.GetSchemaLinks(entity);

                DebugPrint($"### Found {lstSchemaLinks.Count} linked schemas", recurseLevel);
                // Execute entity search for it's linked schemata
                foreach (SchemaLink link in lstSchemaLinks)
                {
                    // Ignoring matches on the left and right schema pair only. The elements are
                    // not compared, so one entry suppresses every element link between those two
                    // schemas. Each half of an M:N pair has to be listed separately.
                    if (ignoredSchemaLinks == null ||				// Check that there are no ignored schema links
                        !_isSchemaLinkIgnored(link, ignoredSchemaLinks) // Check that the current schema link is not ignored
                        )
                    {
                        SellenorRFLSchema schemaCurrent = link.SchemaRight;
                        // The left element's value must be stored as a boxed long. A null or any
                        // other boxed type makes this unboxing cast throw. For links built by
                        // LinkSchema, the left element is either the ID or a relation element.
                        long lngSchemaElementValue = (long)link.SchemaElementLeft.GetData(entity);

                        DebugPrint($"### Left schema : {link.SchemaLeft.ClassName}", recurseLevel);
                        DebugPrint($"### Right schema: {link.SchemaRight.ClassName}", recurseLevel);
                        DebugPrint($"### Schema element: {link.SchemaElementRight.Name} (Value: {lngSchemaElementValue})", recurseLevel);

                        SellenorDBSelector selector = new SellenorDBSelector(true);
                        selector.Filter.AddFilterNode(link.SchemaElementRight, lngSchemaElementValue);

                        // Children are looked up in the reference configuration. The right element
                        // must equal the left value taken from the reference entity, so the
                        // relation is followed in reference-ID space.
                        SellenorDBEntityCollection collectionRightEntities = ReferenceConfigContext.LoadEntitiesBySchema(schemaCurrent, selector, true);

                        DebugPrint($"### Found {collectionRightEntities.Count} entities with matching schema element and value", recurseLevel);
                        // ImportEntity on each selected entity of the current schema element
                        foreach (SellenorDBEntity subEntity in collectionRightEntities)
                        {
                            DebugPrint($"### Calling ImportEntity with linked entity id {subEntity.ID}", recurseLevel);
                            // entityToSave is passed down as the linked entity, so children are
                            // wired to the copy in the current configuration, not to the reference
                            // entity. Recursion ends only when children are already imported or
                            // when doRecurse is cleared. This also holds for the self link on
                            // ActionBase, where recursion continues until the keys cut it off.
                            this.ImportEntity(subEntity, entityToSave, ignoredSchemaLinks, doOverwrite, recurseLevel + 1);
                        }
                    }
                }
            }

            DebugPrint(">>> END ImportEntity", recurseLevel);
            return true;
        }

        // Check if a schema link is ignored in SchemaLinkBase list
        private bool _isSchemaLinkIgnored(SchemaLink schemaLink, List<SchemaLinkBase> IgnoreList)
        {
            foreach (SchemaLinkBase existingLink in IgnoreList)
            {
                // The schemas are compared by reference here, while LinkSchema uses Equals. An
                // entry in the ignore list must hold the same schema instances that TC provides.
                if (schemaLink.SchemaRight == existingLink.SchemaRight
                    &&
                    schemaLink.SchemaLeft == existingLink.SchemaLeft)
                {
                    // return now if found -> schema link is to be ignored
                    return true;
                }
            }

            // return false if no result found so far
            return false;
        }

        /// <summary>
        /// Check if the current entity was already imported
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        private bool IsAlreadyImported(SellenorDBEntity entity)
        {
            return _alreadyImportedEntities.Contains(GetAlreadyImportedKey(entity));
        }

        /// <summary>
        /// Conditions debug message with a log output
        /// </summary>
        /// <param name="debug"></param>
        /// <param name="recurseLevel"></param>
        private void DebugPrint(string debug, int recurseLevel = 0)
        {
            // Each recursion level indents by three spaces, so level 2 gives six spaces. The
            // report receives the same indented text.
            string recurseLevelText = new string(' ', recurseLevel * 3);

            // Debug output (standard)
            if (m_DebugPrint)
            {
                System.Diagnostics.Trace.WriteLine(recurseLevelText + debug);
            }

            // Output in report
            if (_report != null)
            {
                // The report receives every message whether or not trace output is enabled.
                _report.Add(recurseLevelText + debug);
            }
        }

        #region public functions
        /// <summary>
        /// Initializing constructor that initializes the import
        /// </summary>
        protected Import()
        {
            // init schemaLinks as empty list
            this._colSchemaLink = new List<SchemaLink>();
            // init already imported entities as empty list...
            this._alreadyImportedEntities = new List<string>();
        }

        /// <summary>
        /// Real initializing constructor -> has to be called when instanciating the Import class
        /// </summary>
        /// <param name="contextConfig">Current configuration manager</param>
        /// <param name="contextReference">Master/Reference configuration manager</param>
        /// <param name="report">Report configuration</param>
        public Import(SellenorDBContext contextConfig, SellenorDBContext contextReference, IReport report = null)
        {
            // Both contexts must be assigned before InitSchemaLinks runs. GetDerivedSchemas reads
            // ReferenceConfigContext.SchemaSet while the links are being built.
            this.CurrentConfigContext = contextConfig;
            this.ReferenceConfigContext = contextReference;

            // init schemaLinks as empty list
            this._colSchemaLink = new List<SchemaLink>();
            // init already imported entities as empty list...
            this._alreadyImportedEntities = new List<string>();
            this._report = report;

            // usage of schema linking
            this.InitSchemaLinks();
        }
        /// <summary>
        /// This has a getter only, so it can be set only in a constructor. The protected
        /// constructor leaves both contexts null and the link list empty.
        /// </summary>
        public SellenorDBContext ReferenceConfigContext
        {
            get;
        }
        public SellenorDBContext CurrentConfigContext
        {
            get;
        }

        /// <summary>
        /// Defines all schema links for imports and fills the _colSchemaLink collection
        /// </summary>
        private void InitSchemaLinks()
        {
            // Special Cases
            LinkMNSchema(TC.JobWDVirus.ClassSchema, TC.EPAntivirus.ClassSchema, TC.UsedScanner.ClassSchema, false, true);
            LinkSchema(TC.ExternalProgram.ClassSchema, TC.ReturnCodeMap.ClassSchema, false, true);

            // Trailer
            LinkMNSchema(TC.JobTrailer.ClassSchema, TC.TrailerDocument.ClassSchema, TC.MNFtr_Trailer.ClassSchema, false, true);

            // Word list
            LinkMNSchema(TC.JobCWContent.ClassSchema, TC.WordList.ClassSchema, TC.MNWord_JobCW.ClassSchema, false, true);
            LinkSchema(TC.JobCWContent.ClassSchema, TC.FPSlama.ClassSchema, false, true);
            LinkSchema(TC.JobWDFP.ClassSchema, TC.FPSlama.ClassSchema, false, true);
            LinkSchema(TC.JobWDFPSize.ClassSchema, TC.FPSlamaSize.ClassSchema, false, true);

            // FP Slam
            LinkMNSchema(TC.FPSlama.ClassSchema, TC.FingerPrint.ClassSchema, TC.MNFP_FPSL.ClassSchema, false, true);
            LinkMNSchema(TC.FPSlama.ClassSchema, TC.FingerPrint.ClassSchema, TC.MNFP_FPSLEXC.ClassSchema, false, true);

            // Fingerprint categories
            LinkMNSchema(TC.FingerPrintCategory.ClassSchema, TC.FingerPrint.ClassSchema, TC.MNFP_FPC.ClassSchema, false, true);
            LinkSchema(TC.FingerPrint.ClassSchema, TC.FingerPrintData.ClassSchema, false, true);

            // Spam
            LinkSchema(TC.JobSpam.ClassSchema, TC.SpamComCritBase.ClassSchema, true, true);
            LinkSchema(TC.JobSpam.ClassSchema, TC.SpamDefCritBase.ClassSchema, true, true);
            LinkMNSchema(TC.WordList.ClassSchema, TC.SpamCritBase.ClassSchema, TC.MNWord_CCWords.ClassSchema, false, true);
            LinkMNSchema(TC.WordList.ClassSchema, TC.SpamCritBase.ClassSchema, TC.MNWord_DCWords.ClassSchema, false, true);

            // Chains
            LinkSchema(TC.JobBase.ClassSchema, TC.ChainBase.ClassSchema, false, true);

            // Cryption outgoing
            LinkSchema(TC.JobCryptOutgoing.ClassSchema, TC.CryptChannelMap.ClassSchema, true, true);

            // Cryption
            LinkSchema(TC.JobCrypt.ClassSchema, TC.EPCrypt.ClassSchema, true, true);
            LinkSchema(TC.EPCrypt.ClassSchema, TC.KeyValueMap.ClassSchema, false, true);
            LinkSchema(TC.EPCrypt.ClassSchema, TC.FPSlama.ClassSchema, false, true);
            LinkSchema(TC.JobBase.ClassSchema, TC.ActionSequence.ClassSchema, true, true);

            // Link Actions
            LinkSchema(TC.ActionBase.ClassSchema, TC.ActionBase.ClassSchema, true, true);
            LinkSchema(TC.ActionCopyToLocation.ClassSchema, TC.LocationBase.ClassSchema, true, true);
            LinkSchema(TC.ActionNotification.ClassSchema, TC.NotificationTPL.ClassSchema, true, true);
            LinkSchema(TC.ActionNotification.ClassSchema, TC.AddressList.ClassSchema, true, true);
            LinkSchema(TC.ActionRunExternalProgram.ClassSchema, TC.EPRun.ClassSchema, true, true);

            // Link shared programs
            LinkSchemaWithElements(
                TC.JobBase.ClassSchema, TC.SLAMA.ClassSchema, TC.JobBase.MemberSchema.ECSLAMASen,
                SellenorDBEntity.MemberSchema.ID, false, true
            );
            LinkSchemaWithElements(
                TC.JobBase.ClassSchema, TC.SLAMA.ClassSchema, TC.JobBase.MemberSchema.ECSLAMARec,
                SellenorDBEntity.MemberSchema.ID, false, true
            );
            LinkSchemaWithElements(
                TC.SLAMA.ClassSchema, TC.AddressList.ClassSchema, TC.SLAMA.MemberSchema.PList,
                SellenorDBEntity.MemberSchema.ID, false, true
            );
            LinkSchemaWithElements(
                TC.SLAMA.ClassSchema, TC.AddressList.ClassSchema, TC.SLAMA.MemberSchema.EList,
                SellenorDBEntity.MemberSchema.ID, false, true
            );

            // Spam: Link blacklist and whitelist
            LinkSchema(TC.SpamDCWhiteList.ClassSchema, TC.AddressList.ClassSchema, true, true);
            LinkSchema(TC.SpamDCBlackList.ClassSchema, TC.AddressList.ClassSchema, true, true);
            LinkMNSchema(TC.SpamDCCharset.ClassSchema, TC.WordList.ClassSchema, TC.MNWord_DCCharsets.ClassSchema, false, true);

            // M:N from AddressListBase to AddressListBase
            LinkSchemaWithElements(
                TC.AddressListBase.ClassSchema, TC.MNALBA_ALBA.ClassSchema, SellenorDBEntity.MemberSchema.ID, TC.MNALBA_ALBA.MemberSchema.Parent, false, true
            );
            LinkSchemaWithElements(
                TC.MNALBA_ALBA.ClassSchema, TC.AddressListBase.ClassSchema, TC.MNALBA_ALBA.MemberSchema.Child, SellenorDBEntity.MemberSchema.ID, false, true
            );

            // Archive join
            LinkSchema(TC.JobAVAPI.ClassSchema, TC.AVAPIConfiguration.ClassSchema, true, true);
            LinkSchema(TC.ClassificatorLocation.ClassSchema, TC.FileSystemLocation.ClassSchema, true, true);
            LinkSchema(TC.FileSystemLocation.ClassSchema, TC.BridgeConfiguration.ClassSchema, true, true);

            // Core
            LinkSchema(TC.JobCoRE.ClassSchema, TC.ClassificatorBase.ClassSchema, true, true);

            // DCC
            LinkSchema(TC.JobDCC.ClassSchema, TC.EPDCC.ClassSchema, true, true);


            // Location: Summaries
            LinkMNSchema(TC.LocationBase.ClassSchema, TC.NotificationTPL.ClassSchema, TC.LocationSummary.ClassSchema, false, true);
            LinkSchema(TC.LocationSummary.ClassSchema, TC.AddressList.ClassSchema, true, true);

            // Spam: CoRE
            LinkSchema(TC.SpamCCCoRE.ClassSchema, TC.ClassificatorBase.ClassSchema, true, true);

            // Spam: DCC
            LinkSchema(TC.SpamCCDCC.ClassSchema, TC.EPDCC.ClassSchema, true, true);

            // ReRoute
            LinkSchema(TC.ActionReRoute.ClassSchema, TC.AddressList.ClassSchema, true, true);

            // Boundary DataExtraction
            LinkSchema(TC.JobCWXBlock.ClassSchema, TC.EPXBlock.ClassSchema, true, true);

            // Bridge (JobBridgeGenericEP)
            LinkSchema(TC.JobBridgeGenericEP.ClassSchema, TC.EPBridge.ClassSchema, true, true);
            LinkSchemaWithElements(
                TC.JobBridgeGenericEP.ClassSchema, TC.BridgeReplaceText.ClassSchema,
                TC.JobBridgeGenericEP.MemberSchema.ReplaceAttachmentText,
                SellenorDBEntity.MemberSchema.ID, true, true
            );
            LinkSchemaWithElements(
                TC.JobBridgeGenericEP.ClassSchema, TC.BridgeReplaceText.ClassSchema,
                TC.JobBridgeGenericEP.MemberSchema.ReplaceURLText,
                SellenorDBEntity.MemberSchema.ID, true, true
            );

            // Journaling
            LinkSchema(TC.JobJournaling.ClassSchema, TC.AddressList.ClassSchema, true, true);

            // Archiving
            LinkSchema(TC.JobArchive.ClassSchema, TC.EPKAIArchive.ClassSchema, true, true);
            LinkSchema(TC.JobArchive.ClassSchema, TC.MailExport.ClassSchema, true, true);
            LinkSchema(TC.KeyValueMap.ClassSchema, TC.IndexTable.ClassSchema, false, true);
            LinkSchema(TC.JobArchive.ClassSchema, TC.IndexTable.ClassSchema, false, true);

            // Bridge
            LinkSchema(TC.JobBridgeGenericEP.ClassSchema, TC.MailExport.ClassSchema, true, true);
            LinkSchema(TC.JobBridgeGenericEP.ClassSchema, TC.CustomProperty.ClassSchema, true, true);
            LinkSchema(TC.BridgeConfiguration.ClassSchema, TC.MailExport.ClassSchema, true, true);

            // Summary
            LinkSchema(TC.LocationSummary.ClassSchema, TC.SummaryBase.ClassSchema, true, true);
            LinkSchema(TC.NotificationTPL.ClassSchema, TC.SummaryBase.ClassSchema, true, true);

            // Return code map
            LinkSchema(TC.ExternalProgram.ClassSchema, TC.UpdateInfo.ClassSchema, false, true);

            // CndLogicals
            LinkSchema(TC.JobBase.ClassSchema, TC.CndLogical.ClassSchema, true, true);
            LinkSchema(TC.CndLogical.ClassSchema, TC.ConditionBase.ClassSchema, true, true);

            // Link to spamcc EP settings
            LinkSchema(TC.SpamCCSpace.ClassSchema, TC.EPSpace.ClassSchema, true, true);

            // FPSlama: EP Stellent excerpter
            LinkSchema(TC.JobCWContent.ClassSchema, TC.EPStellentExcerpter.ClassSchema, true, true);

            // Proxy server
            LinkSchema(TC.UpdateInfo.ClassSchema, TC.ProxyServer.ClassSchema, true, true);
            LinkSchema(TC.ToolServer.ClassSchema, TC.ProxyServer.ClassSchema, true, true);

            // Trailer M:N schema connect
            LinkMNSchema(TC.TrailerDocument.ClassSchema, TC.TrailerImage.ClassSchema, TC.MNTrDoc_TrImg.ClassSchema, false, true);

            // Webservices
            LinkSchema(TC.ExternalProgram.ClassSchema, TC.WebServiceDefinition.ClassSchema, true, true);
            LinkSchema(TC.WebServiceDefinition.ClassSchema, TC.ProxyServer.ClassSchema, true, true);

            // EPKMS kopplung
            LinkSchema(TC.EPKMS.ClassSchema, TC.WebServiceDefinition.ClassSchema, true, true);

            // JobCWAddress
            LinkSchema(TC.JobCWAddress.ClassSchema, TC.RegExHeader.ClassSchema, true, true);
            LinkSchema(TC.JobCWAddress.ClassSchema, TC.RegExBody.ClassSchema, true, true);
            LinkSchema(TC.JobCWAddress.ClassSchema, TC.RegEx.ClassSchema, true, true);

            // JobConvert(ConvertToPDF)
            LinkSchema(TC.JobConvertBase.ClassSchema, TC.FPSlama.ClassSchema, false, true);
            LinkSchema(TC.JobCompression.ClassSchema, TC.CompressionOptions.ClassSchema, false, true);
            LinkSchema(TC.JobConvertToPDF.ClassSchema, TC.ConvPDFOptions.ClassSchema, false, true);
            LinkSchema(TC.JobConvertCmdline.ClassSchema, TC.EPRun.ClassSchema, false, true);

            // PDFCrypt EP
            LinkSchema(TC.JobPDFCrypt.ClassSchema, TC.EPPDFCrypt.ClassSchema, true, true);
            LinkSchema(TC.JobCWCreditCard.ClassSchema, TC.FPSlama.ClassSchema, false, true);
            LinkSchema(TC.JobCWCreditCard.ClassSchema, TC.EPStellentExcerpter.ClassSchema, false, true);
            LinkSchema(TC.JobCWCreditCard.ClassSchema, TC.EPCreditCard.ClassSchema, false, true);
            LinkSchema(TC.JobCWCreditCard.ClassSchema, TC.CreditCardOptions.ClassSchema, false, true);

            // PGP(Decrypt/Encrypt)
            LinkSchema(TC.EPPGP2.ClassSchema, TC.PGPExeOptions.ClassSchema, false, true);
            LinkSchema(TC.PGPExeOptions.ClassSchema, TC.KeyValuePGP.ClassSchema, false, true);

            // JobSimpleAction
            LinkSchema(TC.JobSimpleAction.ClassSchema, TC.RegExHeader.ClassSchema, true, true);
            LinkSchema(TC.JobSimpleAction.ClassSchema, TC.RegExBody.ClassSchema, true, true);
            LinkSchema(TC.JobSimpleAction.ClassSchema, TC.RegEx.ClassSchema, true, true);
            LinkSchema(TC.JobSimpleAction.ClassSchema, TC.EPMatchCallback.ClassSchema, false, true);

            // TrailerAtta
            LinkMNSchema(TC.JobTrailer.ClassSchema, TC.TrailerAtta.ClassSchema, TC.MNTrJob_TrAtta.ClassSchema, false, true);
            LinkSchema(TC.TrailerImageQRCode.ClassSchema, TC.TrailerAttaText.ClassSchema, true, true);

            // JobSharePoint
            LinkSchema(TC.JobSharePoint.ClassSchema, TC.EPSharePoint.ClassSchema, false, true);

            // TrailerAtta Personal
            LinkSchema(TC.TrailerImagePersonal.ClassSchema, TC.TrailerImage.ClassSchema, false, true);

            // JobSimpleAction (2)
            LinkSchema(TC.JobSimpleAction.ClassSchema, TC.FPSlama.ClassSchema, false, true);

            // JobCWContent (2)
            LinkSchema(TC.JobSimpleAction.ClassSchema, TC.RegExAttachmentContent.ClassSchema, true, true);
            LinkSchema(TC.JobSimpleAction.ClassSchema, TC.RegExAttachmentName.ClassSchema, true, true);

            // JobSharePoint (2)
            LinkSchema(TC.JobSharePoint.ClassSchema, TC.FPSlamaAttaSP.ClassSchema, true, true);
            LinkSchema(TC.JobConnections.ClassSchema, TC.FPSlamaAttaCon.ClassSchema, true, true);
            LinkSchema(TC.JobConnections.ClassSchema, TC.EPConnections.ClassSchema, true, true);

            // CollectorInfoBase: DBConnection
            LinkSchema(TC.CollectorInfoBase.ClassSchema, TC.DBConnection.ClassSchema, true, true);
            LinkSchema(TC.CollectorInfoBase.ClassSchema, TC.LocationSummary.ClassSchema, true, true);

            // ReviewOptions
            LinkSchema(TC.ReviewOptions.ClassSchema, TC.NotificationTPL.ClassSchema, true, true);
            LinkSchema(TC.ReviewOptions.ClassSchema, TC.LocationBase.ClassSchema, true, true);
            LinkSchema(TC.ReviewOptions.ClassSchema, TC.AddressList.ClassSchema, true, true);

            // Admission
            LinkSchema(TC.AdmissionEntry.ClassSchema, TC.AdmissionList.ClassSchema, true, true);
            LinkSchema(TC.AdmissionEntry.ClassSchema, TC.AccessAdministrator.ClassSchema, true, true);
            LinkSchema(TC.AdmissionEntry.ClassSchema, TC.AccessPersonal.ClassSchema, true, true);
            LinkSchema(TC.AdmissionEntry.ClassSchema, TC.AddressList.ClassSchema, true, true);

            // Decompression
            LinkSchema(TC.JobDecompression.ClassSchema, TC.FPSlamaAttaDecomp.ClassSchema, true, true);
            LinkSchema(TC.JobDecompression.ClassSchema, TC.DecompressionOptions.ClassSchema, true, true);

            // PdfCrypt2
            LinkSchema(TC.JobPdfCrypt2.ClassSchema, TC.FPSlamaAttaPdfC2.ClassSchema, true, true);
            LinkSchema(TC.JobPdfCrypt2.ClassSchema, TC.PdfCrypt2TplHeader.ClassSchema, true, true);
            LinkSchema(TC.JobPdfCrypt2.ClassSchema, TC.PdfCrypt2TplResultMail.ClassSchema, true, true);
            LinkSchemaWithElements(TC.JobPdfCrypt2.ClassSchema, TC.PwdMgmtJob.ClassSchema,
                TC.JobBase.MemberSchema.PasswordManagement, SellenorDBEntity.MemberSchema.ID, false, true);
            LinkMNSchema(TC.PdfCrypt2Tpl.ClassSchema, TC.PdfCrypt2Image.ClassSchema, TC.MNPdfC2Tpl_Img.ClassSchema, false, true);
            LinkMNSchema(TC.NotificationTPL.ClassSchema, TC.NotifImageTxtGen.ClassSchema, TC.MNNotif_GenImg.ClassSchema, false, true);
            LinkMNSchema(TC.PdfCrypt2TplResultMail.ClassSchema, TC.NotifImageTxtGen.ClassSchema, TC.MNPdfC2Res_GenImg.ClassSchema, false, true);

            // DLP
            LinkSchema(TC.JobDLPReview.ClassSchema, TC.FPSlamaAttaDLPRev.ClassSchema, true, true);

            // URL Scanning
            LinkSchema(TC.JobWDUrlScan.ClassSchema, TC.RegEx.ClassSchema, true, true);

            // Workflow connection
            LinkSchema(TC.JobConnectWorkflow.ClassSchema, TC.KeyValueWF.ClassSchema, true, true);
            LinkSchema(TC.JobConnectWorkflow.ClassSchema, TC.FPSlamaAttaWF.ClassSchema, true, true);
            LinkSchema(TC.JobConnectWorkflow.ClassSchema, TC.EPWorkflow.ClassSchema, true, true);

            // EPCrypt
            LinkSchema(TC.EPCrypt.ClassSchema, TC.KeyValueMap.ClassSchema, false, true);
            LinkSchema(TC.EPPGP.ClassSchema, TC.FPSlama.ClassSchema, false, true);

            // EPAntivirus <-> Sophos Config
            LinkSchema(TC.EPAVSophos3.ClassSchema, TC.EPAVSophosCfg.ClassSchema, false, true);
            LinkSchema(TC.EPAVSophos4.ClassSchema, TC.EPAVSophosCfg.ClassSchema, false, true);

            // WDVirusSandbox
            LinkSchema(TC.JobWDVirusSandbox.ClassSchema, TC.FPSlamaAttaWDSandbox.ClassSchema, false, true);

            // WDPdfProtect
            LinkSchema(TC.JobWDPdfProtect.ClassSchema, TC.FPSlamaAttaWDPDFP.ClassSchema, false, true);
            LinkSchema(TC.JobWDPdfProtect.ClassSchema, TC.FPSlamaWDPDFPArch.ClassSchema, false, true);
            LinkSchema(TC.JobWDPdfProtect.ClassSchema, TC.EPPdfAnalyzer.ClassSchema, false, true);

            // EWS Config
            LinkSchema(TC.EWSScanConfiguration.ClassSchema, TC.ChainServerJob.ClassSchema, false, true);
            LinkMNSchema(TC.EWSScanConfiguration.ClassSchema, TC.ToolServer.ClassSchema, TC.MNTS_EWSSCANCFG.ClassSchema, false, true);

            // WDVirusFP
            LinkSchema(TC.JobWDVirusFP.ClassSchema, TC.FPSlamaAttaWDVirus.ClassSchema, false, true);

            // ClerkJournal
            LinkSchema(TC.JobClerkJournal.ClassSchema, TC.LocationBase.ClassSchema, false, true);

            // Safe
            LinkSchema(TC.JobSafe.ClassSchema, TC.LocationBase.ClassSchema, false, true);
            LinkSchema(TC.JobSafe.ClassSchema, TC.FPSlamaAttaSafe.ClassSchema, false, true);
            LinkSchema(TC.SafeOptions.ClassSchema, TC.LocationBase.ClassSchema, false, true);

            // Fingerprints
            LinkSchema(TC.FingerPrint.ClassSchema, TC.AllowedBytesPattern.ClassSchema, false, true);

            // PasswordManagement
            LinkSchemaWithElements(TC.JobCompression.ClassSchema, TC.PwdMgmtJob.ClassSchema,
                TC.JobBase.MemberSchema.PasswordManagement, SellenorDBEntity.MemberSchema.ID, false, true);
            LinkSchemaWithElements(TC.JobDecompression.ClassSchema, TC.PwdMgmtJob.ClassSchema,
                TC.JobBase.MemberSchema.PasswordManagement, SellenorDBEntity.MemberSchema.ID, false, true);

            // JobWebCrypt
            LinkSchemaWithElements(TC.JobWebCryptSMTP.ClassSchema, TC.SMTPConnection.ClassSchema,
                TC.JobWebCryptSMTP.MemberSchema.SMTPServer, SellenorDBEntity.MemberSchema.ID, false, true);

            // JobExtractVariable
            LinkSchema(TC.JobExtractVariable.ClassSchema, TC.ExtractedVariable.ClassSchema, true, true);

            // PwdMgmt
            LinkSchemaWithElements(TC.PwdMgmt.ClassSchema, TC.PwdMgmtComplex.ClassSchema,
                TC.PwdMgmt.MemberSchema.Complexity, SellenorDBEntity.MemberSchema.ID, false, true);

            // ConvPDFOptions Ausnahme-Regeln
            LinkSchema(TC.ConvPDFOptions.ClassSchema, TC.KeyValueMap.ClassSchema, false, true);

            // JobWDCleanMacro
            LinkSchema(TC.JobWDCleanMacro.ClassSchema, TC.FPSlamaAttaWDMacro.ClassSchema, false, true);

            // Done.
        }
        #endregion

        #region customerimport methods

        /// <summary>
        /// Import only one entity from a given schema with a given id
        /// </summary>
        /// <param name="schema">Schema of the entity to import</param>
        /// <param name="ID">ID of the entity to import</param>
        /// <param name="ignoredSchemaLinks">List of SchemaLinks to be ignored</param>
        /// <returns>true on success, false on failure</returns>
        public bool ImportSingleEntity(SellenorRFLSchema schema, long ID, List<SchemaLinkBase> ignoredSchemaLinks = null)
        {
            this.ImportSingleEntity(schema, ID, false, ignoredSchemaLinks);
            // The result is always true. The return value of ImportEntity is never passed back to
            // the caller.
            return true;
        }
        /// <summary>
        /// Import only one entity from a given schema with a given id
        /// </summary>
        /// <param name="schema">Schema of the entity to import</param>
        /// <param name="ID">ID of the entity to import</param>
        /// <param name="ignoredSchemaLinks">List of SchemaLinks to be ignored</param>
        /// <param name="doOverwrite">Overwrite values in existing entities</param>
        /// <returns>true on success, false on failure</returns>
        public virtual bool ImportSingleEntity(SellenorRFLSchema schema, long ID, bool doOverwrite, List<SchemaLinkBase> ignoredSchemaLinks = null)
        {
            // Import the single entity...
            SellenorDBEntity objEntity = this.ReferenceConfigContext.LoadEntityByID(schema, ID);
            // doOverwrite is only used for existing entities with negative IDs. Everywhere else it
            // is simply passed down the recursion.
            this.ImportEntity(objEntity, null, ignoredSchemaLinks, doOverwrite);

            // Done.
            return true;
        }

        /// <summary>
        /// Import all entities from a given schema that match a selector (or all entities if no selector is given)
        /// </summary>
        /// <param name="schema">Schema of the entity to import</param>
        /// <param name="selector">Selector that defines the entities to import -> select all without a given selector</param>
        /// <param name="ignoredSchemaLinks">List of SchemaLinks to be ignored</param>
        /// <returns>true on success, false on failure</returns>
        public bool ImportEntitiesBySelector(SellenorRFLSchema schema, SellenorDBSelector selector, List<SchemaLinkBase> ignoredSchemaLinks = null)
        {
            this.ImportEntitiesBySelector(schema, selector, false, ignoredSchemaLinks);
            return true;
        }

        /// <summary>
        /// Import all entities from a given schema that match a selector (or all entities if no selector is given)
        /// </summary>
        /// <param name="schema">Schema of the entity to import</param>
        /// <param name="selector">Selector that defines the entities to import -> select all without a given selector</param>
        /// <param name="ignoredSchemaLinks">List of SchemaLinks to be ignored</param>
        /// <param name="doOverwrite">Overwrite values in existing entities</param>
        /// <returns>true on success, false on failure</returns>
        public bool ImportEntitiesBySelector(SellenorRFLSchema schema, SellenorDBSelector selector, bool doOverwrite, List<SchemaLinkBase> ignoredSchemaLinks = null)
        {
            SellenorDBEntityCollection objCollection;
            // Check if passed selector is null/empty...
            if (selector != null)
            {
                // ...if it is not empty, select entities by the given selector...
                objCollection = this.ReferenceConfigContext.LoadEntitiesBySchema(schema, selector, true);
            }
            else
            {
                // ...else select all objects
                objCollection = this.ReferenceConfigContext.LoadEntitiesBySchema(schema);
            }

            // Import all entities of current class...
            foreach (SellenorDBEntity entity in objCollection)
            {
                // Each entity starts at recursion level 0 with no linked parent. All calls on this
                // instance share one set of imported keys, so later entities skip anything an
                // earlier one already brought in.
                this.ImportEntity(entity, null, ignoredSchemaLinks, doOverwrite);
            }


            return true;
        }

        /// <summary>
        /// Import all elements of a given schema
        /// </summary>
        /// <param name="schema">Schema of the entity to import</param>
        /// <returns>true on success, false on failure</returns>
        public bool ImportEntitiesBySchema(SellenorRFLSchema schema)
        {
            this.ImportEntitiesBySchema(schema, false);
            return true;
        }
        /// <summary>
        /// Overloaded: Import all entities of a given schema and allow overwrite
        /// </summary>
        /// <param name="schema">Schema of the entity to import</param>
        /// <param name="doOverwrite">Overwrite values in existing entities</param>
        /// <returns>true on success, false on failure</returns>
        public bool ImportEntitiesBySchema(SellenorRFLSchema schema, bool doOverwrite)
        {
            // Alle Elemente eines Schemas importieren...
            this.ImportEntitiesBySelector(schema, null, doOverwrite, null);
            return true;
        }

        /// <summary>
        /// Overwrite data in a schemaelement with new data retrieved from the reference configuration
        /// </summary>
        /// <typeparam name="DBType"></typeparam>
        /// <param name="schemaElement"></param>
        /// <param name="configID"></param>
        /// <param name="refID"></param>
        /// <returns></returns>
        public bool OverwriteSchemaElementData<DBType>(SellenorRFLSchemaElement schemaElement, long configID, long refID)
            where DBType : SellenorDBEntity, new()
        {
            var schemaElements = new SellenorRFLSchemaElement[] { schemaElement };
            return OverwriteSchemaElementData<DBType>(schemaElements, configID, refID);
        }

        /// <summary>
        /// Overwrite data in a schemaelement with new data retrieved from the reference configuration for the entities
        /// with same ID in both configurations
        /// </summary>
        /// <typeparam name="DBType"></typeparam>
        /// <param name="schemaElements"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool OverwriteSchemaElementData<DBType>(IEnumerable<SellenorRFLSchemaElement> schemaElements, long ID)
            where DBType : SellenorDBEntity, new()
        {
            return OverwriteSchemaElementData<DBType>(schemaElements, ID, ID);
        }

        /// <summary>
        /// Overwrite data in several SchemaElements with data from the refConfiguration
        /// </summary>
        /// <typeparam name="DBType"></typeparam>
        /// <param name="schemaElements"></param>
        /// <param name="configID"></param>
        /// <param name="refID"></param>
        /// <returns></returns>
        public bool OverwriteSchemaElementData<DBType>(IEnumerable<SellenorRFLSchemaElement> schemaElements, long configID, long refID)
            where DBType : SellenorDBEntity, new()
        {
            DBType refObj;
            ReferenceConfigContext.LoadEntityByID<DBType>(out refObj, refID);

            DBType configObj;
            CurrentConfigContext.LoadEntityByID<DBType>(out configObj, configID);

            //Check requested schemaElements match the generic DBType object, if not return false
            if (refObj == null || configObj == null || schemaElements.Except(refObj.Schema.SchemaElements).Any())
                return false;

            foreach (SellenorRFLSchemaElement schemaElement in schemaElements)
                schemaElement.SetData(configObj, schemaElement.GetData(refObj));

            // All elements are copied first, and the entity is then saved in a single update.
            this.CurrentConfigContext.UpdateEntity(configObj);

            //Everything went fine return true
            return true;
        }

        /// <summary>
        /// Überprüfung des Klassentyps wird nur in der FileSystemLibrary gemacht
        /// </summary>
        /// <typeparam name="DBType"></typeparam>
        /// <param name="contextConfig"></param>
        /// <returns></returns>
        private DBType GetLastElement<DBType>(SellenorDBContext contextConfig)
            where DBType : SellenorDBEntity, new()
        {
            DBType objEntity = default(DBType);
            SellenorDBCollection<DBType> collection = contextConfig.LoadEntities<DBType>();
            // Falls bereits vorhanden: Lade als ContentObject, das aktuelle Objekt
            if (collection != null && collection.Count > 0)
            {
                // Fall 1: Pro Schema 1 Instanz (Sort nach ID): Highest ID zuerst
                collection.Sort(SellenorDBEntity.MemberSchema.ID, false);
                objEntity = collection[0];
            }
            return objEntity;
        }

        private SellenorDBEntityCollection GetExistingObjects(SellenorDBEntity entity, SellenorRFLSchemaElement schemaElement, bool createIfNotExisting = false)
        {
            // The value of the given element on the reference entity is used as an equality filter
            // in the current configuration, restricted to the entity's exact schema.
            object objValue = schemaElement.GetData(entity);
            SellenorDBSelector selector = new SellenorDBSelector(true);
            selector.Filter.AddFilterNode(schemaElement, objValue);
            SellenorDBEntityCollection collection = this.CurrentConfigContext.LoadEntitiesBySchema(entity.Schema, selector, true);

            // User has requested to create an existing entity and no entity of the requested
            // type already exists
            if (collection.Count == 0 & createIfNotExisting)
            {
                // The clone uses flags 7, because withID defaults to false.
                SellenorDBEntity entityClone = this.CloneEntity(entity);
                collection.Add(entityClone);
            }

            // Return all existing collections...
            return collection;
        }

        private SellenorDBEntity CloneEntity(SellenorDBEntity entitySrc, bool withID = false)
        {
            long lngFlags = 7L;
            if (withID)
            {
                // Mask/Delete flag 4...
                lngFlags &= ~4L;
            }
            // Bits 1, 2 and 4 start set (7). When withID is true, bit 4 is cleared, so 7 & ~4 = 3
            // is passed to CopyToContext instead of 7. ImportEntity passes entity.ID < 0 here, so
            // only entities with negative IDs are copied with flags 3. The meaning of each bit
            // belongs to Contexts.CopyToContext.
            SellenorDBEntity entityClone = Contexts.CopyToContext(this.CurrentConfigContext, entitySrc, lngFlags, true);

            // Debug
            string strDebug = $"Imported {entitySrc.Schema.ClassName}_ID{entitySrc.ID} ---------> ID{entityClone.ID}";
            strDebug += (entitySrc.ID < 0) ? " (*)" : "";
            // Debug ausgeben
            DebugPrint(strDebug);

            // ...and return the cloned entity
            return entityClone;
        }

        private void CloneEntityData(SellenorDBEntity entityDst, SellenorDBEntity entitySrc)
        {
            long lngFlags = 7L;
            SellenorReflection.CopyData(entityDst, entitySrc, lngFlags);
        }

        /// <summary>
        /// Return matching schemaelement from both entitys -> last candidate (or null) if none matches by value
        /// </summary>
        /// <param name="entityLeft"></param>
        /// <param name="entityRight"></param>
        /// <param name="inspectLeftElement"></param>
        /// <returns></returns>
        private SellenorRFLSchemaElement GetMatchingSchemaElement(
            SellenorDBEntity entityLeft,
            SellenorDBEntity entityRight,
            bool inspectLeftElement
            )
        {
            // If schemas match on several links but no values are equal, the element of the last
            // schema-matching link in registration order is returned. If no link matches the
            // schemas at all, null is returned. Callers must therefore not assume that a non-null
            // result means the values matched.
            SellenorRFLSchemaElement schemaElement = null;
            foreach (SchemaLink schemaLink in _colSchemaLink)
            {
                if (Entities.IsOfSchema(entityLeft, schemaLink.SchemaLeft, true) &&
                    Entities.IsOfSchema(entityRight, schemaLink.SchemaRight, true))
                {
                    schemaElement = inspectLeftElement ? schemaLink.SchemaElementLeft : schemaLink.SchemaElementRight;
                    // Both values are unboxed as long, so each element on a candidate link must
                    // hold a boxed long on its entity. Otherwise the cast throws before any value
                    // comparison happens.
                    long lefttValue = (long)schemaLink.SchemaElementLeft.GetData(entityLeft);
                    long rightValue = (long)schemaLink.SchemaElementRight.GetData(entityRight);

                    // Check for equal values of the schema elements
                    if (lefttValue == rightValue)
                    {
                        // Return a result now...
                        return schemaElement;
                    }
                }
            }

            // ...or return the last candidate when no value match was found so far
            return schemaElement;
        }
        #endregion
    }
}
