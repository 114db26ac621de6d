/*
 * Defines a fixed set of quarantine kinds as three static singletons, each a nested subclass that
 * supplies its id, name, change-log type segment and redirect target. Callers pick an instance and
 * ask it for a change-log id for a location or for its redirect target.
 */
using MelvoRa.Cymerel.Seedwork;
using System;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines
{
    public abstract class QuarantineType : Enumeration
    {
        private const string ChangeLogGeminiIdPrefix = "Quarantine";

        public static readonly QuarantineType AdminQuarantine = new AdminQuarantineType();
        public static readonly QuarantineType ReviewQuarantine = new ReviewerQuarantineType();
        public static readonly QuarantineType UserQuanrantine = new UserQuanrantineType();

        protected QuarantineType(int id, string name) : base(id, name)
        {
        }

        public string GenerateGeminiIdForChangeLog(string locationId)
        {
            // Null, empty or whitespace-only location ids are rejected before any id is built.
            if (string.IsNullOrWhiteSpace(locationId)) throw new ArgumentException($"Value cannot be null or whitespace.", nameof(locationId));

            // For example, AdminQuarantine with location id "L7" yields "Quarantine-Admin-L7".
            return $"{ChangeLogGeminiIdPrefix}-{ChangeLogGeminiIdTypeDefinition}-{locationId}";
        }

        /// <summary>
        /// Middle segment of the change-log id; protected, so callers reach it only through
        /// GenerateGeminiIdForChangeLog.
        /// </summary>
        protected abstract string ChangeLogGeminiIdTypeDefinition { get; }

        public abstract string RedirectTarget { get; }

        public class AdminQuarantineType : QuarantineType
        {
            public AdminQuarantineType() : base(1, "AdminQuarantine")
            {
            }

            protected override string ChangeLogGeminiIdTypeDefinition => "Admin";

            public override string RedirectTarget => "adm";
        }

        public class ReviewerQuarantineType : QuarantineType
        {
            public ReviewerQuarantineType() : base(2, "ReviewQuarantine")
            {
            }

            protected override string ChangeLogGeminiIdTypeDefinition => "Review";

            public override string RedirectTarget => "rev";
        }

        public class UserQuanrantineType : QuarantineType
        {
            public UserQuanrantineType() : base(3, "UserQuanrantine")
            {
            }

            protected override string ChangeLogGeminiIdTypeDefinition => "User";

            public override string RedirectTarget => "user";
        }
    }
}
