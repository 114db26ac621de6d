using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace MelvoRa.Gemini.ObjectAccess
{
  /// <summary>
  /// QUARADOR.TelnezoClasses static methods that do frequent operations
  /// </summary>
  public static class Services
  {
    /// <summary>
    ///  QUARADOR.TelnezoClasses DBContext method
    /// </summary>
    /// <returns></returns>
    public static SellenorDBContext CreateMemoryContext()
    {
      var ctx = SellenorDBDatabase.CreateMemoryContext();

      // The object access schemas are registered on each new memory context, so their classes can
      // be found there.
      ObjAccess.Root.RegisterSchema(ctx.SchemaSet);

      return ctx;
    }

    /// <summary>
    /// QUARADOR.TelnezoClasses DBEntity method
    /// <para> Creates instance of DBEntity without registering it in the context; SetCreating is called </para>
    /// </summary>
    /// <typeparam name="T">T : SellenorDBEntityObjAccess</typeparam>
    /// <param name="ctx">DB Context; if null does not register entity</param>
    /// <returns>new temporary DBEntity</returns>
    public static T CreateEntity<T>(SellenorDBContext ctx = null) where T : ObjAccess.SellenorDBEntityObjAccess, new()
    {
      // A throwaway instance is made only to reach its schema; the returned entity comes from the
      // schema.
      var schema = new T().Schema;
      var entity = schema.CreateInstance() as T;
      if( entity == null )
      {
        throw new GeminiException("Could not create entity! Schema " + schema.ClassName + " was not found.");
      }
      entity.SetCreating();
      // Without a context the entity is not registered anywhere.
      ctx?.RegisterEntity(entity, true);
      return entity;
    }

    /// <summary>
    /// create instance by given schema name<br />
    /// the schema name can be a full schema name (like `De_Verwalt_Beteiligter`)
    /// or a class key (like `C39`)
    /// </summary>
    /// <typeparam name="T">T : SellenorDBEntityObjAccess</typeparam>
    /// <param name="ctx">DB Context</param>
    /// <param name="schemaName">Schema name</param>
    /// <param name="noid">create with or without ID</param>
    /// <returns>instance of DBEntity</returns>
    public static T CreateEntityBySchema<T>(SellenorDBContext ctx, string schemaName, bool noid = false) where T : ObjAccess.SellenorDBEntityObjAccess
    {
      SellenorRFLSchema schema;
      // The class name is tried first, then the class key, so a name that fits both resolves by
      // class name.
      if( !ctx.SchemaSet.FindSchemaByClassName(schemaName, out schema)
        && !ctx.SchemaSet.FindSchemaByClassKey(schemaName, out schema) )
      {
        throw new GeminiException("Could not create entity! Schema " + schemaName + " was not found.");
      }

      // The flag is read the other way round: true uses CreateInstanceBySchema, false the
      // temporary instance.
      var res = (ObjAccess.SellenorDBEntityObjAccess)(noid ? ctx.CreateInstanceBySchema(schema) : ctx.CreateTemporaryInstanceBySchema(schema));
      var entity = res as T;
      if( entity == null )
      {
        // The entity made for the wrong type is deleted again before throwing, so it does not stay
        // in the context.
        ctx.DeleteEntity(res);
        throw new GeminiException("Schema " + schema.ClassName + " not of type " + typeof(T).Name + ".");
      }
      entity.SetCreating();
      return entity;
    }

      /// <summary>
      /// If SearchModelBase is not null returns list of possible values for column names so that the schema is inherited
      /// from this class, otherwise returns list of all possible column names.
      ///
      /// The lowest parent class that should be used as a class to search with needs to be set in ModelBaseToSearchWithoutNamespace.
      /// 
      /// Example: 
      /// A schema named De_VERWALT_Gemeinde gets a ModelBaseToSearchWithoutNamespace of Telnezo_Verwalt_Base_Vgl.
      /// 
      /// The resulting list would then contain possible values for column names following the example of the prefix model.
      /// 
      /// This is needed when we do not know which of these values represents the correct one, for example when searching in the GemeindeBearbPlugin
      /// for m_GemeindeArt, as the name of the column in the database table might be C31_... as it is listed in the model, or De_Verwalt_Gemeinde_..,
      /// because that is how it was generated.
      /// </summary>
      [SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
    public static SellenorRFLSchema ModelBaseToSearchWithoutNamespace { get; set; }

    /// <summary>
    /// Creates all possible class keys for searching in ModelBaseToSearchWithoutNamespace
    /// </summary>
    /// <param name="schema">Schema</param>
    /// <returns>List of string</returns>
    public static List<string> CreateSchemaKeysByModel(SellenorRFLSchema schema)
    {
      var list = new List<string>();
      do
      {
        string res;
        // When the schema's base-parent is the configured model base, the bare class name is used
        // without the namespace prefix.
        if (ModelBaseToSearchWithoutNamespace != null && ReferenceEquals(ModelBaseToSearchWithoutNamespace, schema.Base.Parent))
        {
          //If the current schema is the base class of some object it's also the class name itslef that resembles the column name in te database tables as named by the models 
          res = $"{schema.ClassName}";
        }
        else
        {
          //else it's the NamespaceName plus the classname
          res = $"{schema.NamespaceName}_{schema.ClassName}";
        }

        list.Add(res);
        schema = schema.Parent;
      } while (!schema.IsFrameworkClass);

      return list;
    }
  }
}
