/*
 * Lists the group names for the access, admin and review roles, plus a quarantine-remoting check
 * switch.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Configurations
{
    public class RoleConfiguration
    {
        public string[] AccessRoleGroups { get; set; }
        public string[] AdminRoleGroups { get; set; }
        public string[] ReviewRoleGroups { get; set; }
        public bool CheckQuarantineAccessViaRemoting { get; set; }
    }
}
