using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace TC.Poco
{
    /// <summary>
    /// Entry points for entity creation, change logging and address list updates. Most helpers
    /// forward to MelvoRa.Gemini.Poco.Services.
    /// </summary>
    public static class Services
    {
        ///<summary>
        ///Erzeugt einen neuen Datenbankkontext für Transitdaten.
        ///Der Kontext hat einen speziellen Kontext für ein transitorisches SchemaSet. Alle Objekte sind daher transient.
        ///</summary>
        public static SellenorDBContext CreateMemoryContext()
        {
            // Leeres RFLSchemaSet anlegen
            var ctx = SellenorDBDatabase.CreateMemoryContext();
            #region MSX
            // The memory context starts with an empty schema set. Without this registration,
            // lookups by class name or key in that context find no MSX schema.
            Root.RegisterSchema(ctx.SchemaSet);
            #endregion
            return ctx;
        }

        #region Entity Creation
        ///<summary>
        ///Erzeugt eine neue Entity mit der klasse T im Kontext ctx
        ///</summary>
        ///<param name="context">Ich der Kontext nicht gesetzt ist, wird ein transienter Kontext benutzt.</param>
        public static T CreateEntity<T>(SellenorDBContext context = null) where T : TC.SellenorDBEntityTC, new()
        {
            #region Context
            // Each call without a context builds a new memory context, so entities from separate
            // calls do not share one.
            context = context ?? CreateMemoryContext();
            #endregion
            // A temporary T is created only to read its schema; that instance is not returned.
            SellenorRFLSchema schema = ((SellenorReflection)new T()).Schema;
            return CreateEntityBySchema<T>(context, schema);
        }

        ///<summary>
        ///Erzeugt eine neue Entity im Kontext. Die Schemaclasse darf nicht leer sein oder einen gewaltigen Namen haben.
        ///</summary>
        ///<param name="context">Ich der Kontext nicht gesetzt ist, wird ein transienter Kontext benutzt.</param>
        public static T CreateEntityBySchema<T>(SellenorDBContext context, string schemaName) where T : TC.SellenorDBEntityTC
        {
            #region Context
            context = context ?? CreateMemoryContext();
            #endregion
            //Schema holen
            SellenorRFLSchema schema;
            // The name is tried as a class name first, then as a class key. If both fail, the
            // result is 404 NotFound.
            if (!context.SchemaSet.FindSchemaByClassName(schemaName, out schema))
                if (!context.SchemaSet.FindSchemaByClassKey(schemaName, out schema))
                {
                    var msg = "Could not create entity! Schema " + schemaName + " was not found.";
                    throw new ResponseException(HttpStatusCode.NotFound, msg);
                }

            return CreateEntityBySchema<T>(context, schema);
        }

        ///<summary>
        ///Erzeugt eine neue Entity im Kontext. Die Schemaclasse darf nicht leer sein oder einen gewaltigen Namen haben.
        ///</summary>
        public static T CreateEntityBySchema<T>(SellenorRFLSchema schema) where T : TC.SellenorDBEntityTC
        {
            return CreateEntityBySchema<T>(null, schema);
        }

        ///<summary>
        ///Erzeugt eine neue Entity im Kontext. Die Schemaclasse darf nicht leer sein oder einen gewaltigen Namen haben.
        ///</summary>
        ///<param name="context">Ich der Kontext nicht gesetzt ist, wird ein transienter Kontext benutzt.</param>
        public static T CreateEntityBySchema<T>(SellenorDBContext context, SellenorRFLSchema schema) where T : TC.SellenorDBEntityTC
        {
            #region Context
            context = context ?? CreateMemoryContext();
            #endregion
            //Schema prüfen
            var entity = context.CreateInstanceBySchema(schema) as T;
            // The created instance is not a T, so this is reported as 400 BadRequest instead of an
            // invalid cast.
            if (null == entity)
            {
                var msg = "Schema " + schema.ClassName + " not of type " + typeof(T).Name + ".";
                throw new ResponseException(HttpStatusCode.BadRequest, msg);
            }

            PocoEntity.SetCreating(entity);

            return entity;
        }
        #endregion

        #region Helper
        /// <summary>
        /// Builds one reference object per entity, in input order. An empty input gives an empty
        /// list.
        /// </summary>
        public static List<TPocoRefType> CreateRefCollection<TPocoRefType, TGeminiType>(IEnumerable<TGeminiType> col)
            where TPocoRefType : SellenorDBEntityTC.ReferenceObject, new()
            where TGeminiType : TC.SellenorDBEntityTC
        {
            var cref = new List<TPocoRefType>();
            foreach (var child in col)
            {
                TPocoRefType tRef = new TPocoRefType();
                tRef.Fill(child);
                cref.Add(tRef);
            }
            return cref;
        }

        public static void SetSingleReference<TPocoRefType, TGeminiType>(SellenorDBContext context, TPocoRefType source, TC.SellenorDBEntityTC target, SellenorRFLSchemaElement targetSchemaElement)
            where TPocoRefType : SellenorDBEntityTC.ReferenceObject
            where TGeminiType : TC.SellenorDBEntityTC
        {
            MelvoRa.Gemini.Poco.Services.SetSingleReference<TPocoRefType, TGeminiType>(context, source, target, targetSchemaElement);
        }

        public static void SetMultiReference<TPocoRefType, TGeminiType>(SellenorDBContext context, IEnumerable<TPocoRefType> source, TC.SellenorDBEntityTC target, SellenorRFLSchemaElement targetSchemaElement)
            where TPocoRefType : SellenorDBEntityTC.ReferenceObject
            where TGeminiType : TC.SellenorDBEntityTC, new()
        {
            MelvoRa.Gemini.Poco.Services.SetMultiReference<TPocoRefType, TGeminiType>(context, source, target, targetSchemaElement);
        }

        internal static void SetSingleObject<TPocoType, TGeminiType>(SellenorDBContext context, TPocoType source, TC.SellenorDBEntityTC target, SellenorRFLSchemaElement targetSchemaElement, bool isCreating, ExportInfo info)
            where TPocoType : SellenorDBEntityTC
            where TGeminiType : TC.SellenorDBEntityTC, new()
        {
            MelvoRa.Gemini.Poco.Services.SetSingleObject<TPocoType, TGeminiType>(context, source, target, targetSchemaElement, isCreating, info);
        }

        internal static void SetMultiObject<TPocoType, TGeminiType>(SellenorDBContext context, IEnumerable<TPocoType> col, TC.SellenorDBEntityTC target, SellenorRFLSchemaElement targetSchemaElement, bool isCreating, ExportInfo info)
            where TPocoType : SellenorDBEntityTC
            where TGeminiType : TC.SellenorDBEntityTC, new()
        {
            MelvoRa.Gemini.Poco.Services.SetMultiObject<TPocoType, TGeminiType>(context, col, target, targetSchemaElement, isCreating, info);
        }
        #endregion

        #region SetChangeLogReference.....
        ///<summary>
        ///Legt die Veränderung in <c>parent</c> auf die nicht exportierte Referenz <c>child</c> ab. Beim Copy der Referenz müssen alle referenzierten Objekte
        ///mitkopiert werden.
        ///</summary>
        public static void SetChangeLogReference<TPocoTypeParent, TPocoRefTypeChild>(TPocoTypeParent parent, SellenorRFLSchemaElement schemaElement, TPocoRefTypeChild child)
                    where TPocoTypeParent : SellenorDBEntityTC
                    where TPocoRefTypeChild : SellenorDBEntityTC.ReferenceObject
        {
            MelvoRa.Gemini.Poco.Services.SetChangeLogReference<TPocoTypeParent, TPocoRefTypeChild>(parent, schemaElement, child);
        }

        ///<summary>
        ///Legt die Veränderung in <c>parent</c> auf die nicht exportierte Referenzliste <c>children</c> ab. Beim Copy der Referenz müssen alle referenzierten Objekte
        ///mitkopiert werden.
        ///</summary>
        public static void SetChangeLogReference<TPocoTypeParent, TPocoRefTypeChildren>(TPocoTypeParent parent, SellenorRFLSchemaElement schemaElement, IEnumerable<TPocoRefTypeChildren> children)
            where TPocoTypeParent : SellenorDBEntityTC
            where TPocoRefTypeChildren : SellenorDBEntityTC.ReferenceObject
        {
            MelvoRa.Gemini.Poco.Services.SetChangeLogReference<TPocoTypeParent, TPocoRefTypeChildren>(parent, schemaElement, children);
        }

        ///<summary>
        ///Legt die Veränderung in <c>parent</c> auf die Referenz <c>child</c> ab. Test ob die Veränderung parents durch die angehängte Entity notwendig ist, wird mit
        ///über <c>asReference</c> gesteuert.
        ///</summary>
        ///<param name="parent">Das Elternobjekt</param>
        ///<param name="schemaElement">Das SchemaElement für das Changelog</param>
        ///<param name="child">Das exportierte Childobjekt</param>
        ///<param name="asReference">Wird <c>true</c> angegeben, so wird das ChangeLog von parent exportiert. Ansonsten nicht.</param>
        public static void SetChangeLogObject<TPocoTypeParent, TPocoTypeChild>(TPocoTypeParent parent, SellenorRFLSchemaElement schemaElement, TPocoTypeChild child, bool asReference)
                    where TPocoTypeParent : SellenorDBEntityTC
                    where TPocoTypeChild : SellenorDBEntityTC
        {
            MelvoRa.Gemini.Poco.Services.SetChangeLogObject<TPocoTypeParent, TPocoTypeChild>(parent, schemaElement, child, asReference);
        }

        ///<summary>
        ///Legt die Veränderung in <c>parent</c> auf die Referenz <c>children</c> ab. Test ob die Veränderung parents durch die angehängte Entity notwendig ist, wird mit
        ///über <c>asReference</c> gesteuert.
        ///</summary>
        ///<param name="parent">Das Elternobjekt</param>
        ///<param name="schemaElement">Das SchemaElement für das Changelog</param>
        ///<param name="children">Die exportierten Childobjekte</param>
        ///<param name="asReference">Wird <c>true</c> angegeben, so wird das ChangeLog von parent exportiert. Ansonsten nicht.</param>
        public static void SetChangeLogObject<TPocoTypeParent, TPocoTypeChildren>(TPocoTypeParent parent, SellenorRFLSchemaElement schemaElement, IEnumerable<TPocoTypeChildren> children, bool asReference)
            where TPocoTypeParent : SellenorDBEntityTC
            where TPocoTypeChildren : SellenorDBEntityTC
        {
            MelvoRa.Gemini.Poco.Services.SetChangeLogObject<TPocoTypeParent, TPocoTypeChildren>(parent, schemaElement, children, asReference);
        }

        #endregion

        private static void ResetAddressLists(SellenorDBContext dbContext, string domain, IChangeCollector changes, AddressList addressList, IEnumerable<AddressListBase.ReferenceObject> references)
        {
            // Null references leave ChildrenList untouched. An empty sequence clears it.
            if (references == null) return;
            // Every reference must carry an ID. This is checked before anything is loaded.
            if (references.Any(r => !r.ObjectID.HasValue)) throw new ResponseException(HttpStatusCode.BadRequest, "All referenced address list must have an ID");

            // Duplicates are removed, so two references to the same list count once in the check
            // below.
            var neededALIds = references.Select(r => r.ObjectID.Value).Distinct().ToList();
            SellenorDBCollection<TC.AddressListNamed> nal;
            // An empty reference set skips the query and uses an empty collection.
            if (!references.Any()) nal = new SellenorDBCollection<TC.AddressListNamed>();
            else
            {
                var q = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
                // Each ID may match either a list's own ID or its MasterID; the selector ORs all
                // these conditions.
                q.AddNodes(neededALIds.Select(id => SellenorDBFilter.F(TC.AddressListNamed.MemberSchema.ID, id)));
                q.AddNodes(neededALIds.Select(id => SellenorDBFilter.F(TC.AddressListNamed.MemberSchema.MasterID, id)));

                dbContext.LoadEntities(out nal, q);
            }
            // Example: requested IDs 5 and 7 with only list 5 loaded leaves 7 unmatched, and the
            // error names 7.
            var missingIds = neededALIds.Where(id => !nal.Any(l => ((SellenorDBEntity)l).ID == id || l.MasterID == id)).ToList();
            if (missingIds.Count > 0)
            {
                // One missing list gives "list was"; several give "lists were".
                var ids = missingIds.Count == 1 ? " was" : "s were";
                var refs = references.Where(r => r.ObjectID.HasValue && missingIds.Contains(r.ObjectID.Value))
                    .Select(r => string.IsNullOrEmpty(r.DisplayName) ? $"{r.ObjectID.Value}" : $"{r.DisplayName} ({r.ObjectID.Value})");
                throw new ResponseException(HttpStatusCode.BadRequest, $"Named address list{ids} not found for {domain}: {string.Join(", ", refs)}");
            }

            // The address list is registered with the collector before ChildrenList is replaced.
            // The old and new children are then passed on as a relation change.
            changes.SetEntity(addressList);
            var oldChildren = addressList.ChildrenList;
            // A list loaded through its MasterID is left out when another loaded list has that ID
            // as its own, so only the requested lists become children.
            addressList.ChildrenList = nal.Where(l => neededALIds.Contains(((SellenorDBEntity)l).ID) || !nal.Any(o => ((SellenorDBEntity)o).ID == l.MasterID)).ToSellenorDBCollection<TC.AddressListBase>();
            changes.SetCustomRelationMulti(AddressList.MemberSchema.ChildrenList, null, oldChildren, addressList.ChildrenList, true);
        }

        ///<summary>
        ///Setzt in einer Adresslisten die Adressen (Patterns) und die Kindadresslisten (ChildrenList) zurück.
        ///Die Änderungen werden in changes aufgenommen.
        ///</summary>
        internal static void ResetAddressListToExtended(SellenorDBContext ctx, string domain, IChangeCollector changes, AddressList addressList, IEnumerable<string> addresses, IEnumerable<AddressListPatternItem> addressItems, IEnumerable<AddressListBase.ReferenceObject> addressLists)
        {
            changes.SetEntity(addressList);

            // Patterns and children are set inside the KeepValueIfUnchanged scope.
            using (new SellenorDBEntity.KeepValueIfUnchanged(addressList))
            {
                // addressItems takes precedence over addresses. If both are null, Patterns keeps
                // its current value.
                if (addressItems != null)
                {
                    addressList.Patterns = AddressListConverter.FromList(addressItems).AsAddressListString();
                }
                else if (addresses != null)
                {
                    addressList.Patterns = AddressListConverter.FromList(addresses).AsAddressListString();
                }

                // Childrenliste aktualisieren
                ResetAddressLists(ctx, domain, changes, addressList, addressLists);
            }



            // Changes are collected only after the KeepValueIfUnchanged scope has closed.
            changes.AddChanges(addressList);
        }
    }
}
