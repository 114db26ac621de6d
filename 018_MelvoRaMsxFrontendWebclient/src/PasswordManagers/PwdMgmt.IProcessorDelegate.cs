/*
 * Base class for decorators over IPwdMgmtProcessor: every interface member is virtual and hands
 * its arguments unchanged to the processor given at construction. A subclass overrides only the
 * members whose behaviour it changes and inherits pass-through for the rest. Because the wrapped
 * object is itself an IPwdMgmtProcessor, wrappers can be stacked around any processor, including
 * another delegate. The only state held is the wrapped reference.
 */
using MelvoRa.Gemini;
using TC;
using MethodTimer;

namespace MelvoRa.Msx.Frontend.Webclient.PasswordManagers
{
    abstract class PwdMgmtProcessorDelegate : IPwdMgmtProcessor
    {
        /// <summary>
        /// Receives every call that a subclass does not override. It is not checked for null, so a
        /// null parent fails only at the first forwarded call, with a NullReferenceException.
        /// </summary>
        private readonly IPwdMgmtProcessor _parent;

        protected PwdMgmtProcessorDelegate(IPwdMgmtProcessor parent)
        {
            this._parent = parent;
        }

        /// <summary>
        /// The result, including false, comes straight from the wrapped processor, and the selector
        /// and purge flag are passed on exactly as given.
        /// </summary>
        public virtual bool DeletePasswordEntries(SellenorDBSelector selector, bool purge)
        {
            return _parent.DeletePasswordEntries(selector, purge);
        }

        public virtual SellenorDBCollection<PasswordEntry> GetPasswordEntries(SellenorDBSelector selector)
        {
            return _parent.GetPasswordEntries(selector);
        }

        public virtual void AddPasswordForDomain(string domain, string password)
        {
            _parent.AddPasswordForDomain(domain, password);
        }

        /// <summary>
        /// Whatever smsRecipient arrives, including the empty default declared here, is passed on
        /// explicitly, so a different default on the wrapped processor never takes effect.
        /// </summary>
        public virtual void AddPasswordForRecipient(string recipient, string password, string smsRecipient = "")
        {
            _parent.AddPasswordForRecipient(recipient, password, smsRecipient);
        }

        public virtual void AddPasswordForSenderAndRecipient(string sender, string recipient, string password, string smsRecipient = "")
        {
            _parent.AddPasswordForSenderAndRecipient(sender, recipient, password, smsRecipient);
        }

        public virtual void CreatePasswordForDomain(string domain, string password)
        {
            _parent.CreatePasswordForDomain(domain, password);
        }

        public virtual void CreatePasswordForRecipient(string recipient, string password, string smsRecipient = "")
        {
            _parent.CreatePasswordForRecipient(recipient, password, smsRecipient);
        }

        public virtual void CreatePasswordForSenderAndRecipient(string sender, string recipient, string password, string smsRecipient = "")
        {
            _parent.CreatePasswordForSenderAndRecipient(sender, recipient, password, smsRecipient);
        }

        public virtual void UpdatePasswordForDomain(string identifier, string domain, string password)
        {
            _parent.UpdatePasswordForDomain(identifier, domain, password);
        }

        public virtual void UpdatePasswordForRecipient(string identifier, string recipient, string password, string smsRecipient = "")
        {
            _parent.UpdatePasswordForRecipient(identifier, recipient, password, smsRecipient);
        }

        public virtual void UpdatePasswordForSenderAndRecipient(string identifier, string sender, string recipient, string password, string smsRecipient = "")
        {
            _parent.UpdatePasswordForSenderAndRecipient(identifier, sender, recipient, password, smsRecipient);
        }

        /// <summary>
        /// The password string is returned exactly as the wrapped processor yields it, and nothing
        /// is cached at this layer.
        /// </summary>
        public virtual string RequestPassword(string identifier) 
        { 
            return _parent.RequestPassword(identifier); 
        }

        public virtual void SendPasswordEntry(string identifier, string recipient)
        {
            _parent.SendPasswordEntry(identifier, recipient);
        }
    }
}
