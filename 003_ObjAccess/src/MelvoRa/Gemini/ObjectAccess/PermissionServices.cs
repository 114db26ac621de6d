using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace MelvoRa.Gemini.ObjectAccess
{

  /// <summary>
  /// QUARADOR / TelnezoPermission
  /// <para>Service methods for Permission</para>
  /// </summary>
  public static class PermissionServices
  {
    /// <summary> Prefix (eigentlich an der richtigen Stelle)</summary>
    public const string Prefix = "Perm_";

    #region No & Full - Permissions

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static readonly Dictionary<SellenorRFLSchema, Description> Class2AccessElements_;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static readonly List<ObjAccess.Permission> NoPermissions_;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static readonly List<ObjAccess.Permission> FullPermissions_;

    /// <summary>
    /// Builds one empty and one full permission per schema whose class name starts with Prefix, all
    /// in a private memory context. Every public getter hands out clones of these.
    /// </summary>
    static PermissionServices()
    {
      NoPermissions_ = new List<ObjAccess.Permission>();
      FullPermissions_ = new List<ObjAccess.Permission>();
      Class2AccessElements_ = new Dictionary<SellenorRFLSchema, Description>();

      var ctx = Services.CreateMemoryContext();
      foreach (var schema in ctx.SchemaSet.Schemata)
      {
        if (schema.ClassName.StartsWith(Prefix, StringComparison.InvariantCulture))
        {
          // NO-Permission
          var no = schema.CreateInstance() as ObjAccess.Permission;
          // The empty permission is registered before its access elements are read, while the full
          // one is registered only after they are set to Allowed.
          ctx.RegisterEntity(no, true);
          NoPermissions_.Add(no);

          // FULL-Permission
          var full = schema.CreateInstance() as ObjAccess.Permission;
          // building access elements
          var accessElements = new List<SellenorRFLSchemaElement>();
          foreach (var accessSchemaElement in AccessServices.GetAccessSchemaElements(no.Schema))
          {
            accessSchemaElement.SetData(full, ObjAccess.Root.Access.Allowed);
            accessElements.Add(accessSchemaElement);
          }

          FullPermissions_.Add(full);
          ctx.RegisterEntity(full, true);

          Description d = new Description { NoPermission = no, AccessElements = accessElements };
          // Keyed by schema; the same schema reference must be passed in later, or lookups throw
          // as unknown.
          Class2AccessElements_[no.Schema] = d;
        }
      }
    }
    /// <summary>
    /// QUARADOR / TelnezoPermission
    /// <para> Get first static NoPermission for given schema</para>
    /// </summary>
    /// <param name="schema"></param>
    /// <returns>Copy of static object; throws if class was not found</returns>
    public static ObjAccess.Permission NoPermission(SellenorRFLSchema schema)
    {
      // Matches by schema reference, so a schema from another schema set is not found.
      var found = NoPermissions_.Find(o => o.Schema == schema);
      if (found == null)
      {
        throw new GeminiException("Schema '" + schema.ClassName + "' is unknown (no).");
      }

      return found.Clone() as ObjAccess.Permission;
    }

    /// <summary>
    /// QUARADOR / TelnezoPermission
    /// <para> Get an collection of all NoPermission</para>
    /// </summary>
    /// <returns>copy of all static NoPermission  instances</returns>
    public static List<ObjAccess.Permission> NoPermissions
    {
      get
      {
        // The copies are registered in a memory context, as combined permissions are, so that their relations can be read.
        var ctx = Services.CreateMemoryContext();
        return NoPermissions_.ConvertAll(p => { var copy = p.Clone() as ObjAccess.Permission; ctx.RegisterEntity(copy, true); return copy; });
      }
    }

    /// <summary>
    /// QUARADOR / TelnezoPermission
    /// <para> Get first full Permission  for given schema</para>
    /// </summary>
    /// <param name="schema"></param>
    /// <returns>Copy of static object; throws if class was not found</returns>
    public static ObjAccess.Permission FullPermission(SellenorRFLSchema schema)
    {
      var found = FullPermissions_.FirstOrDefault(o => o.Schema == schema);
      if (found == null)
      {
        throw new GeminiException("Schema '" + schema.ClassName + "' is unknown (full).");
      }

      return found.Clone() as ObjAccess.Permission;
    }

    /// <summary>
    /// QUARADOR / TelnezoPermission
    /// <para> Get an collection of all Full-Permission</para>
    /// </summary>
    /// <returns>copy of all static Full-Permission  instances</returns>
    public static List<ObjAccess.Permission> FullPermissions
    {
      get { return FullPermissions_.ConvertAll(p => p.Clone() as ObjAccess.Permission); }
    }

    /// <summary>
    /// returns all permissions that are missing from the given argument
    /// (the "no permission" from the model is being used for comparing)
    /// </summary>
    /// <param name="existing"></param>
    /// <example>
    /// Permissions_.AddRange(GetMissing(Permissions_)); or for objects with no and full permission:
    /// Permissions_ = GetMissing(Permissions_).Concat(Full... or
    /// </example>
    /// <returns>collection of missing permissions compared by their ("unque") type</returns>
    public static IEnumerable<ObjAccess.Permission> GetMissing(IEnumerable<ObjAccess.Permission> existing)
    {
      // Types that are already present are dropped, whatever their contents; an empty input
      // returns every empty permission.
      return PermissionServices.NoPermissions.Except(existing, new CompareByType());
    }

    private sealed class CompareByType : IEqualityComparer<ObjAccess.Permission>
    {
      public bool Equals(ObjAccess.Permission x, ObjAccess.Permission y)
      {
        // Compares runtime types only, so two permissions of one class with different rights count
        // as equal.
        return x.GetType() == y.GetType();
      }

      public int GetHashCode(ObjAccess.Permission obj)
      {
        return obj.GetType().GetHashCode();
      }
    }

    #endregion


    /// <summary>
    /// QUARADOR / TelnezoPermission
    /// <para> Copy all Permission-data from src to tgt</para>
    /// <para> Read/Write/CreateIDs/EditIDs/CreateNames/EditNames from src are copied to tgt</para>
    /// </summary>
    /// <remarks> "Wert von Name" --> "Wert auf Name"</remarks>
    /// <param name="tgt"></param>
    /// <param name="src"></param>
    public static void CopyData(ObjAccess.Permission tgt,
                                ObjAccess.Permission src)
    {
      if (src.GetType() != tgt.GetType())
      {
        throw new GeminiException("Source schema '" + src.Schema.ClassName +
                                  "' differs from target schema '" + tgt.Schema.ClassName + "'.");
      }

      if (!Class2AccessElements_.ContainsKey(tgt.Schema))
      {
        throw new GeminiException("Schema '" + tgt.Schema.ClassName + "' is unknown.");
      }

      // Only the access elements recorded for this schema are copied; other members of the
      // permission stay unchanged.
      SellenorReflection.CopyData(tgt, src, Class2AccessElements_[tgt.Schema].AccessElements,
                             7L);
    }

    /// <summary>
    /// QUARADOR / TelnezoPermission
    /// <para> returns combination of all definitions of permissions in given list (no roles)</para>
    /// <para> NIDA combination is not reallized</para>
    /// </summary>
    /// <param name="roles">Roles</param>
    /// <param name="permissionSchema">PermissionSchema</param>
    /// <returns>possibly READ-ONLY copy Combined-Object; throws if class was not found</returns>
    public static ObjAccess.Permission CombineSchemaOnly(ICollection<ObjAccess.Role> roles,
                                                         SellenorRFLSchema permissionSchema)
    {
      var startTimestamp = Stopwatch.GetTimestamp();
      try
      {
        if (!Class2AccessElements_.ContainsKey(permissionSchema))
        {
          throw new GeminiException("Schema '" + permissionSchema.ClassName + "' is unknown.");
        }

        var desc = Class2AccessElements_[permissionSchema];
        // Null or empty roles returns the shared empty instance itself, not a clone, so callers
        // must not change it.
        if (roles == null || roles.Count == 0)
        {
          return desc.NoPermission;
        }
        else
        {
          SellenorDBContext ctx = null;
          var selector = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
          foreach (var role in roles)
          {
            // All roles are loaded through the context of the last role in the collection.
            ctx = role.DBContext;
            selector.AddNode(SellenorDBFilter.F(ObjAccess.Permission.MemberSchema.Role, role.ObjectID));
          }

          var permissions = ctx.LoadEntitiesBySchema(permissionSchema, selector, false);
          // The empty permission always joins the set, so the result has every element even when
          // no role holds a permission of this schema.
          permissions.Add(desc.NoPermission); // Required because NoPermission does have full NA combination

          return AccessServices.CombinePermission(permissionSchema, desc.AccessElements, permissions);
        }
      }
      finally
      {
        var elapsedTicks = Stopwatch.GetTimestamp() - startTimestamp;
        // Stopwatch ticks are converted to TimeSpan ticks; with a 10 MHz counter the factor is 1,
        // so 25,000 units is 2.5 ms, logged as 2.
        var elapsedMilliseconds = (new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks))).TotalMilliseconds;
        Diagnostics.MethodTimeLogger.Log(typeof(PermissionServices).GetMethod("CombineSchemaOnly", new[] { typeof(ICollection<ObjAccess.Role>), typeof(SellenorRFLSchema) }),
                                         (long)elapsedMilliseconds);
      }
    }

    /// <summary>
    /// QUARADOR / TelnezoPermission
    /// <para> returns combination of all definitions of permissions in all roles </para>
    /// <para> NIDA combination is not reallized</para>
    /// </summary>
    /// <param name="roles">Roles</param>
    /// <returns>Collection of READONLY Combined-Objects (read only)</returns>
    public static List<ObjAccess.Permission> Combine(ICollection<ObjAccess.Role> roles)
    {
      if (roles == null || roles.Count == 0)
      {
        // With no roles the result is fresh clones of every empty permission.
        return NoPermissions;
      }
      else
      {
        List<ObjAccess.Permission> permissions = new List<ObjAccess.Permission>();
        foreach (var r in roles)
        {
          permissions.AddRange(r.Permissions);
        }
        return Combine(permissions);
      }
    }

    /// <summary>
    /// QUARADOR / TelnezoPermission
    /// <para> returns combination of all permissions in given list, results in NoPermissions and Combined-Objects (e.g. the bit-or of both)</para>
    /// </summary>
    /// <param name="permissions">List of permissions</param>
    /// <returns>Collection of READONLY Combined-Objects (read only)</returns>
    [SuppressMessage("ReSharper", "LoopCanBeConvertedToQuery")]
    public static List<ObjAccess.Permission> Combine(IEnumerable<ObjAccess.Permission> permissions)
    {
      var startTimestamp = Stopwatch.GetTimestamp();
      try
      {
        Dictionary<SellenorRFLSchema, List<ObjAccess.Permission>> dict = new Dictionary<SellenorRFLSchema, List<ObjAccess.Permission>>();
        // Adding the empty permissions gives every known schema an entry, so the result always has
        // one combined permission per schema, even with no input.
        foreach (var p in permissions.Union(NoPermissions))
        {
          var schema = p.Schema;
          List<ObjAccess.Permission> list;
          if (dict.ContainsKey(schema))
          {
            list = dict[schema];
          }
          else
          {
            list = new List<ObjAccess.Permission>();
            dict[schema] = list;
          }

          list.Add(p);
        }

        List<ObjAccess.Permission> ret = new List<ObjAccess.Permission>();
        foreach (SellenorRFLSchema schema in dict.Keys)
        {
          var pSet = dict[schema];
          // Throws for a schema that has no empty permission, since it has no entry here.
          var combined = AccessServices.CombinePermission(schema, Class2AccessElements_[schema].AccessElements, pSet);
          ret.Add(combined);
        }

        return ret;
      }
      finally
      {
        var elapsedTicks = Stopwatch.GetTimestamp() - startTimestamp;
        var elapsedMilliseconds = (new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks))).TotalMilliseconds;
        Diagnostics.MethodTimeLogger.Log(typeof(PermissionServices).GetMethod("Combine", new[] { typeof(IEnumerable<ObjAccess.Permission>) }),
                                         (long)elapsedMilliseconds);
      }
    }

    /// <summary>
    /// QUARADOR / TelnezoPermission
    /// <para> alle Werte eines Permission auf einen speziellen Access-Wert setzen</para>
    /// </summary>
    ///<param name="p">Permission-Objekt das geaendert wird</param>
    ///<param name="acc">Access-Wert der gesetzt wird</param>
    /// <exception cref="GeminiException"></exception>
    public static void ResetAll(ObjAccess.Permission p, ObjAccess.Root.Access acc)
    {
      if (!Class2AccessElements_.ContainsKey(p.Schema))
      {
        throw new GeminiException($"Schema '{p.Schema.ClassName}' is unknown.");
      }

      // Only the recorded access elements are set; other members keep their values.
      foreach (var elem in Class2AccessElements_[p.Schema].AccessElements)
      {
        elem.SetData(p, acc);
      }
    }

    private sealed class Description
    {
      /// <summary>
      /// The one shared empty instance, returned as is by CombineSchemaOnly.
      /// </summary>
      public ObjAccess.Permission NoPermission { get; set; }
      public List<SellenorRFLSchemaElement> AccessElements { get; set; }
    }
  }
}
