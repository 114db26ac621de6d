namespace MelvoRa.Msx.Directory
{
    using System.Diagnostics;
    using System.Threading.Tasks;

    using MelvoRa.Cymerel.Resolver;
    using ObjAccess;

    /// <summary>
    /// The directory delegate. This class is a basic directory service with standard
    /// implementations. For new custom directories override the delegate methods.
    /// </summary>
    [DebuggerDisplay("MEF: {DisplayName,nq}")]
    public abstract class DirectoryDelegate : IDirectory
    {
        /// <summary>
        /// The search parent.
        /// </summary>
        protected IAccessDirectory SearchParent { private get; set; }

        /// <summary>
        /// The login parent.
        /// </summary>
        protected ILoginDirectory LoginParent { private get; set; }

        /// <summary>
        /// The text resolver parent.
        /// </summary>
        protected ITextResolverProvider TextResolverParent { private get; set; }

        /// <summary>
        /// The token validator parent.
        /// </summary>
        protected ITokenValidator TokenValidatorParent { private get; set; }

        /// <summary>
        /// The identity validator parent.
        /// </summary>
        protected IIdentityValidator IdentityValidatorParent { private get; set; }

        /// <summary>
        /// Gets the directory type name.
        /// </summary>
        /// <value>
        /// The directory type name.
        /// </value>
        public abstract string DirectoryTypeName { get; }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>
        /// The display name.
        /// </value>
        public abstract string DisplayName { get; }

        /// <summary>
        /// Initializes the directory.
        /// </summary>
        /// <param name="p">
        /// Configuration and initialization parameters.
        /// </param>
        /// <returns>
        /// The directory, for chaining.
        /// </returns>
        public abstract IDirectory Init(IDirectoryInitParameters p);

        /// <summary>
        /// Initializes a new instance of the <see cref="DirectoryDelegate"/> class.
        /// </summary>
        /// <param name="aParent">
        /// The search parent.
        /// </param>
        /// <param name="lParent">
        /// The login parent.
        /// </param>
        /// <param name="tParent">
        /// The text resolver parent.
        /// </param>
        /// <param name="vParent">
        /// The token validator parent.
        /// </param>
        /// <param name="iParent">
        /// The identity validator parent.
        /// </param>
        protected DirectoryDelegate(
            IAccessDirectory aParent,
            ILoginDirectory lParent,
            ITextResolverProvider tParent,
            ITokenValidator vParent,
            IIdentityValidator iParent)
        {
            // Each parent is called with no null check, so a member whose parent is null throws
            // NullReferenceException when called; the five roles may be the same object or
            // different ones.
            SearchParent = aParent;
            LoginParent = lParent;
            TextResolverParent = tParent;
            TokenValidatorParent = vParent;
            IdentityValidatorParent = iParent;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DirectoryDelegate"/> class. Constructor for
        /// chain top (only if there is no parent).
        /// </summary>
        protected DirectoryDelegate()
        {
            // A chain top has no parent to delegate to, so it must override every member it serves
            // or set the parents afterwards, as MefDirectory does once the MEF import is done.
            SearchParent = null;
            LoginParent = null;
            TextResolverParent = null;
            TokenValidatorParent = null;
            IdentityValidatorParent = null;
        }

        /// <summary>
        /// Parses the identity, finds the user and resturns him.
        /// </summary>
        /// <param name="identity">
        /// A <see cref="System.Security.Principal.WindowsIdentity"/>.
        /// </param>
        /// <param name="useUpnAsUsername">
        /// Configures to use the UserPrincipalName as username.
        /// </param>
        /// <param name="reason">
        /// An attached reason why the validation failed;
        /// </param>
        /// <returns>
        /// A user.
        /// </returns>
        public virtual User ValidateIdentity(System.Security.Principal.WindowsIdentity identity, bool useUpnAsUsername, out string reason)
        {
            // Delegated unchanged; reason is whatever the identity validator parent writes, since
            // an out parameter must be assigned before return.
            return IdentityValidatorParent.ValidateIdentity(identity, useUpnAsUsername, out reason);
        }

        /// <summary>
        /// Fills the directory information.
        /// </summary>
        /// <param name="info">
        /// The info.
        /// </param>
        public virtual void FillDirectoryInfo(IDirectoryInfo info)
        {
            // This default fills only the two names; subclasses that report more must override it.
            info.DisplayName = DisplayName;
            info.DirectoryTypeName = DirectoryTypeName;
        }

        /// <summary>
        /// Fills the directory information.
        /// </summary>
        /// <param name="info">
        /// The info.
        /// </param>
        public virtual void FillDirectoryInfoEx(IDirectoryInfo info)
        {
            // The extended fill falls back to the plain fill unless overridden, so callers of the
            // Ex variant get at least the basic names.
            FillDirectoryInfo(info);
        }

        /// <summary>
        /// Starts up the underlying directory.
        /// </summary>
        /// <param name="p">
        /// The parameters.
        /// </param>
        public virtual void Startup(DirectoryStartupParameters p)
        {
        }

        /// <summary>
        /// Gets a list of contacts by searching for a prefixed name.
        /// </summary>
        /// <param name="prefix">
        /// The prefix.
        /// </param>
        /// <param name="mailEnabledOnly">Only mail enabled contacts.</param>
        /// <param name="p">
        /// The parameters.
        /// </param>
        /// <returns>
        /// A list.
        /// </returns>
        public virtual System.Collections.Generic.List<DirectoryUser> GetContacts(string prefix, bool mailEnabledOnly, IAdditionalParameters p)
        {
            // Filtering by prefix and by mailEnabledOnly is left entirely to the search parent.
            return SearchParent.GetContacts(prefix, mailEnabledOnly, p);
        }

        /// <summary>
        /// Gets a list of groups by searching for a prefixed name.
        /// </summary>
        /// <param name="prefix">
        /// The prefix.
        /// </param>
        /// <param name="mailEnabledOnly">Only mail enabled groups.</param>
        /// <param name="p">
        /// The parameters.
        /// </param>
        /// <returns>
        /// A list.
        /// </returns>
        public virtual System.Collections.Generic.List<DirectoryGroup> GetGroups(string prefix, bool mailEnabledOnly, IAdditionalParameters p)
        {
            return SearchParent.GetGroups(prefix, mailEnabledOnly, p);
        }

        /// <summary>
        /// Gets a list of users by searching for a prefixed name.
        /// </summary>
        /// <param name="prefix">
        /// The prefix.
        /// </param>
        /// <param name="mailEnabledOnly">Only mail enabled users.</param>
        /// <param name="p">
        /// The parameters.
        /// </param>
        /// <returns>
        /// A list.
        /// </returns>
        public virtual System.Collections.Generic.List<DirectoryUser> GetUsers(string prefix, bool mailEnabledOnly, IAdditionalParameters p)
        {
            return SearchParent.GetUsers(prefix, mailEnabledOnly, p);
        }

        /// <summary>
        /// Gets a list of users for cache
        /// </summary>
        /// <param name="p">
        /// Additional parameters
        /// </param>
        /// <param name="useUpnAsUsername">
        /// Use Upn as Username
        /// </param>
        /// <returns>
        /// A List of Users
        /// </returns>
        public System.Collections.Generic.List<User> GetUsersForCache(IAdditionalParameters p, bool useUpnAsUsername)
        {
            // Unlike its neighbours this member is not virtual, so a subclass cannot change it; it
            // always goes to the search parent.
            return SearchParent.GetUsersForCache(p, useUpnAsUsername);
        }

        /// <summary>
        /// Gets a list of users in a group addressed by the specified identifier.
        /// </summary>
        /// <param name="identifier">
        /// The identifier.
        /// </param>
        /// <param name="mailEnabledOnly">Only mail enabled users.</param>
        /// <param name="includeContacts">Include contacts.</param>
        /// <param name="p">
        /// The parameters.
        /// </param>
        /// <returns>
        /// A list.
        /// </returns>
        public virtual async Task<System.Collections.Generic.List<DirectoryUser>> GetUsersInGroupByIdentifier(string identifier, bool mailEnabledOnly, bool includeContacts, IAdditionalParameters p)
        {
            // ConfigureAwait(false) lets the continuation run without the caller's synchronization
            // context, which avoids a deadlock when a caller blocks on the result.
            return await SearchParent.GetUsersInGroupByIdentifier(identifier, mailEnabledOnly, includeContacts, p)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Gets a list of users in a group addressed by the specified identifier.
        /// </summary>
        /// <param name="identifiers">
        /// The identifiers.
        /// </param>
        /// <param name="mailEnabledOnly">Only mail enabled users.</param>
        /// <param name="includeContacts">Include contacts.</param>
        /// <param name="p">
        /// The parameters.
        /// </param>
        /// <returns>
        /// A list.
        /// </returns>
        public async Task<System.Collections.Generic.List<DirectoryUser>> GetUsersInGroupsByIdentifier(System.Collections.Generic.IEnumerable<string> identifiers, bool mailEnabledOnly, bool includeContacts, IAdditionalParameters p)
        {
            // Not virtual, and awaited without ConfigureAwait(false), so the continuation resumes
            // on the caller's context if there is one.
            return await SearchParent.GetUsersInGroupsByIdentifier(identifiers, mailEnabledOnly, includeContacts, p);
        }

        /// <summary>
        /// Gets a directory user by login.
        /// </summary>
        /// <param name="login">
        /// The login.
        /// </param>
        /// <param name="p">
        /// The parameters.
        /// </param>
        /// <returns>
        /// A user.
        /// </returns>
        public virtual DirectoryUser GetUserByLogin(string login, IAdditionalParameters p)
        {
            return SearchParent.GetUserByLogin(login, p);
        }

        /// <summary>
        /// Gets a directory user by directory identifier.
        /// </summary>
        /// <param name="identifier">
        /// The identifier.
        /// </param>
        /// <param name="p">
        /// The parameters.
        /// </param>
        /// <returns>
        /// A user.
        /// </returns>
        public virtual DirectoryUser GetUserByIdentifier(string identifier, IAdditionalParameters p)
        {
            return SearchParent.GetUserByIdentifier(identifier, p);
        }

        /// <summary>
        /// Gets a list of directory users by directory identifiers.
        /// </summary>
        /// <param name="identifiers">
        /// The identifiers.
        /// </param>
        /// <param name="p">
        /// The parameters.
        /// </param>
        /// <returns>
        /// A user.
        /// </returns>
        public virtual Task<System.Collections.Generic.List<DirectoryUser>> GetUsersByIdentifiers(System.Collections.Generic.IEnumerable<string> identifiers, IAdditionalParameters p)
        {
            // The task is returned without awaiting, so faults from the search parent surface when
            // the caller awaits it.
            return SearchParent.GetUsersByIdentifiers(identifiers, p);
        }

        /// <summary>
        /// Gets a directory user by directory identifier.
        /// </summary>
        /// <param name="identifier">
        /// The identifier.
        /// </param>
        /// <param name="p">
        /// The parameters.
        /// </param>
        /// <returns>
        /// A user.
        /// </returns>
        public virtual User GetDirectoryUserByIdentifier(string identifier, IAdditionalParameters p)
        {
            return SearchParent.GetDirectoryUserByIdentifier(identifier, p);
        }

        /// <summary>
        /// Gets a directory user by directory identifier.
        /// </summary>
        /// <param name="identifier">
        /// The identifier.
        /// </param>
        /// <param name="p">
        /// The parameters.
        /// </param>
        /// <returns>
        /// A user.
        /// </returns>
        public virtual DirectoryUser GetContactByIdentifier(string identifier, IAdditionalParameters p)
        {
            return SearchParent.GetContactByIdentifier(identifier, p);
        }

        /// <summary>
        /// Gets a directory user by directory identifier.
        /// </summary>
        /// <param name="identifier">
        /// The identifier.
        /// </param>
        /// <param name="p">
        /// The parameters.
        /// </param>
        /// <returns>
        /// A user.
        /// </returns>
        public virtual User GetDirectoryContactByIdentifier(string identifier, IAdditionalParameters p)
        {
            return SearchParent.GetDirectoryContactByIdentifier(identifier, p);
        }

        /// <summary>
        /// Gets a directory group by directory identifier.
        /// </summary>
        /// <param name="identifier">
        /// The identifier.
        /// </param>
        /// <param name="p">
        /// The parameters.
        /// </param>
        /// <returns>
        /// A user.
        /// </returns>
        public virtual DirectoryGroup GetGroupByIdentifier(string identifier, IAdditionalParameters p)
        {
            return SearchParent.GetGroupByIdentifier(identifier, p);
        }

        /// <summary>
        /// Gets a directory user by directory identifier.
        /// </summary>
        /// <param name="identifier">
        /// The identifier.
        /// </param>
        /// <param name="p">
        /// The parameters.
        /// </param>
        /// <returns>
        /// A user.
        /// </returns>
        public virtual Group GetDirectoryGroupByIdentifier(string identifier, IAdditionalParameters p)
        {
            return SearchParent.GetDirectoryGroupByIdentifier(identifier, p);
        }

        /// <summary>
        /// Gets a directory group by name.
        /// </summary>
        /// <param name="groupName">A name of a group.</param>
        /// <param name="p">The parameters.</param>
        /// <returns>
        /// A group.
        /// </returns>
        public virtual DirectoryGroup GetGroupByName(string groupName, IAdditionalParameters p)
        {
            return SearchParent.GetGroupByName(groupName, p);
        }

        /// <summary>
        /// Gets a list of groups the user represented by the specified identifier is a
        /// member of.
        /// </summary>
        /// <param name="identifier">
        /// The identifier.
        /// </param>
        /// <param name="p">
        /// The parameters;
        /// </param>
        /// <returns>
        /// A list.
        /// </returns>
        public virtual System.Collections.Generic.List<DirectoryGroup> GetGroupsByUserIdentifier(string identifier, IAdditionalParameters p)
        {
            return SearchParent.GetGroupsByUserIdentifier(identifier, p);
        }

        /// <summary>
        /// Gets a list of e-mail addresses the specified user has available.
        /// </summary>
        /// <param name="identifier">
        /// The identifier.
        /// </param>
        /// <param name="p">
        /// The parameters;
        /// </param>
        /// <returns>
        /// A list.
        /// </returns>
        public virtual System.Collections.Generic.List<string> GetEmailAddressesByUserIdentifier(string identifier, IAdditionalParameters p)
        {
            return SearchParent.GetEmailAddressesByUserIdentifier(identifier, p);
        }

        /// <summary>
        /// Gets additional parameters for this user.
        /// </summary>
        /// <param name="u">
        /// A user.
        /// </param>
        /// <returns>
        /// Parameters.
        /// </returns>
        /// <remarks>This may be heavy, because of the connection. Be sure not to force connections when callign this for lists.</remarks>
        public IAdditionalParameters GetAdditionalParameters(User u)
        {
            // Not virtual; the call goes straight to the search parent each time, which per the
            // remarks may open a connection, so avoid calling it per item in a list.
            return SearchParent.GetAdditionalParameters(u);
        }

        /// <summary>
        /// Test if a valid connection to the directory server could be established.
        /// </summary>
        /// <exception cref="ExceptionConnection">If no connection could be established.</exception>
        public virtual void TestConnection()
        {
            // Connection testing is routed through the login parent, not the search parent, so the
            // two may reach different servers.
            LoginParent.TestConnection();
        }

        /// <summary>
        /// Evaluates a login by username and password.
        /// </summary>
        /// <param name="username">
        /// The username.
        /// </param>
        /// <param name="password">
        /// The user password.
        /// </param>
        /// <param name="reason">
        /// An attached reason why the login failed;
        /// </param>
        /// <returns>
        /// A user or null.
        /// </returns>
        public virtual User ValidateUser(string username, string password, out string reason)
        {
            // A null user means the login failed; reason then carries the parent's explanation.
            return LoginParent.ValidateUser(username, password, out reason);
        }

        /// <summary>
        /// Gets a TextResolver for a user.
        /// </summary>
        /// <param name="u">
        /// The user.
        /// </param>
        /// <param name="parent">
        /// The parent resolver.
        /// </param>
        /// <returns>
        /// A TextResolver.
        /// </returns>
        public virtual ITextResolver GetTextResolverForUser(User u, ITextResolver parent = null)
        {
            // A null parent resolver is passed through as is; how it is used is up to the text
            // resolver parent.
            return TextResolverParent.GetTextResolverForUser(u, parent);
        }

        /// <summary>
        /// Gets a TextResolver for a contact.
        /// </summary>
        /// <param name="u">
        /// The user.
        /// </param>
        /// <param name="parent">
        /// The parent resolver.
        /// </param>
        /// <returns>
        /// A TextResolver.
        /// </returns>
        public virtual ITextResolver GetTextResolverForContact(User u, ITextResolver parent = null)
        {
            return TextResolverParent.GetTextResolverForContact(u, parent);
        }

        /// <summary>
        /// Gets a TextResolver for a group.
        /// </summary>
        /// <param name="g">
        /// The group.
        /// </param>
        /// <param name="parent">
        /// The parent resolver.
        /// </param>
        /// <returns>
        /// A TextResolver.
        /// </returns>
        public virtual ITextResolver GetTextResolverForGroup(Group g, ITextResolver parent = null)
        {
            return TextResolverParent.GetTextResolverForGroup(g, parent);
        }

        /// <summary>
        /// Validates a toke.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <param name="reason">Validation reason</param>
        /// <returns>
        /// A integer referencing the user.
        /// </returns>
        public virtual Token ValidateToken(string token, out string reason)
        {
            // Both token members go to the same token validator parent.
            return TokenValidatorParent.ValidateToken(token, out reason);
        }

        /// <summary>
        /// Gets a user by its token.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <param name="reason">The reason.</param>
        /// <returns>
        /// A user.
        /// </returns>
        public virtual User TryGetUserByToken(string token, out string reason)
        {
            return TokenValidatorParent.TryGetUserByToken(token, out reason);
        }
    }
}
