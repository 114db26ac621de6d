/*
 * Small queries on User. GetTokenType and GetUserOwnerType read SessionData and so need it to be
 * set. IsTenant, IsMaster and IsConfig instead compare the User's own TokenType property.
 */
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using TokenType = ObjAccess.Root.TokenType;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication;

public static class UserExtensions
{
    public static TokenType GetTokenType(this User user)
    {
        return user.SessionData.Type;
    }

    public static TokenType GetUserOwnerType(this User user)
    {
        return user.SessionData.UserOwnerType;
    }

    public static bool IsFromForeignDirectory(this User user, WebClientConfiguration configurationWebClient)
    {
        // True only in multi-tenant mode when OwnerId and TenantId differ under ordinal,
        // case-sensitive comparison; null on one side and a value on the other also counts as
        // different.
        return configurationWebClient.MultiTenant && user.OwnerId != user.TenantId;
    }

    public static bool IsTenant(this User user)
    {
        return user.TokenType == TokenType.Tenant;
    }

    public static bool IsMaster(this User user)
    {
        return user.TokenType == TokenType.Master;
    }

    public static bool IsConfig(this User user)
    {
        return user.TokenType == TokenType.Config;
    }
}
