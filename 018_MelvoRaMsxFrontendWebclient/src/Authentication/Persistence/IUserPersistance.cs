namespace MelvoRa.Msx.Frontend.Webclient.Authentication.Persistence
{
    /// <summary>
    /// Common interface for user persistence. Used via dependency injection.
    /// </summary>
    public interface IUserPersistance
    {
        /// <summary>
        /// Number of users.
        /// </summary>
        int Count { get; }
        /// <summary>
        /// Registers (add or update) the specified user.
        /// </summary>
        /// <param name="user">The user to add or update.</param>
        /// <returns>True with successfull operation, else false.</returns>
        bool RegisterUser(User user);
        /// <summary>
        /// Returns true if a user with the specified AuthKey key is in database
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        bool ContainsKey(string key);
        /// <summary>
        /// Gets user from persistance layer.
        /// </summary>
        /// <param name="key">The key (AuthKey) under which the user is stored.</param>
        /// <returns>A user object. Or NULL if none is found.</returns>
        User GetUser(string key);
        /// <summary>
        /// Update just the used fields in case of possible overwrites from parallel operations
        /// Required both for JSON and Database
        /// Used by Implicit login/registration: user is updated while another request is also updating
        /// </summary>
        /// <param name="user"></param>
        void UpdateExistingUser(User user);
        /// <summary>
        /// Unregisters (removes) a user from the persistence layer.
        /// </summary>
        /// <param name="user">The user to remove.</param>
        /// <returns>True with successfull operation, else false.</returns>
        bool UnregisterUser(User user);
        /// <summary>
        /// Returns string containing (user specific) data which is to be persisted for a certain user.
        /// </summary>
        /// <param name="user">A user.</param>
        /// <returns>User specific data.</returns>
        string GetUserSpecificData(User user);
        /// <summary>
        /// Save (update) user specific data beyond session timeout.
        /// </summary>
        /// <param name="user">Users to update data for.</param>
        /// <param name="data">Update data.</param>
        void SaveUserSpecificData(User user, string data);
    }
}
