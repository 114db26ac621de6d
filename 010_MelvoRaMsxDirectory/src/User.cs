namespace MelvoRa.Msx.Directory
{
    using System.Diagnostics;
    using System.Linq;

    /// <summary>
    /// A class binding a user from a directory.
    /// </summary>
    [DebuggerDisplay(
        "{GetType().Name,nq} {DisplayName,nq} ({Email,nq})")]
    public class User
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="User"/> class. Use this, when you
        /// need a user object with username only.
        /// </summary>
        public User()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="User"/> class.
        /// </summary>
        /// <param name="username">
        /// The username.
        /// </param>
        protected internal User(string username)
        {
            // Internal to the assembly and to subclasses; all fields except Username stay null.
            this.Username = username;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="User"/> class.
        /// </summary>
        /// <param name="username">
        /// The username.
        /// </param>
        /// <param name="uniqueId">
        /// The unique id.
        /// </param>
        public User(string username, string uniqueId)
        {
            this.Username = username;
            this.UniqueId = uniqueId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="User"/> class.
        /// </summary>
        /// <param name="u">
        /// The directory user.
        /// </param>
        public User(ObjAccess.DirectoryUser u)
        {
            // Username is taken from the display name, not from a login name; the forest and
            // AltEmail fields stay null.
            this.Username = this.DisplayName = u.DisplayName;
            this.UniqueId = u.DirectoryIdentifier;
            this.Email = u.MainEmailAddress;
            this.Telephone = u.Telephone;
            this.MobilePhone = u.MobilePhone;
            this.Title = u.Title;
        }

        /// <summary>
        /// Gets or sets the Username.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Gets or sets the Username in format like 'LoginForest'\'LoginUser'.
        /// </summary>
        public string AccountForestUsername { get; set; }

        /// <summary>
        /// Gets or sets the unique id in format like 'LoginForest': Unique ID.
        /// </summary>
        public string AccountForestUniqueId { get; set; }

        /// <summary>
        /// Gets or sets DisplayName.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets UniqueId.
        /// </summary>
        public string UniqueId { get; set; }

        /// <summary>
        /// Gets or sets DistinguishedName.
        /// </summary>
        public string DistinguishedName { get; set; }

        /// <summary>
        /// Gets or sets LegacyIdentifier.
        /// </summary>
        public string LegacyIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the E-Mail.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets alternative E-Mails.
        /// </summary>
        public string[] AltEmail { get; set; }

        /// <summary>
        /// Gets or sets Telephone.
        /// </summary>
        public string Telephone { get; set; }

        /// <summary>
        /// Gets or sets MobilePhone.
        /// </summary>
        public string MobilePhone { get; set; }

        /// <summary>
        /// Gets or sets Title.
        /// </summary>
        public string Title { get; set; }
    }
}
