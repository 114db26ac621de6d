/*
 * A factory that turns directory init parameters into a login directory.
 */
using MelvoRa.Msx.Directory;

namespace MelvoRa.Msx.Frontend.Webclient.Directories
{

  public interface ILoginDirectoryFactory
  {
    ILoginDirectory GetLoginDirectory(IDirectoryInitParameters directoryInitParameters);
  }



}
