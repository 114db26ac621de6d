/*
 * Builds in-memory contexts with the schema registered, creates typed entities from a schema, and
 * forwards reference, object and change-log assignments to the same-named methods of
 * MelvoRa.Gemini.Poco.Services. CreateEntity makes a throwaway T only to read its schema, then
 * CreateEntityBySchema asks the context to build the real instance and checks its type. When no
 * context is passed, each creation call makes its own fresh memory context, so entities created
 * that way do not share one.
 */
namespace DBSchema.Poco
{
	using System;
	using System.Collections.Generic;
	using MelvoRa.Gemini;
	using MelvoRa.Gemini.Poco;
	using PocoServices = MelvoRa.Gemini.Poco.Services;
	
	public static class Services
	{
		public static SellenorDBContext CreateMemoryContext()
		{
			// A new memory context gets the Root schemas registered in its SchemaSet before it is
			// returned, so callers receive a context that is ready to use.
			var ctx= SellenorDBDatabase.CreateMemoryContext();
			Root.RegisterSchema(ctx.SchemaSet);
			return ctx;
		}

		/// <summary>
		/// The `new T()` instance is used only for its Schema, and the entity comes from the
		/// context; if T is not a SellenorReflection, the cast throws InvalidCastException.
		/// </summary>
		public static T CreateEntity<T>(SellenorDBContext context = null)
			where T: MelvoRa.Gemini.SellenorDBEntity, new()
		{
			context = context ?? CreateMemoryContext();
			var refl = (SellenorReflection)new T();
			var schema = refl.Schema;
			return CreateEntityBySchema<T>(context, schema);
		}

		public static T CreateEntityBySchema<T>(SellenorDBContext context, SellenorRFLSchema schema)
			where T: MelvoRa.Gemini.SellenorDBEntity
		{
			context = context ?? CreateMemoryContext();
			// The `as T` cast yields null when the created instance is not a T, or when nothing
			// was created; for example, asking for T = Userlist with another class's schema throws
			// ArgumentException naming both types.
			var ret = context.CreateInstanceBySchema(schema) as T;
			if (ret == null)
				throw new ArgumentException("Schema " + schema.ClassName + " not of " +
					"type " + typeof(T).Name + ".");
			return ret;
		}

	    /// <summary>
	    /// This method and every Set* method below pass their arguments and type parameters
	    /// unchanged to MelvoRa.Gemini.Poco.Services and add no checks of their own.
	    /// </summary>
	    public static void SetSingleReference<TPocoReference, TGemini>(
	        SellenorDBContext ctx,
	        TPocoReference src,
	        MelvoRa.Gemini.SellenorDBEntity tgt,
	        SellenorRFLSchemaElement tgt_se)
	        where TPocoReference : SellenorDBEntity.ReferenceObject
	        where TGemini : MelvoRa.Gemini.SellenorDBEntity
	    {
	        PocoServices.SetSingleReference<TPocoReference, TGemini>(ctx, src, tgt, tgt_se);
	    }

	    /// <summary>
	    /// Unlike the single-reference version, TGemini must have a parameterless constructor here,
	    /// because the forwarded call requires it.
	    /// </summary>
	    public static void SetMultiReference<TPocoReference, TGemini>(
	        SellenorDBContext ctx,
	        IEnumerable<TPocoReference> src,
	        MelvoRa.Gemini.SellenorDBEntity tgt,
	        SellenorRFLSchemaElement tgt_se)
	        where TPocoReference : SellenorDBEntity.ReferenceObject
	        where TGemini : MelvoRa.Gemini.SellenorDBEntity, new()
	    {
	        PocoServices.SetMultiReference<TPocoReference, TGemini>(ctx, src, tgt, tgt_se);
	    }

	    /// <summary>
	    /// Internal, so only code in this assembly can call it; isCreating and info are passed
	    /// through untouched.
	    /// </summary>
	    internal static void SetSingleObject<TPoco, TGemini>(
	        SellenorDBContext ctx,
	        TPoco src,
	        MelvoRa.Gemini.SellenorDBEntity tgt,
	        SellenorRFLSchemaElement tgt_se,
	        bool isCreating,
	        ExportInfo info)
	        where TPoco : SellenorDBEntity
	        where TGemini : MelvoRa.Gemini.SellenorDBEntity, new()
	    {
	        PocoServices.SetSingleObject<TPoco, TGemini>(ctx, src, tgt, tgt_se, isCreating, info);
	    }

	    internal static void SetMultiObject<TPoco, TGemini>(
	        SellenorDBContext ctx,
	        IEnumerable<TPoco> col,
	        MelvoRa.Gemini.SellenorDBEntity tgt,
	        SellenorRFLSchemaElement tgt_se,
	        bool isCreating,
	        ExportInfo info
        )
	        where TPoco : SellenorDBEntity
	        where TGemini : MelvoRa.Gemini.SellenorDBEntity, new()
	    {
	        PocoServices.SetMultiObject<TPoco, TGemini>(ctx, col, tgt, tgt_se, isCreating, info);
	    }

	    public static void SetChangeLogReference<TPocoParent, TPocoReferenceChild>(
	       TPocoParent parent, 
	       SellenorRFLSchemaElement se, 
	       TPocoReferenceChild child)
	        where TPocoParent: SellenorDBEntity
	        where TPocoReferenceChild: SellenorDBEntity.ReferenceObject
	    {
	        PocoServices.SetChangeLogReference<TPocoParent, TPocoReferenceChild>(parent, se, child);
	    }

	    /// <summary>
	    /// Collection overload of the single-child method above; both resolve by argument type.
	    /// </summary>
	    public static void SetChangeLogReference<TPocoParent, TPocoReferenceChild>(
	        TPocoParent parent, 
	        SellenorRFLSchemaElement se, 
	        IEnumerable<TPocoReferenceChild> children)
	        where TPocoParent: SellenorDBEntity
	        where TPocoReferenceChild: SellenorDBEntity.ReferenceObject
	    {
	        PocoServices.SetChangeLogReference<TPocoParent, TPocoReferenceChild>(parent, se, children);
	    }

	    /// <summary>
	    /// The asReference flag is passed through as given; its effect is decided by the forwarded
	    /// method.
	    /// </summary>
	    public static void SetChangeLogObject<TPocoParent, TPocoReferenceChild>(
	        TPocoParent parent, 
	        SellenorRFLSchemaElement se, 
	        TPocoReferenceChild child,
	        bool asReference)
	        where TPocoParent: SellenorDBEntity
	        where TPocoReferenceChild: SellenorDBEntity
	    {
	        PocoServices.SetChangeLogObject<TPocoParent, TPocoReferenceChild>(parent, se, child, asReference);
	    }

	    public static void SetChangeLogObject<TPocoParent, TPocoReferenceChild>(
	        TPocoParent parent, 
	        SellenorRFLSchemaElement se, 
	        IEnumerable<TPocoReferenceChild> children,
	        bool asReference)
	        where TPocoParent: SellenorDBEntity
	        where TPocoReferenceChild: SellenorDBEntity
	    {
	        PocoServices.SetChangeLogObject<TPocoParent, TPocoReferenceChild>(parent, se, children, asReference);
	    }
    }
}
