/*
 * Defines an empty bundle-registration hook that adds no script or style bundles.
 */
using System.Web.Optimization;

namespace WebClient
{
  public class BundleConfig
  {
    public static void RegisterBundles(BundleCollection bundles)
    {
    }
  }
}
