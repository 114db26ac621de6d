/*
 * Sets up Swagger documentation for the Web API. It collects five generated entity types into a
 * SwaggerFilterFromGenerated, then passes that filter to a shared registration helper. The helper
 * also receives the global HTTP configuration, this assembly and its simple name as the XML
 * document name, and declares API key authentication.
 */
using WebClient.SwaggerConfigurations;
using Swashbuckle.Application;
using System.Reflection;

namespace WebClient
{
  /// <summary>
  /// Settings for swagger.
  /// See https://github.com/domaindrivendev/Swashbuckle for more informations.
  /// </summary>
  public class SwaggerConfig
  {
    /// <summary>
    /// The swagger UI address of the WebClient will be called 
    /// http://SERVERADDRESS/swagger/ui/index
    /// </summary>
    private const string NAME = "iQ.Suite WebClient";

    public static void Register()
    {
      // Uses this class's own type, so the assembly that hosts these controllers is the one
      // documented.
      var thisAssembly = typeof(SwaggerConfig).Assembly;

      var swaggerFilter = new SwaggerFilterFromGenerated();
      swaggerFilter.AddRange(new[] {
                typeof (ObjAccess.Poco.SellenorDBEntityObjAccess),
                typeof (TC.Poco.SellenorDBEntityTC),
                typeof (Clerk.Poco.SellenorDBEntityClerk),
                typeof (TNT.Poco.SellenorDBEntityTenant),
                typeof (DBSchema.Poco.SellenorDBEntity)
            });

      // The helper is fully qualified because this class is also named SwaggerConfig and would
      // otherwise hide it.
      SwaggerConfigurations.SwaggerConfig.Register(new SwaggerConfigurations.SwaggerConfig.Parameters()
      {
        Config = System.Web.Http.GlobalConfiguration.Configuration,
        Name = NAME,
        ThisAssembly = thisAssembly,
        XmlDocumentName = thisAssembly.GetName().Name,
        AuthType = SwaggerConfigurations.SwaggerConfig.Authentication.ApiKey,
        Filter = swaggerFilter
      });
    }
  }
}
