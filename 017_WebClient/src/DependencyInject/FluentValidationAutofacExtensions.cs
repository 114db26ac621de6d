/*
 * Connects FluentValidation to Autofac. Validator classes from the given assemblies are registered
 * by name, and a singleton factory resolves them on demand through the component context.
 */
using Autofac;
using FluentValidation;
using System.Linq;
using System.Reflection;

namespace WebClient.DependencyInject
{
    public static class FluentValidationAutofacExtensions
    {
        /// <summary>
        /// Registers the validators found in the specified assemblies with Autofac.
        /// </summary>
        public static ContainerBuilder RegisterValidators(this ContainerBuilder builder, params Assembly[] assemblies)
        {
            // Only types whose name ends in "Validator" are picked up. Registering them under
            // their interfaces lets a request for a validator interface type resolve them, with
            // one instance per lifetime scope.
            builder.RegisterAssemblyTypes(assemblies)
                .Where(t => t.Name.EndsWith("Validator"))
                .AsImplementedInterfaces()
                .InstancePerLifetimeScope();

            // There is one factory per container. It holds the context it was built with.
            builder.RegisterType<AutofacValidatorFactory>().As<IValidatorFactory>().SingleInstance();

            return builder;
        }

        /// <summary>
        /// FluentValidation IValidatorFactory that resolves instances using Autofac.
        /// </summary>
        public class AutofacValidatorFactory : ValidatorFactoryBase
        {
            private readonly IComponentContext _context;

            public AutofacValidatorFactory(IComponentContext context)
            {
                _context = context;
            }

            public override IValidator CreateInstance(System.Type validatorType)
            {
                // TryResolve does not throw. An unregistered validator type makes the factory
                // return null, so there is no validator for that type.
                if (_context.TryResolve(validatorType, out var validator))
                {
                    // If the resolved object does not implement IValidator, the as cast also
                    // yields null.
                    return validator as IValidator;
                }

                return null;
            }
        }
    }
}
