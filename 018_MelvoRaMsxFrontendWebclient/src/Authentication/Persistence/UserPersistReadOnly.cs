namespace MelvoRa.Msx.Frontend.Webclient.Authentication.Persistence
{
    /// <summary>
    /// Wrapper that exposes a read-only view of another user persistance.
    /// </summary>
    public class UserPersistReadOnly : IUserPersistance
    {
        private readonly IUserPersistance _parent;

        /// <summary>
        /// Creates a new read-only wrapper for another user persistance.
        /// </summary>
        /// <param name="parent">Persistance to act as read-only.</param>
        public UserPersistReadOnly(IUserPersistance parent)
        {
            _parent = parent;
        }

        private sealed class ExceptionReadOnly : Exceptions.ExceptionForbidden
        {
            public ExceptionReadOnly(string domain) : base("READONLY", string.Concat("Command '", domain, "' not allowed."))
            {
            }
        }

        /// <inheritdoc/>
        public int Count => _parent.Count;

        /// <inheritdoc/>
        public bool ContainsKey(string key) => _parent.ContainsKey(key);

        /// <inheritdoc/>
        public User GetUser(string key) => _parent.GetUser(key);

        /// <inheritdoc/>
        public string GetUserSpecificData(User user) => _parent.GetUserSpecificData(user);

        /// <inheritdoc/>
        public bool RegisterUser(User user) => _parent.RegisterUser(user);

        /// <inheritdoc/>
        public void SaveUserSpecificData(User user, string data)
        {
            // Throws a forbidden error tagged READONLY instead of writing anything.
            throw new ExceptionReadOnly("saveUserSpecificData");
        }

        /// <inheritdoc/>
        public bool UnregisterUser(User user) => _parent.UnregisterUser(user);

        /// <inheritdoc/>
        public void UpdateExistingUser(User user) => _parent.UpdateExistingUser(user);
    }
}
