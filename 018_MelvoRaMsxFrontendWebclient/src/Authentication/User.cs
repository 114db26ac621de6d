/*
 * Represents a logged-in user together with the JSON shape the client sees. Only members marked
 * JsonProperty are serialized, because of OptIn, and several go out under names that differ from
 * the C# ones. The private Token property carries SessionData encrypted through the injected
 * encryptor and decrypts it when JSON is read back. Instances are built from a Directory.User plus
 * tenant parameters, from the encryptor alone, or by cloning, and an implicit conversion turns one
 * back into a Directory.User.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using Newtonsoft.Json;
using Directory = MelvoRa.Msx.Directory;
using TokenType = ObjAccess.Root.TokenType;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication;

[JsonObject(MemberSerialization.OptIn)]
[DebuggerDisplay("{GetType().Name,nq} {DisplayName,nq} ({Email,nq}), last seen at {LastSeen}")]
public class User
{
    private readonly ISessionDataEncyptor _sessionDataEncyptor;
    /// <summary>
    /// Arrays and SessionData are shared with the source, not duplicated. E-mail and phone values
    /// are read through the getters, so a null in the source becomes "" or an empty array in the
    /// copy. With ignoreReferences set, the encryptor stays null.
    /// </summary>
    private User(User other, bool ignoreReferences = false)
    {
        DisplayName = other.DisplayName;
        UniqueId = other.UniqueId;
        DistinguishedName = other.DistinguishedName;
        Username = other.Username;
        AuthKey = other.AuthKey;
        SessionData = other.SessionData;
        Email = other.Email;
        AltEmail = other.AltEmail;
        Telephone = other.Telephone;
        MobilePhone = other.MobilePhone;
        Title = other.Title;
        LastSeen = other.LastSeen;
        AllowedLocations = other.AllowedLocations;
        AllowedUserLocations = other.AllowedUserLocations;
        TenantId = other.TenantId;
        TokenType = other.TokenType;
        OwnerId = other.OwnerId;
        OwnerType = other.OwnerType;
        if (!ignoreReferences)
        {
            _sessionDataEncyptor = other._sessionDataEncyptor;
        }
    }

    public User(ISessionDataEncyptor sessionDataEncyptor)
    {
        _sessionDataEncyptor = sessionDataEncyptor;
    }

    public User(Directory.User other, ITenantParameters p, ISessionDataEncyptor sessionDataEncyptor)
    {
        DisplayName = other.DisplayName;
        UniqueId = other.UniqueId;
        DistinguishedName = other.DistinguishedName;
        Username = other.Username;
        // Every construction from a directory user gets a fresh GUID auth key; LastSeen uses local
        // time.
        AuthKey = Guid.NewGuid().ToString();
        Email = other.Email;
        AltEmail = other.AltEmail;
        Telephone = other.Telephone;
        MobilePhone = other.MobilePhone;
        Title = other.Title;
        LastSeen = DateTime.Now;
        // Tenant and owner start equal, so IsFromForeignDirectory is false for a user built here
        // until one of them changes.
        TenantId = p.TenantId;
        TokenType = p.TenantType;
        OwnerId = p.TenantId;
        OwnerType = p.TenantType;
        _sessionDataEncyptor = sessionDataEncyptor;
    }

    public string LockIdentifier => UniqueId;

    /// <summary>
    /// Goes out as "username" although it holds the display name, while Username below goes out as
    /// "userid"; changing either JSON name changes what clients receive.
    /// </summary>
    [JsonProperty("username")]
    public string DisplayName { get; set; }

    [JsonProperty("uniqueid")]
    public string UniqueId { get; set; }

    public string DistinguishedName { get; set; }

    [JsonProperty("userid")]
    public string Username { get; set; }

    public string AuthKey { get; set; }

    public SessionData SessionData { get; set; }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string[] _altEmail;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string _email;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string _telephone;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string _mobilePhone;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string _title;

    /// <summary>
    /// These getters never return null: a null backing field reads as "" or an empty array, so JSON
    /// output and clones see empty values instead.
    /// </summary>
    [JsonProperty("email")]
    public string Email
    {
        get { return _email ?? string.Empty; }
        set { _email = value; }
    }

    public DateTime LastSeen { get; set; }

    public string[] AltEmail
    {
        get { return _altEmail ?? Array.Empty<string>(); }
        set { _altEmail = value; }
    }

    public string Telephone
    {
        get { return _telephone ?? string.Empty; }
        set { _telephone = value; }
    }

    public string MobilePhone
    {
        get { return _mobilePhone ?? string.Empty; }
        set { _mobilePhone = value; }
    }

    public string Title
    {
        get { return _title ?? string.Empty; }
        set { _title = value; }
    }

    public string[] AllowedLocations { get; set; }
    public string[] AllowedUserLocations { get; set; }

    /// <summary>
    /// Union drops duplicates and always includes Email, even when it is empty. AltEmail ["a","b"]
    /// with Email "a" yields "a","b"; with no addresses at all it yields one empty string.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [JsonIgnore]
    public IEnumerable<string> AllEmail => AltEmail.Union(new[] { Email });

    [JsonProperty("tenanttype")]
    public TokenType TokenType { get; set; }

#nullable enable
    /// <summary>
    /// A null tenant id is left out of the JSON.
    /// </summary>
    [JsonProperty("tenantid", DefaultValueHandling = DefaultValueHandling.Ignore)]
    public string? TenantId { get; set; }
#nullable restore

    public string OwnerId { get; set; }
    public TokenType OwnerType { get; set; }

    /// <summary>
    /// Private, but still serialized because of JsonProperty. Reading it encrypts SessionData on
    /// every call, and a null SessionData gives null, which is then omitted. Writing it decrypts,
    /// and a token that fails to decrypt sets SessionData to null.
    /// </summary>
    [JsonProperty("token", DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string Token
    {
        get
        {
            if (SessionData == null)
            {
                return null;
            }

            return _sessionDataEncyptor.Encrypt(SessionData);
        }
        set
        {
            SessionData = _sessionDataEncyptor.Decrypt(value);
        }
    }

    /// <summary>
    /// False when there is no SessionData, and as the default it is then omitted. It has no setter,
    /// so a value in incoming JSON is not applied.
    /// </summary>
    [JsonProperty("readonlySession", DefaultValueHandling = DefaultValueHandling.Ignore)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool ReadOnlySession => SessionData?.ReadOnlySession ?? false;

    public User Clone()
    {
        return new User(this);
    }

    /// <summary>
    /// Same copy as Clone but without the encryptor reference.
    /// </summary>
    public User CloneForTask()
    {
        return new User(this, ignoreReferences: true);
    }

    /// <summary>
    /// Email and AltEmail come through the getters, so the directory user never receives null for
    /// them.
    /// </summary>
    public static implicit operator Directory.User(User self)
    {
        return new Directory.User(self.Username, self.UniqueId)
        {
            DisplayName = self.DisplayName,
            DistinguishedName = self.DistinguishedName,
            Email = self.Email,
            AltEmail = self.AltEmail
        };
    }
}
