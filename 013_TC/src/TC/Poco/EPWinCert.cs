namespace TC.Poco
{
    /// <summary>
    /// Transfer object of the Windows certificate store engine; ExternalProgram maps its members.
    /// </summary>
    public class EPWinCert : ExternalProgram
    {
    }
}
