/*
 * Carries the per-login facts that a User keeps as its SessionData: auth key, tenant and owner
 * identity, token types, read-only flag and id arrays. The three setters reduce directory items,
 * roles and quarantine names to plain arrays, so the object serializes to JSON without entity
 * references.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ObjAccess;
using TokenType = ObjAccess.Root.TokenType;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication;

[DebuggerDisplay("Session: {AuthKey,nq}")]
public class SessionData
{
    public string AuthKey { get; set; }
    public string DistinguishedName { get; set; }
    public DateTime? CreationDate { get; set; }
    public TokenType Type { get; set; }
    public string TenantId { get; set; }
    public string UserOwnerId { get; set; }
    public TokenType UserOwnerType { get; set; }
    public long[] RoleIds { get; set; }
    public long[] AccessorIds { get; set; }
    public bool ReadOnlySession { get; set; }
    public string[] QuarantineIds { get; set; }

    public void SetAccessorIds(IEnumerable<DirectoryItem> items)
    {
        AccessorIds = items.Select(item => item.ObjectID).ToArray();
    }

    public void SetRoleIds(IEnumerable<Role> roles)
    {
        RoleIds = roles.Select(role => role.ObjectID).ToArray();
    }

    public void SetQuarantineIds(IEnumerable<string> quarantines)
    {
        // A null sequence stores null, not an empty array.
        QuarantineIds = quarantines?.ToArray();
    }
}
