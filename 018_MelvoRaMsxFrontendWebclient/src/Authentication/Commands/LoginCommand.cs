/*
 * Request data for a login by username and password, answered with a User.
 */
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using MediatR;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication.Commands
{

    /*
     * Command
     */

    public class LoginCommand : IRequest<User>
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
