using TC;
using System;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Validators
{
    /// <summary>
    /// Resolves validators from the service provider by the runtime type of a location, so a
    /// subclass needs its own registration.
    /// </summary>
    public class LocationValidatorFactory
    {
        private readonly IServiceProvider _serviceProvider;

        public LocationValidatorFactory(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        /// <summary>
        /// Creates a validator for the given location type.
        /// </summary>
        /// <typeparam name="T">The type of the location of &lt;see cref="LocationBase"/></typeparam>
        /// <param name="locationBase">The location.</param>
        /// <exception cref="ArgumentException">
        /// Validator for location type '{_locationBase.GetType().Name}' does not exist.". 
        /// Thrown if there is no implementation for the given type registered.
        /// This exception can only be thrown during runtime when the concrete type is unknown to the compiler.
        /// </exception>
        /// <returns>An instance of the corresponding validator.</returns>
        public ILocationValidator CreateValidator<T>(T locationBase) where T : LocationBase
        {
            // Uses GetType rather than T, so a location passed as LocationBase still gets its
            // concrete validator.
            Type validatorGenericType = typeof(ILocationValidator<>).MakeGenericType(locationBase.GetType());
            var validatorInstance = (ILocationValidator)_serviceProvider.GetService(validatorGenericType);
            return validatorInstance ?? throw new ArgumentException($"Validator for location type '{locationBase.GetType().Name}' does not exist.", nameof(locationBase));
        }

        /// <summary>
        /// Same lookup as CreateValidator, for delete validators; throws ArgumentException when
        /// none is registered.
        /// </summary>
        public ILocationDeleteValidator CreateDeleteValidator(LocationBase locationBase)
        {
            Type validatorGenericType = typeof(ILocationDeleteValidator<>).MakeGenericType(locationBase.GetType());
            var validatorInstance = (ILocationDeleteValidator)_serviceProvider.GetService(validatorGenericType);
            if (validatorInstance == null)
            {
                throw new ArgumentException($"Delete validator for location type '{locationBase.GetType().Name}' does not exist.", nameof(locationBase));
            }
            return validatorInstance;
        }
    }
}
