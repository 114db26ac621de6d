namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    /// <summary>
    /// Registers users and looks them up by auth key, from the cache or from persistence.
    /// </summary>
    public interface IUserManager
    {
        /// <summary>
        /// Registers the user. If present updates the cached user (user.Update(user)).
        /// </summary>
        /// <param name="user">User to be checked and possibly updated and registered.</param>
        /// <returns>The user – resolved with the matching (tenant, master config), if successful.</returns>
        User CheckAndRegisterUser(User user);
        /// <summary>
        /// Remove the specified user from cache and persistence.
        /// If the user is no longer logged in to any tenant the auth key is removed, too. This results in the login
        /// screen beeing displayed.
        /// </summary>
        /// <param name="user">User to be removed.</param>
        /// <returns>The user object removed.</returns>
        User UnregisterUser(User user);
        /// <summary>
        /// Gets the user identified by the user's authentication token (unique key used
        /// for identification of the user) from cache or persistence.
        /// </summary>
        /// <param name="authKey">Authorization token.</param>
        /// <returns>The user identified by the authentication token.</returns>
        User GetUserByAuthKeyInternal(string authKey);
    }
}
