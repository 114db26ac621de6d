namespace MelvoRa.Msx.Directory
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Reflection;

    using MelvoRa.Cymerel.Resolver;

    /// <summary>
    /// Directory services to access any directory.
    /// </summary>
    public static class DirectoryServices
    {
        /// <summary>
        /// Gets known directory types.
        /// </summary>
        private static IEnumerable<string> KnownDirectoryTypes
        {
            get
            {
                // A new array on every read; Startup reads this three times, so the order and
                // count stay the same each time only because the list is constant.
                return new[]
                           { DirectoryTypes.ActiveDirectory, DirectoryTypes.AzureDirectory, DirectoryTypes.LDIF };
            }
        }

        /// <summary>
        /// Startup the library.
        /// </summary>
        /// <param name="directoryStartupParameters">
        /// The directory Startup Parameters.
        /// </param>
        public static void Startup(
            DirectoryStartupParameters directoryStartupParameters)
        {
            // Timestamps come from Stopwatch so the elapsed time does not depend on the wall
            // clock.
            long before = Stopwatch.GetTimestamp();
            try
            {
                List<string> errList = new List<string>();
                foreach (string type in KnownDirectoryTypes)
                {
                    // The same parameter object is reused and mutated for each type, so after the
                    // loop DirectoryType holds the last type tried, not the last that worked.
                    directoryStartupParameters.DirectoryType = type;
                    try
                    {
                        // Each type gets its own MEF container; a type whose DLL is missing fails
                        // composition and is only logged, so one working directory is enough.
                        new MefDirectory((IDirectoryStartupParameters)directoryStartupParameters)
                            .Startup(directoryStartupParameters);
                    }
                    catch (System.Exception e)
                    {
                        errList.Add(type);
                        Logging.Warn("DirectoryServices", "Could not initialize directory of type " + type + ": " + e.Message);
                    }
                }

                // Throws only when every known type failed, e.g. 3 failures out of 3; with 2 of 3
                // failed, startup succeeds with warnings.
                if (errList.Count == KnownDirectoryTypes.Count())
                {
                    string known = string.Join(", ", KnownDirectoryTypes);
                    throw new ExceptionInvalid("DirectoryServices", $"No known directory type ({known}) could be initialized successfully!");
                }
            }
            finally
            {
                var elapsedTicks = Stopwatch.GetTimestamp() - before;
                // TimestampToTicks scales Stopwatch ticks to TimeSpan ticks; for example, at a
                // frequency of 10,000,000 per second the factor is 1, so 25,000,000 elapsed ticks
                // give 2,500 ms.
                var elapsedSpan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks));
                // Runs in finally so the time is logged even when startup throws; the method is
                // found by name and parameter types, so renaming Startup or changing its signature
                // makes GetMethod return null.
                MethodTimeLogger.Log(typeof(DirectoryServices).GetMethod("Startup", new[] { typeof(DirectoryStartupParameters) }), (long)elapsedSpan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Fills a IDirectoryInfo structure with information on how this directory works.
        /// </summary>
        /// <param name="directoryInitParameters">
        /// The directory Init Parameters.
        /// </param>
        /// <param name="directoryInfo">
        /// An information structure.
        /// </param>
        public static void FillDirectoryInfo(IDirectoryInitParameters directoryInitParameters, IDirectoryInfo directoryInfo)
        {
            long before = Stopwatch.GetTimestamp();
            try
            {
                // A new container is composed on each call, so every call pays the plugin
                // discovery cost again.
                new MefDirectory(directoryInitParameters)
                    .FillDirectoryInfo(directoryInfo);
            }
            finally
            {
                var elapsedTicks = Stopwatch.GetTimestamp() - before;
                var elapsedSpan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks));
                // The parameter types listed here must match the signature exactly, or the logged
                // MethodBase is null.
                MethodTimeLogger.Log(typeof(DirectoryServices).GetMethod("FillDirectoryInfo", new[] { typeof(IDirectoryInitParameters), typeof(IDirectoryInfo) }), (long)elapsedSpan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Fills a IDirectoryInfo structure with information on how this directory works and the configuration is done extensively.
        /// </summary>
        /// <param name="directoryInitParameters">
        /// The directory Init Parameters.
        /// </param>
        /// <param name="directoryInfo">
        /// An information structure.
        /// </param>
        public static void FillDirectoryInfoEx(IDirectoryInitParameters directoryInitParameters, IDirectoryInfo directoryInfo)
        {
            long before = Stopwatch.GetTimestamp();
            try
            {
                new MefDirectory(directoryInitParameters)
                    .FillDirectoryInfoEx(directoryInfo);
            }
            finally
            {
                var elapsedTicks = Stopwatch.GetTimestamp() - before;
                var elapsedSpan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks));
                MethodTimeLogger.Log(typeof(DirectoryServices).GetMethod("FillDirectoryInfoEx", new[] { typeof(IDirectoryInitParameters), typeof(IDirectoryInfo) }), (long)elapsedSpan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Gets the identification name of the directory.
        /// </summary>
        /// <param name="directoryInitParameters">
        /// The directory Init Parameters.
        /// </param>
        /// <returns>
        /// The display name.
        /// </returns>
        public static string GetTypeName(IDirectoryInitParameters directoryInitParameters)
        {
            // Neither this nor GetDisplayName is timed, and both still compose and initialise a
            // full directory just to read a name.
            return new MefDirectory(directoryInitParameters).DirectoryTypeName;
        }

        /// <summary>
        /// Gets the displayname of the directory.
        /// </summary>
        /// <param name="directoryInitParameters">
        /// The directory Init Parameters.
        /// </param>
        /// <returns>
        /// The display name.
        /// </returns>
        public static string GetDisplayName(IDirectoryInitParameters directoryInitParameters)
        {
            return new MefDirectory(directoryInitParameters).DisplayName;
        }

        /// <summary>
        /// Gets a directory object.
        /// </summary>
        /// <param name="directoryInitParameters">
        /// Configured parameters for directory initialization.
        /// </param>
        /// <returns>
        /// A <see cref="IAccessDirectory"/>;
        /// </returns>
        /// <exception cref="DirectoryObjectException">
        /// If the directory object coul not be created, most probably because no valid
        /// directory service is available.
        /// </exception>
        public static IAccessDirectory GetDirectory(IDirectoryInitParameters directoryInitParameters)
        {
            // Every Get* factory returns a new MefDirectory over a fresh container; instances are
            // not shared or cached.
            return new MefDirectory(directoryInitParameters);
        }

        /// <summary>
        /// Gets a login directory object.
        /// </summary>
        /// <param name="dicuDirectoryInitParameters">
        /// Configured parameters for login directory initialization.
        /// </param>
        /// <returns>
        /// A <see cref="ILoginDirectory"/>;
        /// </returns>
        /// <exception cref="DirectoryObjectException">
        /// If the directory object coul not be created, most probably because no valid
        /// directory service is available.
        /// </exception>
        public static ILoginDirectory GetLoginDirectory(IDirectoryInitParameters dicuDirectoryInitParameters)
        {
            return new MefDirectory(dicuDirectoryInitParameters);
        }

        /// <summary>
        /// Gets a token validator.
        /// </summary>
        /// <param name="directoryInitParameters">
        /// Configured parameters for directory initialization.
        /// </param>
        /// <returns>
        /// A <see cref="ITokenValidator"/>;
        /// </returns>
        /// <exception cref="DirectoryObjectException">
        /// If the directory object could not be created, most probably because no valid
        /// directory service is available.
        /// </exception>
        public static ITokenValidator GetTokenValidator(IDirectoryInitParameters directoryInitParameters)
        {
            return new MefDirectory(directoryInitParameters);
        }

        /// <summary>
        /// Gets an identity validator.
        /// </summary>
        /// <param name="directoryInitParameters">
        /// Configured parameters for directory initialization.
        /// </param>
        /// <returns>
        /// A <see cref="IIdentityValidator"/>;
        /// </returns>
        /// <exception cref="DirectoryObjectException">
        /// If the directory object could not be created, most probably because no valid
        /// directory service is available.
        /// </exception>
        public static IIdentityValidator GetIdentityValidator(IDirectoryInitParameters directoryInitParameters)
        {
            return new MefDirectory(directoryInitParameters);
        }

        /// <summary>
        /// Gets a text resolver provider.
        /// </summary>
        /// <param name="directoryInitParameters">
        /// Configured parameters for directory initialization.
        /// </param>
        /// <returns>
        /// A <see cref="ITextResolverProvider"/>;
        /// </returns>
        /// <exception cref="DirectoryObjectException">
        /// If the directory object could not be created, most probably because no valid
        /// directory service is available.
        /// </exception>
        public static ITextResolverProvider GetResolverProvider(IDirectoryInitParameters directoryInitParameters)
        {
            return new MefDirectory(directoryInitParameters);
        }

        /// <summary>
        /// Gets a TextResolver for a user;
        /// </summary>
        /// <param name="directoryInitParameters">
        /// Configured parameters for directory initialization.
        /// </param>
        /// <param name="user">
        /// The user.
        /// </param>
        /// <param name="parentTextResolver">
        /// The parent resolver.
        /// </param>
        /// <returns>
        /// A TextResolver.
        /// </returns>
        public static ITextResolver GetTextResolverForUser(IDirectoryInitParameters directoryInitParameters, User user, ITextResolver parentTextResolver = null)
        {
            return new MefDirectory(directoryInitParameters).GetTextResolverForUser(user, parentTextResolver);
        }

        /// <summary>
        /// Gets a TextResolver for a contact.
        /// </summary>
        /// <param name="directoryInitParameters">
        /// Configured parameters for directory initialization.
        /// </param>
        /// <param name="user">
        /// The user.
        /// </param>
        /// <param name="parentTextResolver">
        /// The parent resolver.
        /// </param>
        /// <returns>
        /// A TextResolver.
        /// </returns>
        public static ITextResolver GetTextResolverForContact(IDirectoryInitParameters directoryInitParameters, User user, ITextResolver parentTextResolver = null)
        {
            return new MefDirectory(directoryInitParameters).GetTextResolverForContact(user, parentTextResolver);
        }

        /// <summary>
        /// Creates an identifier from a DN path.
        /// </summary>
        /// <param name="dn">
        /// The path.
        /// </param>
        /// <returns>
        /// The identifier.
        /// </returns>
        public static string CreateIdentifierFromDN(string dn)
        {
            // Returns the DN unchanged, so identifiers made here are equal to their DN strings.
            return dn;
        }

        /// <summary>
        /// Known directory types.
        /// </summary>
        public static class DirectoryTypes
        {
            /// <summary>
            /// Active Directory.
            /// </summary>
            public const string ActiveDirectory = "ad";

            /// <summary>
            /// Azure Directory.
            /// </summary>
            public const string AzureDirectory = "azure";

            /// <summary>
            /// LDIF directory.
            /// </summary>
            public const string LDIF = "ldif";
        }
    }
}
