/*
 * Looks up, through the service provider, the IGeminiValidator<T> registered for an entity's
 * runtime type.
 */
using MelvoRa.Gemini;
using Microsoft.Extensions.DependencyInjection;
using System;

namespace MelvoRa.Msx.Frontend.Webclient.Validation
{
    public class GeminiValidatorFactory
    {
        private readonly IServiceProvider _serviceProvider;

        public GeminiValidatorFactory(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }


        public IGeminiValidator CreateValidator(SellenorDBEntity? entity)
        {
            var entityType = entity!.GetType();
            // The generic type is closed over the runtime type, so each concrete subclass needs
            // its own registration.
            var validatorType = typeof(IGeminiValidator<>).MakeGenericType(entityType);
            
            var validator = (IGeminiValidator?)_serviceProvider.GetService(validatorType);

            // GetService returns null when nothing is registered, and that case becomes an
            // ArgumentException.
            if (validator is null)
            {
                throw new ArgumentException(@$"Validator for schema '{entity.GetType().Name}' does not extist!", nameof(entity));
            }

            return validator;
        }
    }
}
