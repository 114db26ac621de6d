namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    /// <summary>
    /// The registry of logged-in users.
    /// </summary>
    public interface IRegistration
    {
        /// <summary>
        /// Registers the user – adds the user to the list of logged in users if not yet
        /// registered.
        /// </summary>
        void RegisterUser(User user);
        /// <summary>
        /// Gets the user identified by the user's authentication token (unique key used
        /// for identification of the user).
        /// </summary>
        /// <param name="authKey">Authorization token.</param>
        /// <param name="reason">The reason if no user returned.</param>
        /// <returns>The user object identified by the authentication token.</returns>
        User GetUser(string authKey, out string reason);
        /// <summary>
        /// Unregisters the user – removes the user from the list of logged in users. Resets
        /// the configuration and removes some session related data of the user object. AuthKey is not removed!
        /// </summary>
        /// <param name="user">User to unregister.</param>
        /// <returns>The unregistered user object.</returns>
        /// <remarks>This method is not creating its own db context.</remarks>
        User UnregisterUser(User user);
    }
}
