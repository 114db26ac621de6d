/*
 * Mirrors a remembered-actions database entity in a plain object whose public fields serialize to
 * JSON without nulls. FillAutomatically copies entity values in, and ExportToGeminiObject copies
 * non-null values back out. Two sets of protected ignore flags, one per direction, can exclude
 * single fields or, through DeactivateAllGemini2Poco and DeactivateAllPoco2Gemini, all fields of
 * this class.
 */
using System;
using Newtonsoft.Json;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.ObjectAccess;
using MelvoRa.Gemini.Poco.Framework;


namespace TC.Poco {
/// <summary>
/// Inherited fields are handled by SellenorDBEntityTC. Both copy paths call the base first and then
/// process the seven fields declared here.
/// </summary>
public class RememberedActions  : SellenorDBEntityTC  {	
    [JsonProperty (NullValueHandling=NullValueHandling.Ignore)] public DateTime? CreationDate;
    [JsonProperty (NullValueHandling=NullValueHandling.Ignore)] public long? EntryType;
    [JsonProperty (NullValueHandling=NullValueHandling.Ignore)] public string UserIdentifier;
    [JsonProperty (NullValueHandling=NullValueHandling.Ignore)] public string HashedValue;
    [JsonProperty (NullValueHandling=NullValueHandling.Ignore)] public string Sender;
    [JsonProperty (NullValueHandling=NullValueHandling.Ignore)] public string Recipient;
    [JsonProperty (NullValueHandling=NullValueHandling.Ignore)] public bool? IsSenderHashed;
/// <summary>
/// Throws InvalidCastException if the entity is not a TC.RememberedActions. Fields whose read flag
/// is false are overwritten, nulls included.
/// </summary>
protected override void FillAutomatically (SellenorDBEntity e, bool noid) {
    TC.RememberedActions obj = (TC.RememberedActions)e;
    base.FillAutomatically(obj, noid);
    if (!CreationDate_Gemini2Poco_Ignore)
        CreationDate = PocoEntity.ConvertSellenorDateTime(obj.CreationDate);
    if (!EntryType_Gemini2Poco_Ignore)
        EntryType = obj.EntryType;
    if (!UserIdentifier_Gemini2Poco_Ignore)
        UserIdentifier = obj.UserIdentifier;
    if (!HashedValue_Gemini2Poco_Ignore)
        HashedValue = obj.HashedValue;
    if (!Sender_Gemini2Poco_Ignore)
        Sender = obj.Sender;
    if (!Recipient_Gemini2Poco_Ignore)
        Recipient = obj.Recipient;
    if (!IsSenderHashed_Gemini2Poco_Ignore)
        IsSenderHashed = obj.IsSenderHashed;
}
/// <summary>
/// Both hooks are empty, so the data protector alters none of these fields.
/// </summary>
protected override void ProtectAutomatically (IDataProtector dataProtector) {
}
protected override void UnprotectAutomatically (IDataProtector dataProtector) {
}
/// <summary>
/// Read flags, all false by default. Setting one before FillAutomatically keeps that field's
/// current value.
/// </summary>
[JsonIgnore()]
protected bool CreationDate_Gemini2Poco_Ignore { get; set; }
[JsonIgnore()]
protected bool EntryType_Gemini2Poco_Ignore { get; set; }
[JsonIgnore()]
protected bool UserIdentifier_Gemini2Poco_Ignore { get; set; }
[JsonIgnore()]
protected bool HashedValue_Gemini2Poco_Ignore { get; set; }
[JsonIgnore()]
protected bool Sender_Gemini2Poco_Ignore { get; set; }
[JsonIgnore()]
protected bool Recipient_Gemini2Poco_Ignore { get; set; }
[JsonIgnore()]
protected bool IsSenderHashed_Gemini2Poco_Ignore { get; set; }
/// <summary>
/// Marks every field of this class as not to be read. Inherited fields are still filled by the base
/// call.
/// </summary>
protected void DeactivateAllGemini2Poco () {
    CreationDate_Gemini2Poco_Ignore = true;
    EntryType_Gemini2Poco_Ignore = true;
    UserIdentifier_Gemini2Poco_Ignore = true;
    HashedValue_Gemini2Poco_Ignore = true;
    Sender_Gemini2Poco_Ignore = true;
    Recipient_Gemini2Poco_Ignore = true;
    IsSenderHashed_Gemini2Poco_Ignore = true;
}
/// <summary>
/// Write flags, separate from the read flags, which ExportToGeminiObject checks per field.
/// </summary>
[JsonIgnore()]
protected bool CreationDate_Poco2Gemini_Ignore { get; set; }
[JsonIgnore()]
protected bool EntryType_Poco2Gemini_Ignore { get; set; }
[JsonIgnore()]
protected bool UserIdentifier_Poco2Gemini_Ignore { get; set; }
[JsonIgnore()]
protected bool HashedValue_Poco2Gemini_Ignore { get; set; }
[JsonIgnore()]
protected bool Sender_Poco2Gemini_Ignore { get; set; }
[JsonIgnore()]
protected bool Recipient_Poco2Gemini_Ignore { get; set; }
[JsonIgnore()]
protected bool IsSenderHashed_Poco2Gemini_Ignore { get; set; }
/// <summary>
/// Stops ExportToGeminiObject from writing any field of this class. Clear individual flags
/// afterwards to write a chosen few.
/// </summary>
protected void DeactivateAllPoco2Gemini () {
    CreationDate_Poco2Gemini_Ignore = true;
    EntryType_Poco2Gemini_Ignore = true;
    UserIdentifier_Poco2Gemini_Ignore = true;
    HashedValue_Poco2Gemini_Ignore = true;
    Sender_Poco2Gemini_Ignore = true;
    Recipient_Poco2Gemini_Ignore = true;
    IsSenderHashed_Poco2Gemini_Ignore = true;
}
/// <summary>
/// A field is written only when its flag is false and its value is non-null. A null therefore
/// leaves the entity value untouched.
/// </summary>
public override void ExportToGeminiObject (SellenorDBEntity entity) {
    TC.RememberedActions obj = (TC.RememberedActions)entity;
    base.ExportToGeminiObject(obj);
    if (!CreationDate_Poco2Gemini_Ignore) {
        if (CreationDate != null)
            obj.CreationDate = PocoEntity.ConvertSellenorDateTime (CreationDate.Value );
    }
    if (!EntryType_Poco2Gemini_Ignore) {
        if (EntryType != null)
            obj.EntryType = EntryType.Value;
    }
    if (!UserIdentifier_Poco2Gemini_Ignore) {
        if (UserIdentifier != null)
            obj.UserIdentifier = UserIdentifier;
    }
    if (!HashedValue_Poco2Gemini_Ignore) {
        if (HashedValue != null)
            obj.HashedValue = HashedValue;
    }
    if (!Sender_Poco2Gemini_Ignore) {
        if (Sender != null)
            obj.Sender = Sender;
    }
    if (!Recipient_Poco2Gemini_Ignore) {
        if (Recipient != null)
            obj.Recipient = Recipient;
    }
    // Null and false differ here. IsSenderHashed = false is written as false, while null skips the
    // write and keeps the entity's existing value.
    if (!IsSenderHashed_Poco2Gemini_Ignore) {
        if (IsSenderHashed != null)
            obj.IsSenderHashed = IsSenderHashed.Value;
    }
}
public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, SellenorDBEntity entity) {
    TC.RememberedActions obj = (TC.RememberedActions)entity;
    base.ExportReferencedObjects(ctx, obj);
}

/// <summary>
/// Reference form adds nothing. Its fill only casts and defers to the base.
/// </summary>
public class ReferenceObject : SellenorDBEntityTC.ReferenceObject {
protected override void FillAutomatically (SellenorDBEntity e) {
    TC.RememberedActions obj = (TC.RememberedActions)e;
    base.FillAutomatically(obj);
}
} // end of ReferenceObject
} // end of class RememberedActions
} // end of namespace TC.Poco
