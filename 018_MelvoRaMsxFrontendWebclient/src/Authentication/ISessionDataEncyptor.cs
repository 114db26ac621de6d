namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    /// <summary>
    /// Encrypt and decrypt session related authentication data into string and back.
    /// </summary>
    public interface ISessionDataEncyptor
    {
        /// <summary>
        /// Encrypt data.
        /// </summary>
        /// <param name="data">The data to encrypt.</param>
        /// <returns>Encrypted string.</returns>
        string Encrypt(SessionData data);
        /// <summary>
        /// Decrypts data.
        /// </summary>
        /// <param name="data">Data to decrypt.</param>
        /// <returns>DecryptedData object (containing username and token).</returns>
        SessionData Decrypt(string data);
    }
}
