/*
 * Resolves from the service provider the IJobValidator<T> registered for a job's runtime type.
 */
using System;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
    public class JobValidatorFactory
    {
        private readonly IServiceProvider _serviceProvider;

        public JobValidatorFactory(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public IJobValidator CreateValidator(JobBase job)
        {
            var jobType = job.GetType();
            // The runtime type is used, not the declared one. A job whose runtime type is X looks
            // up IJobValidator<X>, so each job class needs its own registration.
            var validatorType = typeof(IJobValidator<>).MakeGenericType(jobType);

            var validator = (IJobValidator)_serviceProvider.GetService(validatorType);
            // A missing registration throws ArgumentException with the job type's name.
            if (validator == null) throw new ArgumentException($"Validator for job type '{job.GetType().Name}' not extists.", nameof(job));

            return validator;
        }
    }
}
