/*
 * Defines four JSON-serializable mirror classes. Each one copies fields to and from the entity
 * type of the same name in the Clerk namespace. FillAutomatically reads a stored entity into the
 * mirror, and ExportToGeminiObject writes the mirror's values back into a given entity. Both hand
 * the entity to the base class first and then handle the type's own fields. Each field has two
 * protected ignore flags, one per direction. The flags start false and can be set one at a time or
 * all at once to stop a field being copied that way. Dates, the recipient list and the duration
 * pass through conversion helpers, and every other field is assigned directly.
 */
using System;
using System.Collections.Generic;

using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

using Newtonsoft.Json;

namespace Clerk.Poco {
  /// <summary>
  /// Mirror of Clerk.ProcessingHistory, with one public field per stored field. Every field is
  /// nullable, so "no value" can be told apart from a default such as 0 or false.
  /// </summary>
  public class ProcessingHistory : SellenorDBEntityClerk {
    /// <summary>
    /// Null fields are left out of the JSON. A field missing from incoming JSON stays null after
    /// deserializing, and ExportToGeminiObject then leaves the matching entity field unchanged.
    /// </summary>
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public string Identifier;
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public Int64? Type;
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public bool? Ignored;
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public string Absentee;
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public List <string> Recipients;
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public Int64? AbsenceId;
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public Int64? TemplateId;
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public DateTime? SendDate;
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public string Subject;
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public string BodyText;
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public string MessageId;
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public string FamilyName;
    /// <summary>
    /// Copies the stored entity into this object. Fields whose Gemini2Poco flag is set keep
    /// whatever value they already had. Unlike the export direction there is no null check here, so
    /// a null source value overwrites this object's value.
    /// </summary>
    protected override void FillAutomatically (SellenorDBEntity e,
                                               bool noid=false) {
      // Passing an entity of any other type throws InvalidCastException here, before the base
      // class sees it.
      Clerk.ProcessingHistory x = (Clerk.ProcessingHistory)e;
      // The base class fills its own fields first, passing noid through unchanged. Only then are
      // this type's fields copied.
      base.FillAutomatically (x,
                              noid);
      // The flag defaults to false, so the field is copied unless this class or a subclass has set
      // the flag.
      if (!Identifier_Gemini2Poco_Ignore) {
        Identifier = x.Identifier;
      }
      if (!Type_Gemini2Poco_Ignore) {
        Type = x.Type;
      }
      if (!Ignored_Gemini2Poco_Ignore) {
        Ignored = x.Ignored;
      }
      if (!Absentee_Gemini2Poco_Ignore) {
        Absentee = x.Absentee;
      }
      // Converts the stored string array into a list. The matching overload is used on export.
      if (!Recipients_Gemini2Poco_Ignore) {
        Recipients = PocoEntity.ConvertSellenorWStringArray (x.Recipients);
      }
      if (!AbsenceId_Gemini2Poco_Ignore) {
        AbsenceId = x.AbsenceId;
      }
      if (!TemplateId_Gemini2Poco_Ignore) {
        TemplateId = x.TemplateId;
      }
      if (!SendDate_Gemini2Poco_Ignore) {
        // Dates go through PocoEntity.ConvertSellenorDateTime because the stored form keeps its own
        // date type, which must be mapped to DateTime?.
        SendDate = PocoEntity.ConvertSellenorDateTime (x.SendDate);
      }
      if (!Subject_Gemini2Poco_Ignore) {
        Subject = x.Subject;
      }
      if (!BodyText_Gemini2Poco_Ignore) {
        BodyText = x.BodyText;
      }
      if (!MessageId_Gemini2Poco_Ignore) {
        MessageId = x.MessageId;
      }
      if (!FamilyName_Gemini2Poco_Ignore) {
        FamilyName = x.FamilyName;
      }
    }
    /// <summary>
    /// Both data-protector hooks do nothing for this type, so none of its fields are transformed by
    /// the protector.
    /// </summary>
    protected override void ProtectAutomatically (IDataProtector dataProtector) {
    }
    protected override void UnprotectAutomatically (IDataProtector
       dataProtector) {
    }
    /// <summary>
    /// These flags are marked JsonIgnore, so they never appear in JSON and keep their default of
    /// false after deserializing.
    /// </summary>
    [JsonIgnore]
    protected bool Identifier_Gemini2Poco_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool Type_Gemini2Poco_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool Ignored_Gemini2Poco_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool Absentee_Gemini2Poco_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool Recipients_Gemini2Poco_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool AbsenceId_Gemini2Poco_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool TemplateId_Gemini2Poco_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool SendDate_Gemini2Poco_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool Subject_Gemini2Poco_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool BodyText_Gemini2Poco_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool MessageId_Gemini2Poco_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool FamilyName_Gemini2Poco_Ignore {
      get;
      set;
    }
    /// <summary>
    /// Sets all twelve Gemini2Poco flags, after which FillAutomatically copies only the base-class
    /// fields. A subclass can call this and then clear chosen flags so that only those fields are
    /// read.
    /// </summary>
    protected void DeactivateAllGemini2Poco () {
      Identifier_Gemini2Poco_Ignore = true;
      Type_Gemini2Poco_Ignore = true;
      Ignored_Gemini2Poco_Ignore = true;
      Absentee_Gemini2Poco_Ignore = true;
      Recipients_Gemini2Poco_Ignore = true;
      AbsenceId_Gemini2Poco_Ignore = true;
      TemplateId_Gemini2Poco_Ignore = true;
      SendDate_Gemini2Poco_Ignore = true;
      Subject_Gemini2Poco_Ignore = true;
      BodyText_Gemini2Poco_Ignore = true;
      MessageId_Gemini2Poco_Ignore = true;
      FamilyName_Gemini2Poco_Ignore = true;
    }
    /// <summary>
    /// The Poco2Gemini flags gate ExportToGeminiObject in the same way as the Gemini2Poco flags
    /// gate FillAutomatically. The two sets are independent, so a field can be read but not written
    /// back, or the other way round.
    /// </summary>
    [JsonIgnore]
    protected bool Identifier_Poco2Gemini_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool Type_Poco2Gemini_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool Ignored_Poco2Gemini_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool Absentee_Poco2Gemini_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool Recipients_Poco2Gemini_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool AbsenceId_Poco2Gemini_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool TemplateId_Poco2Gemini_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool SendDate_Poco2Gemini_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool Subject_Poco2Gemini_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool BodyText_Poco2Gemini_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool MessageId_Poco2Gemini_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool FamilyName_Poco2Gemini_Ignore {
      get;
      set;
    }
    /// <summary>
    /// Sets all twelve Poco2Gemini flags, after which ExportToGeminiObject writes only what the
    /// base class writes.
    /// </summary>
    protected void DeactivateAllPoco2Gemini () {
      Identifier_Poco2Gemini_Ignore = true;
      Type_Poco2Gemini_Ignore = true;
      Ignored_Poco2Gemini_Ignore = true;
      Absentee_Poco2Gemini_Ignore = true;
      Recipients_Poco2Gemini_Ignore = true;
      AbsenceId_Poco2Gemini_Ignore = true;
      TemplateId_Poco2Gemini_Ignore = true;
      SendDate_Poco2Gemini_Ignore = true;
      Subject_Poco2Gemini_Ignore = true;
      BodyText_Poco2Gemini_Ignore = true;
      MessageId_Poco2Gemini_Ignore = true;
      FamilyName_Poco2Gemini_Ignore = true;
    }
    /// <summary>
    /// Writes this object's values into the given entity, which must be a Clerk.ProcessingHistory.
    /// A field is written only when its flag is clear and its value is not null, so this acts as a
    /// partial update. Other values on the target are left as they were.
    /// </summary>
    public override void ExportToGeminiObject (SellenorDBEntity entity) {
      Clerk.ProcessingHistory o = (Clerk.ProcessingHistory)entity;
      base.ExportToGeminiObject (o);
      // Example: with Identifier null and Type 7, the target keeps its old Identifier while its
      // Type becomes 7. A null here can therefore never clear a stored value.
      if ((!Identifier_Poco2Gemini_Ignore) && (Identifier != null)) {
        o.Identifier = Identifier;
      }
      if ((!Type_Poco2Gemini_Ignore) && (Type != null)) {
        // .Value cannot throw here because the null check has already passed.
        o.Type = Type.Value;
      }
      if ((!Ignored_Poco2Gemini_Ignore) && (Ignored != null)) {
        o.Ignored = Ignored.Value;
      }
      if ((!Absentee_Poco2Gemini_Ignore) && (Absentee != null)) {
        o.Absentee = Absentee;
      }
      if ((!Recipients_Poco2Gemini_Ignore) && (Recipients != null)) {
        o.Recipients = PocoEntity.ConvertSellenorWStringArray (Recipients);
      }
      if ((!AbsenceId_Poco2Gemini_Ignore) && (AbsenceId != null)) {
        o.AbsenceId = AbsenceId.Value;
      }
      if ((!TemplateId_Poco2Gemini_Ignore) && (TemplateId != null)) {
        o.TemplateId = TemplateId.Value;
      }
      if ((!SendDate_Poco2Gemini_Ignore) && (SendDate != null)) {
        // Uses the DateTime overload of the converter that FillAutomatically uses in the other
        // direction.
        o.SendDate = PocoEntity.ConvertSellenorDateTime (SendDate.Value);
      }
      if ((!Subject_Poco2Gemini_Ignore) && (Subject != null)) {
        o.Subject = Subject;
      }
      if ((!BodyText_Poco2Gemini_Ignore) && (BodyText != null)) {
        o.BodyText = BodyText;
      }
      if ((!MessageId_Poco2Gemini_Ignore) && (MessageId != null)) {
        o.MessageId = MessageId;
      }
      if ((!FamilyName_Poco2Gemini_Ignore) && (FamilyName != null)) {
        o.FamilyName = FamilyName;
      }
    }
    /// <summary>
    /// Has no referenced objects of its own to export and only forwards to the base class after the
    /// type cast.
    /// </summary>
    public override void ExportReferencedObjects (SellenorDBContext ctx,
                                                  SellenorDBEntity entity) {
      Clerk.ProcessingHistory o = (Clerk.ProcessingHistory)entity;
      base.ExportReferencedObjects (ctx,
                                    o);
    }
    public ProcessingHistory () {
    }
    /// <summary>
    /// Nested reference form. It casts the entity to check its type and lets the base class fill
    /// everything else.
    /// </summary>
    public class ReferenceObject : SellenorDBEntityClerk.ReferenceObject {
      protected override void FillAutomatically (SellenorDBEntity e) {
        Clerk.ProcessingHistory x = (Clerk.ProcessingHistory)e;
        base.FillAutomatically (x);
      }
      public ReferenceObject ()  {
      }  
    }
  }
}
namespace Clerk.Poco {
  /// <summary>
  /// Mirror of Clerk.RetroactiveState, built on the same pattern of nullable fields with
  /// per-direction ignore flags.
  /// </summary>
  public class RetroactiveState : SellenorDBEntityClerk {
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public DateTime? StartDate;
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public Int64? LastSeenJournalId;
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public Int64? State;
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public string LocationId;
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public Int64? AbsenceId;
    /// <summary>
    /// Same order as in ProcessingHistory: cast, base fill, then each unflagged field. Null source
    /// values overwrite the current ones.
    /// </summary>
    protected override void FillAutomatically (SellenorDBEntity e,
                                               bool noid=false) {
      Clerk.RetroactiveState x = (Clerk.RetroactiveState)e;
      base.FillAutomatically (x,
                              noid);
      if (!StartDate_Gemini2Poco_Ignore) {
        // StartDate is mapped through ConvertSellenorDateTime in both directions, so both directions
        // must keep using the same converter.
        StartDate = PocoEntity.ConvertSellenorDateTime (x.StartDate);
      }
      if (!LastSeenJournalId_Gemini2Poco_Ignore) {
        LastSeenJournalId = x.LastSeenJournalId;
      }
      if (!State_Gemini2Poco_Ignore) {
        State = x.State;
      }
      if (!LocationId_Gemini2Poco_Ignore) {
        LocationId = x.LocationId;
      }
      if (!AbsenceId_Gemini2Poco_Ignore) {
        AbsenceId = x.AbsenceId;
      }
    }
    protected override void ProtectAutomatically (IDataProtector dataProtector) {
    }
    protected override void UnprotectAutomatically (IDataProtector
       dataProtector) {
    }
    [JsonIgnore]
    protected bool StartDate_Gemini2Poco_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool LastSeenJournalId_Gemini2Poco_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool State_Gemini2Poco_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool LocationId_Gemini2Poco_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool AbsenceId_Gemini2Poco_Ignore {
      get;
      set;
    }
    /// <summary>
    /// Sets all five Gemini2Poco flags for this type.
    /// </summary>
    protected void DeactivateAllGemini2Poco () {
      StartDate_Gemini2Poco_Ignore = true;
      LastSeenJournalId_Gemini2Poco_Ignore = true;
      State_Gemini2Poco_Ignore = true;
      LocationId_Gemini2Poco_Ignore = true;
      AbsenceId_Gemini2Poco_Ignore = true;
    }
    [JsonIgnore]
    protected bool StartDate_Poco2Gemini_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool LastSeenJournalId_Poco2Gemini_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool State_Poco2Gemini_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool LocationId_Poco2Gemini_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool AbsenceId_Poco2Gemini_Ignore {
      get;
      set;
    }
    /// <summary>
    /// Sets all five Poco2Gemini flags for this type.
    /// </summary>
    protected void DeactivateAllPoco2Gemini () {
      StartDate_Poco2Gemini_Ignore = true;
      LastSeenJournalId_Poco2Gemini_Ignore = true;
      State_Poco2Gemini_Ignore = true;
      LocationId_Poco2Gemini_Ignore = true;
      AbsenceId_Poco2Gemini_Ignore = true;
    }
    /// <summary>
    /// Partial update of a Clerk.RetroactiveState, where null or flagged fields leave the target
    /// unchanged.
    /// </summary>
    public override void ExportToGeminiObject (SellenorDBEntity entity) {
      Clerk.RetroactiveState o = (Clerk.RetroactiveState)entity;
      base.ExportToGeminiObject (o);
      if ((!StartDate_Poco2Gemini_Ignore) && (StartDate != null)) {
        o.StartDate = PocoEntity.ConvertSellenorDateTime (StartDate.Value);
      }
      // Example: LastSeenJournalId of 42 is written as 42. If it is null, the target keeps its
      // previous journal id.
      if ((!LastSeenJournalId_Poco2Gemini_Ignore) && (LastSeenJournalId !=
          null)) {
        o.LastSeenJournalId = LastSeenJournalId.Value;
      }
      if ((!State_Poco2Gemini_Ignore) && (State != null)) {
        o.State = State.Value;
      }
      if ((!LocationId_Poco2Gemini_Ignore) && (LocationId != null)) {
        o.LocationId = LocationId;
      }
      if ((!AbsenceId_Poco2Gemini_Ignore) && (AbsenceId != null)) {
        o.AbsenceId = AbsenceId.Value;
      }
    }
    public override void ExportReferencedObjects (SellenorDBContext ctx,
                                                  SellenorDBEntity entity) {
      Clerk.RetroactiveState o = (Clerk.RetroactiveState)entity;
      base.ExportReferencedObjects (ctx,
                                    o);
    }
    public RetroactiveState () {
    }
    /// <summary>
    /// Reference form that only checks the entity type and defers to the base class.
    /// </summary>
    public class ReferenceObject : SellenorDBEntityClerk.ReferenceObject {
      protected override void FillAutomatically (SellenorDBEntity e) {
        Clerk.RetroactiveState x = (Clerk.RetroactiveState)e;
        base.FillAutomatically (x);
      }
      public ReferenceObject ()  {
      }  
    }
  }
}
namespace Clerk.Poco {
  /// <summary>
  /// Mirror of Clerk.TestTestTest. It covers string, integer, date, duration, boolean and double
  /// fields, and is the only type here with a duration.
  /// </summary>
  public class TestTestTest : SellenorDBEntityClerk {
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public string MyString;
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public Int64? MyLong;
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public DateTime? MyDate;
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public string MyDuration;
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public bool? MyBool;
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public double? MyDouble;
    protected override void FillAutomatically (SellenorDBEntity e,
                                               bool noid=false) {
      Clerk.TestTestTest x = (Clerk.TestTestTest)e;
      base.FillAutomatically (x,
                              noid);
      if (!MyString_Gemini2Poco_Ignore) {
        MyString = x.MyString;
      }
      if (!MyLong_Gemini2Poco_Ignore) {
        MyLong = x.MyLong;
      }
      if (!MyDate_Gemini2Poco_Ignore) {
        // Same date conversion as the other types, with a null-tolerant read in this direction.
        MyDate = PocoEntity.ConvertSellenorDateTime (x.MyDate);
      }
      if (!MyDuration_Gemini2Poco_Ignore) {
        // The duration is held as a string in this object, and ConvertSellenorDuration produces
        // that string from the stored value.
        MyDuration = PocoEntity.ConvertSellenorDuration (x.MyDuration);
      }
      if (!MyBool_Gemini2Poco_Ignore) {
        MyBool = x.MyBool;
      }
      if (!MyDouble_Gemini2Poco_Ignore) {
        MyDouble = x.MyDouble;
      }
    }
    protected override void ProtectAutomatically (IDataProtector dataProtector) {
    }
    protected override void UnprotectAutomatically (IDataProtector
       dataProtector) {
    }
    [JsonIgnore]
    protected bool MyString_Gemini2Poco_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool MyLong_Gemini2Poco_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool MyDate_Gemini2Poco_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool MyDuration_Gemini2Poco_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool MyBool_Gemini2Poco_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool MyDouble_Gemini2Poco_Ignore {
      get;
      set;
    }
    /// <summary>
    /// Sets all six Gemini2Poco flags for this type.
    /// </summary>
    protected void DeactivateAllGemini2Poco () {
      MyString_Gemini2Poco_Ignore = true;
      MyLong_Gemini2Poco_Ignore = true;
      MyDate_Gemini2Poco_Ignore = true;
      MyDuration_Gemini2Poco_Ignore = true;
      MyBool_Gemini2Poco_Ignore = true;
      MyDouble_Gemini2Poco_Ignore = true;
    }
    [JsonIgnore]
    protected bool MyString_Poco2Gemini_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool MyLong_Poco2Gemini_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool MyDate_Poco2Gemini_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool MyDuration_Poco2Gemini_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool MyBool_Poco2Gemini_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool MyDouble_Poco2Gemini_Ignore {
      get;
      set;
    }
    /// <summary>
    /// Sets all six Poco2Gemini flags for this type.
    /// </summary>
    protected void DeactivateAllPoco2Gemini () {
      MyString_Poco2Gemini_Ignore = true;
      MyLong_Poco2Gemini_Ignore = true;
      MyDate_Poco2Gemini_Ignore = true;
      MyDuration_Poco2Gemini_Ignore = true;
      MyBool_Poco2Gemini_Ignore = true;
      MyDouble_Poco2Gemini_Ignore = true;
    }
    /// <summary>
    /// Partial update of a Clerk.TestTestTest. Only flags that are clear and values that are not
    /// null reach the target.
    /// </summary>
    public override void ExportToGeminiObject (SellenorDBEntity entity) {
      Clerk.TestTestTest o = (Clerk.TestTestTest)entity;
      base.ExportToGeminiObject (o);
      if ((!MyString_Poco2Gemini_Ignore) && (MyString != null)) {
        o.MyString = MyString;
      }
      if ((!MyLong_Poco2Gemini_Ignore) && (MyLong != null)) {
        o.MyLong = MyLong.Value;
      }
      if ((!MyDate_Poco2Gemini_Ignore) && (MyDate != null)) {
        o.MyDate = PocoEntity.ConvertSellenorDateTime (MyDate.Value);
      }
      // The duration string is converted back to the stored form, and only when it is not null.
      if ((!MyDuration_Poco2Gemini_Ignore) && (MyDuration != null)) {
        o.MyDuration = ConvertSellenorDuration (MyDuration);
      }
      if ((!MyBool_Poco2Gemini_Ignore) && (MyBool != null)) {
        o.MyBool = MyBool.Value;
      }
      if ((!MyDouble_Poco2Gemini_Ignore) && (MyDouble != null)) {
        o.MyDouble = MyDouble.Value;
      }
    }
    public override void ExportReferencedObjects (SellenorDBContext ctx,
                                                  SellenorDBEntity entity) {
      Clerk.TestTestTest o = (Clerk.TestTestTest)entity;
      base.ExportReferencedObjects (ctx,
                                    o);
    }
    public TestTestTest () {
    }
    public class ReferenceObject : SellenorDBEntityClerk.ReferenceObject {
      protected override void FillAutomatically (SellenorDBEntity e) {
        Clerk.TestTestTest x = (Clerk.TestTestTest)e;
        base.FillAutomatically (x);
      }
      public ReferenceObject ()  {
      }  
    }
  }
}
namespace Clerk.Poco {
  /// <summary>
  /// Mirror of Clerk.XmlBlobs, holding an identifier string and a data string that are copied as
  /// plain strings in both directions.
  /// </summary>
  public class XmlBlobs : SellenorDBEntityClerk {
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public string UniqueId;
    [JsonProperty (NullValueHandling = NullValueHandling.Ignore)]
    public string Data;
    protected override void FillAutomatically (SellenorDBEntity e,
                                               bool noid=false) {
      Clerk.XmlBlobs x = (Clerk.XmlBlobs)e;
      base.FillAutomatically (x,
                              noid);
      // Both fields are plain strings, so they are assigned directly, and a null in the source
      // clears the value here.
      if (!UniqueId_Gemini2Poco_Ignore) {
        UniqueId = x.UniqueId;
      }
      if (!Data_Gemini2Poco_Ignore) {
        Data = x.Data;
      }
    }
    protected override void ProtectAutomatically (IDataProtector dataProtector) {
    }
    protected override void UnprotectAutomatically (IDataProtector
       dataProtector) {
    }
    [JsonIgnore]
    protected bool UniqueId_Gemini2Poco_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool Data_Gemini2Poco_Ignore {
      get;
      set;
    }
    /// <summary>
    /// Sets both Gemini2Poco flags for this type.
    /// </summary>
    protected void DeactivateAllGemini2Poco () {
      UniqueId_Gemini2Poco_Ignore = true;
      Data_Gemini2Poco_Ignore = true;
    }
    [JsonIgnore]
    protected bool UniqueId_Poco2Gemini_Ignore {
      get;
      set;
    }
    [JsonIgnore]
    protected bool Data_Poco2Gemini_Ignore {
      get;
      set;
    }
    /// <summary>
    /// Sets both Poco2Gemini flags for this type.
    /// </summary>
    protected void DeactivateAllPoco2Gemini () {
      UniqueId_Poco2Gemini_Ignore = true;
      Data_Poco2Gemini_Ignore = true;
    }
    /// <summary>
    /// Writes UniqueId and Data into the target only when each is not null and its flag is clear.
    /// </summary>
    public override void ExportToGeminiObject (SellenorDBEntity entity) {
      Clerk.XmlBlobs o = (Clerk.XmlBlobs)entity;
      base.ExportToGeminiObject (o);
      if ((!UniqueId_Poco2Gemini_Ignore) && (UniqueId != null)) {
        o.UniqueId = UniqueId;
      }
      // A null Data leaves the target's Data as it was. An empty string is not null, so it is
      // written.
      if ((!Data_Poco2Gemini_Ignore) && (Data != null)) {
        o.Data = Data;
      }
    }
    public override void ExportReferencedObjects (SellenorDBContext ctx,
                                                  SellenorDBEntity entity) {
      Clerk.XmlBlobs o = (Clerk.XmlBlobs)entity;
      base.ExportReferencedObjects (ctx,
                                    o);
    }
    public XmlBlobs () {
    }
    /// <summary>
    /// Reference form for XmlBlobs, which only checks the entity type and defers to the base class.
    /// </summary>
    public class ReferenceObject : SellenorDBEntityClerk.ReferenceObject {
      protected override void FillAutomatically (SellenorDBEntity e) {
        Clerk.XmlBlobs x = (Clerk.XmlBlobs)e;
        base.FillAutomatically (x);
      }
      public ReferenceObject ()  {
      }  
    }
  }
}
