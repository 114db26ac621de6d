namespace MelvoRa.Msx.Directory.LDIF
{
    using System.Security.Principal;

    /// <summary>
    /// Additional parameters.
    /// </summary>
    public class AdditionalParameters : IAdditionalParameters
    {
    }
}
