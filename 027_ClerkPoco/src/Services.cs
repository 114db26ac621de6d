/*
 * Helpers the Clerk Poco classes call to create Gemini entities and write their references, plus
 * the driver for a full Poco-to-Gemini export. The Set... methods forward unchanged to
 * MelvoRa.Gemini.Poco.Services, narrowing the entity types to Clerk's base classes.
 * ExportToGeminiObject runs a fixed sequence: scalar export, optional hooks, an early save of a
 * new entity, referenced-object export, then one save of all changed entities.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;


namespace Clerk.Poco
{
	public partial class Services
	{
		/// <summary>
		/// Optional callbacks for ExportToGeminiObject; any left null is skipped, and each receives
		/// the Gemini entity.
		/// </summary>
		public class ExportParameters
		{
			/// <summary>
			/// Runs right after the scalar export, before a new entity is saved.
			/// </summary>
			public Action<Clerk.SellenorDBEntityClerk> AfterExport { get; set; }
			/// <summary>
			/// Runs after that early save, before any reference is written.
			/// </summary>
			public Action<Clerk.SellenorDBEntityClerk> BeforeReferencedObjects { get; set; }
			/// <summary>
			/// Runs after the references are written, before the final save.
			/// </summary>
			public Action<Clerk.SellenorDBEntityClerk> AfterReferencedObjects { get; set; }
		}

		/// <summary>
		/// A throwaway T is built only to read its schema, hence the new() constraint.
		/// </summary>
		public static T CreateEntity<T>(SellenorDBContext ctx)
			where T : Clerk.SellenorDBEntityClerk, new()
		{
			return CreateEntityBySchema<T>(ctx, ((SellenorReflection)new T()).Schema);
		}

		/// <summary>
		/// Creates an entity of the given schema, marked as being created; without a context a new memory context is used.
		/// </summary>
		public static T CreateEntityBySchema<T>(SellenorDBContext ctx, SellenorRFLSchema schema)
			where T : Clerk.SellenorDBEntityClerk
		{
			// A null context gives a fresh memory context, so the entity is then bound to no
			// caller's context.
			ctx = ctx ?? SellenorDBDatabase.CreateMemoryContext();
			// The as cast yields null when the created instance is not a T, for example when
			// asking for a Rule with another class's schema. That case ends in a PocoException
			// with status BadRequest.
			var entity = ctx.CreateInstanceBySchema(schema) as T;
			if (entity == null)
				throw new PocoException(System.Net.HttpStatusCode.BadRequest, "Schema " + schema.ClassName + " not of type " + typeof(T).Name + ".");
			PocoEntity.SetCreating(entity);
			return entity;
		}

		#region SetXxxEntityBy ...
		/// <summary>
		/// Schreibt FK auf Gemini-Ziel (Single-Seite von 1..n)
		/// </summary>
		internal static void SetSingleReference<TPocoRef, TGemini>(SellenorDBContext context, TPocoRef source, SellenorDBEntity target, SellenorRFLSchemaElement targetSchemaElement)
			where TPocoRef : SellenorDBEntityClerk.ReferenceObject
			where TGemini : SellenorDBEntity
		{
			// Every Set... wrapper here only narrows the type constraints to the Clerk base
			// classes and forwards its arguments as they are.
			MelvoRa.Gemini.Poco.Services.SetSingleReference<TPocoRef, TGemini>(context, source, target, targetSchemaElement);
		}

		/// <summary>
		/// Schreibt FK auf Gemini-Ziel (Multi-Seite von 1..n).
		/// </summary>
		internal static void SetMultiReference<TPocoRef, TGemini>(SellenorDBContext context, IEnumerable<TPocoRef> source, SellenorDBEntity target, SellenorRFLSchemaElement targetSchemaElement)
			where TPocoRef : SellenorDBEntityClerk.ReferenceObject
			where TGemini : SellenorDBEntity, new()
		{
			MelvoRa.Gemini.Poco.Services.SetMultiReference<TPocoRef, TGemini>(context, source, target, targetSchemaElement);
		}

		/// <summary>
		/// Schreibt FK auf Gemini-Quelle (Single-Seite von 1..n)
		/// </summary>
		internal static void SetSingleObject<TPoco, TGemini>(SellenorDBContext context, TPoco source, SellenorDBEntity target, SellenorRFLSchemaElement targetSchemaElement, bool isCreating, ExportInfo exportInfo)
			where TPoco : SellenorDBEntityClerk
			where TGemini : SellenorDBEntity, new()
		{
			MelvoRa.Gemini.Poco.Services.SetSingleObject<TPoco, TGemini>(context, source, target, targetSchemaElement, isCreating, exportInfo);
		}

		/// <summary>
		/// Schreibt FK auf Gemini-Quelle (Multi-Seite von 1..n)
		/// </summary>
		internal static void SetMultiObject<TPoco, TGemini>(SellenorDBContext context, IEnumerable<TPoco> col, SellenorDBEntity target, SellenorRFLSchemaElement targetSchemaElement, bool isCreating, ExportInfo exportInfo)
			where TPoco : SellenorDBEntityClerk
			where TGemini : SellenorDBEntity, new()
		{
			MelvoRa.Gemini.Poco.Services.SetMultiObject<TPoco, TGemini>(context, col, target, targetSchemaElement, isCreating, exportInfo);
		}
		#endregion SetXxxEntityBy ...

		#region SetChangeLog...

		/// <summary>
		/// Poco als Referenz
		/// </summary>
		public static void SetChangeLogReference<TPocoParent, TPocoRefChild>(TPocoParent parent, SellenorRFLSchemaElement schemaElement, TPocoRefChild child)
			where TPocoParent : SellenorDBEntityClerk
		where TPocoRefChild : SellenorDBEntityClerk.ReferenceObject
		{
			MelvoRa.Gemini.Poco.Services.SetChangeLogReference<TPocoParent, TPocoRefChild>(parent, schemaElement, child);
		}

		/// <summary>
		/// Poco als Referenz
		/// </summary>
		public static void SetChangeLogReference<TPocoParent, TPocoRefChildren>(TPocoParent parent, SellenorRFLSchemaElement schemaElement, IEnumerable<TPocoRefChildren> children)
			where TPocoParent : SellenorDBEntityClerk
			where TPocoRefChildren : SellenorDBEntityClerk.ReferenceObject
		{
			MelvoRa.Gemini.Poco.Services.SetChangeLogReference<TPocoParent, TPocoRefChildren>(parent, schemaElement, children);
		}

		/// <summary>
		/// Poco als Baum
		/// </summary>
		public static void SetChangeLogObject<TPocoParent, TPocoChild>(TPocoParent parent, SellenorRFLSchemaElement schemaElement, TPocoChild child, Boolean asReference)
			where TPocoParent : SellenorDBEntityClerk
		where TPocoChild : SellenorDBEntityClerk
		{
			// asReference is passed on unchanged; Rule supplies it from ExportInfo.LogAsReference.
			MelvoRa.Gemini.Poco.Services.SetChangeLogObject<TPocoParent, TPocoChild>(parent, schemaElement, child, asReference);
		}

		/// <summary>
		/// Poco als Baum
		/// </summary>
		public static void SetChangeLogObject<TPocoParent, TPocoChildren>(TPocoParent parent, SellenorRFLSchemaElement schemaElement, IEnumerable<TPocoChildren> children, Boolean asReference)
			where TPocoParent : SellenorDBEntityClerk
		where TPocoChildren : SellenorDBEntityClerk
		{
			MelvoRa.Gemini.Poco.Services.SetChangeLogObject<TPocoParent, TPocoChildren>(parent, schemaElement, children, asReference);
		}

		#endregion SetChangeLog...
		/// <summary>
		/// Exportiert das Poco samt referenzierter Objekte in das Gemini-Objekt und speichert die Änderungen
		/// </summary>
		public static void ExportToGeminiObject(SellenorDBEntityClerk poco, Clerk.SellenorDBEntityClerk gemini, Services.ExportParameters exportParameters)
		{
			// Scalar fields go first, so the AfterExport hook sees them already set.
			poco.ExportToGeminiObject(gemini);

			if (exportParameters != null && exportParameters.AfterExport != null)
				exportParameters.AfterExport(gemini);

			// Objekt neu? => Erst speichern, damit diverse FK-Operationen funktionieren
			if (gemini.IsUnsaved)
			{
				// SetUnchanged resets the entity's change state after this early save.
				gemini.DBContext.UpdateEntity(gemini);
				gemini.SetUnchanged();
			}

			if (exportParameters != null && exportParameters.BeforeReferencedObjects != null)
				exportParameters.BeforeReferencedObjects(gemini);

			// The entity's own context is used, so referenced objects are written in the same
			// context as the entity.
			poco.ExportReferencedObjects(gemini.DBContext, gemini);

			if (exportParameters != null && exportParameters.AfterReferencedObjects != null)
				exportParameters.AfterReferencedObjects(gemini);

			// A single save at the end commits the changes made by the reference export and by the
			// hooks.
			gemini.DBContext.UpdateChangedEntities(true);
		}
	}
}
