/*
 * Creates entities and forwards reference and child-object wiring calls for the ObjAccess POCO
 * classes. CreateEntity reads the schema from a new T and hands it to CreateEntityBySchema. That
 * method gets an instance from a context, checks that it is a T, and passes it to
 * PocoEntity.SetCreating before returning it. All the other methods pass their arguments unchanged
 * to MelvoRa.Gemini.Poco.Services with the same type arguments. Here the Gemini alias names
 * MelvoRa.Gemini, whereas the entity files use Gemini for ObjAccess.
 */
using System.Net;
using System.Collections.Generic;
using Gemini = MelvoRa.Gemini;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

using Newtonsoft.Json;

namespace ObjAccess.Poco
{
    /// <summary>
    /// sugared services for Poco services to create entities, set references etc.. 
    /// </summary>
    public static class Services
    {
        /// <summary>
        /// helper routine to create an entity of the desired Schema. If no context is specified a new memory context is created .. 
        /// </summary>
        public static T CreateEntity<T>(SellenorDBContext context = null) where T : ObjAccess.SellenorDBEntityObjAccess, new()
        {
            // The new T is built only to read its Schema and is then discarded. The returned
            // entity comes from the context, which is why T needs a parameterless constructor
            // here.
            return CreateEntityBySchema<T>(context, new T().Schema);
        }

        /// <summary>
        /// The caller supplies the schema, so it may differ from the one that T itself reports. Any
        /// schema whose instance casts to T is accepted.
        /// </summary>
        public static T CreateEntityBySchema<T>(SellenorDBContext context, SellenorRFLSchema schema) where T : ObjAccess.SellenorDBEntityObjAccess
        {            
            context = context ?? SellenorDBDatabase.CreateMemoryContext();
            // The `as` cast yields null instead of throwing when the created instance is not a T.
            // The check below turns that case into a PocoException.
            var pe = context.CreateInstanceBySchema(schema) as T;
            if (pe == null)
            {
                // Example: a schema with ClassName ConfigTag and T = XmlBlobs gives "Schema
                // ConfigTag not of type XmlBlobs.", thrown with status 400.
                var msg = $"Schema {schema.ClassName} not of type {typeof(T).Name}.";
                throw new PocoException(HttpStatusCode.BadRequest, msg);
            }
            // This runs only when the cast succeeded, so a failed create never reaches
            // SetCreating.
            PocoEntity.SetCreating(pe);
            return pe;
        }

        /// <summary>
        /// Poco Service API Export function to set references. Service function for Poco proxies (generated)
        /// </summary>
        internal static void SetSingleReference<TPocoRef, TGemini>(SellenorDBContext context, TPocoRef source, ObjAccess.SellenorDBEntityObjAccess target, SellenorRFLSchemaElement targetSchemaElement)
            where TPocoRef : SellenorDBEntityObjAccess.ReferenceObject
            where TGemini : ObjAccess.SellenorDBEntityObjAccess
        {
            // Gemini here resolves to MelvoRa.Gemini, so this calls the library's Services class
            // and not this class recursively.
            Gemini.Poco.Services.SetSingleReference<TPocoRef, TGemini>(context, source, target, targetSchemaElement);
        }

        /// <summary>
        /// Unlike the single-reference variant, TGemini must also have a parameterless constructor.
        /// </summary>
        internal static void SetMultiReference<TPocoRef, TGemini>(SellenorDBContext context, IEnumerable<TPocoRef> source, ObjAccess.SellenorDBEntityObjAccess target, SellenorRFLSchemaElement targetSchemaElement)
            where TPocoRef : SellenorDBEntityObjAccess.ReferenceObject
            where TGemini : ObjAccess.SellenorDBEntityObjAccess, new()
        {
            Gemini.Poco.Services.SetMultiReference<TPocoRef, TGemini>(context, source, target, targetSchemaElement);
        }

        /// <summary>
        /// The isCreating and info arguments are passed through untouched.
        /// </summary>
        internal static void SetSingleObject<TPoco, TGemini>(SellenorDBContext context, TPoco source, ObjAccess.SellenorDBEntityObjAccess target, SellenorRFLSchemaElement targetSchemaElement, bool isCreating, ExportInfo info) 
            where TPoco : SellenorDBEntityObjAccess
            where TGemini : ObjAccess.SellenorDBEntityObjAccess, new()
        {
            Gemini.Poco.Services.SetSingleObject<TPoco, TGemini>(context, source, target, targetSchemaElement, isCreating, info);
        }

        internal static void SetMultiObject<TPoco, TGemini>(SellenorDBContext context, IEnumerable<TPoco> source, ObjAccess.SellenorDBEntityObjAccess target, SellenorRFLSchemaElement targetSchemaElement, bool isCreating, ExportInfo info) 
            where TPoco : SellenorDBEntityObjAccess
            where TGemini : ObjAccess.SellenorDBEntityObjAccess, new()
        {
            Gemini.Poco.Services.SetMultiObject<TPoco, TGemini>(context, source, target, targetSchemaElement, isCreating, info);
        }

        /// <summary>
        /// This overload is chosen when a single reference child is passed. The IEnumerable
        /// overload below takes a collection of children.
        /// </summary>
        internal static void SetChangeLogReference<TPocoParent, TPocoRefChild>(TPocoParent parent, SellenorRFLSchemaElement schemaElement, TPocoRefChild child)
            where TPocoParent : SellenorDBEntityObjAccess
            where TPocoRefChild : SellenorDBEntityObjAccess.ReferenceObject
        {
            Gemini.Poco.Services.SetChangeLogReference<TPocoParent, TPocoRefChild>(parent, schemaElement, child);
        }

        internal static void SetChangeLogReference<TPocoParent, TPocoRefChildren>(TPocoParent parent, SellenorRFLSchemaElement schemaElement, IEnumerable<TPocoRefChildren> children)
            where TPocoParent : SellenorDBEntityObjAccess
            where TPocoRefChildren : SellenorDBEntityObjAccess.ReferenceObject
        {
            Gemini.Poco.Services.SetChangeLogReference<TPocoParent, TPocoRefChildren>(parent, schemaElement, children);
        }

        /// <summary>
        /// The asReference flag is forwarded as given. This overload is chosen for a single child,
        /// while the next one takes an IEnumerable.
        /// </summary>
        internal static void SetChangeLogObject<TPocoParent, TPocoChild>(TPocoParent parent, SellenorRFLSchemaElement schemaElement, TPocoChild child, bool asReference)
            where TPocoParent : SellenorDBEntityObjAccess
            where TPocoChild : SellenorDBEntityObjAccess
        {
            Gemini.Poco.Services.SetChangeLogObject<TPocoParent, TPocoChild>(parent, schemaElement, child, asReference);
        }

        internal static void SetChangeLogObject<TPocoParent, TPocoChildren>(TPocoParent parent, SellenorRFLSchemaElement schemaElement, IEnumerable<TPocoChildren> children, bool asReference)
            where TPocoParent : SellenorDBEntityObjAccess
            where TPocoChildren : SellenorDBEntityObjAccess
        {
            Gemini.Poco.Services.SetChangeLogObject<TPocoParent, TPocoChildren>(parent, schemaElement, children, asReference);
        }
    } // class Services
} //namespace ObjAccess.Poco
