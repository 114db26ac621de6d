/*
 * Immutable username and password pair that rejects null, empty or whitespace values for either
 * field, so holders can assume both are set.
 */
using System;

namespace MelvoRa.Msx.PowerShell
{
    public class UserPasswordCredentials
    {
        public UserPasswordCredentials(string username, string password)
        {
            if (string.IsNullOrWhiteSpace(username))
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(username));
            if (string.IsNullOrWhiteSpace(password))
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(password));

            Password = password;
            Username = username;
        }

        public string Username { get; }

        public string Password { get; }
    }
}
