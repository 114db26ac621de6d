namespace MelvoRa.Gemini
{
    public interface SellenorDBICrypt
    {
        /// <summary>
        /// Both methods change the string in place and report success.
        /// </summary>
        bool Decrypt(ref string data);
        bool Encrypt(ref string data);
    }

    public interface SellenorDBIdManager
    {
        long GetNextFreeID();
    }

    /// <summary>
    /// provider creates an IdManager, if possible with specified schema
    /// </summary>
    public interface SellenorDBIdManagerProvider
    {
        SellenorDBIdManager CreateForSchema(SellenorRFLSchema schema);
    }
}
