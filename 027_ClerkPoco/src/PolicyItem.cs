/*
 * Converts policy records between the server entity Clerk.PolicyItem, with its subtypes
 * PolicyAbsence, PolicyAbsencePeriodic and PolicyAbsenceOneTime, and a flat object that
 * Newtonsoft.Json serializes. FillAutomatically reads a server record into the fields,
 * ExportToGeminiObject writes the plain values back, and ExportReferencedObjects writes the linked
 * absences and directory entries through Services. Two sets of per-member flags decide which plain
 * values each direction copies. The inherited ImportReferenceHandling and ExportReferenceHandling
 * maps decide, for each linked member, whether it is skipped, carried as a reference object or
 * carried as a full embedded object. ProtectAutomatically and UnprotectAutomatically run the data
 * protector over the embedded objects those maps select.
 */
using System.Collections;
using System.Collections.Generic;
using Clerk;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Poco.Framework;
using Newtonsoft.Json;

namespace Clerk.Poco
{
    /// <summary>
    /// One class serves every policy subtype. FillAutomatically sets a subtype-only field only when
    /// the record passed in has that subtype, and every field ignores nulls when serialized, so
    /// unset subtype fields are left out of the JSON.
    /// </summary>
    public class PolicyItem : SellenorDBEntityClerk
    {
        #region Specific members

        #region Properties

        /// <summary>
        /// Full embedded copy of the periodic subtype's Template. FillAutomatically sets it only
        /// when the record is a PolicyAbsencePeriodic and ImportReferenceHandling holds a non-null
        /// entry for that member. One fill call sets at most one of this field and
        /// Template_AbsencePeriodic_Ref.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Absence Template_AbsencePeriodic;

        /// <summary>
        /// Reference form of the same Template. It is filled when the import entry for the member
        /// exists but is null, and ExportReferencedObjects reads it only when the export entry is
        /// null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Absence.ReferenceObject Template_AbsencePeriodic_Ref;

        /// <summary>
        /// This value and the next three exist only on PolicyAbsenceOneTime records. For any other
        /// record FillAutomatically leaves them untouched and ExportToGeminiObject does not write
        /// them.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? NotifyRetroactiveSender;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? ForwardRetroactiveDeputy;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? SenderNotificationRetro;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? SenderNotificationRetroExternal;

        /// <summary>
        /// Embedded Template for the one-time subtype. It is chosen by the same import rule as
        /// Template_AbsencePeriodic, but keyed by PolicyAbsenceOneTime's Template member.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Absence Template_AbsenceOneTime;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Absence.ReferenceObject Template_AbsenceOneTime_Ref;

        /// <summary>
        /// This value and the plain values down to TimeFormat are copied only when the record is a
        /// PolicyAbsence. The long values are nullable so that null can mean nothing was read, and
        /// on export that nothing is written.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? NotifySender;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? SenderNotification;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? ForwardToDeputy;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? DeputyNotification;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? Deputy;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? Rules;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? SenderNotificationExternal;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? NotificationFrequency;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? Timezone;

        /// <summary>
        /// Held as a string in JSON. ConvertSellenorDuration converts it to and from the server's
        /// duration type in both directions.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string TimeframeLimit;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DateFormat;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DateTimeFormat;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string TimeFormat;

        /// <summary>
        /// Absence currently in effect for the policy, read from PolicyAbsence.AbsenceEffective
        /// under the same rule where a null import entry means a reference; AbsenceEffective_Ref
        /// holds the reference form.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Absence AbsenceEffective;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Absence.ReferenceObject AbsenceEffective_Ref;

        /// <summary>
        /// DisplayName and the three values after it are copied for every PolicyItem, whatever its
        /// subtype. DisplayName is also the one extra value that the nested ReferenceObject
        /// carries.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayName;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Description;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? Order;

        /// <summary>
        /// Nullable so that ExportToGeminiObject can tell a missing value from false. Null leaves
        /// the server flag as it is.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsEffective;

        /// <summary>
        /// Groups the policy applies to, held as embedded directory entries and written back as
        /// DirectoryGroup links. It stays null when the source list is empty; see
        /// FillAutomatically.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<DirectoryItem> AffectedGroups;

        /// <summary>
        /// Reference form of the affected groups, with one ReferenceObject per source entry, kept
        /// in source order.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<DirectoryItem.ReferenceObject> AffectedGroups_Ref;

        /// <summary>
        /// Users the policy applies to. They are handled exactly like AffectedGroups but written
        /// back as DirectoryUser links.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<DirectoryItem> AffectedUsers;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<DirectoryItem.ReferenceObject> AffectedUsers_Ref;

        #endregion Properties

        #region Methods for Poco <-> Json

        /// <summary>
        /// Reads the server record e into this object. The base fields come first, then the
        /// subtype-specific values, then the values common to all policies, then the two directory
        /// lists. A plain value is copied unless its Gemini2Poco ignore flag is set. A linked
        /// member is handled only if ImportReferenceHandling has a key for it: a null entry yields
        /// a reference object, and a non-null entry is passed on to FillEmbedded together with
        /// noid.
        /// </summary>
        protected override void FillAutomatically(
            SellenorDBEntity e,
            bool noid)
        {
            // A record that is not a Clerk.PolicyItem fails here with an InvalidCastException
            // before anything is copied.
            var rec = (Clerk.PolicyItem)e;
            // The base class fills its own members first, so everything it sets is already in
            // place before the policy values below.
            base.FillAutomatically(rec, noid);
            if (rec is Clerk.PolicyAbsence)
            {
                var relatedRec = (Clerk.PolicyAbsence)rec;
                // The type test comes before the dictionary lookup, so a non-periodic record never
                // reaches the lookup. A null Template leaves both template fields untouched.
                if ((rec as PolicyAbsencePeriodic) != null
                    && ImportReferenceHandling.ContainsKey(PolicyAbsencePeriodic.MemberSchema.Template))
                {
                    var relatedItem = ((PolicyAbsencePeriodic)rec).Template;
                    if (relatedItem != null) {
                        // A key present with a null value selects the reference form, which keeps
                        // only what Fill copies from the absence rather than embedding the whole
                        // absence.
                        if (ImportReferenceHandling[PolicyAbsencePeriodic.MemberSchema.Template] == null) {
                            Template_AbsencePeriodic_Ref = new Absence.ReferenceObject();
                            Template_AbsencePeriodic_Ref.Fill(relatedItem);
                        } else {
                            // A non-null entry is a handling description that FillEmbedded
                            // receives for the nested absence. noid is passed through unchanged.
                            Template_AbsencePeriodic = new Absence();
                            Template_AbsencePeriodic.FillEmbedded(relatedItem, noid, ImportReferenceHandling[PolicyAbsencePeriodic.MemberSchema.Template]);
                        }
                    }
                }
                // This test is independent of the periodic test above. A record of neither subtype
                // skips both blocks and only the PolicyAbsence values below are read.
                if ((rec as PolicyAbsenceOneTime) != null)
                {
                    var relatedRecSub = (PolicyAbsenceOneTime)rec;
                    // An ignore flag, set by a subclass or by DeactivateAllGemini2Poco, keeps the
                    // field's current value instead of overwriting it with the server's.
                    if (!NotifyRetroactiveSender_Gemini2Poco_Ignore) {
                        NotifyRetroactiveSender = relatedRecSub.NotifyRetroactiveSender;
                    }
                    if (!ForwardRetroactiveDeputy_Gemini2Poco_Ignore) {
                        ForwardRetroactiveDeputy = relatedRecSub.ForwardRetroactiveDeputy;
                    }
                    if (!SenderNotificationRetro_Gemini2Poco_Ignore) {
                        SenderNotificationRetro = relatedRecSub.SenderNotificationRetro;
                    }
                    if (!SenderNotificationRetroExternal_Gemini2Poco_Ignore) {
                        SenderNotificationRetroExternal = relatedRecSub.SenderNotificationRetroExternal;
                    }
                    // Same three-way rule as the periodic template: no key skips the member, a
                    // null entry stores a reference, and a non-null entry stores an embedded copy.
                    if (ImportReferenceHandling.ContainsKey(PolicyAbsenceOneTime.MemberSchema.Template))
                    {
                        var relatedItem = ((PolicyAbsenceOneTime)rec).Template;
                        if (relatedItem != null) {
                            if (ImportReferenceHandling[PolicyAbsenceOneTime.MemberSchema.Template] == null) {
                                Template_AbsenceOneTime_Ref = new Absence.ReferenceObject();
                                Template_AbsenceOneTime_Ref.Fill(relatedItem);
                            } else {
                                Template_AbsenceOneTime = new Absence();
                                Template_AbsenceOneTime.FillEmbedded(relatedItem, noid, ImportReferenceHandling[PolicyAbsenceOneTime.MemberSchema.Template]);
                            }
                        }
                    }
                }
                // Values shared by every PolicyAbsence, copied after the subtype-specific ones.
                // Each step touches only its own field, so the order among them has no effect.
                if (!NotifySender_Gemini2Poco_Ignore) {
                    NotifySender = relatedRec.NotifySender;
                }
                if (!SenderNotification_Gemini2Poco_Ignore) {
                    SenderNotification = relatedRec.SenderNotification;
                }
                if (!ForwardToDeputy_Gemini2Poco_Ignore) {
                    ForwardToDeputy = relatedRec.ForwardToDeputy;
                }
                if (!DeputyNotification_Gemini2Poco_Ignore) {
                    DeputyNotification = relatedRec.DeputyNotification;
                }
                if (!Deputy_Gemini2Poco_Ignore) {
                    Deputy = relatedRec.Deputy;
                }
                if (!Rules_Gemini2Poco_Ignore) {
                    Rules = relatedRec.Rules;
                }
                if (!SenderNotificationExternal_Gemini2Poco_Ignore) {
                    SenderNotificationExternal = relatedRec.SenderNotificationExternal;
                }
                if (!NotificationFrequency_Gemini2Poco_Ignore) {
                    NotificationFrequency = relatedRec.NotificationFrequency;
                }
                if (!Timezone_Gemini2Poco_Ignore) {
                    Timezone = relatedRec.Timezone;
                }
                if (!TimeframeLimit_Gemini2Poco_Ignore) {
                    // ConvertSellenorDuration turns the server duration into the string form kept in
                    // JSON. ExportToGeminiObject converts it back.
                    TimeframeLimit = ConvertSellenorDuration(relatedRec.TimeframeLimit);
                }
                if (!DateFormat_Gemini2Poco_Ignore) {
                    DateFormat = relatedRec.DateFormat;
                }
                if (!DateTimeFormat_Gemini2Poco_Ignore) {
                    DateTimeFormat = relatedRec.DateTimeFormat;
                }
                if (!TimeFormat_Gemini2Poco_Ignore) {
                    TimeFormat = relatedRec.TimeFormat;
                }
                // AbsenceEffective follows the same rule. The cast here reads the same record as
                // relatedRec.
                if (ImportReferenceHandling.ContainsKey(Clerk.PolicyAbsence.MemberSchema.AbsenceEffective))
                {
                    var relatedItem = ((Clerk.PolicyAbsence)rec).AbsenceEffective;
                    if (relatedItem != null) {
                        if (ImportReferenceHandling[Clerk.PolicyAbsence.MemberSchema.AbsenceEffective] == null) {
                            AbsenceEffective_Ref = new Absence.ReferenceObject();
                            AbsenceEffective_Ref.Fill(relatedItem);
                        } else {
                            AbsenceEffective = new Absence();
                            AbsenceEffective.FillEmbedded(relatedItem, noid, ImportReferenceHandling[Clerk.PolicyAbsence.MemberSchema.AbsenceEffective]);
                        }
                    }
                }
            }
            // Reached for every policy record, including records that are not a PolicyAbsence.
            if (!DisplayName_Gemini2Poco_Ignore) {
                DisplayName = rec.DisplayName;
            }
            if (!Description_Gemini2Poco_Ignore) {
                Description = rec.Description;
            }
            if (!Order_Gemini2Poco_Ignore) {
                Order = rec.Order;
            }
            if (!IsEffective_Gemini2Poco_Ignore) {
                IsEffective = rec.IsEffective;
            }
            // Without a key for the member, both list fields stay as they are. A caller that wants
            // no directory entries leaves the key out of the map.
            if (ImportReferenceHandling.ContainsKey(Clerk.PolicyItem.MemberSchema.AffectedGroups))
            {
                var relatedItems = rec.AffectedGroups;
                // An empty source list leaves both list fields null rather than empty. Example: a
                // policy with zero affected groups yields AffectedGroups == null, and the
                // null-ignoring JSON setting drops it, so in JSON zero groups and a member that
                // was not read look the same.
                if (relatedItems.Count > 0) {
                    // A null entry builds one ReferenceObject per source entry. With three groups,
                    // the list gets three references in the same order.
                    if (ImportReferenceHandling[Clerk.PolicyItem.MemberSchema.AffectedGroups] == null) {
                        AffectedGroups_Ref = new List<DirectoryItem.ReferenceObject>();
                        foreach (var relatedItem in relatedItems)
                        {
                            var item = new DirectoryItem.ReferenceObject();
                            item.Fill(relatedItem);
                            AffectedGroups_Ref.Add(item);
                        }
                    } else {
                        // Otherwise each entry is embedded through FillEmbedded, with the same
                        // handling value for every element of the list.
                        AffectedGroups = new List<DirectoryItem>();
                        foreach (var relatedItem in relatedItems)
                        {
                            var item = new DirectoryItem();
                            item.FillEmbedded(relatedItem, noid, ImportReferenceHandling[Clerk.PolicyItem.MemberSchema.AffectedGroups]);
                            AffectedGroups.Add(item);
                        }
                    }
                }
            }
            // Same handling as AffectedGroups, applied to the AffectedUsers member.
            if (ImportReferenceHandling.ContainsKey(Clerk.PolicyItem.MemberSchema.AffectedUsers))
            {
                var relatedItems = rec.AffectedUsers;
                if (relatedItems.Count > 0) {
                    if (ImportReferenceHandling[Clerk.PolicyItem.MemberSchema.AffectedUsers] == null) {
                        AffectedUsers_Ref = new List<DirectoryItem.ReferenceObject>();
                        foreach (var relatedItem in relatedItems)
                        {
                            var item = new DirectoryItem.ReferenceObject();
                            item.Fill(relatedItem);
                            AffectedUsers_Ref.Add(item);
                        }
                    } else {
                        AffectedUsers = new List<DirectoryItem>();
                        foreach (var relatedItem in relatedItems)
                        {
                            var item = new DirectoryItem();
                            item.FillEmbedded(relatedItem, noid, ImportReferenceHandling[Clerk.PolicyItem.MemberSchema.AffectedUsers]);
                            AffectedUsers.Add(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the data protector to embedded objects only. For each linked member, the import
        /// map wins whenever it has a key: a null entry means a reference is held and nothing is
        /// protected, while a non-null entry protects the embedded object. Only when the import map
        /// lacks the key does the export map decide, and it protects the embedded object when its
        /// entry is non-null. The null-conditional calls skip fields that are null.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(PolicyAbsencePeriodic.MemberSchema.Template)) {
                // Reference objects are left as they are; only the else branch does any work.
                if (ImportReferenceHandling[PolicyAbsencePeriodic.MemberSchema.Template] == null) {
                } else {
                    Template_AbsencePeriodic?.Protect(dataProtector);
                }
            } else if (ExportReferenceHandling.ContainsKey(PolicyAbsencePeriodic.MemberSchema.Template) && ExportReferenceHandling[PolicyAbsencePeriodic.MemberSchema.Template] != null) {
                // Reached only when the import map has no key for this member. Export handling
                // then decides, and a non-null entry means the object is embedded.
                Template_AbsencePeriodic?.Protect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(PolicyAbsenceOneTime.MemberSchema.Template)) {
                if (ImportReferenceHandling[PolicyAbsenceOneTime.MemberSchema.Template] == null) {
                } else {
                    Template_AbsenceOneTime?.Protect(dataProtector);
                }
            } else if (ExportReferenceHandling.ContainsKey(PolicyAbsenceOneTime.MemberSchema.Template) && ExportReferenceHandling[PolicyAbsenceOneTime.MemberSchema.Template] != null) {
                Template_AbsenceOneTime?.Protect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(Clerk.PolicyAbsence.MemberSchema.AbsenceEffective)) {
                if (ImportReferenceHandling[Clerk.PolicyAbsence.MemberSchema.AbsenceEffective] == null) {
                } else {
                    AbsenceEffective?.Protect(dataProtector);
                }
            } else if (ExportReferenceHandling.ContainsKey(Clerk.PolicyAbsence.MemberSchema.AbsenceEffective) && ExportReferenceHandling[Clerk.PolicyAbsence.MemberSchema.AbsenceEffective] != null) {
                AbsenceEffective?.Protect(dataProtector);
            }
            // The list itself is checked first because foreach would throw on a null list. Null
            // entries inside the list are skipped by the null-conditional call in the loop.
            if (AffectedGroups != null) {
                if (ImportReferenceHandling.ContainsKey(Clerk.PolicyItem.MemberSchema.AffectedGroups)) {
                    if (ImportReferenceHandling[Clerk.PolicyItem.MemberSchema.AffectedGroups] == null) {
                    } else {
                        foreach (var relatedItem in AffectedGroups)
                        {
                           relatedItem?.Protect(dataProtector);
                        }
                    }
                } else if (ExportReferenceHandling.ContainsKey(Clerk.PolicyItem.MemberSchema.AffectedGroups) && ExportReferenceHandling[Clerk.PolicyItem.MemberSchema.AffectedGroups] != null) {
                    foreach (var relatedItem in AffectedGroups)
                    {
                        relatedItem?.Protect(dataProtector);
                    }
                }
            }
            if (AffectedUsers != null) {
                if (ImportReferenceHandling.ContainsKey(Clerk.PolicyItem.MemberSchema.AffectedUsers)) {
                    if (ImportReferenceHandling[Clerk.PolicyItem.MemberSchema.AffectedUsers] == null) {
                    } else {
                        foreach (var relatedItem in AffectedUsers)
                        {
                           relatedItem?.Protect(dataProtector);
                        }
                    }
                } else if (ExportReferenceHandling.ContainsKey(Clerk.PolicyItem.MemberSchema.AffectedUsers) && ExportReferenceHandling[Clerk.PolicyItem.MemberSchema.AffectedUsers] != null) {
                    foreach (var relatedItem in AffectedUsers)
                    {
                        relatedItem?.Protect(dataProtector);
                    }
                }
            }
        }

        /// <summary>
        /// Reverse of ProtectAutomatically with the same branch structure. If both maps are
        /// unchanged between the two calls, it unprotects exactly the embedded objects that were
        /// protected.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(PolicyAbsencePeriodic.MemberSchema.Template)) {
                if (ImportReferenceHandling[PolicyAbsencePeriodic.MemberSchema.Template] == null) {
                } else {
                    Template_AbsencePeriodic?.Unprotect(dataProtector);
                }
            } else if (ExportReferenceHandling.ContainsKey(PolicyAbsencePeriodic.MemberSchema.Template) && ExportReferenceHandling[PolicyAbsencePeriodic.MemberSchema.Template] != null) {
                Template_AbsencePeriodic?.Unprotect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(PolicyAbsenceOneTime.MemberSchema.Template)) {
                if (ImportReferenceHandling[PolicyAbsenceOneTime.MemberSchema.Template] == null) {
                } else {
                    Template_AbsenceOneTime?.Unprotect(dataProtector);
                }
            } else if (ExportReferenceHandling.ContainsKey(PolicyAbsenceOneTime.MemberSchema.Template) && ExportReferenceHandling[PolicyAbsenceOneTime.MemberSchema.Template] != null) {
                Template_AbsenceOneTime?.Unprotect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(Clerk.PolicyAbsence.MemberSchema.AbsenceEffective)) {
                if (ImportReferenceHandling[Clerk.PolicyAbsence.MemberSchema.AbsenceEffective] == null) {
                } else {
                    AbsenceEffective?.Unprotect(dataProtector);
                }
            } else if (ExportReferenceHandling.ContainsKey(Clerk.PolicyAbsence.MemberSchema.AbsenceEffective) && ExportReferenceHandling[Clerk.PolicyAbsence.MemberSchema.AbsenceEffective] != null) {
                AbsenceEffective?.Unprotect(dataProtector);
            }
            if (AffectedGroups != null) {
                if (ImportReferenceHandling.ContainsKey(Clerk.PolicyItem.MemberSchema.AffectedGroups)) {
                    if (ImportReferenceHandling[Clerk.PolicyItem.MemberSchema.AffectedGroups] == null) {
                    } else {
                        foreach (var relatedItem in AffectedGroups)
                        {
                           relatedItem?.Unprotect(dataProtector);
                        }
                    }
                } else if (ExportReferenceHandling.ContainsKey(Clerk.PolicyItem.MemberSchema.AffectedGroups) && ExportReferenceHandling[Clerk.PolicyItem.MemberSchema.AffectedGroups] != null) {
                    foreach (var relatedItem in AffectedGroups)
                    {
                        relatedItem?.Unprotect(dataProtector);
                    }
                }
            }
            if (AffectedUsers != null) {
                if (ImportReferenceHandling.ContainsKey(Clerk.PolicyItem.MemberSchema.AffectedUsers)) {
                    if (ImportReferenceHandling[Clerk.PolicyItem.MemberSchema.AffectedUsers] == null) {
                    } else {
                        foreach (var relatedItem in AffectedUsers)
                        {
                           relatedItem?.Unprotect(dataProtector);
                        }
                    }
                } else if (ExportReferenceHandling.ContainsKey(Clerk.PolicyItem.MemberSchema.AffectedUsers) && ExportReferenceHandling[Clerk.PolicyItem.MemberSchema.AffectedUsers] != null) {
                    foreach (var relatedItem in AffectedUsers)
                    {
                        relatedItem?.Unprotect(dataProtector);
                    }
                }
            }
        }

        #endregion Methods for Poco <-> Json

        #region DeactivteGemini2Poco / DeactivatePoco2Gemini

        /// <summary>
        /// Flags for the Gemini2Poco direction: when one is set, FillAutomatically leaves the
        /// matching field alone. They are excluded from JSON and default to false, so every value
        /// is copied unless a subclass sets a flag.
        /// </summary>
        [JsonIgnore]
        protected bool NotifyRetroactiveSender_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool ForwardRetroactiveDeputy_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool SenderNotificationRetro_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool SenderNotificationRetroExternal_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool NotifySender_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool SenderNotification_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool ForwardToDeputy_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool DeputyNotification_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Deputy_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Rules_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool SenderNotificationExternal_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool NotificationFrequency_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Timezone_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool TimeframeLimit_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool DateFormat_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool DateTimeFormat_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool TimeFormat_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool DisplayName_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Description_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Order_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool IsEffective_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Sets every Gemini2Poco flag, so FillAutomatically then copies no plain value of this
        /// class. Linked members are not governed by these flags and still follow
        /// ImportReferenceHandling, and the base class call in FillAutomatically does not read
        /// them.
        /// </summary>
        protected void DeactivateAllGemini2Poco() {
            NotifyRetroactiveSender_Gemini2Poco_Ignore = true;
            ForwardRetroactiveDeputy_Gemini2Poco_Ignore = true;
            SenderNotificationRetro_Gemini2Poco_Ignore = true;
            SenderNotificationRetroExternal_Gemini2Poco_Ignore = true;
            NotifySender_Gemini2Poco_Ignore = true;
            SenderNotification_Gemini2Poco_Ignore = true;
            ForwardToDeputy_Gemini2Poco_Ignore = true;
            DeputyNotification_Gemini2Poco_Ignore = true;
            Deputy_Gemini2Poco_Ignore = true;
            Rules_Gemini2Poco_Ignore = true;
            SenderNotificationExternal_Gemini2Poco_Ignore = true;
            NotificationFrequency_Gemini2Poco_Ignore = true;
            Timezone_Gemini2Poco_Ignore = true;
            TimeframeLimit_Gemini2Poco_Ignore = true;
            DateFormat_Gemini2Poco_Ignore = true;
            DateTimeFormat_Gemini2Poco_Ignore = true;
            TimeFormat_Gemini2Poco_Ignore = true;
            DisplayName_Gemini2Poco_Ignore = true;
            Description_Gemini2Poco_Ignore = true;
            Order_Gemini2Poco_Ignore = true;
            IsEffective_Gemini2Poco_Ignore = true;
        }

        /// <summary>
        /// Flags for the Poco2Gemini direction, read by ExportToGeminiObject. A set flag keeps the
        /// server's value even when the field here holds one.
        /// </summary>
        [JsonIgnore]
        protected bool NotifyRetroactiveSender_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool ForwardRetroactiveDeputy_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool SenderNotificationRetro_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool SenderNotificationRetroExternal_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool NotifySender_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool SenderNotification_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool ForwardToDeputy_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool DeputyNotification_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Deputy_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Rules_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool SenderNotificationExternal_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool NotificationFrequency_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Timezone_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool TimeframeLimit_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool DateFormat_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool DateTimeFormat_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool TimeFormat_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool DisplayName_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Description_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Order_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool IsEffective_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Sets every Poco2Gemini flag, so ExportToGeminiObject then writes no plain value of this
        /// class. ExportReferencedObjects does not read these flags.
        /// </summary>
        protected void DeactivateAllPoco2Gemini() {
            NotifyRetroactiveSender_Poco2Gemini_Ignore = true;
            ForwardRetroactiveDeputy_Poco2Gemini_Ignore = true;
            SenderNotificationRetro_Poco2Gemini_Ignore = true;
            SenderNotificationRetroExternal_Poco2Gemini_Ignore = true;
            NotifySender_Poco2Gemini_Ignore = true;
            SenderNotification_Poco2Gemini_Ignore = true;
            ForwardToDeputy_Poco2Gemini_Ignore = true;
            DeputyNotification_Poco2Gemini_Ignore = true;
            Deputy_Poco2Gemini_Ignore = true;
            Rules_Poco2Gemini_Ignore = true;
            SenderNotificationExternal_Poco2Gemini_Ignore = true;
            NotificationFrequency_Poco2Gemini_Ignore = true;
            Timezone_Poco2Gemini_Ignore = true;
            TimeframeLimit_Poco2Gemini_Ignore = true;
            DateFormat_Poco2Gemini_Ignore = true;
            DateTimeFormat_Poco2Gemini_Ignore = true;
            TimeFormat_Poco2Gemini_Ignore = true;
            DisplayName_Poco2Gemini_Ignore = true;
            Description_Poco2Gemini_Ignore = true;
            Order_Poco2Gemini_Ignore = true;
            IsEffective_Poco2Gemini_Ignore = true;
        }

        #endregion DeactivteGemini2Poco / DeactivatePoco2Gemini

        #region Methods for Poco <-> Server Objects

        /// <summary>
        /// Writes the plain values of this object into the server record. A field is written only
        /// if its Poco2Gemini flag is clear and the field is not null, so a null field leaves the
        /// server's value unchanged. Subtype values are written only when the record has that
        /// subtype. Linked members are not touched here; ExportReferencedObjects writes them.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            // Throws InvalidCastException for a record that is not a Clerk.PolicyItem.
            var rec = (Clerk.PolicyItem)entity;
            base.ExportToGeminiObject(rec);
            if (rec is Clerk.PolicyAbsence) {
                var relatedRec = (Clerk.PolicyAbsence)rec;
                // One-time values go only to a PolicyAbsenceOneTime record. On any other record
                // they are dropped, even when set.
                if (rec is Clerk.PolicyAbsenceOneTime) {
                    var relatedRecSub = (PolicyAbsenceOneTime)rec;
                    // Example: with NotifyRetroactiveSender = 2 and the flag clear, the server
                    // value becomes 2; with NotifyRetroactiveSender = null, the record keeps
                    // whatever it had.
                    if (!NotifyRetroactiveSender_Poco2Gemini_Ignore && NotifyRetroactiveSender != null) {
                        relatedRecSub.NotifyRetroactiveSender = NotifyRetroactiveSender.Value;
                    }
                    if (!ForwardRetroactiveDeputy_Poco2Gemini_Ignore && ForwardRetroactiveDeputy != null) {
                        relatedRecSub.ForwardRetroactiveDeputy = ForwardRetroactiveDeputy.Value;
                    }
                    if (!SenderNotificationRetro_Poco2Gemini_Ignore && SenderNotificationRetro != null) {
                        relatedRecSub.SenderNotificationRetro = SenderNotificationRetro.Value;
                    }
                    if (!SenderNotificationRetroExternal_Poco2Gemini_Ignore && SenderNotificationRetroExternal != null) {
                        relatedRecSub.SenderNotificationRetroExternal = SenderNotificationRetroExternal.Value;
                    }
                }
                // Values common to every PolicyAbsence. A record that is only a plain PolicyItem
                // never receives them.
                if (!NotifySender_Poco2Gemini_Ignore && NotifySender != null) {
                    relatedRec.NotifySender = NotifySender.Value;
                }
                if (!SenderNotification_Poco2Gemini_Ignore && SenderNotification != null) {
                    relatedRec.SenderNotification = SenderNotification.Value;
                }
                if (!ForwardToDeputy_Poco2Gemini_Ignore && ForwardToDeputy != null) {
                    relatedRec.ForwardToDeputy = ForwardToDeputy.Value;
                }
                if (!DeputyNotification_Poco2Gemini_Ignore && DeputyNotification != null) {
                    relatedRec.DeputyNotification = DeputyNotification.Value;
                }
                if (!Deputy_Poco2Gemini_Ignore && Deputy != null) {
                    relatedRec.Deputy = Deputy.Value;
                }
                if (!Rules_Poco2Gemini_Ignore && Rules != null) {
                    relatedRec.Rules = Rules.Value;
                }
                if (!SenderNotificationExternal_Poco2Gemini_Ignore && SenderNotificationExternal != null) {
                    relatedRec.SenderNotificationExternal = SenderNotificationExternal.Value;
                }
                if (!NotificationFrequency_Poco2Gemini_Ignore && NotificationFrequency != null) {
                    relatedRec.NotificationFrequency = NotificationFrequency.Value;
                }
                if (!Timezone_Poco2Gemini_Ignore && Timezone != null) {
                    relatedRec.Timezone = Timezone.Value;
                }
                if (!TimeframeLimit_Poco2Gemini_Ignore && TimeframeLimit != null) {
                    // This is the reverse of the conversion in FillAutomatically. A string it
                    // cannot parse is handled inside ConvertSellenorDuration, not here.
                    relatedRec.TimeframeLimit = ConvertSellenorDuration(TimeframeLimit);
                }
                if (!DateFormat_Poco2Gemini_Ignore && DateFormat != null) {
                    relatedRec.DateFormat = DateFormat;
                }
                if (!DateTimeFormat_Poco2Gemini_Ignore && DateTimeFormat != null) {
                    relatedRec.DateTimeFormat = DateTimeFormat;
                }
                if (!TimeFormat_Poco2Gemini_Ignore && TimeFormat != null) {
                    relatedRec.TimeFormat = TimeFormat;
                }
            }
            // Written for every policy record. Strings are assigned directly, so an empty string
            // is written while null is not.
            if (!DisplayName_Poco2Gemini_Ignore && DisplayName != null) {
                rec.DisplayName = DisplayName;
            }
            if (!Description_Poco2Gemini_Ignore && Description != null) {
                rec.Description = Description;
            }
            // Value unwraps the nullable only after the null test, so this line cannot throw.
            if (!Order_Poco2Gemini_Ignore && Order != null) {
                rec.Order = Order.Value;
            }
            if (!IsEffective_Poco2Gemini_Ignore && IsEffective != null) {
                rec.IsEffective = IsEffective.Value;
            }
        }

        /// <summary>
        /// Writes the linked members into the server record through Services, after the base class
        /// has written its own. For each member with a key in ExportReferenceHandling, a non-null
        /// entry writes the embedded object through SetSingleObject or SetMultiObject, passing
        /// IsCreating(rec) and the entry. A null entry writes the reference form through
        /// SetSingleReference or SetMultiReference instead. In each case the change log call comes
        /// before the set call. A member without a key, or whose chosen field is null, is left
        /// unchanged.
        /// </summary>
        public override void ExportReferencedObjects(
            SellenorDBContext ctx,
            SellenorDBEntity entity)
        {
            var rec = (Clerk.PolicyItem)entity;
            base.ExportReferencedObjects(ctx, rec);
            if (rec is Clerk.PolicyAbsence) {
                var relatedRec = (Clerk.PolicyAbsence)rec;
                // The periodic template is written only for a PolicyAbsencePeriodic record that
                // has an export entry for that member.
                if ((rec as Clerk.PolicyAbsencePeriodic) != null && ExportReferenceHandling.ContainsKey(PolicyAbsencePeriodic.MemberSchema.Template)) {
                    // info is the export handling for this member. Its LogAsReference value is
                    // passed to the change log call for the embedded object.
                    var info = ExportReferenceHandling[PolicyAbsencePeriodic.MemberSchema.Template];
                    if (info != null) {
                        if (Template_AbsencePeriodic != null) {
                            // The change is logged first, while the record still holds its
                            // previous link, and then the embedded absence is set on the record.
                            Services.SetChangeLogObject<PolicyItem, Absence>(this, PolicyAbsencePeriodic.MemberSchema.Template, Template_AbsencePeriodic, info.LogAsReference);
                            Services.SetSingleObject<Absence, AbsencePeriodic>(ctx, Template_AbsencePeriodic, (Clerk.PolicyAbsencePeriodic)rec, PolicyAbsencePeriodic.MemberSchema.Template, IsCreating(rec), info);
                        }
                    } else  {
                        // A null entry means reference handling: only Template_AbsencePeriodic_Ref
                        // is read, and the embedded field is ignored even if it is set.
                        if (Template_AbsencePeriodic_Ref != null) {
                            Services.SetChangeLogReference<PolicyItem, Absence.ReferenceObject>(this, PolicyAbsencePeriodic.MemberSchema.Template, Template_AbsencePeriodic_Ref);
                            Services.SetSingleReference<Absence.ReferenceObject, AbsencePeriodic>(ctx, Template_AbsencePeriodic_Ref, (Clerk.PolicyAbsencePeriodic)rec, PolicyAbsencePeriodic.MemberSchema.Template);
                        }
                    }
                }
                // Same pattern for the one-time template, guarded by the PolicyAbsenceOneTime
                // type.
                if ((rec as Clerk.PolicyAbsenceOneTime) != null && ExportReferenceHandling.ContainsKey(PolicyAbsenceOneTime.MemberSchema.Template)) {
                    var info = ExportReferenceHandling[PolicyAbsenceOneTime.MemberSchema.Template];
                    if (info != null) {
                        if (Template_AbsenceOneTime != null) {
                            Services.SetChangeLogObject<PolicyItem, Absence>(this, PolicyAbsenceOneTime.MemberSchema.Template, Template_AbsenceOneTime, info.LogAsReference);
                            Services.SetSingleObject<Absence, AbsenceOneTime>(ctx, Template_AbsenceOneTime, (Clerk.PolicyAbsenceOneTime)rec, PolicyAbsenceOneTime.MemberSchema.Template, IsCreating(rec), info);
                        }
                    } else  {
                        if (Template_AbsenceOneTime_Ref != null) {
                            Services.SetChangeLogReference<PolicyItem, Absence.ReferenceObject>(this, PolicyAbsenceOneTime.MemberSchema.Template, Template_AbsenceOneTime_Ref);
                            Services.SetSingleReference<Absence.ReferenceObject, AbsenceOneTime>(ctx, Template_AbsenceOneTime_Ref, (Clerk.PolicyAbsenceOneTime)rec, PolicyAbsenceOneTime.MemberSchema.Template);
                        }
                    }
                }
                // AbsenceEffective is written on any PolicyAbsence, with relatedRec as the target.
                if (ExportReferenceHandling.ContainsKey(Clerk.PolicyAbsence.MemberSchema.AbsenceEffective)) {
                    var info = ExportReferenceHandling[Clerk.PolicyAbsence.MemberSchema.AbsenceEffective];
                    if (info != null) {
                        if (AbsenceEffective != null) {
                            Services.SetChangeLogObject<PolicyItem, Absence>(this, Clerk.PolicyAbsence.MemberSchema.AbsenceEffective, AbsenceEffective, info.LogAsReference);
                            Services.SetSingleObject<Absence, Clerk.Absence>(ctx, AbsenceEffective, relatedRec, Clerk.PolicyAbsence.MemberSchema.AbsenceEffective, IsCreating(rec), info);
                        }
                    } else  {
                        if (AbsenceEffective_Ref != null) {
                            Services.SetChangeLogReference<PolicyItem, Absence.ReferenceObject>(this, Clerk.PolicyAbsence.MemberSchema.AbsenceEffective, AbsenceEffective_Ref);
                            Services.SetSingleReference<Absence.ReferenceObject, Clerk.Absence>(ctx, AbsenceEffective_Ref, relatedRec, Clerk.PolicyAbsence.MemberSchema.AbsenceEffective);
                        }
                    }
                }
            }
            // The directory lists apply to every policy record. The embedded list and the
            // reference list both become DirectoryGroup links, through SetMultiObject and
            // SetMultiReference respectively.
            if (ExportReferenceHandling.ContainsKey(Clerk.PolicyItem.MemberSchema.AffectedGroups)) {
                var info = ExportReferenceHandling[Clerk.PolicyItem.MemberSchema.AffectedGroups];
                if (info != null) {
                    if (AffectedGroups != null) {
                        // The whole list is logged under the member in one call, cast to the
                        // sequence type that call takes.
                        Services.SetChangeLogObject<PolicyItem, DirectoryItem>(this, Clerk.PolicyItem.MemberSchema.AffectedGroups, (IEnumerable<DirectoryItem>)AffectedGroups, info.LogAsReference);
                        Services.SetMultiObject<DirectoryItem, DirectoryGroup>(ctx, AffectedGroups, rec, Clerk.PolicyItem.MemberSchema.AffectedGroups, IsCreating(rec), info);
                    }
                } else  {
                    if (AffectedGroups_Ref != null) {
                        Services.SetChangeLogReference<PolicyItem, DirectoryItem.ReferenceObject>(this, Clerk.PolicyItem.MemberSchema.AffectedGroups, (IEnumerable<DirectoryItem.ReferenceObject>)AffectedGroups_Ref);
                        Services.SetMultiReference<DirectoryItem.ReferenceObject, DirectoryGroup>(ctx, AffectedGroups_Ref, rec, Clerk.PolicyItem.MemberSchema.AffectedGroups);
                    }
                }
            }
            // AffectedUsers mirrors AffectedGroups but targets DirectoryUser.
            if (ExportReferenceHandling.ContainsKey(Clerk.PolicyItem.MemberSchema.AffectedUsers)) {
                var info = ExportReferenceHandling[Clerk.PolicyItem.MemberSchema.AffectedUsers];
                if (info != null) {
                    if (AffectedUsers != null) {
                        Services.SetChangeLogObject<PolicyItem, DirectoryItem>(this, Clerk.PolicyItem.MemberSchema.AffectedUsers, (IEnumerable<DirectoryItem>)AffectedUsers, info.LogAsReference);
                        Services.SetMultiObject<DirectoryItem, DirectoryUser>(ctx, AffectedUsers, rec, Clerk.PolicyItem.MemberSchema.AffectedUsers, IsCreating(rec), info);
                    }
                } else  {
                    if (AffectedUsers_Ref != null) {
                        Services.SetChangeLogReference<PolicyItem, DirectoryItem.ReferenceObject>(this, Clerk.PolicyItem.MemberSchema.AffectedUsers, (IEnumerable<DirectoryItem.ReferenceObject>)AffectedUsers_Ref);
                        Services.SetMultiReference<DirectoryItem.ReferenceObject, DirectoryUser>(ctx, AffectedUsers_Ref, rec, Clerk.PolicyItem.MemberSchema.AffectedUsers);
                    }
                }
            }
        }

        #endregion Methods for Poco <-> Server Objects

        #endregion Specific members

        #region Reference class

        /// <summary>
        /// Lightweight reference form of a policy. The new modifier hides the base class's nested
        /// ReferenceObject, so PolicyItem.ReferenceObject names this type.
        /// </summary>
        new public class ReferenceObject : SellenorDBEntityClerk.ReferenceObject
        {
            #region Methods for ReferenceObjects

            /// <summary>
            /// Fills the base reference data from the record, then adds its DisplayName. No other
            /// policy value is carried.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                var rec = (Clerk.PolicyItem)e;
                base.FillAutomatically(rec);
                this.DisplayName = rec.DisplayName;
            }

            #endregion Methods for ReferenceObjects
        }

        #endregion Reference class
    }
}
