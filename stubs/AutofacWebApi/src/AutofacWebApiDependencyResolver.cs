// Stand-in for Autofac.WebApi2 (not served here): Web API resolves controllers and services from an
// Autofac container, one lifetime scope per request; RegisterApiControllers registers the controllers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web.Http.Controllers;
using System.Web.Http.Dependencies;

namespace Autofac.Integration.WebApi
{
    public class AutofacWebApiDependencyResolver : IDependencyResolver
    {
        private readonly ILifetimeScope _scope;

        public AutofacWebApiDependencyResolver(ILifetimeScope scope)
        {
            _scope = scope;
        }

        public object GetService(Type serviceType)
        {
            return _scope.ResolveOptional(serviceType);
        }

        public IEnumerable<object> GetServices(Type serviceType)
        {
            return ((IEnumerable<object>)_scope.Resolve(typeof(IEnumerable<>).MakeGenericType(serviceType))).ToList();
        }

        public IDependencyScope BeginScope()
        {
            return new AutofacWebApiDependencyResolver(_scope.BeginLifetimeScope());
        }

        public void Dispose()
        {
            _scope.Dispose();
        }
    }

    public static class RegistrationExtensions
    {
        /// <summary>
        /// Registers each non-abstract IHttpController of the assemblies whose name ends in "Controller".
        /// </summary>
        public static void RegisterApiControllers(this ContainerBuilder builder, params Assembly[] assemblies)
        {
            builder.RegisterAssemblyTypes(assemblies)
                   .Where(t => typeof(IHttpController).IsAssignableFrom(t) && !t.IsAbstract && t.Name.EndsWith("Controller", StringComparison.Ordinal))
                   .InstancePerLifetimeScope();
        }
    }
}
