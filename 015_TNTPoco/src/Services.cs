/*
 * Provides entity-creation helpers, typed wrappers around MelvoRa.Gemini.Poco.Services, and the
 * routine that exports a transfer object into its entity. Entities created here are marked as
 * being created, which the export code later reads through IsCreating. The export runs in a fixed
 * order: scalar fields, an optional callback, a save of a still unsaved entity, callbacks around
 * the referenced-object export, and finally a save of all changed entities in the context.
 */
using System.Collections.Generic;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using TNT;
using TNT.Poco;

namespace TNT.Poco
{
	public partial class Services
	{
		/// <summary>
		/// A throwaway T is built only to read its Schema. The entity that is returned comes from
		/// the context.
		/// </summary>
		public static T CreateEntity<T>(SellenorDBContext ctx = null)
			where T : TNT.SellenorDBEntityTenant, new() {

			return CreateEntityBySchema<T>(
				ctx,
				new T().Schema);
		}

		/// <summary>
		/// Creates an entity of the given schema, marked as being created; without a context a new memory context is used.
		/// </summary>
		public static T CreateEntityBySchema<T>(SellenorDBContext ctx, SellenorRFLSchema schema)
			where T : TNT.SellenorDBEntityTenant {

			ctx = ctx ?? SellenorDBDatabase.CreateMemoryContext();
			// as T gives null when the schema's class is not a T. That null becomes a BadRequest
			// PocoException naming both types.
			var entity = ctx.CreateInstanceBySchema(schema) as T;
			if (entity == null)
				throw new PocoException(System.Net.HttpStatusCode.BadRequest, "Schema " + schema.ClassName + " not of type " + typeof(T).Name + ".");
			PocoEntity.SetCreating(entity);
			return entity;
		}

		/// <summary>
		/// This and the following wrappers only forward to the library method of the same name,
		/// with the type parameters constrained to this project's tenant base types.
		/// </summary>
		internal static void SetSingleReference<TPocoReference, TGemini>(
			SellenorDBContext ctx,
			TPocoReference src,
			SellenorDBEntity tgt,
			SellenorRFLSchemaElement tgtSe)
			where TPocoReference : SellenorDBEntityTenant.ReferenceObject
			where TGemini : SellenorDBEntity {

			MelvoRa.Gemini.Poco.Services.SetSingleReference<
				TPocoReference,
				TGemini>(
					ctx,
					src,
					tgt,
					tgtSe);
		}

		internal static void SetMultiReference<TPocoReference, TGemini>(
			SellenorDBContext ctx,
			IEnumerable<TPocoReference> src,
			SellenorDBEntity tgt,
			SellenorRFLSchemaElement tgtSe)
			where TPocoReference : SellenorDBEntityTenant.ReferenceObject
			where TGemini : SellenorDBEntity, new() {

			MelvoRa.Gemini.Poco.Services.SetMultiReference<
				TPocoReference,
				TGemini>(
					ctx,
					src,
					tgt,
					tgtSe);
		}

		internal static void SetSingleObject<TPoco, TGemini>(
			SellenorDBContext ctx,
			TPoco src,
			SellenorDBEntity tgt,
			SellenorRFLSchemaElement tgtSe,
			bool isCreating,
			ExportInfo info)
			where TPoco : SellenorDBEntityTenant
			where TGemini : SellenorDBEntity, new() {

			MelvoRa.Gemini.Poco.Services.SetSingleObject<
				TPoco,
				TGemini>(
					ctx,
					src,
					tgt,
					tgtSe,
					isCreating,
					info);
		}

		internal static void SetMultiObject<TPoco, TGemini>(
			SellenorDBContext ctx,
			IEnumerable<TPoco> col,
			SellenorDBEntity tgt,
			SellenorRFLSchemaElement tgtSe,
			bool isCreating,
			ExportInfo info)
			where TPoco : SellenorDBEntityTenant
			where TGemini : SellenorDBEntity, new() {

			MelvoRa.Gemini.Poco.Services.SetMultiObject<
				TPoco,
				TGemini>(
					ctx,
					col,
					tgt,
					tgtSe,
					isCreating,
					info);
		}

		/// <summary>
		/// Public overloads for a single child or a collection. They forward their arguments
		/// unchanged.
		/// </summary>
		public static void SetChangeLogReference<
			TPocoParent,
			TPocoReferenceChild>(
				TPocoParent parent,
				SellenorRFLSchemaElement se,
				TPocoReferenceChild child)
			where TPocoParent : SellenorDBEntityTenant
			where TPocoReferenceChild : SellenorDBEntityTenant.ReferenceObject {

			MelvoRa.Gemini.Poco.Services.SetChangeLogReference<
				TPocoParent,
				TPocoReferenceChild>(
					parent,
					se,
					child);
		}

		public static void SetChangeLogReference<
			TPocoParent,
			TPocoReferenceChild>(
				TPocoParent parent,
				SellenorRFLSchemaElement se,
				IEnumerable<TPocoReferenceChild> children)
			where TPocoParent : SellenorDBEntityTenant
			where TPocoReferenceChild : SellenorDBEntityTenant.ReferenceObject {

			MelvoRa.Gemini.Poco.Services.SetChangeLogReference<
				TPocoParent,
				TPocoReferenceChild>(
					parent,
					se,
					children);
		}

		public static void SetChangeLogObject<
			TPocoParent,
			TPocoChild>(
				TPocoParent parent,
				SellenorRFLSchemaElement se,
				TPocoChild child,
				bool asReference)
			where TPocoParent : SellenorDBEntityTenant
			where TPocoChild : SellenorDBEntityTenant {

			MelvoRa.Gemini.Poco.Services.SetChangeLogObject<
				TPocoParent,
				TPocoChild>(
					parent,
					se,
					child,
					asReference);
		}
		public static void SetChangeLogObject<
			TPocoParent,
			TPocoChild>(
				TPocoParent parent,
				SellenorRFLSchemaElement se,
				IEnumerable<TPocoChild> children,
				bool asReference)
			where TPocoParent : SellenorDBEntityTenant
			where TPocoChild : SellenorDBEntityTenant {

			MelvoRa.Gemini.Poco.Services.SetChangeLogObject<
				TPocoParent,
				TPocoChild>(
					parent,
					se,
					children,
					asReference);
		}

		/// <summary>
		/// Optional hooks for ExportToGeminiObject. Each hook receives the entity, and any hook
		/// left unset is skipped.
		/// </summary>
		public class ExportParameters
		{
			public delegate void AfterExportCallback(TNT.SellenorDBEntityTenant gemini);
			public delegate void BeforeReferencedObjectsCallback(TNT.SellenorDBEntityTenant gemini);
			public delegate void AfterReferencedObjectsCallback(TNT.SellenorDBEntityTenant gemini);

			public AfterExportCallback AfterExport { get; set; }
			public BeforeReferencedObjectsCallback BeforeReferencedObjects { get; set; }
			public AfterReferencedObjectsCallback AfterReferencedObjects { get; set; }
		}

		/// <summary>
		/// p may be null, in which case no hook runs and the export steps still happen in the same
		/// order.
		/// </summary>
		public static void ExportToGeminiObject(
			SellenorDBEntityTenant poco,
			TNT.SellenorDBEntityTenant gemini,
			Services.ExportParameters p)
		{
			poco.ExportToGeminiObject(gemini);

			if (p != null && p.AfterExport != null)
			{
				p.AfterExport(gemini);
			}

			// Only an unsaved entity is written and marked unchanged here, before reference
			// export. An entity that is already stored is left to the final save.
			if (gemini.IsUnsaved)
			{
				gemini.DBContext.UpdateEntity(gemini);
				gemini.SetUnchanged();
			}

			if (p != null && p.BeforeReferencedObjects != null)
			{
				p.BeforeReferencedObjects(gemini);
			}

			poco.ExportReferencedObjects(
				gemini.DBContext,
				gemini);

			if (p != null && p.AfterReferencedObjects != null)
			{
				p.AfterReferencedObjects(gemini);
			}

			// Saves whatever the earlier steps changed in the entity's context, including objects
			// touched during reference export.
			gemini.DBContext.UpdateChangedEntities(true);
		}
	} // class Services
} // namespace TNT.Poco
