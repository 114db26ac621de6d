/*
 * Registers Swagger document generation and its UI on a Web API configuration from one Parameters
 * object. The authentication type decides which security scheme is declared, which operation
 * filter marks protected operations and which UI support is added. In the two switches, any value
 * other than ApiKey, None included, is handled as OAuth2. Schema filtering, tag sorting and XML
 * comments are added for every registration.
 */
using Swashbuckle.Application;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web.Http;
using System.Web.Http.Filters;

namespace WebClient.SwaggerConfigurations
{
  public class SwaggerConfig
  {
    /// <summary>
    /// These names must equal the scheme names passed to c.ApiKey and c.OAuth2 and the scope added
    /// below, because the operation requirements refer to the schemes by name.
    /// </summary>
    private const string APIKEY_NAME = "token";
    private const string OAUTH2_NAME = "oauth";
    private const string OAUTH2_ACCESS_PERMISSION = "access";

    public enum Authentication
    {
      None,
      OAuth2,
      ApiKey
    }

    public class Parameters
    {
      public HttpConfiguration Config;
      public Assembly ThisAssembly;
      public string Name;
      public string TenantId;
      public string ClientId;
      public string XmlDocumentName;
      public Authentication AuthType = Authentication.OAuth2;
      public SwaggerFilterFromGenerated Filter;
    }

    public static void Register(Parameters p)
    {
      p.Config.EnableSwagger(
        c =>
        {
          c.SingleApiVersion("v1", p.Name);
          switch (p.AuthType)
          {
            case Authentication.OAuth2:
            default:
              c.OAuth2("oauth")
               .Description("OAuth2 Implicit Grant")
               .Flow("implicit")
               .AuthorizationUrl("https://login.microsoftonline.com/common/oauth2/authorize")
               .Scopes(scopes =>
               {
                 scopes.Add("access", "Access to protected resources");
               });
              break;
            case Authentication.ApiKey:
              c.ApiKey("token")
               .Description("API Key Authentication")
               .Name("Authorization")
               .In("header");
              break;
          }
          if (p.Filter != null)
          {
            // The same filter instance is handed out for every schema, so the types added to it
            // apply across the whole document.
            c.SchemaFilter(() => { return p.Filter; });
          }
          c.IgnoreObsoleteProperties();
          // Full type names as schema ids keep classes with the same short name in different
          // namespaces from colliding.
          c.UseFullTypeNameInSchemaIds();
          c.DescribeAllEnumsAsStrings(false);
          switch (p.AuthType)
          {
            case Authentication.OAuth2:
            default:
              // This must follow the same choice as the scheme switch above, or operations would
              // require a scheme the document does not declare.
              c.OperationFilter<AssignOAuth2SecurityRequirements>();
              break;
            case Authentication.ApiKey:
              c.OperationFilter<AssignApiKeySecurityRequirements>();
              break;
          }
          c.DocumentFilter<SwaggerTagSorting>();
          c.IncludeXmlComments(GetXmlCommentsPath(p.XmlDocumentName));
        })
        .EnableSwaggerUi(c =>
        {
          if (p.AuthType == Authentication.ApiKey)
          {
            c.InjectJavaScript(typeof(SwaggerConfig).Assembly, "WebClient.Content.apikey-auth.js");
          }
          // UI sign-in is offered only when both the client id and the tenant id are set; the
          // document still declares the scheme without them.
          if (p.AuthType == Authentication.OAuth2 && p.ClientId != null && p.TenantId != null)
          {
            c.EnableOAuth2Support(
              p.ClientId,
              p.TenantId,
              p.Name);
          }
        });
    }

    private static string GetXmlCommentsPath(string XmlDocumentBaseName)
    {
      // With BaseDirectory "C:\site\" and the name "WebClient", the path is
      // "C:\site\bin\WebClient.XML"; the format relies on BaseDirectory ending with a separator.
      return $@"{System.AppDomain.CurrentDomain.BaseDirectory}bin\{XmlDocumentBaseName}.XML";
    }

    private abstract class AssignSecurityRequirements : Swashbuckle.Swagger.IOperationFilter
    {
      public abstract void Apply( Swashbuckle.Swagger.Operation operation, Swashbuckle.Swagger.SchemaRegistry schemaRegistry, System.Web.Http.Description.ApiDescription apiDescription );

      /// <summary>
      /// True only when neither the action nor its controller carries AllowAnonymous and the
      /// action's pipeline holds an authorization filter, such as an AuthorizationFilterAttribute;
      /// action filters do not count.
      /// </summary>
      protected bool requiresAuthorization( System.Web.Http.Description.ApiDescription apiDescription )
      {
        return
          (apiDescription.ActionDescriptor.GetCustomAttributes<AllowAnonymousAttribute>().Count == 0) &&
          (apiDescription.ActionDescriptor.ControllerDescriptor.GetCustomAttributes<AllowAnonymousAttribute>().Count == 0) &&
          (apiDescription.ActionDescriptor
                         .GetFilterPipeline()
                         .Any(f => f.Instance is IAuthorizationFilter));
      }
    }

    private sealed class AssignOAuth2SecurityRequirements : AssignSecurityRequirements
    {
      public override void Apply( Swashbuckle.Swagger.Operation operation, Swashbuckle.Swagger.SchemaRegistry schemaRegistry, System.Web.Http.Description.ApiDescription apiDescription )
      {
        if (!requiresAuthorization(apiDescription))
        {
          return;
        }

        var names = new List<string>();
        names.Add(OAUTH2_ACCESS_PERMISSION);

        var oAuthRequirements = new Dictionary<string, IEnumerable<string>>();
        oAuthRequirements[OAUTH2_NAME] = names;

        // Replaces any security list already on the operation with one entry that maps the oauth
        // scheme to the access scope.
        operation.security = new List<IDictionary<string, IEnumerable<string>>>();
        operation.security.Add(oAuthRequirements);
      }
    }

    private sealed class AssignApiKeySecurityRequirements : AssignSecurityRequirements
    {
      public override void Apply( Swashbuckle.Swagger.Operation operation, Swashbuckle.Swagger.SchemaRegistry schemaRegistry, System.Web.Http.Description.ApiDescription apiDescription )
      {
        if (!requiresAuthorization(apiDescription))
        {
          return;
        }

        var apiKeyRequirements = new Dictionary<string, IEnumerable<string>>();
        // An API key scheme carries no scopes, so its requirement lists none.
        apiKeyRequirements[APIKEY_NAME] = new List<string>();

        operation.security = new List<IDictionary<string, IEnumerable<string>>>();
        operation.security.Add(apiKeyRequirements);
      }
    }
  }
}
