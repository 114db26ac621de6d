/*
 * Maps a quarantined-item database entity to and from a plain object whose public fields serialize
 * to JSON with nulls omitted. FillAutomatically reads the entity into the fields, and
 * ExportToGeminiObject writes non-null fields back onto an entity. Each field has two protected
 * ignore flags, one per direction, that skip it when set. Both flags start false, so by default
 * every field moves both ways. A subclass can set them one at a time or all at once through the
 * two DeactivateAll methods.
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
/// Inherited fields are handled by SellenorDBEntityTC; this class only adds the quarantine fields
/// and the per-field switches that govern copying them.
/// </summary>
public class QuarantineItem  : SellenorDBEntityTC  {	
    /// <summary>
    /// NullValueHandling.Ignore leaves a null field out of serialized JSON and skips a JSON null
    /// when deserializing. A field missing from incoming JSON therefore stays null, and
    /// ExportToGeminiObject then leaves the matching entity value unchanged.
    /// </summary>
    [JsonProperty (NullValueHandling=NullValueHandling.Ignore)] public string ItemKey;
    [JsonProperty (NullValueHandling=NullValueHandling.Ignore)] public string LocationKey;
    [JsonProperty (NullValueHandling=NullValueHandling.Ignore)] public string ServerName;
    [JsonProperty (NullValueHandling=NullValueHandling.Ignore)] public string RecipientId;
    [JsonProperty (NullValueHandling=NullValueHandling.Ignore)] public string Subject;
    [JsonProperty (NullValueHandling=NullValueHandling.Ignore)] public DateTime? InsertDate;
    [JsonProperty (NullValueHandling=NullValueHandling.Ignore)] public string LocationName;
    [JsonProperty (NullValueHandling=NullValueHandling.Ignore)] public string Label;
    [JsonProperty (NullValueHandling=NullValueHandling.Ignore)] public string Sender;
    [JsonProperty (NullValueHandling=NullValueHandling.Ignore)] public string MailSender;
    [JsonProperty (NullValueHandling=NullValueHandling.Ignore)] public string Recipients;
    /// <summary>
    /// Numeric and date fields are nullable so that an unset value can be told apart from zero.
    /// AttachmentCount = 0 is written to the entity on export, while null is skipped.
    /// </summary>
    [JsonProperty (NullValueHandling=NullValueHandling.Ignore)] public long? AttachmentCount;
    [JsonProperty (NullValueHandling=NullValueHandling.Ignore)] public string AttachmentNames;
    [JsonProperty (NullValueHandling=NullValueHandling.Ignore)] public DateTime? LastRequestDate;
    [JsonProperty (NullValueHandling=NullValueHandling.Ignore)] public string JobDisplayName;
    [JsonProperty (NullValueHandling=NullValueHandling.Ignore)] public long? JobType;
    [JsonProperty (NullValueHandling=NullValueHandling.Ignore)] public long? ReviewStatus;
    [JsonProperty (NullValueHandling=NullValueHandling.Ignore)] public long? ItemType;
    [JsonProperty (NullValueHandling=NullValueHandling.Ignore)] public long? LocationType;
    [JsonProperty (NullValueHandling=NullValueHandling.Ignore)] public long? Direction;
    [JsonProperty (NullValueHandling=NullValueHandling.Ignore)] public long? NumberOfItems;
/// <summary>
/// The base call runs first so inherited fields are filled before the fields of this class. Every
/// field whose read flag is false is then overwritten, so a null on the entity becomes null here.
/// </summary>
protected override void FillAutomatically (SellenorDBEntity e, bool noid) {
    // The cast throws InvalidCastException if the entity is not a TC.QuarantineItem, so callers
    // must pass the matching entity type.
    TC.QuarantineItem obj = (TC.QuarantineItem)e;
    base.FillAutomatically(obj, noid);
    // The flags are checked on every call. A flag set before FillAutomatically keeps that field at
    // whatever it already held. For example, with Subject_Gemini2Poco_Ignore true, Subject keeps
    // its prior value even if the entity has a different one.
    if (!ItemKey_Gemini2Poco_Ignore)
        ItemKey = obj.ItemKey;
    if (!LocationKey_Gemini2Poco_Ignore)
        LocationKey = obj.LocationKey;
    if (!ServerName_Gemini2Poco_Ignore)
        ServerName = obj.ServerName;
    if (!RecipientId_Gemini2Poco_Ignore)
        RecipientId = obj.RecipientId;
    if (!Subject_Gemini2Poco_Ignore)
        Subject = obj.Subject;
    // Dates pass through ConvertSellenorDateTime in both directions. Keep the read and write
    // conversions paired when changing a date field.
    if (!InsertDate_Gemini2Poco_Ignore)
        InsertDate = PocoEntity.ConvertSellenorDateTime(obj.InsertDate);
    if (!LocationName_Gemini2Poco_Ignore)
        LocationName = obj.LocationName;
    if (!Label_Gemini2Poco_Ignore)
        Label = obj.Label;
    if (!Sender_Gemini2Poco_Ignore)
        Sender = obj.Sender;
    if (!MailSender_Gemini2Poco_Ignore)
        MailSender = obj.MailSender;
    if (!Recipients_Gemini2Poco_Ignore)
        Recipients = obj.Recipients;
    if (!AttachmentCount_Gemini2Poco_Ignore)
        AttachmentCount = obj.AttachmentCount;
    if (!AttachmentNames_Gemini2Poco_Ignore)
        AttachmentNames = obj.AttachmentNames;
    if (!LastRequestDate_Gemini2Poco_Ignore)
        LastRequestDate = PocoEntity.ConvertSellenorDateTime(obj.LastRequestDate);
    if (!JobDisplayName_Gemini2Poco_Ignore)
        JobDisplayName = obj.JobDisplayName;
    if (!JobType_Gemini2Poco_Ignore)
        JobType = obj.JobType;
    if (!ReviewStatus_Gemini2Poco_Ignore)
        ReviewStatus = obj.ReviewStatus;
    if (!ItemType_Gemini2Poco_Ignore)
        ItemType = obj.ItemType;
    if (!LocationType_Gemini2Poco_Ignore)
        LocationType = obj.LocationType;
    if (!Direction_Gemini2Poco_Ignore)
        Direction = obj.Direction;
    if (!NumberOfItems_Gemini2Poco_Ignore)
        NumberOfItems = obj.NumberOfItems;
}
/// <summary>
/// The bodies are empty, so no field of this class is changed by the data protector in either
/// direction.
/// </summary>
protected override void ProtectAutomatically (IDataProtector dataProtector) {
}
protected override void UnprotectAutomatically (IDataProtector dataProtector) {
}
/// <summary>
/// Read flags, which FillAutomatically checks. Each flag is JsonIgnore, so it never appears in
/// serialized output, and protected, so only this class or a subclass can set it.
/// </summary>
[JsonIgnore()]
protected bool ItemKey_Gemini2Poco_Ignore { get; set; }
[JsonIgnore()]
protected bool LocationKey_Gemini2Poco_Ignore { get; set; }
[JsonIgnore()]
protected bool ServerName_Gemini2Poco_Ignore { get; set; }
[JsonIgnore()]
protected bool RecipientId_Gemini2Poco_Ignore { get; set; }
[JsonIgnore()]
protected bool Subject_Gemini2Poco_Ignore { get; set; }
[JsonIgnore()]
protected bool InsertDate_Gemini2Poco_Ignore { get; set; }
[JsonIgnore()]
protected bool LocationName_Gemini2Poco_Ignore { get; set; }
[JsonIgnore()]
protected bool Label_Gemini2Poco_Ignore { get; set; }
[JsonIgnore()]
protected bool Sender_Gemini2Poco_Ignore { get; set; }
[JsonIgnore()]
protected bool MailSender_Gemini2Poco_Ignore { get; set; }
[JsonIgnore()]
protected bool Recipients_Gemini2Poco_Ignore { get; set; }
[JsonIgnore()]
protected bool AttachmentCount_Gemini2Poco_Ignore { get; set; }
[JsonIgnore()]
protected bool AttachmentNames_Gemini2Poco_Ignore { get; set; }
[JsonIgnore()]
protected bool LastRequestDate_Gemini2Poco_Ignore { get; set; }
[JsonIgnore()]
protected bool JobDisplayName_Gemini2Poco_Ignore { get; set; }
[JsonIgnore()]
protected bool JobType_Gemini2Poco_Ignore { get; set; }
[JsonIgnore()]
protected bool ReviewStatus_Gemini2Poco_Ignore { get; set; }
[JsonIgnore()]
protected bool ItemType_Gemini2Poco_Ignore { get; set; }
[JsonIgnore()]
protected bool LocationType_Gemini2Poco_Ignore { get; set; }
[JsonIgnore()]
protected bool Direction_Gemini2Poco_Ignore { get; set; }
[JsonIgnore()]
protected bool NumberOfItems_Gemini2Poco_Ignore { get; set; }
/// <summary>
/// Switches off reading for every field of this class. To read only a few fields, call this and set
/// the wanted flags back to false. Fields of SellenorDBEntityTC are not covered and are still copied by
/// the base call.
/// </summary>
protected void DeactivateAllGemini2Poco () {
    ItemKey_Gemini2Poco_Ignore = true;
    LocationKey_Gemini2Poco_Ignore = true;
    ServerName_Gemini2Poco_Ignore = true;
    RecipientId_Gemini2Poco_Ignore = true;
    Subject_Gemini2Poco_Ignore = true;
    InsertDate_Gemini2Poco_Ignore = true;
    LocationName_Gemini2Poco_Ignore = true;
    Label_Gemini2Poco_Ignore = true;
    Sender_Gemini2Poco_Ignore = true;
    MailSender_Gemini2Poco_Ignore = true;
    Recipients_Gemini2Poco_Ignore = true;
    AttachmentCount_Gemini2Poco_Ignore = true;
    AttachmentNames_Gemini2Poco_Ignore = true;
    LastRequestDate_Gemini2Poco_Ignore = true;
    JobDisplayName_Gemini2Poco_Ignore = true;
    JobType_Gemini2Poco_Ignore = true;
    ReviewStatus_Gemini2Poco_Ignore = true;
    ItemType_Gemini2Poco_Ignore = true;
    LocationType_Gemini2Poco_Ignore = true;
    Direction_Gemini2Poco_Ignore = true;
    NumberOfItems_Gemini2Poco_Ignore = true;
}
/// <summary>
/// Write flags, which ExportToGeminiObject checks. They are independent of the read flags, so a
/// field can be read from the entity but never written back, or the reverse.
/// </summary>
[JsonIgnore()]
protected bool ItemKey_Poco2Gemini_Ignore { get; set; }
[JsonIgnore()]
protected bool LocationKey_Poco2Gemini_Ignore { get; set; }
[JsonIgnore()]
protected bool ServerName_Poco2Gemini_Ignore { get; set; }
[JsonIgnore()]
protected bool RecipientId_Poco2Gemini_Ignore { get; set; }
[JsonIgnore()]
protected bool Subject_Poco2Gemini_Ignore { get; set; }
[JsonIgnore()]
protected bool InsertDate_Poco2Gemini_Ignore { get; set; }
[JsonIgnore()]
protected bool LocationName_Poco2Gemini_Ignore { get; set; }
[JsonIgnore()]
protected bool Label_Poco2Gemini_Ignore { get; set; }
[JsonIgnore()]
protected bool Sender_Poco2Gemini_Ignore { get; set; }
[JsonIgnore()]
protected bool MailSender_Poco2Gemini_Ignore { get; set; }
[JsonIgnore()]
protected bool Recipients_Poco2Gemini_Ignore { get; set; }
[JsonIgnore()]
protected bool AttachmentCount_Poco2Gemini_Ignore { get; set; }
[JsonIgnore()]
protected bool AttachmentNames_Poco2Gemini_Ignore { get; set; }
[JsonIgnore()]
protected bool LastRequestDate_Poco2Gemini_Ignore { get; set; }
[JsonIgnore()]
protected bool JobDisplayName_Poco2Gemini_Ignore { get; set; }
[JsonIgnore()]
protected bool JobType_Poco2Gemini_Ignore { get; set; }
[JsonIgnore()]
protected bool ReviewStatus_Poco2Gemini_Ignore { get; set; }
[JsonIgnore()]
protected bool ItemType_Poco2Gemini_Ignore { get; set; }
[JsonIgnore()]
protected bool LocationType_Poco2Gemini_Ignore { get; set; }
[JsonIgnore()]
protected bool Direction_Poco2Gemini_Ignore { get; set; }
[JsonIgnore()]
protected bool NumberOfItems_Poco2Gemini_Ignore { get; set; }
/// <summary>
/// Sets every write flag of this class so ExportToGeminiObject copies none of its own fields. The
/// base export still runs for inherited fields. To write only a few fields, call this and then
/// clear the wanted flags.
/// </summary>
protected void DeactivateAllPoco2Gemini () {
    ItemKey_Poco2Gemini_Ignore = true;
    LocationKey_Poco2Gemini_Ignore = true;
    ServerName_Poco2Gemini_Ignore = true;
    RecipientId_Poco2Gemini_Ignore = true;
    Subject_Poco2Gemini_Ignore = true;
    InsertDate_Poco2Gemini_Ignore = true;
    LocationName_Poco2Gemini_Ignore = true;
    Label_Poco2Gemini_Ignore = true;
    Sender_Poco2Gemini_Ignore = true;
    MailSender_Poco2Gemini_Ignore = true;
    Recipients_Poco2Gemini_Ignore = true;
    AttachmentCount_Poco2Gemini_Ignore = true;
    AttachmentNames_Poco2Gemini_Ignore = true;
    LastRequestDate_Poco2Gemini_Ignore = true;
    JobDisplayName_Poco2Gemini_Ignore = true;
    JobType_Poco2Gemini_Ignore = true;
    ReviewStatus_Poco2Gemini_Ignore = true;
    ItemType_Poco2Gemini_Ignore = true;
    LocationType_Poco2Gemini_Ignore = true;
    Direction_Poco2Gemini_Ignore = true;
    NumberOfItems_Poco2Gemini_Ignore = true;
}
/// <summary>
/// The base export runs first, then each field is written only when its write flag is false and its
/// value is non-null. A null therefore never clears an entity value. Exporting a copy whose only
/// non-null field is Label = "x" changes just obj.Label, apart from whatever the base call writes.
/// </summary>
public override void ExportToGeminiObject (SellenorDBEntity entity) {
    TC.QuarantineItem obj = (TC.QuarantineItem)entity;
    base.ExportToGeminiObject(obj);
    // A null check guards each write, so an empty POCO exported onto an existing entity leaves all
    // of that entity's quarantine fields as they were.
    if (!ItemKey_Poco2Gemini_Ignore) {
        if (ItemKey != null)
            obj.ItemKey = ItemKey;
    }
    if (!LocationKey_Poco2Gemini_Ignore) {
        if (LocationKey != null)
            obj.LocationKey = LocationKey;
    }
    if (!ServerName_Poco2Gemini_Ignore) {
        if (ServerName != null)
            obj.ServerName = ServerName;
    }
    if (!RecipientId_Poco2Gemini_Ignore) {
        if (RecipientId != null)
            obj.RecipientId = RecipientId;
    }
    if (!Subject_Poco2Gemini_Ignore) {
        if (Subject != null)
            obj.Subject = Subject;
    }
    // The date goes through ConvertSellenorDateTime only when it has a value, so InsertDate.Value
    // is never read on null.
    if (!InsertDate_Poco2Gemini_Ignore) {
        if (InsertDate != null)
            obj.InsertDate = PocoEntity.ConvertSellenorDateTime (InsertDate.Value );
    }
    if (!LocationName_Poco2Gemini_Ignore) {
        if (LocationName != null)
            obj.LocationName = LocationName;
    }
    if (!Label_Poco2Gemini_Ignore) {
        if (Label != null)
            obj.Label = Label;
    }
    if (!Sender_Poco2Gemini_Ignore) {
        if (Sender != null)
            obj.Sender = Sender;
    }
    if (!MailSender_Poco2Gemini_Ignore) {
        if (MailSender != null)
            obj.MailSender = MailSender;
    }
    if (!Recipients_Poco2Gemini_Ignore) {
        if (Recipients != null)
            obj.Recipients = Recipients;
    }
    // Nullable numbers are unwrapped with .Value after the null test, so only a present value
    // reaches the entity.
    if (!AttachmentCount_Poco2Gemini_Ignore) {
        if (AttachmentCount != null)
            obj.AttachmentCount = AttachmentCount.Value;
    }
    if (!AttachmentNames_Poco2Gemini_Ignore) {
        if (AttachmentNames != null)
            obj.AttachmentNames = AttachmentNames;
    }
    if (!LastRequestDate_Poco2Gemini_Ignore) {
        if (LastRequestDate != null)
            obj.LastRequestDate = PocoEntity.ConvertSellenorDateTime (LastRequestDate.Value );
    }
    if (!JobDisplayName_Poco2Gemini_Ignore) {
        if (JobDisplayName != null)
            obj.JobDisplayName = JobDisplayName;
    }
    if (!JobType_Poco2Gemini_Ignore) {
        if (JobType != null)
            obj.JobType = JobType.Value;
    }
    if (!ReviewStatus_Poco2Gemini_Ignore) {
        if (ReviewStatus != null)
            obj.ReviewStatus = ReviewStatus.Value;
    }
    if (!ItemType_Poco2Gemini_Ignore) {
        if (ItemType != null)
            obj.ItemType = ItemType.Value;
    }
    if (!LocationType_Poco2Gemini_Ignore) {
        if (LocationType != null)
            obj.LocationType = LocationType.Value;
    }
    if (!Direction_Poco2Gemini_Ignore) {
        if (Direction != null)
            obj.Direction = Direction.Value;
    }
    if (!NumberOfItems_Poco2Gemini_Ignore) {
        if (NumberOfItems != null)
            obj.NumberOfItems = NumberOfItems.Value;
    }
}
/// <summary>
/// No referenced objects are exported beyond what the base class handles. The override only casts
/// and delegates.
/// </summary>
public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, SellenorDBEntity entity) {
    TC.QuarantineItem obj = (TC.QuarantineItem)entity;
    base.ExportReferencedObjects(ctx, obj);
}

/// <summary>
/// A nested type for reference form that adds nothing of its own. Its fill casts to
/// TC.QuarantineItem and defers to the base reference fill, so no quarantine field is copied here.
/// </summary>
public class ReferenceObject : SellenorDBEntityTC.ReferenceObject {
protected override void FillAutomatically (SellenorDBEntity e) {
    TC.QuarantineItem obj = (TC.QuarantineItem)e;
    base.FillAutomatically(obj);
}
} // end of ReferenceObject
} // end of class QuarantineItem
} // end of namespace TC.Poco
