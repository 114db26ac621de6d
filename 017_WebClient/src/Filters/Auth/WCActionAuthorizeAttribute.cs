using System;
using System.Diagnostics;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using MelvoRa.Gemini;

namespace WebClient.Filters.Auth
{
  /// <summary>
  /// Authorization Attribute class for Action Methods - case-sensitive
  /// </summary>
  [DebuggerDisplay("{Name,nq}: class {PermissionClass,nq}, property {Permission,nq}")]
  public class WCActionAuthorizeAttribute : ActionFilterAttribute
  {
    /// <summary>
    /// Constructor for iniatilizing the permission functionality
    /// </summary>
    /// <param name="name">The name of the action method for virtual-tenant specific access</param>
    /// <param name="permissionClass">The class name of the permission</param>
    public WCActionAuthorizeAttribute(string name, string permissionClass)
    {
      // Order matters: PermissionClass resolves the schema that Permission needs.
      Name            = name;
      PermissionClass = permissionClass;
      Permission      = null;
    }

    /// <summary>
    /// The name of the action method which is required for the permission check.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// The class name of the permission which is required for the permission check of the specified action method.
    /// </summary>
    public string PermissionClass
    {
      get => _schema?.ClassName;
      set
      {
        // Setting the class clears permissions already added, so class must be set before
        // Permission or Permissions.
        _schemaElements = new System.Collections.Generic.List<SellenorRFLSchemaElement>();
        if (string.IsNullOrWhiteSpace( value))
        {
          _schema = null;
          return;
        }

        // If no schema matches, _schema keeps whatever FindSchemaByClassName puts there through
        // out; later permission adds depend on it being non-null.
        SchemaSet.FindSchemaByClassName(value, out _schema);
      }
    }

	  /// <summary>
	  /// The name of the permission which is required for the permission check of the specified action method - if not defined it will be false.
	  /// If Permission is multiply defined they are / separated
	  /// </summary>
    public string Permission
    {
      // Several names join with " / ", e.g. "Read / Write".
      get => string.Join( " / ", Permissions);
      set
      {
        if (string.IsNullOrWhiteSpace( value))
        {
          // Blank names, or any name while no schema is resolved, are ignored without notice.
          return;
        }

        if( _schema is null)
        {
          return;
        }

        // Each set adds one element; assigning twice keeps both.
        _schemaElements.Add(_schema.SE(value));
      }
    }

    /// <summary>
    /// The name of the permission which is required for the permission check of the specified action method - if not defined it will be false
    /// </summary>
    public string[] Permissions
    {
      get
      {
        return _schemaElements?.Select(se => se.Name).ToArray();
      }
      set
      {
        if( value is null)
        {
          return;
        }

        // Null, empty arrays or a missing schema leave the list as it is; otherwise elements are
        // appended.
        if (!value.Any())
        {
          return;
        }

        if (_schema is null)
        {
          return;
        }

        _schemaElements.AddRange(value.Select(str => _schema.SE(str)));
      }
    }

    [DebuggerBrowsable( DebuggerBrowsableState.Never)]
    private static readonly SellenorRFLSchemaSet SchemaSet;
    /// <summary>
    /// Runs once per AppDomain, before first use, so one schema set is shared and registered a
    /// single time.
    /// </summary>
    static WCActionAuthorizeAttribute()
    {
      SchemaSet = SellenorRFLSchemaSet.Create();
      ObjAccess.Root.RegisterSchema( SchemaSet);
    }

    private SellenorRFLSchema _schema;
    private System.Collections.Generic.List<SellenorRFLSchemaElement> _schemaElements = new System.Collections.Generic.List<SellenorRFLSchemaElement>();
  }
}
