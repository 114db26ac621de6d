namespace MelvoRa.Msx.Oem
{
    /// <summary>
    /// The product variant a build is for: GROUP_MSX = 0, GROUP_MGO_MT (multi-tenant) = 1.
    /// </summary>
    public enum ProductType
    {
        GROUP_MSX = 0,
        GROUP_MGO_MT = 1,
    }
}
