/*
 * Declares operations on password entries. Entries can be read or deleted through a database
 * selector, and three parallel families (Add, Create, Update) each cover a domain, a recipient, or
 * a sender and recipient pair. An entry can also be requested or sent by its identifier.
 */
using MelvoRa.Gemini;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.PasswordManagers
{
    /// <summary>
    /// Wraps the password processing backend
    /// </summary>
    public interface IPwdMgmtProcessor
    {
        SellenorDBCollection<PasswordEntry> GetPasswordEntries(SellenorDBSelector selector);
        bool DeletePasswordEntries(SellenorDBSelector selector, bool purge);

        void AddPasswordForDomain(string domain, string password);
        /// <summary>
        /// Where smsRecipient is not given, an empty string is passed.
        /// </summary>
        void AddPasswordForRecipient(string recipient, string password, string smsRecipient = "");
        void AddPasswordForSenderAndRecipient(string sender, string recipient, string password, string smsRecipient = "");

        void CreatePasswordForDomain(string domain, string password);
        void CreatePasswordForRecipient(string recipient, string password, string smsRecipient = "");
        void CreatePasswordForSenderAndRecipient(string sender, string recipient, string password, string smsRecipient = "");

        /// <summary>
        /// Update variants take the entry identifier first, followed by the same values as the
        /// matching Add and Create calls.
        /// </summary>
        void UpdatePasswordForDomain(string identifier, string domain, string password);
        void UpdatePasswordForRecipient(string identifier, string recipient, string password, string smsRecipient = "");
        void UpdatePasswordForSenderAndRecipient(string identifier, string sender, string recipient, string password, string smsRecipient = "");
        string RequestPassword(string identifier);
        void SendPasswordEntry(string identifier, string recipient);
    }
}
