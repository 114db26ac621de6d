using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Mvc;
using System.Web.Optimization;
using Autofac;
using Autofac.Extensions.DependencyInjection;
using Autofac.Integration.WebApi;
using MediatR;
using MelvoRa.Msx.ConfigUpdate.WebClient;
using Microsoft.Extensions.DependencyInjection;
using WebClient.DependencyInject;

namespace WebClient
{
  /// <summary>
  /// The web application (Global.asax): Web API, filters, bundles, Swagger and the Autofac
  /// container with every feature registration.
  /// </summary>
  public class WebApiApplication : HttpApplication
  {
    protected void Application_Start()
    {
      GlobalConfiguration.Configure(WebApiConfig.Register);
      FilterConfig.RegisterGlobalFilters(GlobalFilters.Filters);
      BundleConfig.RegisterBundles(BundleTable.Bundles);
      SwaggerConfig.Register();
      var container = BuildContainer();
      GlobalConfiguration.Configuration.DependencyResolver = new AutofacWebApiDependencyResolver(container);
      foreach (var update in container.Resolve<IEnumerable<IUpdateOnStart>>())
        update.Start();
    }

    /// <summary>
    /// The feature registrations, the request handlers, the validators, the controllers and,
    /// under their other interfaces, the remaining classes of the web client's logic.
    /// </summary>
    public static IContainer BuildContainer()
    {
      // TC's classes are searched in the access-right and permission schemas without their namespace.
      MelvoRa.Gemini.ObjectAccess.Services.ModelBaseToSearchWithoutNamespace = TC.SellenorDBEntityTC.ClassSchema;
      var logic = typeof(MelvoRa.Msx.Frontend.Webclient.Data.DeleteMultipleResult).Assembly;
      var web = typeof(WebApiApplication).Assembly;

      var services = new ServiceCollection();
      services.AddLogging();
      services.AddMemoryCache();
      services.AddMediatR(c => c.RegisterServicesFromAssemblies(logic, web));
      services.AddWebClientConfiguration();
      services.AddDatabaseConfiguration();
      services.AddAuthenticationServices();
      services.AddImpersonationServices();
      services.AddAdministrationTenant();
      services.AddAdministrationSingleTenant();
      services.AddAdministrationSingleTenantConfiguration();
      services.AddAdministrationMaster();
      services.AddClerk();
      services.AddExternalPrograms();
      services.AddFingerPrint();
      services.AddGeneratedImages();
      services.AddLocations();
      services.AddPdfCrypt();
      services.AddSupportCollector();
      services.AddTrailer();
      services.AddUpdateOnStart();
      var registered = new HashSet<Type>(services.Select(s => s.ServiceType));

      // Of a class pair for the two modes (SingleTenantX beside MultiTenantX) only the class of the configured mode serves.
      string mode = Configuration.ConfigurationWebClient.MultiTenant ? "MultiTenant" : "SingleTenant", other = mode == "MultiTenant" ? "SingleTenant" : "MultiTenant";
      var builder = new ContainerBuilder();
      builder.RegisterAssemblyTypes(logic, web)
        .Where(t => t.GetConstructors().Length > 0 && !t.Name.EndsWith("Validator") && !typeof(IHttpController).IsAssignableFrom(t)
          && !(t.Name.StartsWith(other) && t.Assembly.GetType(t.Namespace + "." + mode + t.Name.Substring(other.Length)) != null))
        // a decorator (a class taking the interface it implements) is not that interface's implementation
        .As(t => t.GetInterfaces().Where(i => !registered.Contains(i) && !t.GetConstructors().Any(c => c.GetParameters().Any(p => p.ParameterType == i))))
        .AsSelf();
      builder.RegisterAssemblyOpenGenericTypes(logic, web).AsImplementedInterfaces();
      builder.Register(c => MelvoRa.Msx.Frontend.Webclient.Changelogs.ChangeLogConverterFactory.CreateConverter()).SingleInstance();
      builder.RegisterInstance(CreateSchemaSet());
      builder.RegisterType<MelvoRa.Cymerel.Licensing.LicenseEvaluator>().As<MelvoRa.Cymerel.Licensing.ILicenseEvaluator>();
      builder.RegisterValidators(logic, web);
      builder.Populate(services);
      builder.RegisterApiControllers(web);
      // Background tasks (TaskRunner) begin their scopes in this container.
      return MelvoRa.Msx.Frontend.Webclient.Tasks.ContainerProvider.Container = builder.Build();
    }

    /// <summary>
    /// One schema set with every schema of the configuration, tenant, clerk, access and statistics data.
    /// </summary>
    private static MelvoRa.Gemini.SellenorRFLSchemaSet CreateSchemaSet()
    {
      var schemaSet = MelvoRa.Gemini.SellenorRFLSchemaSet.Create();
      TC.Root.RegisterSchema(schemaSet);
      Clerk.Root.RegisterSchema(schemaSet);
      TNT.Root.RegisterSchema(schemaSet);
      ObjAccess.Root.RegisterSchema(schemaSet);
      DBSchema.Root.RegisterSchema(schemaSet);
      return schemaSet;
    }
  }
}
