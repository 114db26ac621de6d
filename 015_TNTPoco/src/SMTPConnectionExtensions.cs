/*
 * Checks a stored SMTP connection entity and gathers every problem into one ValidationResult
 * rather than stopping at the first. A null entity yields a single failure, and nothing else is
 * checked.
 */
using System.Collections.Generic;

namespace TNT.Poco
{
    public static class SmtpConnectionExtensions
    {
        public static ValidationResult Validate(this TNT.SmtpConnection smtpConnection)
        {
            List<ValidationFailure> failures = new List<ValidationFailure>();

            if (smtpConnection == null)
            {
                failures.Add(new ValidationFailure(nameof(smtpConnection), "SMTP connection object is null"));

                return new ValidationResult(failures);
            }

            if (string.IsNullOrWhiteSpace(smtpConnection.Name))
            {
                failures.Add(new ValidationFailure("Name", "Cannot be null or whitespace"));
            }

            // Zero counts as unset for Port and Timeout, while negative values pass. Example: Name
            // "  " with Port 0 gives two failures.
            if (smtpConnection.Port == 0)
            {
                failures.Add(new ValidationFailure("Port", "Must be set to a correct value."));
            }

            if (smtpConnection.Timeout == 0)
            {
                failures.Add(new ValidationFailure("Timeout", "Must be set to a correct value."));
            }

            // Certificate data and password are required only when UsePrivateCertificate is true,
            // and each missing one adds its own failure.
            if (smtpConnection.UsePrivateCertificate)
            {
                if(string.IsNullOrWhiteSpace(smtpConnection.CertificateData))
                {
                    failures.Add(new ValidationFailure("CertificateData", "UsePrivateCertificate is set but no certificate data."));
                }

                if(string.IsNullOrWhiteSpace(smtpConnection.CertificatePassword))
                {
                    failures.Add(new ValidationFailure("CertificatePassword", "UsePrivateCertificate is set but no certificate password."));
                }
            }

            return new ValidationResult(failures);
        }
    }
}
