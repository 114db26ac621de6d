namespace MelvoRa.Msx.Directory
{
    using System;

    /// <summary>
    /// Base exception for all directory exceptions.
    /// </summary>
    public abstract class Exception : System.Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Exception"/> class.
        /// </summary>
        /// <param name="domain">
        /// The domain.
        /// </param>
        /// <param name="description">
        /// The description.
        /// </param>
        public Exception(string domain, string description)
            : base(CreateMessage(domain, description))
        {
        }

        /// <summary>
        /// Creates a default message.
        /// </summary>
        /// <param name="domain">
        /// The domain of the exception.
        /// </param>
        /// <param name="description">
        /// The description of the exception.
        /// </param>
        /// <returns>
        /// A new message.
        /// </returns>
        private static string CreateMessage(string domain, string description)
        {
            // Gives messages in the same "[domain] description" form the Logging class writes,
            // such as "[DirectoryServices] No known directory type ...".
            return "[" + domain + "] " + description;
        }
    }
}
