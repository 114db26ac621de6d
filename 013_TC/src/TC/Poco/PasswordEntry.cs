/*
 * Maps a password entry between the TC.PasswordEntry data entity and a JSON-serializable object:
 * mail subject, sender and recipients, the password, dates, flags, a request history and other
 * keys. FillAutomatically copies entity values in and ExportToGeminiObject copies set fields back
 * out, each member gated by its own ignore flag. The password has two states kept by
 * IsPasswordEncrypted: plain text in Password, or protector output in PasswordEncrypted with
 * Password cleared. ProtectAutomatically and UnprotectAutomatically switch between these through
 * an IDataProtector. While the entry is protected, export leaves the entity's password untouched.
 * This type has no referenced or embedded members.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using static System.String;


namespace TC.Poco
{
/// <summary>
/// Scalars are nullable so that null means "not set"; JSON leaves null members out.
/// </summary>
public class PasswordEntry: SellenorDBEntityTC
{
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public System.String Subject;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public System.String Sender;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<System.String> Recipients;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public System.String EMailIdentifier;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public System.String Password;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public DateTime? LastRequested;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public DateTime? LastUsed;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public DateTime? CreationDate;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Int64? Flags;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Boolean? Obsolete;

    /// <summary>
    /// The string lists go through ConvertSellenorWStringArray in both directions instead of being
    /// assigned directly.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<System.String> RequestHistory;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public System.String PwdMgrKey;

    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public System.String SMSRecipient;

    /// <summary>
    /// Written only by ProtectPassword; the private setter keeps other code from replacing the
    /// cipher text directly.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public System.String PasswordEncrypted { get; private set; }
    /// <summary>
    /// True while the password is held in PasswordEncrypted; both protect methods read it first, so
    /// each switch runs only once.
    /// </summary>
    public Boolean IsPasswordEncrypted { get; set; }


    public PasswordEntry() : base()
    {
    }

    public class ReferenceObject: SellenorDBEntityTC.ReferenceObject
    {
        protected override void FillAutomatically(SellenorDBEntity e)
        {
            var cast_e = (global::TC.PasswordEntry)e;
            base.FillAutomatically(cast_e);
        }

    }

    /// <summary>
    /// Copies entity values into this object after base.FillAutomatically; noid is passed on to
    /// base only.
    /// </summary>
    protected override void FillAutomatically(SellenorDBEntity e, bool noid)
    {
        var gmx = (global::TC.PasswordEntry)e;
        base.FillAutomatically(gmx, noid);

# region Assign Non Referenced Properties

        if (!Subject_Gemini2Poco_Ignore)
        { 
            Subject = gmx.Subject;
        }
        if (!Sender_Gemini2Poco_Ignore)
        { 
            Sender = gmx.Sender;
        }
        if (!Recipients_Gemini2Poco_Ignore)
        { 
            Recipients = ConvertSellenorWStringArray(gmx.Recipients);
        }
        if (!EMailIdentifier_Gemini2Poco_Ignore)
        { 
            EMailIdentifier = gmx.EMailIdentifier;
        }
        if (!Password_Gemini2Poco_Ignore)
        { 
            // Sets the plain Password but does not change IsPasswordEncrypted or
            // PasswordEncrypted.
            Password = gmx.Password;
        }
        if (!LastRequested_Gemini2Poco_Ignore)
        {
            // Date members are converted by ConvertSellenorDateTime, both here and on export.
            LastRequested = ConvertSellenorDateTime(gmx.LastRequested);
        }
        if (!LastUsed_Gemini2Poco_Ignore)
        {
            LastUsed = ConvertSellenorDateTime(gmx.LastUsed);
        }
        if (!CreationDate_Gemini2Poco_Ignore)
        {
            CreationDate = ConvertSellenorDateTime(gmx.CreationDate);
        }
        if (!Flags_Gemini2Poco_Ignore)
        {
            Flags = gmx.Flags;
        }
        if (!Obsolete_Gemini2Poco_Ignore)
        {
            Obsolete = gmx.Obsolete;
        }
        if (!RequestHistory_Gemini2Poco_Ignore)
        { 
            RequestHistory = ConvertSellenorWStringArray(gmx.RequestHistory);
        }
        if (!PwdMgrKey_Gemini2Poco_Ignore)
        { 
            PwdMgrKey = gmx.PwdMgrKey;
        }
        if (!SMSRecipient_Gemini2Poco_Ignore)
        { 
            SMSRecipient = gmx.SMSRecipient;
        }
# endregion

# region Assign Referenced & Embeddable Properties

# endregion
    }

    /// <summary>
    /// Protection covers only the password; all other members stay readable.
    /// </summary>
    protected override void ProtectAutomatically(IDataProtector dataProtector) {
        ProtectPassword(dataProtector); 

   }
    protected override void UnprotectAutomatically(IDataProtector dataProtector) {
        UnprotectPassword(dataProtector);
   }

# region Password (De-)Protect
    /// <summary>
    /// When true, both ProtectPassword and UnprotectPassword return without changing anything.
    /// </summary>
    [JsonIgnore]
    protected bool IgnoreProtectionForPassword
    { get; set; }
    /// <summary>
    /// Restores Password from PasswordEncrypted and marks the entry as plain.
    /// </summary>
    protected void UnprotectPassword(IDataProtector dataProtector) {
        // The checks run before the protector check, so a null protector throws only when there is
        // work to do; an entry that is already plain returns quietly.
        if (!IsPasswordEncrypted || PasswordEncrypted == null || IgnoreProtectionForPassword) return;
        if (dataProtector == null) throw new ArgumentNullException(nameof(dataProtector), "Can not get decrypted data of PasswordEncrypted because protector is null.");
        var pwd = dataProtector.Unprotect(PasswordEncrypted);
        // PasswordEncrypted keeps the old cipher text; the next ProtectPassword overwrites it.
        IsPasswordEncrypted = false;
        Password = pwd;
   }

    /// <summary>
    /// Moves Password into PasswordEncrypted through the protector and marks the entry as
    /// encrypted.
    /// </summary>
    protected void ProtectPassword(IDataProtector dataProtector) {
        // Calling this twice is harmless: the second call sees IsPasswordEncrypted and returns. A
        // null Password also returns, leaving the flag false.
        if (IsPasswordEncrypted || Password == null || IgnoreProtectionForPassword) return;
        if (dataProtector == null) throw new ArgumentNullException(nameof(dataProtector), "Can not get encrypted data of Password because protector is null.");
        PasswordEncrypted = dataProtector.Protect(Password);
        IsPasswordEncrypted = true;
        // Password is cleared so the plain value is no longer serialized next to the cipher text;
        // JSON then omits it as null.
        Password = null;
   }

# endregion

#region ignore
# region Gemini2Poco
    [JsonIgnore]
    protected bool Subject_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool Sender_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool Recipients_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool EMailIdentifier_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool Password_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool LastRequested_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool LastUsed_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool CreationDate_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool Flags_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool Obsolete_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool RequestHistory_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool PwdMgrKey_Gemini2Poco_Ignore { get; set; }
    [JsonIgnore]
    protected bool SMSRecipient_Gemini2Poco_Ignore { get; set; }

    /// <summary>
    /// Sets all thirteen Gemini2Poco flags, so FillAutomatically copies no field of its own.
    /// </summary>
    protected void DeactivateAllGemini2Poco()
    {
        Subject_Gemini2Poco_Ignore = true;
        Sender_Gemini2Poco_Ignore = true;
        Recipients_Gemini2Poco_Ignore = true;
        EMailIdentifier_Gemini2Poco_Ignore = true;
        Password_Gemini2Poco_Ignore = true;
        LastRequested_Gemini2Poco_Ignore = true;
        LastUsed_Gemini2Poco_Ignore = true;
        CreationDate_Gemini2Poco_Ignore = true;
        Flags_Gemini2Poco_Ignore = true;
        Obsolete_Gemini2Poco_Ignore = true;
        RequestHistory_Gemini2Poco_Ignore = true;
        PwdMgrKey_Gemini2Poco_Ignore = true;
        SMSRecipient_Gemini2Poco_Ignore = true;
    }
# endregion

# region Poco2Gemini
    [JsonIgnore]
    protected bool Subject_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool Sender_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool Recipients_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool EMailIdentifier_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool Password_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool LastRequested_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool LastUsed_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool CreationDate_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool Flags_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool Obsolete_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool RequestHistory_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool PwdMgrKey_Poco2Gemini_Ignore { get; set; }
    [JsonIgnore]
    protected bool SMSRecipient_Poco2Gemini_Ignore { get; set; }

    /// <summary>
    /// Sets all thirteen Poco2Gemini flags, so ExportToGeminiObject writes no field of its own.
    /// </summary>
    protected void DeactivateAllPoco2Gemini()
    {
        Subject_Poco2Gemini_Ignore = true;
        Sender_Poco2Gemini_Ignore = true;
        Recipients_Poco2Gemini_Ignore = true;
        EMailIdentifier_Poco2Gemini_Ignore = true;
        Password_Poco2Gemini_Ignore = true;
        LastRequested_Poco2Gemini_Ignore = true;
        LastUsed_Poco2Gemini_Ignore = true;
        CreationDate_Poco2Gemini_Ignore = true;
        Flags_Poco2Gemini_Ignore = true;
        Obsolete_Poco2Gemini_Ignore = true;
        RequestHistory_Poco2Gemini_Ignore = true;
        PwdMgrKey_Poco2Gemini_Ignore = true;
        SMSRecipient_Poco2Gemini_Ignore = true;
    }
# endregion
#endregion

    /// <summary>
    /// Writes each field that is not ignored and not null onto the entity; a null field leaves the
    /// entity's value unchanged and cannot clear it.
    /// </summary>
    public override void ExportToGeminiObject(SellenorDBEntity entity)
    {
        var gmx = (global::TC.PasswordEntry)entity;
        base.ExportToGeminiObject(gmx);

# region Assign Non Referenced Properties

        if (!Subject_Poco2Gemini_Ignore && Subject != null)
        {
            gmx.Subject = Subject;
        }
        if (!Sender_Poco2Gemini_Ignore && Sender != null)
        {
            gmx.Sender = Sender;
        }
        if (!Recipients_Poco2Gemini_Ignore && Recipients != null)
        {
            gmx.Recipients = ConvertSellenorWStringArray(Recipients);
        }
        if (!EMailIdentifier_Poco2Gemini_Ignore && EMailIdentifier != null)
        {
            gmx.EMailIdentifier = EMailIdentifier;
        }
        // While the entry is protected, Password is null and PasswordEncrypted is never copied, so
        // the entity keeps its current password; unprotect first to export it.
        if (!Password_Poco2Gemini_Ignore && !IsPasswordEncrypted && Password != null)
        {
            gmx.Password = Password;
        }
        if (!LastRequested_Poco2Gemini_Ignore && LastRequested != null)
        {
            gmx.LastRequested = ConvertSellenorDateTime(LastRequested.Value);
        }
        if (!LastUsed_Poco2Gemini_Ignore && LastUsed != null)
        {
            gmx.LastUsed = ConvertSellenorDateTime(LastUsed.Value);
        }
        if (!CreationDate_Poco2Gemini_Ignore && CreationDate != null)
        {
            gmx.CreationDate = ConvertSellenorDateTime(CreationDate.Value);
        }
        if (!Flags_Poco2Gemini_Ignore && Flags != null)
        {
            gmx.Flags = Flags.Value;
        }
        if (!Obsolete_Poco2Gemini_Ignore && Obsolete != null)
        {
            gmx.Obsolete = Obsolete.Value;
        }
        if (!RequestHistory_Poco2Gemini_Ignore && RequestHistory != null)
        {
            gmx.RequestHistory = ConvertSellenorWStringArray(RequestHistory);
        }
        if (!PwdMgrKey_Poco2Gemini_Ignore && PwdMgrKey != null)
        {
            gmx.PwdMgrKey = PwdMgrKey;
        }
        if (!SMSRecipient_Poco2Gemini_Ignore && SMSRecipient != null)
        {
            gmx.SMSRecipient = SMSRecipient;
        }
# endregion

    }

    /// <summary>
    /// Calls only the base step, since this type has no referenced members to write.
    /// </summary>
    public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
    {
        var gmx = (global::TC.PasswordEntry)entity;
        base.ExportReferencedObjects(ctx, gmx);

# region Assign Referenced Properties

# endregion

    }
}

} 
