namespace MelvoRa.Gemini
{
    /// <summary>
    /// The default crypt engine of configuration data (encrypted elements, secret connection strings):
    /// password based, with the same built-in password on every installation.
    /// </summary>
    public class SellenorDBCrypt : SellenorDBCryptPassword
    {
        public SellenorDBCrypt() : base(typeof(SellenorDBCrypt).FullName)
        {
        }
    }
}
