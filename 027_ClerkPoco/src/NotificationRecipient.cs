/*
 * Holds a JSON-serializable copy of a Clerk.NotificationRecipient entity, with null members left
 * out of the JSON. FillAutomatically copies the entity into the object. Scalar members are gated
 * by the Gemini2Poco flags. The four collections exist only on NotificationRecipientUser, and
 * ImportReferenceHandling decides whether each one becomes full embedded objects or reference
 * objects. ExportToGeminiObject writes the non-null scalars back to an entity, gated by the
 * Poco2Gemini flags. ExportReferencedObjects then pushes the collections through Services, and
 * ExportReferenceHandling decides whether each goes out as embedded objects or as references.
 * ProtectAutomatically and UnprotectAutomatically run the data protector over the embedded lists
 * only.
 */
using System;
using Clerk.Poco;
using MelvoRa.Gemini;
using System.Collections.Generic;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace Clerk.Poco 
{
   public partial class NotificationRecipient : SellenorDBEntityClerk
   {
	  #region	AdditionalEmailAddresses
	  /// <summary>
	  /// Filled and exported only when the entity is a NotificationRecipientUser. The constructor
	  /// switches off its export direction by default.
	  /// </summary>
	  [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	  public List<string> AdditionalEmailAddresses;
	  #endregion
	  #region	AbsencesAbsentee
	  /// <summary>
	  /// Holds full embedded Absence copies. FillAutomatically sets this only when the member's
	  /// ImportInfo is non-null, and sets AbsencesAbsentee_Ref instead when that info is null, so
	  /// one fill sets at most one of the pair.
	  /// </summary>
	  [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	  public List<Absence> AbsencesAbsentee;
	  #endregion
	  #region	AbsencesAbsentee_Ref - Reference Type Definition
	  /// <summary>
	  /// Reference-only counterpart of AbsencesAbsentee. It is sent to Services.SetMultiReference
	  /// when the member's ExportInfo is null.
	  /// </summary>
	  [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	  public List<Absence.ReferenceObject> AbsencesAbsentee_Ref;
	  #endregion
	  #region	AbsencesDeputy
	  /// <summary>
	  /// Same embedded-or-reference pairing as AbsencesAbsentee, with AbsencesDeputy_Ref as the
	  /// reference-only counterpart.
	  /// </summary>
	  [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	  public List<Absence> AbsencesDeputy;
	  #endregion
	  #region	AbsencesDeputy_Ref - Reference Type Definition
	  [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	  public List<Absence.ReferenceObject> AbsencesDeputy_Ref;
	  #endregion
	  #region	AbsencesVIP
	  /// <summary>
	  /// Same embedded-or-reference pairing as AbsencesAbsentee, with AbsencesVIP_Ref as the
	  /// reference-only counterpart.
	  /// </summary>
	  [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	  public List<Absence> AbsencesVIP;
	  #endregion
	  #region	AbsencesVIP_Ref - Reference Type Definition
	  [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	  public List<Absence.ReferenceObject> AbsencesVIP_Ref;
	  #endregion
	  #region	Rules
	  /// <summary>
	  /// Embedded Rule copies, chosen by the same ImportInfo test as the absence lists. Rules_Ref
	  /// holds the reference form.
	  /// </summary>
	  [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	  public List<Rule> Rules;
	  #endregion
	  #region	Rules_Ref - Reference Type Definition
	  [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	  public List<Rule.ReferenceObject> Rules_Ref;
	  #endregion
	  #region	DirectoryIdentifier
	  [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	  public string DirectoryIdentifier;
	  #endregion
	  #region	DisplayName
	  /// <summary>
	  /// Listed in MandatoryMembers, so CanCreate checks it. The nested ReferenceObject also copies
	  /// it.
	  /// </summary>
	  [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	  public string DisplayName;
	  #endregion
	  #region	EmailAddress
	  [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	  public string EmailAddress;
	  #endregion
	  #region	Telephone
	  [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
	  public string Telephone;
	  #endregion

	  /// <summary>
	  /// Email export is off from the start: ExportToGeminiObject skips EmailAddress and
	  /// AdditionalEmailAddresses until these protected flags are reset to false. Filling from an
	  /// entity still copies both.
	  /// </summary>
	  public NotificationRecipient()
	  {
		 EmailAddress_Poco2Gemini_Ignore = true;
		 AdditionalEmailAddresses_Poco2Gemini_Ignore = true;
	  }


	  /// <summary>
	  /// The result and msg come entirely from CheckMandatoryMembers applied to the name list
	  /// below.
	  /// </summary>
	  public override bool CanCreate(out string msg)
	  {
		 return CheckMandatoryMembers(MandatoryMembers, out msg);
	  }
	  /// <summary>
	  /// These are member names held as strings, so renaming DisplayName means updating this entry
	  /// by hand.
	  /// </summary>
	  static readonly string[] MandatoryMembers = new string[] { "DisplayName", "Identifier" };

	  /// <summary>
	  /// The cast throws InvalidCastException for any entity that is not a
	  /// Clerk.NotificationRecipient. The base fill runs first, and noid is passed on to every
	  /// embedded fill.
	  /// </summary>
	  protected override void FillAutomatically(SellenorDBEntity e, bool noid)
	  {
		 Clerk.NotificationRecipient entity = (Clerk.NotificationRecipient)e;
		 base.FillAutomatically(entity, noid);
		 // Other recipient types carry none of these collections, so for them only the scalar
		 // members further down get filled.
		 if (entity is NotificationRecipientUser user)
		 {
            #region	AdditionalEmailAddresses
            if (!AdditionalEmailAddresses_Gemini2Poco_Ignore)
            {
               // Done only when the Gemini2Poco flag for this member is false, which is its
               // default.
               AdditionalEmailAddresses = PocoEntity.ConvertSellenorWStringArray(user.AdditionalEmailAddresses);
            }
			#endregion
			#region	AbsencesAbsentee
			// A collection missing from ImportReferenceHandling is not touched, so both lists keep
			// their current values, which is null for a new object.
			if (ImportReferenceHandling.ContainsKey(NotificationRecipientUser.MemberSchema.AbsencesAbsentee))
			{
				SellenorDBCollection<Clerk.Absence> entities = user.AbsencesAbsentee;
				// An empty collection creates neither list, so the member is left out of the JSON
				// rather than written as an empty array.
				if (entities.Count != 0)
				{
					ImportInfo import = ImportReferenceHandling[NotificationRecipientUser.MemberSchema.AbsencesAbsentee];
					// A key mapped to null means references only. For example, {AbsencesAbsentee:
					// null} with three absences gives three entries in AbsencesAbsentee_Ref, and
					// AbsencesAbsentee stays null.
					if (import == null)
					{
						AbsencesAbsentee_Ref = new List<Absence.ReferenceObject>();
						foreach (Clerk.Absence item in entities)
						{
							Absence.ReferenceObject res = new Absence.ReferenceObject();
							res.Fill(item);
							AbsencesAbsentee_Ref.Add(res);
						}
					}
					else
					{
						AbsencesAbsentee = new List<Absence>();
						foreach (Clerk.Absence item in entities)
						{
							Absence res = new Absence();
							// The same ImportInfo and noid go down to each embedded absence, so
							// nested import settings carry on into the child objects.
							res.FillEmbedded(item, noid, import);
							AbsencesAbsentee.Add(res);
						}
					}
				}
			}
			#endregion
			#region	AbsencesDeputy
			// Same three-way choice as AbsencesAbsentee: member absent, member mapped to null for
			// references, or member mapped to ImportInfo for embedded copies.
			if (ImportReferenceHandling.ContainsKey(NotificationRecipientUser.MemberSchema.AbsencesDeputy))
			{
				SellenorDBCollection<Clerk.Absence> entities = user.AbsencesDeputy;
				if (entities.Count != 0)
				{
					ImportInfo import = ImportReferenceHandling[NotificationRecipientUser.MemberSchema.AbsencesDeputy];
					if (import == null)
					{
						AbsencesDeputy_Ref = new List<Absence.ReferenceObject>();
						foreach (Clerk.Absence item in entities)
						{
							Absence.ReferenceObject res = new Absence.ReferenceObject();
							res.Fill(item);
							AbsencesDeputy_Ref.Add(res);
						}
					}
					else
					{
						AbsencesDeputy = new List<Absence>();
						foreach (Clerk.Absence item in entities)
						{
							Absence res = new Absence();
							res.FillEmbedded(item, noid, import);
							AbsencesDeputy.Add(res);
						}
					}
				}
			}
			#endregion
			#region	AbsencesVIP
			// Same three-way choice as AbsencesAbsentee, applied to the VIP absences.
			if (ImportReferenceHandling.ContainsKey(NotificationRecipientUser.MemberSchema.AbsencesVIP))
			{
				SellenorDBCollection<Clerk.Absence> entities = user.AbsencesVIP;
				if (entities.Count != 0)
				{
					ImportInfo import = ImportReferenceHandling[NotificationRecipientUser.MemberSchema.AbsencesVIP];
					if (import == null)
					{
						AbsencesVIP_Ref = new List<Absence.ReferenceObject>();
						foreach (Clerk.Absence item in entities)
						{
							Absence.ReferenceObject res = new Absence.ReferenceObject();
							res.Fill(item);
							AbsencesVIP_Ref.Add(res);
						}
					}
					else
					{
						AbsencesVIP = new List<Absence>();
						foreach (Clerk.Absence item in entities)
						{
							Absence res = new Absence();
							res.FillEmbedded(item, noid, import);
							AbsencesVIP.Add(res);
						}
					}
				}
			}
			#endregion
			#region	Rules
			// Same three-way choice, for Rule entities and Rule.ReferenceObject.
			if (ImportReferenceHandling.ContainsKey(NotificationRecipientUser.MemberSchema.Rules))
			{
				SellenorDBCollection<Clerk.Rule> entities = user.Rules;
				if (entities.Count != 0)
				{
					ImportInfo import = ImportReferenceHandling[NotificationRecipientUser.MemberSchema.Rules];
					if (import == null)
					{
						Rules_Ref = new List<Rule.ReferenceObject>();
						foreach (Clerk.Rule item in entities)
						{
							Rule.ReferenceObject res = new Rule.ReferenceObject();
							res.Fill(item);
							Rules_Ref.Add(res);
						}
					}
					else
					{
						Rules = new List<Rule>();
						foreach (Clerk.Rule item in entities)
						{
							Rule res = new Rule();
							res.FillEmbedded(item, noid, import);
							Rules.Add(res);
						}
					}
				}
			}
			#endregion
		 }
		 #region	DirectoryIdentifier
		 // The scalar members are copied for every recipient type, after any collections. Each
		 // copy is skipped only when its Gemini2Poco flag has been set.
		 if (!DirectoryIdentifier_Gemini2Poco_Ignore)
		 {
			DirectoryIdentifier = entity.DirectoryIdentifier;
		 }
		 #endregion
		 #region	DisplayName
		 if (!DisplayName_Gemini2Poco_Ignore)
		 {
			DisplayName = entity.DisplayName;
		 }
		 #endregion
		 #region	EmailAddress
		 if (!EmailAddress_Gemini2Poco_Ignore)
		 {
			EmailAddress = entity.EmailAddress;
		 }
		 #endregion
		 #region	Telephone
		 if (!Telephone_Gemini2Poco_Ignore)
		 {
			Telephone = entity.Telephone;
		 }
		 #endregion
	  }

	  /// <summary>
	  /// Only the embedded lists are protected; the _Ref lists are left alone. The import map is
	  /// checked first, and the export map only when the member is absent from the import map. So a
	  /// member mapped to null for import is skipped even if the export map holds info for it. Null
	  /// list items are skipped.
	  /// </summary>
	  protected override void ProtectAutomatically(IDataProtector dataProtector)
	  {
		 if (AbsencesAbsentee != null)
		 {
			if (ImportReferenceHandling.ContainsKey(NotificationRecipientUser.MemberSchema.AbsencesAbsentee))
			{
			   var import = ImportReferenceHandling[NotificationRecipientUser.MemberSchema.AbsencesAbsentee];
			   if (import != null)
			   {
				  foreach (var item in AbsencesAbsentee)
				  {
					 if (item == null) continue;
					 item.Protect(dataProtector);
				  }
			   }
			}
			else if (ExportReferenceHandling.ContainsKey(NotificationRecipientUser.MemberSchema.AbsencesAbsentee))
			{
			   var export = ExportReferenceHandling[NotificationRecipientUser.MemberSchema.AbsencesAbsentee];
			   if (export != null)
			   {
				  foreach (var item in AbsencesAbsentee)
				  {
					 if (item == null) continue;
					 item.Protect(dataProtector);
				  }
			   }
			}
		 }
		 if (AbsencesDeputy != null)
		 {
			if (ImportReferenceHandling.ContainsKey(NotificationRecipientUser.MemberSchema.AbsencesDeputy))
			{
			   var import = ImportReferenceHandling[NotificationRecipientUser.MemberSchema.AbsencesDeputy];
			   if (import != null)
			   {
				  foreach (var item in AbsencesDeputy)
				  {
					 if (item == null) continue;
					 item.Protect(dataProtector);
				  }
			   }
			}
			else if (ExportReferenceHandling.ContainsKey(NotificationRecipientUser.MemberSchema.AbsencesDeputy))
			{
			   var export = ExportReferenceHandling[NotificationRecipientUser.MemberSchema.AbsencesDeputy];
			   if (export != null)
			   {
				  foreach (var item in AbsencesDeputy)
				  {
					 if (item == null) continue;
					 item.Protect(dataProtector);
				  }
			   }
			}
		 }
		 if (AbsencesVIP != null)
		 {
			if (ImportReferenceHandling.ContainsKey(NotificationRecipientUser.MemberSchema.AbsencesVIP))
			{
			   var import = ImportReferenceHandling[NotificationRecipientUser.MemberSchema.AbsencesVIP];
			   if (import != null)
			   {
				  foreach (var item in AbsencesVIP)
				  {
					 if (item == null) continue;
					 item.Protect(dataProtector);
				  }
			   }
			}
			else if (ExportReferenceHandling.ContainsKey(NotificationRecipientUser.MemberSchema.AbsencesVIP))
			{
			   var export = ExportReferenceHandling[NotificationRecipientUser.MemberSchema.AbsencesVIP];
			   if (export != null)
			   {
				  foreach (var item in AbsencesVIP)
				  {
					 if (item == null) continue;
					 item.Protect(dataProtector);
				  }
			   }
			}
		 }
		 if (Rules != null)
		 {
			if (ImportReferenceHandling.ContainsKey(NotificationRecipientUser.MemberSchema.Rules))
			{
			   var import = ImportReferenceHandling[NotificationRecipientUser.MemberSchema.Rules];
			   if (import != null)
			   {
				  foreach (var item in Rules)
				  {
					 if (item == null) continue;
					 item.Protect(dataProtector);
				  }
			   }
			}
			else if (ExportReferenceHandling.ContainsKey(NotificationRecipientUser.MemberSchema.Rules))
			{
			   var export = ExportReferenceHandling[NotificationRecipientUser.MemberSchema.Rules];
			   if (export != null)
			   {
				  foreach (var item in Rules)
				  {
					 if (item == null) continue;
					 item.Protect(dataProtector);
				  }
			   }
			}
		 }
	  }
	  /// <summary>
	  /// Repeats exactly the checks in ProtectAutomatically, so the same items are unprotected as
	  /// long as both maps are unchanged between the two calls.
	  /// </summary>
	  protected override void UnprotectAutomatically(IDataProtector dataProtector)
	  {
		 if (AbsencesAbsentee != null)
		 {
			if (ImportReferenceHandling.ContainsKey(NotificationRecipientUser.MemberSchema.AbsencesAbsentee))
			{
			   var import = ImportReferenceHandling[NotificationRecipientUser.MemberSchema.AbsencesAbsentee];
			   if (import != null)
			   {
				  foreach (var item in AbsencesAbsentee)
				  {
					 if (item == null) continue;
					 item.Unprotect(dataProtector);
				  }
			   }
			}
			else if (ExportReferenceHandling.ContainsKey(NotificationRecipientUser.MemberSchema.AbsencesAbsentee))
			{
			   var export = ExportReferenceHandling[NotificationRecipientUser.MemberSchema.AbsencesAbsentee];
			   if (export != null)
			   {
				  foreach (var item in AbsencesAbsentee)
				  {
					 if (item == null) continue;
					 item.Unprotect(dataProtector);
				  }
			   }
			}
		 }
		 if (AbsencesDeputy != null)
		 {
			if (ImportReferenceHandling.ContainsKey(NotificationRecipientUser.MemberSchema.AbsencesDeputy))
			{
			   var import = ImportReferenceHandling[NotificationRecipientUser.MemberSchema.AbsencesDeputy];
			   if (import != null)
			   {
				  foreach (var item in AbsencesDeputy)
				  {
					 if (item == null) continue;
					 item.Unprotect(dataProtector);
				  }
			   }
			}
			else if (ExportReferenceHandling.ContainsKey(NotificationRecipientUser.MemberSchema.AbsencesDeputy))
			{
			   var export = ExportReferenceHandling[NotificationRecipientUser.MemberSchema.AbsencesDeputy];
			   if (export != null)
			   {
				  foreach (var item in AbsencesDeputy)
				  {
					 if (item == null) continue;
					 item.Unprotect(dataProtector);
				  }
			   }
			}
		 }
		 if (AbsencesVIP != null)
		 {
			if (ImportReferenceHandling.ContainsKey(NotificationRecipientUser.MemberSchema.AbsencesVIP))
			{
			   var import = ImportReferenceHandling[NotificationRecipientUser.MemberSchema.AbsencesVIP];
			   if (import != null)
			   {
				  foreach (var item in AbsencesVIP)
				  {
					 if (item == null) continue;
					 item.Unprotect(dataProtector);
				  }
			   }
			}
			else if (ExportReferenceHandling.ContainsKey(NotificationRecipientUser.MemberSchema.AbsencesVIP))
			{
			   var export = ExportReferenceHandling[NotificationRecipientUser.MemberSchema.AbsencesVIP];
			   if (export != null)
			   {
				  foreach (var item in AbsencesVIP)
				  {
					 if (item == null) continue;
					 item.Unprotect(dataProtector);
				  }
			   }
			}
		 }
		 if (Rules != null)
		 {
			if (ImportReferenceHandling.ContainsKey(NotificationRecipientUser.MemberSchema.Rules))
			{
			   var import = ImportReferenceHandling[NotificationRecipientUser.MemberSchema.Rules];
			   if (import != null)
			   {
				  foreach (var item in Rules)
				  {
					 if (item == null) continue;
					 item.Unprotect(dataProtector);
				  }
			   }
			}
			else if (ExportReferenceHandling.ContainsKey(NotificationRecipientUser.MemberSchema.Rules))
			{
			   var export = ExportReferenceHandling[NotificationRecipientUser.MemberSchema.Rules];
			   if (export != null)
			   {
				  foreach (var item in Rules)
				  {
					 if (item == null) continue;
					 item.Unprotect(dataProtector);
				  }
			   }
			}
		 }
	  }

	  #region		Gemini => Poco Activation

	  /// <summary>
	  /// The Gemini2Poco flags default to false, so every member is copied in. JsonIgnore keeps
	  /// these flags out of the serialized object.
	  /// </summary>
	  [JsonIgnore]
	  protected bool AdditionalEmailAddresses_Gemini2Poco_Ignore { get; set; }
	  [JsonIgnore]
	  protected bool DirectoryIdentifier_Gemini2Poco_Ignore { get; set; }
	  [JsonIgnore]
	  protected bool DisplayName_Gemini2Poco_Ignore { get; set; }
	  [JsonIgnore]
	  protected bool EmailAddress_Gemini2Poco_Ignore { get; set; }
	  [JsonIgnore]
	  protected bool Telephone_Gemini2Poco_Ignore { get; set; }

	  /// <summary>
	  /// After this call FillAutomatically copies none of the five scalar or email members. The
	  /// collections are not governed by these flags and are still filled.
	  /// </summary>
	  protected void DeactivateAllGemini2Poco()
	  {
		 AdditionalEmailAddresses_Gemini2Poco_Ignore = true;
		 DirectoryIdentifier_Gemini2Poco_Ignore = true;
		 DisplayName_Gemini2Poco_Ignore = true;
		 EmailAddress_Gemini2Poco_Ignore = true;
		 Telephone_Gemini2Poco_Ignore = true;
	  }
	  #endregion

	  #region		Poco => Gemini Activation

	  /// <summary>
	  /// The Poco2Gemini flags control ExportToGeminiObject. The constructor has already set the
	  /// two email flags to true.
	  /// </summary>
	  [JsonIgnore]
	  protected bool AdditionalEmailAddresses_Poco2Gemini_Ignore { get; set; }
	  [JsonIgnore]
	  protected bool DirectoryIdentifier_Poco2Gemini_Ignore { get; set; }
	  [JsonIgnore]
	  protected bool DisplayName_Poco2Gemini_Ignore { get; set; }
	  [JsonIgnore]
	  protected bool EmailAddress_Poco2Gemini_Ignore { get; set; }
	  [JsonIgnore]
	  protected bool Telephone_Poco2Gemini_Ignore { get; set; }

	  /// <summary>
	  /// After this call ExportToGeminiObject writes no members of its own; only the base export
	  /// runs.
	  /// </summary>
	  protected void DeactivateAllPoco2Gemini()
	  {
		 AdditionalEmailAddresses_Poco2Gemini_Ignore = true;
		 DirectoryIdentifier_Poco2Gemini_Ignore = true;
		 DisplayName_Poco2Gemini_Ignore = true;
		 EmailAddress_Poco2Gemini_Ignore = true;
		 Telephone_Poco2Gemini_Ignore = true;
	  }
	  #endregion

	  /// <summary>
	  /// Each member is written only when its flag is false and its value is non-null. A null field
	  /// therefore leaves the entity's existing value in place and cannot clear it.
	  /// </summary>
	  public override void ExportToGeminiObject(SellenorDBEntity entity)
	  {
		 Clerk.NotificationRecipient recipient = (Clerk.NotificationRecipient)entity;
		 base.ExportToGeminiObject(recipient);
		 // Extra email addresses exist only on NotificationRecipientUser, so for other types this
		 // step is skipped.
		 if (recipient is NotificationRecipientUser user)
		 {
			#region	AdditionalEmailAddresses
			if (!AdditionalEmailAddresses_Poco2Gemini_Ignore && AdditionalEmailAddresses != null)
			{
			   user.AdditionalEmailAddresses = PocoEntity.ConvertSellenorWStringArray(AdditionalEmailAddresses);
			}
			#endregion
		 }
		 #region	DirectoryIdentifier
		 if (!DirectoryIdentifier_Poco2Gemini_Ignore && DirectoryIdentifier != null)
		 {
			recipient.DirectoryIdentifier = DirectoryIdentifier;
		 }
		 #endregion
		 #region	DisplayName
		 if (!DisplayName_Poco2Gemini_Ignore && DisplayName != null)
		 {
			recipient.DisplayName = DisplayName;
		 }
		 #endregion
		 #region	EmailAddress
		 if (!EmailAddress_Poco2Gemini_Ignore && EmailAddress != null)
		 {
			recipient.EmailAddress = EmailAddress;
		 }
		 #endregion
		 #region	Telephone
		 if (!Telephone_Poco2Gemini_Ignore && Telephone != null)
		 {
			recipient.Telephone = Telephone;
		 }
		 #endregion
	  }

	  /// <summary>
	  /// Runs the base export first, then handles the four collections only for a
	  /// NotificationRecipientUser. A member missing from ExportReferenceHandling is skipped.
	  /// Non-null ExportInfo sends the embedded list with export settings; null ExportInfo sends
	  /// the _Ref list.
	  /// </summary>
	  public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
	  {
		 Clerk.NotificationRecipient recipient = (Clerk.NotificationRecipient)entity;
		 base.ExportReferencedObjects(ctx, recipient);
		 if (recipient is NotificationRecipientUser user2)
		 {
			#region	AbsencesAbsentee
			if (ExportReferenceHandling.ContainsKey(NotificationRecipientUser.MemberSchema.AbsencesAbsentee))
			{
			   ExportInfo export = ExportReferenceHandling[NotificationRecipientUser.MemberSchema.AbsencesAbsentee];
			   if (export != null)
			   {
				  // A null list skips both the change log and the set call. An empty list still
				  // goes through both.
				  if (AbsencesAbsentee != null)
				  {
					 // The change-log entry is recorded before SetMultiObject runs.
					 // export.LogAsReference is passed along to the logging call.
					 Services.SetChangeLogObject<Clerk.Poco.NotificationRecipient, Clerk.Poco.Absence>(this, NotificationRecipientUser.MemberSchema.AbsencesAbsentee, AbsencesAbsentee, export.LogAsReference);
					 // IsCreating(user2) and the ExportInfo are passed along, so SetMultiObject
					 // receives whether the target entity is new.
					 Services.SetMultiObject<Clerk.Poco.Absence, Clerk.Absence>(ctx, AbsencesAbsentee, user2, NotificationRecipientUser.MemberSchema.AbsencesAbsentee, IsCreating(user2), export);
				  }
			   }
			   else
			   {
				  // The reference path uses the _Ref list; it is logged by SetChangeLogReference
				  // before SetMultiReference is called.
				  if (AbsencesAbsentee_Ref != null)
				  {
					 Services.SetChangeLogReference<Clerk.Poco.NotificationRecipient, Clerk.Poco.Absence.ReferenceObject>(this, NotificationRecipientUser.MemberSchema.AbsencesAbsentee, AbsencesAbsentee_Ref);
					 Services.SetMultiReference<Clerk.Poco.Absence.ReferenceObject, Clerk.Absence>(ctx, AbsencesAbsentee_Ref, user2, NotificationRecipientUser.MemberSchema.AbsencesAbsentee);
				  }
			   }
			}
			#endregion
			#region	AbsencesDeputy
			// Same export branching as AbsencesAbsentee, applied to AbsencesDeputy and
			// AbsencesDeputy_Ref.
			if (ExportReferenceHandling.ContainsKey(NotificationRecipientUser.MemberSchema.AbsencesDeputy))
			{
			   ExportInfo export = ExportReferenceHandling[NotificationRecipientUser.MemberSchema.AbsencesDeputy];
			   if (export != null)
			   {
				  if (AbsencesDeputy != null)
				  {
					 Services.SetChangeLogObject<Clerk.Poco.NotificationRecipient, Clerk.Poco.Absence>(this, NotificationRecipientUser.MemberSchema.AbsencesDeputy, AbsencesDeputy, export.LogAsReference);
					 Services.SetMultiObject<Clerk.Poco.Absence, Clerk.Absence>(ctx, AbsencesDeputy, user2, NotificationRecipientUser.MemberSchema.AbsencesDeputy, IsCreating(user2), export);
				  }
			   }
			   else
			   {
				  if (AbsencesDeputy_Ref != null)
				  {
					 Services.SetChangeLogReference<Clerk.Poco.NotificationRecipient, Clerk.Poco.Absence.ReferenceObject>(this, NotificationRecipientUser.MemberSchema.AbsencesDeputy, AbsencesDeputy_Ref);
					 Services.SetMultiReference<Clerk.Poco.Absence.ReferenceObject, Clerk.Absence>(ctx, AbsencesDeputy_Ref, user2, NotificationRecipientUser.MemberSchema.AbsencesDeputy);
				  }
			   }
			}
			#endregion
			#region	AbsencesVIP
			// Same export branching as AbsencesAbsentee, applied to AbsencesVIP and
			// AbsencesVIP_Ref.
			if (ExportReferenceHandling.ContainsKey(NotificationRecipientUser.MemberSchema.AbsencesVIP))
			{
			   ExportInfo export = ExportReferenceHandling[NotificationRecipientUser.MemberSchema.AbsencesVIP];
			   if (export != null)
			   {
				  if (AbsencesVIP != null)
				  {
					 Services.SetChangeLogObject<Clerk.Poco.NotificationRecipient, Clerk.Poco.Absence>(this, NotificationRecipientUser.MemberSchema.AbsencesVIP, AbsencesVIP, export.LogAsReference);
					 Services.SetMultiObject<Clerk.Poco.Absence, Clerk.Absence>(ctx, AbsencesVIP, user2, NotificationRecipientUser.MemberSchema.AbsencesVIP, IsCreating(user2), export);
				  }
			   }
			   else
			   {
				  if (AbsencesVIP_Ref != null)
				  {
					 Services.SetChangeLogReference<Clerk.Poco.NotificationRecipient, Clerk.Poco.Absence.ReferenceObject>(this, NotificationRecipientUser.MemberSchema.AbsencesVIP, AbsencesVIP_Ref);
					 Services.SetMultiReference<Clerk.Poco.Absence.ReferenceObject, Clerk.Absence>(ctx, AbsencesVIP_Ref, user2, NotificationRecipientUser.MemberSchema.AbsencesVIP);
				  }
			   }
			}
			#endregion
			#region	Rules
			// Same export branching, for Rules and Rules_Ref against Clerk.Rule.
			if (ExportReferenceHandling.ContainsKey(NotificationRecipientUser.MemberSchema.Rules))
			{
			   ExportInfo export = ExportReferenceHandling[NotificationRecipientUser.MemberSchema.Rules];
			   if (export != null)
			   {
				  if (Rules != null)
				  {
					 Services.SetChangeLogObject<Clerk.Poco.NotificationRecipient, Clerk.Poco.Rule>(this, NotificationRecipientUser.MemberSchema.Rules, Rules, export.LogAsReference);
					 Services.SetMultiObject<Clerk.Poco.Rule, Clerk.Rule>(ctx, Rules, user2, NotificationRecipientUser.MemberSchema.Rules, IsCreating(user2), export);
				  }
			   }
			   else
			   {
				  if (Rules_Ref != null)
				  {
					 Services.SetChangeLogReference<Clerk.Poco.NotificationRecipient, Clerk.Poco.Rule.ReferenceObject>(this, NotificationRecipientUser.MemberSchema.Rules, Rules_Ref);
					 Services.SetMultiReference<Clerk.Poco.Rule.ReferenceObject, Clerk.Rule>(ctx, Rules_Ref, user2, NotificationRecipientUser.MemberSchema.Rules);
				  }
			   }
			}
			#endregion
		 }
	  }
   }
}
