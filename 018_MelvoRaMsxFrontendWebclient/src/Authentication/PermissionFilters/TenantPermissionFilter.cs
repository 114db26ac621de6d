using System.Collections.Generic;
using System.Linq;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using ObjAccess;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication.PermissionFilters
{
  public abstract class TenantPermissionFilter : ITenantPermissionFilter
  {
    protected List<SchemaToFilter> FilterItems { get; } = new();

    protected TenantPermissionFilter(bool ignoreIfForeign)
    {
      IgnoreIfForeign = ignoreIfForeign;
    }

    protected bool IgnoreIfForeign { get; }

    public abstract bool Use(SellenorRFLSchema s);

    public void CheckPermission(SellenorRFLSchema schema)
    {
      if (Use(schema))
      {
        return;
      }

      Forbidden(schema);
    }

    public List<Permission> Filter(IEnumerable<Permission> permissions)
    {
      return permissions.Where(Use).ToList();
    }

    public List<SellenorRFLSchema> Filter(IEnumerable<SellenorRFLSchema> schemas)
    {
      return schemas.Where(Use).ToList();
    }

    /// <summary>
    /// Forces Forbidden for any schema element listed in FilterItems and leaves every other access
    /// value as it is.
    /// </summary>
    public Root.Access Filter(SellenorRFLSchema schema, SellenorRFLSchemaElement schemaElement, Root.Access acc)
    {
      if (FilterItems.Find(fi => fi.Schema == schema && fi.SE == schemaElement) != null)
      {
        return Root.Access.Denied;
      }

      return acc;
    }

    public void RemoveFromRoles(IEnumerable<Role> roles)
    {
      foreach (var role in roles)
      {
        RemoveFromRole(role);
      }
    }

    /// <summary>
    /// Deletes permissions that this filter does not allow. Allowed ones also have their listed
    /// elements set to Forbidden, as a side effect of Use.
    /// </summary>
    public void RemoveFromRole(Role role)
    {
      var context = role.DBContext;
      foreach (var p in role.Permissions)
      {
        if (Use(p))
        {
          continue;
        }

        context.DeleteEntity(p);
      }
    }

    protected void Forbidden(SellenorRFLSchema s)
    {
      throw new ExceptionForbidden("Access denied");
    }

    /// <summary>
    /// Prüft ob für das übergebene Permission Objekt Berechtigungen zu entfernen sind und führt sie des Zutreffens durch.
    /// Entfernt werden nur die Berechtigungen deren Name und Wert über SchemaElement übergeben wurden.
    /// Falls noch ein dependentSchemaElement existiert, muss der Wert dieses SchemaElements "Read", "Write" oder "Edit" sein, ansonsten wird nichts entfernt.
    /// </summary>
    /// <param name="permission">Die Berechtigung, die übeprüft wird, ob etwas entfernt werden muss.</param>
    private bool Use(Permission permission)
    {
      // Disallowed schemas are dropped without changes. Allowed ones are modified in place before
      // being kept.
      if (!Use(permission.Schema))
      {
        return false;
      }

      RemovePermissionParts(permission);

      return true;
    }

    private void RemovePermissionParts(Permission permission)
    {
      foreach (var element in FilterItems.Where(fi => fi.Schema == permission.Schema))
      {
        // When a dependent element is set and its access is None, the entry is skipped, and the
        // target element keeps its value.
        if (element.DependentSE != null)
        {
          element.DependentSE.GetData(permission, out Root.Access dependentValue);
          if (dependentValue == Root.Access.None)
          {
            continue;
          }
        }

        element.SE.SetData(permission, Root.Access.Denied);
      }
    }

    protected class SchemaToFilter
    {
      public SchemaToFilter(SellenorRFLSchema schema, SellenorRFLSchemaElement se)
      {
        Schema = schema;
        SE = se;
      }

      internal SellenorRFLSchema Schema { get; }

      internal SellenorRFLSchemaElement SE { get; }

      internal SellenorRFLSchemaElement DependentSE { get; set; }
    }
  }
}
