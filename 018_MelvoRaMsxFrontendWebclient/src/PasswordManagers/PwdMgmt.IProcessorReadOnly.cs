/*
 * Read-only decorator over a password processor: every member that adds, creates, updates or
 * deletes entries throws ExceptionReadOnly with the member's name and never reaches the wrapped
 * processor. Listing entries, requesting a password and sending an entry are not overridden, so
 * those calls pass through the base class unchanged.
 */
using MelvoRa.Msx.Frontend.Webclient.Exceptions;

namespace MelvoRa.Msx.Frontend.Webclient.PasswordManagers
{
    class PwdMgmtProcessorReadOnly : PwdMgmtProcessorDelegate
    {
        /// <summary>
        /// The wrapped processor goes to the base class, which forwards the members not blocked
        /// below.
        /// </summary>
        public PwdMgmtProcessorReadOnly(IPwdMgmtProcessor parent) : base(parent)
        {   }

        /// <summary>
        /// Throws even when purge is false or the selector is null, before any argument is looked
        /// at.
        /// </summary>
        public override bool DeletePasswordEntries(MelvoRa.Gemini.SellenorDBSelector selector, bool purge)
        {
            throw new ExceptionReadOnly("DeletePasswordEntries");
        }

        /// <summary>
        /// The exception text is the method name written as a literal, so renaming the method does
        /// not change the message unless the literal is edited as well.
        /// </summary>
        public override void AddPasswordForDomain(string domain, string password)
        {
            throw new ExceptionReadOnly("AddPasswordForDomain");
        }

        public override void AddPasswordForRecipient(string recipient, string password, string smsRecipient = "")
        {
            throw new ExceptionReadOnly("AddPasswordForRecipient");
        }

        public override void AddPasswordForSenderAndRecipient(string sender, string recipient, string password, string smsRecipient = "")
        {
            throw new ExceptionReadOnly("AddPasswordForSenderAndRecipient");
        }

        public override void CreatePasswordForDomain(string domain, string password)
        {
            throw new ExceptionReadOnly("CreatePasswordForDomain");
        }

        public override void CreatePasswordForRecipient(string recipient, string password, string smsRecipient = "")
        {
            throw new ExceptionReadOnly("CreatePasswordForRecipient");
        }

        public override void CreatePasswordForSenderAndRecipient(string sender, string recipient, string password, string smsRecipient = "")
        {
            throw new ExceptionReadOnly("CreatePasswordForSenderAndRecipient");
        }

        public override void UpdatePasswordForDomain(string identifier, string domain, string password)
        {
            throw new ExceptionReadOnly("UpdatePasswordForDomain");
        }

        public override void UpdatePasswordForRecipient(string identifier, string recipient, string password, string smsRecipient = "")
        {
            throw new ExceptionReadOnly("UpdatePasswordForRecipient");
        }

        public override void UpdatePasswordForSenderAndRecipient(string identifier, string sender, string recipient, string password, string smsRecipient = "")
        {
            throw new ExceptionReadOnly("UpdatePasswordForSenderAndRecipient");
        }
    }
}
