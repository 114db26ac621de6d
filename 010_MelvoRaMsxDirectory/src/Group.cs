namespace MelvoRa.Msx.Directory
{
    using System.Diagnostics;

    /// <summary>
    /// A class binding a group from a directory.
    /// </summary>
    [DebuggerDisplay(
        "{GetType().Name,nq} {DisplayName,nq} ({Email,nq})")]
    public class Group
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Group"/> class.
        /// </summary>
        /// <param name="groupname">
        /// The groupname.
        /// </param>
        protected internal Group(string groupname)
        {
            // UniqueId stays null with this constructor; internal to the assembly and to
            // subclasses.
            this.GroupName = groupname;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Group"/> class.
        /// </summary>
        /// <param name="groupname">
        /// The groupname.
        /// </param>
        /// <param name="uniqueId">
        /// The unique id.
        /// </param>
        public Group(string groupname, string uniqueId)
        {
            this.GroupName = groupname;
            this.UniqueId = uniqueId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Group"/> class.
        /// </summary>
        /// <param name="g">
        /// The directory group.
        /// </param>
        public Group(ObjAccess.DirectoryGroup g)
        {
            // GroupName and DisplayName both take the directory display name; DistinguishedName,
            // LegacyIdentifier and AltEmail stay null.
            this.GroupName = this.DisplayName = g.DisplayName;
            this.UniqueId = g.DirectoryIdentifier;
            this.Email = g.MainEmailAddress;
        }

        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        public string GroupName { get; set; }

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
    }
}
