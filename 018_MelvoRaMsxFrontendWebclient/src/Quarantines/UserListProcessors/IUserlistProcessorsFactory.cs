/*
 * Returns an IUserlistProcessor for the named user.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.UserListProcessors;

public interface IUserlistProcessorsFactory
{
    IUserlistProcessor GetUserlistProcessor(string username);
}
