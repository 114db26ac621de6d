using MelvoRa.Gemini;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication.Persistence
{
    /// <summary>
    /// Common interface for user persistence. Used via dependency injection.
    /// </summary>
    internal interface IUserPersistanceInternal
    {
        /// <summary>
        /// Loads the full list of users.
        /// </summary>
        List<User> LoadUsers();
        /// <summary>
        /// Stores the full list in one call.
        /// </summary>
        void SaveUsers(List<User> users);
        /// <summary>
        /// Stores the data for one user.
        /// </summary>
        void SaveUserSpecificData(User user, string data);
        /// <summary>
        /// Update just the specific data entry for the given user
        /// Add specific data if missing
        /// </summary>
        /// <param name="user"></param>
        void UpdateLastSeenForUserSpecificData(User user);
    }
}
