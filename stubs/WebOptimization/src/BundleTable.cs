// Stand-in for Microsoft.AspNet.Web.Optimization (not served here): only the bundle collection that the
// web client's BundleConfig receives. The web client registers no bundles, so nothing is served from it.
using System.Collections.Generic;

namespace System.Web.Optimization
{
    public class Bundle
    {
        public Bundle(string virtualPath)
        {
            Path = virtualPath;
        }

        public string Path { get; }
    }

    public class BundleCollection : List<Bundle>
    {
    }

    public static class BundleTable
    {
        public static BundleCollection Bundles { get; } = new BundleCollection();
    }
}
