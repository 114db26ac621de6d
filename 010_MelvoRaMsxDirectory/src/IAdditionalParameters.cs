namespace MelvoRa.Msx.Directory
{
    /// <summary>
    /// Source-specific options passed to the directory queries (see IAccessDirectory.GetAdditionalParameters).
    /// </summary>
    public interface IAdditionalParameters
    {
    }
}
