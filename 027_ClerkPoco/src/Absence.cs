/*
 * Maps one absence record between the entity model and a JSON-serializable object, in both
 * directions. FillAutomatically and FillManually copy values in from a Clerk.Absence, including
 * the fields that only the periodic or one-time subtypes carry; ExportToGeminiObject and
 * ExportReferencedObjects write them back. Two dictionaries, ImportReferenceHandling and
 * ExportReferenceHandling, decide per linked member whether it travels as a full embedded object,
 * as a lightweight reference, or not at all, while per-field *_Ignore flags gate each scalar copy.
 * ApplyPolicy edits those flags and dictionaries, so it affects only exports that run after it;
 * ProtectAutomatically and UnprotectAutomatically pass a data protector to the embedded objects
 * the same dictionaries select.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini;

namespace Clerk.Poco
{
    /// <summary>
    /// Each linked member appears as a pair: a full object field and a matching _Ref field. Import
    /// fills at most one of the pair, picked by whether the member's ImportInfo entry is non-null
    /// (full object) or null (reference), and export reads the one that its ExportInfo entry
    /// selects in the same way. Every public field carries NullValueHandling.Ignore, so null fields
    /// are left out of serialized JSON and a field absent from incoming JSON stays null.
    /// </summary>
    public class Absence : SellenorDBEntityClerk
    {
        /// <summary>
        /// Periodic-only, like UseEndDate and AbsenceTimes: copied in either direction only when
        /// the entity is a Clerk.AbsencePeriodic; for other absence kinds it stays null after
        /// import.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UseStartDate;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UseEndDate;

        /// <summary>
        /// Held as a string here; PocoEntity.ConvertSellenorTimer converts it from the entity's
        /// timer value on import and back again on export.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AbsenceTimes;

        /// <summary>
        /// Filled only when ImportReferenceHandling holds a key for AbsencePeriodic's Policy
        /// member, which the constructor does not add; with only the constructor's entries, this
        /// field and its _Ref stay null on import and are skipped on export.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public PolicyItem Policy_PolicyAbsencePeriodic;

        /// <summary>
        /// Reference form of the periodic policy, filled instead of the full object when the import
        /// entry for that member exists and is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public PolicyItem.ReferenceObject Policy_PolicyAbsencePeriodic_Ref;

        /// <summary>
        /// One-time-only, like ForwardRetroactiveDeputy: copied only when the entity is a
        /// Clerk.AbsenceOneTime, and ApplyPolicy can block its export only when the policy it
        /// receives is a PolicyAbsenceOneTime.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? NotifyRetroactiveSender;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? ForwardRetroactiveDeputy;

        /// <summary>
        /// The constructor maps this member to a null ImportInfo and a null ExportInfo, so by
        /// default only SenderNotificationRetro_Ref is filled on import and written on export, and
        /// this full-object field stays null on that path.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public NotificationTpl SenderNotificationRetro;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public NotificationTpl.ReferenceObject SenderNotificationRetro_Ref;

        /// <summary>
        /// Same reference-only default handling as SenderNotificationRetro, keyed on
        /// AbsenceOneTime's SenderNotificationRetroExternal member.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public NotificationTpl SenderNotificationRetroExternal;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public NotificationTpl.ReferenceObject SenderNotificationRetroExternal_Ref;

        /// <summary>
        /// Like the periodic policy field, this pair is reached only if a key for AbsenceOneTime's
        /// Policy member is added to the dictionaries; the constructor adds none.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public PolicyItem Policy_PolicyAbsenceOneTime;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public PolicyItem.ReferenceObject Policy_PolicyAbsenceOneTime_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayName;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? Active;

        /// <summary>
        /// Under the constructor's settings this value is neither read from nor written to the
        /// entity, because both of its ignore flags start as true.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsTemplate;

        /// <summary>
        /// Read in on import, but with Priority_Poco2Gemini_Ignore set by the constructor,
        /// ExportToGeminiObject never writes it back.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? Priority;

        /// <summary>
        /// Held as a long, not a bool, like ForwardToDeputy; ApplyPolicy stops both from being
        /// exported unless the policy marks them Changeable.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? NotifySender;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? ForwardToDeputy;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UseTime;

        /// <summary>
        /// Set twice on import: FillAutomatically converts the entity value with
        /// ConvertSellenorDateTime, then FillManually overwrites it with the entity value shifted
        /// from UTC into Timezone. ProcessTimezone shifts it back to UTC in place; EndDate follows
        /// the same path.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? StartDate;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? EndDate;

        /// <summary>
        /// Zone name used by FillManually and ProcessTimezone for the StartDate and EndDate shifts;
        /// it is read from this object, so it must already hold the intended zone when those
        /// methods run.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Timezone;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? NotificationFrequency;

        /// <summary>
        /// Reference-only by default: the constructor gives this member null entries in both
        /// dictionaries, so import fills SenderNotification_Ref and export writes only that
        /// reference.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public NotificationTpl SenderNotification;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public NotificationTpl.ReferenceObject SenderNotification_Ref;

        /// <summary>
        /// DeputyNotification follows the same reference-only default as SenderNotification;
        /// ApplyPolicy can remove its export key.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public NotificationTpl DeputyNotification;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public NotificationTpl.ReferenceObject DeputyNotification_Ref;

        /// <summary>
        /// The constructor gives this member a non-null ImportInfo, so imports build this full
        /// object rather than Absentee_Ref, and an ExportInfo that creates a missing recipient,
        /// exports its data, uses a selector built on NotificationRecipient's DirectoryIdentifier
        /// member and logs the change as a reference.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public NotificationRecipient Absentee;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public NotificationRecipient.ReferenceObject Absentee_Ref;

        /// <summary>
        /// Deputy shares Absentee's import and export settings, but unlike Absentee its export key
        /// can be removed by ApplyPolicy.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public NotificationRecipient Deputy;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public NotificationRecipient.ReferenceObject Deputy_Ref;

        /// <summary>
        /// Filled on import only when the entity's VIPs collection has at least one item; an empty
        /// collection leaves both this list and VIPs_Ref null, so they are then omitted from JSON.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<NotificationRecipient> VIPs;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<NotificationRecipient.ReferenceObject> VIPs_Ref;

        /// <summary>
        /// Filled as full Rule objects by default, because the constructor gives Rules a non-null
        /// ImportInfo; exported with CreateMissing, DeleteUnused and ExportData set.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Rule> Rules;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Rule.ReferenceObject> Rules_Ref;

        /// <summary>
        /// Shares SenderNotification's reference-only default; ApplyPolicy can remove its export
        /// key.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public NotificationTpl SenderNotificationExternal;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public NotificationTpl.ReferenceObject SenderNotificationExternal_Ref;

        /// <summary>
        /// No entry in either dictionary comes from the constructor, so EffectivePolicy and
        /// EffectivePolicy_Ref stay null on import and are skipped on export unless a key is added
        /// for this member.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public PolicyItem EffectivePolicy;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public PolicyItem.ReferenceObject EffectivePolicy_Ref;

        /// <summary>
        /// Sets the per-member transfer rules. A key mapped to null means the member travels as a
        /// reference object; a key mapped to an ImportInfo or ExportInfo means the full object
        /// travels; a missing key means the member is skipped. Here five notification templates are
        /// set up as references, and Rules, Absentee, Deputy and VIPs as full objects.
        /// </summary>
        public Absence() : base() 
        {
            // IsTemplate is therefore never taken from the entity by FillAutomatically.
            IsTemplate_Gemini2Poco_Ignore = true;
            ImportReferenceHandling[Clerk.Absence.MemberSchema.SenderNotification] = null;
            // These keys come from AbsenceOneTime's schema; FillAutomatically consults them only
            // when the entity is an AbsenceOneTime.
            ImportReferenceHandling[Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetro] = null;
            ImportReferenceHandling[Clerk.Absence.MemberSchema.SenderNotificationExternal] = null;
            ImportReferenceHandling[Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal] = null;
            ImportReferenceHandling[Clerk.Absence.MemberSchema.DeputyNotification] = null;
            // A default ImportInfo here, rather than null, makes FillAutomatically build full Rule
            // objects with FillEmbedded instead of reference objects; the same holds for the three
            // recipient members below.
            ImportReferenceHandling[Clerk.Absence.MemberSchema.Rules] = new ImportInfo();
            ImportReferenceHandling[Clerk.Absence.MemberSchema.Absentee] = new ImportInfo();
            ImportReferenceHandling[Clerk.Absence.MemberSchema.Deputy] = new ImportInfo();
            ImportReferenceHandling[Clerk.Absence.MemberSchema.VIPs] = new ImportInfo();

            // On export IsTemplate and Priority are never copied to the entity, whatever values
            // those fields hold.
            IsTemplate_Poco2Gemini_Ignore = true;
            Priority_Poco2Gemini_Ignore = true;
            // A null ExportInfo means ExportReferencedObjects writes only the matching _Ref value
            // through SetSingleReference, and ProtectAutomatically never passes the full template
            // to the protector.
            ExportReferenceHandling[Clerk.Absence.MemberSchema.SenderNotification] = null;
            ExportReferenceHandling[Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetro] = null;
            ExportReferenceHandling[Clerk.Absence.MemberSchema.SenderNotificationExternal] = null;
            ExportReferenceHandling[Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal] = null;
            ExportReferenceHandling[Clerk.Absence.MemberSchema.DeputyNotification] = null;
            // Rules is the only member whose ExportInfo sets DeleteUnused as well as CreateMissing
            // and ExportData, and it has no Selector; what these flags do is decided inside
            // Services.SetMultiObject.
            ExportReferenceHandling[Clerk.Absence.MemberSchema.Rules] = new ExportInfo()
            {
                CreateMissing = true,
                DeleteUnused = true,
                ExportData = true
            };
            // Absentee, Deputy and VIPs share identical export settings; LogAsReference is read by
            // ExportReferencedObjects and passed to SetChangeLogObject.
            ExportReferenceHandling[Clerk.Absence.MemberSchema.Absentee] = new ExportInfo()
            {
                CreateMissing = true,
                ExportData = true,
                Selector = new ObjectSelector()
                {
                    SE = Clerk.NotificationRecipient.MemberSchema.DirectoryIdentifier
                },
                LogAsReference = true
            };
            ExportReferenceHandling[Clerk.Absence.MemberSchema.Deputy] = new ExportInfo()
            {
                CreateMissing = true,
                ExportData = true,
                Selector = new ObjectSelector()
                {
                    SE = Clerk.NotificationRecipient.MemberSchema.DirectoryIdentifier
                },
                LogAsReference = true
            };
            ExportReferenceHandling[Clerk.Absence.MemberSchema.VIPs] = new ExportInfo()
            {
                CreateMissing = true,
                ExportData = true,
                Selector = new ObjectSelector()
                {
                    SE = Clerk.NotificationRecipient.MemberSchema.DirectoryIdentifier
                },
                LogAsReference = true
            };
        }

        /// <summary>
        /// Has no JsonProperty attribute, so Newtonsoft.Json writes it even when null, unlike the
        /// fields above; FillManually sets it to true on each import.
        /// </summary>
        public bool? AbsenteeCanChange { get; set; }

        /// <summary>
        /// Also serialized when null; FillManually sets it to false on each import.
        /// </summary>
        public bool? DeputyCanChange { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? HideClerkOptionAlways { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public PolicyAbsence Policy { get; set; }
        
        /// <summary>
        /// Limits export to what the policy marks Changeable. Each scalar's _Poco2Gemini_Ignore
        /// flag is set to true unless the policy member equals PolicyPermission.Changeable, so
        /// ExportToGeminiObject leaves that entity value untouched; each non-changeable reference
        /// has its ExportReferenceHandling key removed, so ExportReferencedObjects skips it. The
        /// scalar flags are recomputed on every call, but this method never re-adds a removed key,
        /// so a later call with a more permissive policy does not bring a reference back.
        /// </summary>
        public void ApplyPolicy(Clerk.PolicyAbsence pol)
        {
            // A null policy changes nothing, leaving the constructor's export settings in force.
            if (pol == null) return;

            // Example: if pol.NotifySender equals Changeable, the flag becomes !(true) = false and
            // NotifySender is exported; any other value gives true and the entity keeps its own
            // value.
            NotifySender_Poco2Gemini_Ignore = !(pol.NotifySender == (long)Clerk.Root.PolicyPermission.Changeable);
            // Removing the key, rather than mapping it to null, skips the member entirely; a null
            // value would still export SenderNotification_Ref as a reference.
            if (pol.SenderNotification != (long)Clerk.Root.PolicyPermission.Changeable)
                 ExportReferenceHandling.Remove(Clerk.Absence.MemberSchema.SenderNotification);
            ForwardToDeputy_Poco2Gemini_Ignore = !(pol.ForwardToDeputy == (long)Clerk.Root.PolicyPermission.Changeable);
            if (pol.DeputyNotification != (long)Clerk.Root.PolicyPermission.Changeable)
                ExportReferenceHandling.Remove(Clerk.Absence.MemberSchema.DeputyNotification);
            // Only Deputy among the recipients can be removed here; Absentee and VIPs keep their
            // export entries whatever the policy says.
            if (pol.Deputy != (long)Clerk.Root.PolicyPermission.Changeable)
                ExportReferenceHandling.Remove(Clerk.Absence.MemberSchema.Deputy);
            // Removing Rules also drops its DeleteUnused handling, so the entity's rules are left
            // as they are.
            if (pol.Rules != (long)Clerk.Root.PolicyPermission.Changeable)
                ExportReferenceHandling.Remove(Clerk.Absence.MemberSchema.Rules);
            if (pol.SenderNotificationExternal != (long)Clerk.Root.PolicyPermission.Changeable)
                 ExportReferenceHandling.Remove(Clerk.Absence.MemberSchema.SenderNotificationExternal);
            // A non-changeable Timezone blocks only the zone itself; StartDate and EndDate can
            // still be exported.
            NotificationFrequency_Poco2Gemini_Ignore = !(pol.NotificationFrequency == (long)Clerk.Root.PolicyPermission.Changeable);
            Timezone_Poco2Gemini_Ignore = !(pol.Timezone == (long)Clerk.Root.PolicyPermission.Changeable);

            // Retroactive members exist only on the one-time policy; for any other policy type
            // their flags and keys are left as they were.
            Clerk.PolicyAbsenceOneTime polRetro = pol as Clerk.PolicyAbsenceOneTime;
            if (polRetro != null)
            {
                NotifyRetroactiveSender_Poco2Gemini_Ignore = !(polRetro.NotifyRetroactiveSender == (long)Clerk.Root.PolicyPermission.Changeable);
                ForwardRetroactiveDeputy_Poco2Gemini_Ignore = !(polRetro.ForwardRetroactiveDeputy == (long)Clerk.Root.PolicyPermission.Changeable);
                if (polRetro.SenderNotificationRetro != (long)Clerk.Root.PolicyPermission.Changeable)
                     ExportReferenceHandling.Remove(Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetro);
                if (polRetro.SenderNotificationRetroExternal != (long)Clerk.Root.PolicyPermission.Changeable)
                     ExportReferenceHandling.Remove(Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal);
            }
        }

        #region CanCreate

        /// <summary>
        /// Allows creation unconditionally and reports no message.
        /// </summary>
        public override bool CanCreate(out string msg)
        {
            msg = null;
            return true;
        }

        #endregion

        #region FillManually

        /// <summary>
        /// Runs base.FillManually first, then sets the two permission flags and replaces StartDate
        /// and EndDate with the entity's dates shifted from UTC into this object's Timezone. The
        /// zone comes from this object, not the entity, so the shift uses whatever Timezone holds
        /// at call time. The explicit cast throws InvalidCastException if e is not a Clerk.Absence.
        /// </summary>
        protected override void FillManually(SellenorDBEntity e, bool noid)
        {
            base.FillManually(e, noid);

            Clerk.Absence foo = (Clerk.Absence)e;
            // Fixed values independent of the entity: the absentee may change the absence, the
            // deputy may not.
            AbsenteeCanChange = true;
            DeputyCanChange = false;
            // Reads foo.StartDate directly rather than the value FillAutomatically converted, and
            // overwrites that value.
            StartDate = MelvoRa.Gemini.Poco.Services.ResetUtc2Timezone(foo.StartDate, Timezone);
            EndDate = MelvoRa.Gemini.Poco.Services.ResetUtc2Timezone(foo.EndDate, Timezone);
        }

        /// <summary>
        /// Inverse of the shift in FillManually: moves StartDate and EndDate in place from Timezone
        /// back to UTC through ref arguments. No other method here calls it, and
        /// ExportToGeminiObject writes the dates as they stand, so any shift back to UTC has to
        /// come from a call to this method beforehand.
        /// </summary>
        public void ProcessTimezone()
        {
            MelvoRa.Gemini.Poco.Services.ResetTimezone2Utc(ref StartDate, Timezone);
            MelvoRa.Gemini.Poco.Services.ResetTimezone2Utc(ref EndDate, Timezone);
        }

        #endregion


        #region FillAutomatically

        /// <summary>
        /// Copies entity values into this object in a fixed order: base fields, AbsencePeriodic
        /// fields, AbsenceOneTime fields, shared scalars, then shared linked members. Each scalar
        /// is copied only when its _Gemini2Poco_Ignore flag is false. Each linked member is handled
        /// only when ImportReferenceHandling has its key and the entity value is non-null; a null
        /// ImportInfo yields a reference object filled with Fill, a non-null one a full object
        /// filled with FillEmbedded, passing noid and that ImportInfo down.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            Clerk.Absence p = (Clerk.Absence)e;
            // The base call receives the already cast entity, so a wrong entity type fails at the
            // cast before any field is touched.
            base.FillAutomatically(p, noid);

            // The as-casts yield null for other absence kinds, so subtype fields are left
            // untouched rather than cleared.
            Clerk.AbsencePeriodic p_0 = p as Clerk.AbsencePeriodic;
            if (p_0 != null)
            {
                if (!UseStartDate_Gemini2Poco_Ignore) { UseStartDate = p_0.UseStartDate; }
                if (!UseEndDate_Gemini2Poco_Ignore) { UseEndDate = p_0.UseEndDate; }
                // The entity's timer value is turned into this object's string form here.
                if (!AbsenceTimes_Gemini2Poco_Ignore) { AbsenceTimes = PocoEntity.ConvertSellenorTimer(p_0.AbsenceTimes); }

                // The constructor adds no entry for this key, so with default settings this block
                // is skipped.
                if (ImportReferenceHandling.ContainsKey(Clerk.AbsencePeriodic.MemberSchema.Policy))
                {
                    Clerk.PolicyAbsencePeriodic embedded = p_0.Policy;
                    if (embedded != null)
                    {
                        ImportInfo embeddedInfo = ImportReferenceHandling[Clerk.AbsencePeriodic.MemberSchema.Policy];
                        // Null ImportInfo selects the reference form; otherwise a full PolicyItem
                        // is built and filled with the embedded settings.
                        if (embeddedInfo == null)
                        {
                            Policy_PolicyAbsencePeriodic_Ref = new PolicyItem.ReferenceObject();
                            Policy_PolicyAbsencePeriodic_Ref.Fill(embedded);
                        }
                        else
                        {
                            Policy_PolicyAbsencePeriodic = new PolicyItem();
                            Policy_PolicyAbsencePeriodic.FillEmbedded(embedded, noid, embeddedInfo);
                        }
                    }
                }
            }

            // One-time entities carry the retroactive flags, two retroactive templates and their
            // own policy member.
            Clerk.AbsenceOneTime p_1 = p as Clerk.AbsenceOneTime;
            if (p_1 != null)
            {
                if (!NotifyRetroactiveSender_Gemini2Poco_Ignore) { NotifyRetroactiveSender = p_1.NotifyRetroactiveSender; }
                if (!ForwardRetroactiveDeputy_Gemini2Poco_Ignore) { ForwardRetroactiveDeputy = p_1.ForwardRetroactiveDeputy; }

                if (ImportReferenceHandling.ContainsKey(Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetro))
                {
                    // With the constructor's null entry for this key, only
                    // SenderNotificationRetro_Ref is filled.
                    Clerk.SenderNotificationTpl embedded = p_1.SenderNotificationRetro;
                    if (embedded != null)
                    {
                        ImportInfo embeddedInfo = ImportReferenceHandling[Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetro];
                        if (embeddedInfo == null)
                        {
                            SenderNotificationRetro_Ref = new NotificationTpl.ReferenceObject();
                            SenderNotificationRetro_Ref.Fill(embedded);
                        }
                        else
                        {
                            SenderNotificationRetro = new NotificationTpl();
                            SenderNotificationRetro.FillEmbedded(embedded, noid, embeddedInfo);
                        }
                    }
                }
                // Same pattern for the external retroactive template, also reference-only by
                // default.
                if (ImportReferenceHandling.ContainsKey(Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal))
                {
                    Clerk.SenderNotificationTpl embedded = p_1.SenderNotificationRetroExternal;
                    if (embedded != null)
                    {
                        ImportInfo embeddedInfo = ImportReferenceHandling[Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal];
                        if (embeddedInfo == null)
                        {
                            SenderNotificationRetroExternal_Ref = new NotificationTpl.ReferenceObject();
                            SenderNotificationRetroExternal_Ref.Fill(embedded);
                        }
                        else
                        {
                            SenderNotificationRetroExternal = new NotificationTpl();
                            SenderNotificationRetroExternal.FillEmbedded(embedded, noid, embeddedInfo);
                        }
                    }
                }


                // No constructor entry for this key, so this block is skipped by default.
                if (ImportReferenceHandling.ContainsKey(Clerk.AbsenceOneTime.MemberSchema.Policy))
                {
                    Clerk.PolicyAbsenceOneTime embedded = p_1.Policy;
                    if (embedded != null)
                    {
                        ImportInfo embeddedInfo = ImportReferenceHandling[Clerk.AbsenceOneTime.MemberSchema.Policy];
                        if (embeddedInfo == null)
                        {
                            Policy_PolicyAbsenceOneTime_Ref = new PolicyItem.ReferenceObject();
                            Policy_PolicyAbsenceOneTime_Ref.Fill(embedded);
                        }
                        else
                        {
                            Policy_PolicyAbsenceOneTime = new PolicyItem();
                            Policy_PolicyAbsenceOneTime.FillEmbedded(embedded, noid, embeddedInfo);
                        }
                    }
                }
            }

            // Shared scalars for every absence kind; nullable targets take the entity values
            // directly, while StartDate and EndDate pass through ConvertSellenorDateTime and may
            // later be replaced by FillManually.
            if (!DisplayName_Gemini2Poco_Ignore) { DisplayName = p.DisplayName; }
            if (!Active_Gemini2Poco_Ignore) { Active = p.Active; }
            // Skipped under constructor defaults, since IsTemplate_Gemini2Poco_Ignore starts as
            // true.
            if (!IsTemplate_Gemini2Poco_Ignore) { IsTemplate = p.IsTemplate; }
            if (!Priority_Gemini2Poco_Ignore) { Priority = p.Priority; }
            if (!NotifySender_Gemini2Poco_Ignore) { NotifySender = p.NotifySender; }
            if (!ForwardToDeputy_Gemini2Poco_Ignore) { ForwardToDeputy = p.ForwardToDeputy; }
            if (!UseTime_Gemini2Poco_Ignore) { UseTime = p.UseTime; }
            if (!StartDate_Gemini2Poco_Ignore) { StartDate = PocoEntity.ConvertSellenorDateTime(p.StartDate); }
            if (!EndDate_Gemini2Poco_Ignore) { EndDate = PocoEntity.ConvertSellenorDateTime(p.EndDate); }
            if (!Timezone_Gemini2Poco_Ignore) { Timezone = p.Timezone; }
            if (!NotificationFrequency_Gemini2Poco_Ignore) { NotificationFrequency = p.NotificationFrequency; }

            // With the constructor's null entry, a non-null template yields SenderNotification_Ref
            // while SenderNotification stays null.
            if (ImportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.SenderNotification))
            {
                Clerk.SenderNotificationTpl embedded = p.SenderNotification;
                if (embedded != null)
                {
                    ImportInfo embeddedInfo = ImportReferenceHandling[Clerk.Absence.MemberSchema.SenderNotification];
                    if (embeddedInfo == null)
                    {
                        SenderNotification_Ref = new NotificationTpl.ReferenceObject();
                        SenderNotification_Ref.Fill(embedded);
                    }
                    else
                    {
                        SenderNotification = new NotificationTpl();
                        SenderNotification.FillEmbedded(embedded, noid, embeddedInfo);
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.DeputyNotification))
            {
                Clerk.DeputyNotificationTpl embedded = p.DeputyNotification;
                if (embedded != null)
                {
                    ImportInfo embeddedInfo = ImportReferenceHandling[Clerk.Absence.MemberSchema.DeputyNotification];
                    if (embeddedInfo == null)
                    {
                        DeputyNotification_Ref = new NotificationTpl.ReferenceObject();
                        DeputyNotification_Ref.Fill(embedded);
                    }
                    else
                    {
                        DeputyNotification = new NotificationTpl();
                        DeputyNotification.FillEmbedded(embedded, noid, embeddedInfo);
                    }
                }
            }

            // Absentee has a non-null ImportInfo from the constructor, so the full recipient is
            // built with FillEmbedded; Deputy below is handled the same way.
            if (ImportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.Absentee))
            {
                Clerk.NotificationRecipientUser embedded = p.Absentee;
                if (embedded != null)
                {
                    ImportInfo embeddedInfo = ImportReferenceHandling[Clerk.Absence.MemberSchema.Absentee];
                    if (embeddedInfo == null)
                    {
                        Absentee_Ref = new NotificationRecipient.ReferenceObject();
                        Absentee_Ref.Fill(embedded);
                    }
                    else
                    {
                        Absentee = new NotificationRecipient();
                        Absentee.FillEmbedded(embedded, noid, embeddedInfo);
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.Deputy))
            {
                Clerk.NotificationRecipientUser embedded = p.Deputy;
                if (embedded != null)
                {
                    ImportInfo embeddedInfo = ImportReferenceHandling[Clerk.Absence.MemberSchema.Deputy];
                    if (embeddedInfo == null)
                    {
                        Deputy_Ref = new NotificationRecipient.ReferenceObject();
                        Deputy_Ref.Fill(embedded);
                    }
                    else
                    {
                        Deputy = new NotificationRecipient();
                        Deputy.FillEmbedded(embedded, noid, embeddedInfo);
                    }
                }
            }
            // Collections are built only when Count is above zero, and each item becomes its own
            // reference or embedded object in collection order.
            if (ImportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.VIPs))
            {
                SellenorDBCollection<Clerk.NotificationRecipientUser> collection = p.VIPs;
                if (collection.Count > 0)
                {
                    ImportInfo embeddedInfo = ImportReferenceHandling[Clerk.Absence.MemberSchema.VIPs];
                    if (embeddedInfo == null)
                    {
                        VIPs_Ref = new List<NotificationRecipient.ReferenceObject>();
                        foreach (Clerk.NotificationRecipientUser item in collection)
                        {
                            NotificationRecipient.ReferenceObject embedded = new NotificationRecipient.ReferenceObject();
                            embedded.Fill(item);
                            VIPs_Ref.Add(embedded);
                        }
                    }
                    else
                    {
                        // Every embedded VIP receives the same ImportInfo and noid as the parent
                        // import.
                        VIPs = new List<NotificationRecipient>();
                        foreach (Clerk.NotificationRecipientUser item in collection)
                        {
                            NotificationRecipient embedded = new NotificationRecipient();
                            embedded.FillEmbedded(item, noid, embeddedInfo);
                            VIPs.Add(embedded);
                        }
                    }

                }
            }
            // Rules follow the VIPs pattern; with the default non-null ImportInfo each Clerk.Rule
            // becomes a full Rule.
            if (ImportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.Rules))
            {
                SellenorDBCollection<Clerk.Rule> collection = p.Rules;
                if (collection.Count > 0)
                {
                    ImportInfo embeddedInfo = ImportReferenceHandling[Clerk.Absence.MemberSchema.Rules];
                    if (embeddedInfo == null)
                    {
                        Rules_Ref = new List<Rule.ReferenceObject>();
                        foreach (Clerk.Rule item in collection)
                        {
                            Rule.ReferenceObject embedded = new Rule.ReferenceObject();
                            embedded.Fill(item);
                            Rules_Ref.Add(embedded);
                        }
                    }
                    else
                    {
                        Rules = new List<Rule>();
                        foreach (Clerk.Rule item in collection)
                        {
                            Rule embedded = new Rule();
                            embedded.FillEmbedded(item, noid, embeddedInfo);
                            Rules.Add(embedded);
                        }
                    }

                }
            }
            // Reference-only by default, like the other sender templates.
            if (ImportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.SenderNotificationExternal))
            {
                Clerk.SenderNotificationTpl embedded = p.SenderNotificationExternal;
                if (embedded != null)
                {
                    ImportInfo embeddedInfo = ImportReferenceHandling[Clerk.Absence.MemberSchema.SenderNotificationExternal];
                    if (embeddedInfo == null)
                    {
                        SenderNotificationExternal_Ref = new NotificationTpl.ReferenceObject();
                        SenderNotificationExternal_Ref.Fill(embedded);
                    }
                    else
                    {
                        SenderNotificationExternal = new NotificationTpl();
                        SenderNotificationExternal.FillEmbedded(embedded, noid, embeddedInfo);
                    }
                }
            }

            // Reached only if a key for EffectivePolicy is added, since the constructor sets none.
            if (ImportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.EffectivePolicy))
            {
                Clerk.PolicyAbsence embedded = p.EffectivePolicy;
                if (embedded != null)
                {
                    ImportInfo embeddedInfo = ImportReferenceHandling[Clerk.Absence.MemberSchema.EffectivePolicy];
                    if (embeddedInfo == null)
                    {
                        EffectivePolicy_Ref = new PolicyItem.ReferenceObject();
                        EffectivePolicy_Ref.Fill(embedded);
                    }
                    else
                    {
                        EffectivePolicy = new PolicyItem();
                        EffectivePolicy.FillEmbedded(embedded, noid, embeddedInfo);
                    }
                }
            }
        }

        #endregion

        #region ProtectAutomatically

        /// <summary>
        /// Passes dataProtector to each full embedded object this instance carries. The import
        /// dictionary is consulted first: if it holds the member's key, Protect runs only when that
        /// ImportInfo is non-null, and the export dictionary is checked only when the import key is
        /// absent, with the same non-null rule. _Ref values never reach the protector, and null
        /// members are skipped through the ?. operator.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(Clerk.AbsencePeriodic.MemberSchema.Policy))
            {
                // A present import key decides alone, even when it maps to null and the export
                // entry is non-null.
                if (ImportReferenceHandling[Clerk.AbsencePeriodic.MemberSchema.Policy] != null) Policy_PolicyAbsencePeriodic?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(Clerk.AbsencePeriodic.MemberSchema.Policy) && ExportReferenceHandling[Clerk.AbsencePeriodic.MemberSchema.Policy] != null)
            {
                Policy_PolicyAbsencePeriodic?.Protect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetro))
            {
                if (ImportReferenceHandling[Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetro] != null) SenderNotificationRetro?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetro) && ExportReferenceHandling[Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetro] != null)
            {
                SenderNotificationRetro?.Protect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal))
            {
                if (ImportReferenceHandling[Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal] != null) SenderNotificationRetroExternal?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal) && ExportReferenceHandling[Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal] != null)
            {
                SenderNotificationRetroExternal?.Protect(dataProtector);
            }

            if (ImportReferenceHandling.ContainsKey(Clerk.AbsenceOneTime.MemberSchema.Policy))
            {
                if (ImportReferenceHandling[Clerk.AbsenceOneTime.MemberSchema.Policy] != null) Policy_PolicyAbsenceOneTime?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(Clerk.AbsenceOneTime.MemberSchema.Policy) && ExportReferenceHandling[Clerk.AbsenceOneTime.MemberSchema.Policy] != null)
            {
                Policy_PolicyAbsenceOneTime?.Protect(dataProtector);
            }
            // Under constructor defaults this key exists with a null value, so SenderNotification
            // is never protected, and the export check is not reached.
            if (ImportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.SenderNotification))
            {
                if (ImportReferenceHandling[Clerk.Absence.MemberSchema.SenderNotification] != null) SenderNotification?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.SenderNotification) && ExportReferenceHandling[Clerk.Absence.MemberSchema.SenderNotification] != null)
            {
                SenderNotification?.Protect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.DeputyNotification))
            {
                if (ImportReferenceHandling[Clerk.Absence.MemberSchema.DeputyNotification] != null) DeputyNotification?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.DeputyNotification) && ExportReferenceHandling[Clerk.Absence.MemberSchema.DeputyNotification] != null)
            {
                DeputyNotification?.Protect(dataProtector);
            }

            // Under defaults Absentee has a non-null ImportInfo, so it is protected whenever the
            // field is non-null; Deputy below behaves the same way.
            if (ImportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.Absentee))
            {
                if (ImportReferenceHandling[Clerk.Absence.MemberSchema.Absentee] != null) Absentee?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.Absentee) && ExportReferenceHandling[Clerk.Absence.MemberSchema.Absentee] != null)
            {
                Absentee?.Protect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.Deputy))
            {
                if (ImportReferenceHandling[Clerk.Absence.MemberSchema.Deputy] != null) Deputy?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.Deputy) && ExportReferenceHandling[Clerk.Absence.MemberSchema.Deputy] != null)
            {
                Deputy?.Protect(dataProtector);
            }
            // Lists are checked for null before either dictionary is consulted, and null items
            // inside a list are skipped.
            if (VIPs != null)
            {
                if (ImportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.VIPs))
                {
                    if (ImportReferenceHandling[Clerk.Absence.MemberSchema.VIPs] != null)
                        foreach (NotificationRecipient item in VIPs) item?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.VIPs) && ExportReferenceHandling[Clerk.Absence.MemberSchema.VIPs] != null)
                {
                    foreach (NotificationRecipient item in VIPs) item?.Protect(dataProtector);
                }
            }
            // Rules are protected item by item under the same rule as VIPs.
            if (Rules != null)
            {
                if (ImportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.Rules))
                {
                    if (ImportReferenceHandling[Clerk.Absence.MemberSchema.Rules] != null)
                        foreach (Rule item in Rules) item?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.Rules) && ExportReferenceHandling[Clerk.Absence.MemberSchema.Rules] != null)
                {
                    foreach (Rule item in Rules) item?.Protect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.SenderNotificationExternal))
            {
                if (ImportReferenceHandling[Clerk.Absence.MemberSchema.SenderNotificationExternal] != null) SenderNotificationExternal?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.SenderNotificationExternal) && ExportReferenceHandling[Clerk.Absence.MemberSchema.SenderNotificationExternal] != null)
            {
                SenderNotificationExternal?.Protect(dataProtector);
            }
            // With no default key for EffectivePolicy in either dictionary, this member is not
            // protected unless a key is added.
            if (ImportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.EffectivePolicy))
            {
                if (ImportReferenceHandling[Clerk.Absence.MemberSchema.EffectivePolicy] != null) EffectivePolicy?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.EffectivePolicy) && ExportReferenceHandling[Clerk.Absence.MemberSchema.EffectivePolicy] != null)
            {
                EffectivePolicy?.Protect(dataProtector);
            }
        }

        #endregion

        #region UnprotectAutomatically

        /// <summary>
        /// Mirrors ProtectAutomatically with Unprotect: the same members, the same import-first
        /// rule and the same order, so while neither dictionary changes in between, exactly the
        /// objects that were protected are unprotected.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(Clerk.AbsencePeriodic.MemberSchema.Policy))
            {
                if (ImportReferenceHandling[Clerk.AbsencePeriodic.MemberSchema.Policy] != null) Policy_PolicyAbsencePeriodic?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(Clerk.AbsencePeriodic.MemberSchema.Policy) && ExportReferenceHandling[Clerk.AbsencePeriodic.MemberSchema.Policy] != null)
            {
                Policy_PolicyAbsencePeriodic?.Unprotect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetro))
            {
                if (ImportReferenceHandling[Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetro] != null) SenderNotificationRetro?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetro) && ExportReferenceHandling[Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetro] != null)
            {
                SenderNotificationRetro?.Unprotect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal))
            {
                if (ImportReferenceHandling[Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal] != null) SenderNotificationRetroExternal?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal) && ExportReferenceHandling[Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal] != null)
            {
                SenderNotificationRetroExternal?.Unprotect(dataProtector);
            }

            if (ImportReferenceHandling.ContainsKey(Clerk.AbsenceOneTime.MemberSchema.Policy))
            {
                if (ImportReferenceHandling[Clerk.AbsenceOneTime.MemberSchema.Policy] != null) Policy_PolicyAbsenceOneTime?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(Clerk.AbsenceOneTime.MemberSchema.Policy) && ExportReferenceHandling[Clerk.AbsenceOneTime.MemberSchema.Policy] != null)
            {
                Policy_PolicyAbsenceOneTime?.Unprotect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.SenderNotification))
            {
                if (ImportReferenceHandling[Clerk.Absence.MemberSchema.SenderNotification] != null) SenderNotification?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.SenderNotification) && ExportReferenceHandling[Clerk.Absence.MemberSchema.SenderNotification] != null)
            {
                SenderNotification?.Unprotect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.DeputyNotification))
            {
                if (ImportReferenceHandling[Clerk.Absence.MemberSchema.DeputyNotification] != null) DeputyNotification?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.DeputyNotification) && ExportReferenceHandling[Clerk.Absence.MemberSchema.DeputyNotification] != null)
            {
                DeputyNotification?.Unprotect(dataProtector);
            }

            if (ImportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.Absentee))
            {
                if (ImportReferenceHandling[Clerk.Absence.MemberSchema.Absentee] != null) Absentee?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.Absentee) && ExportReferenceHandling[Clerk.Absence.MemberSchema.Absentee] != null)
            {
                Absentee?.Unprotect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.Deputy))
            {
                if (ImportReferenceHandling[Clerk.Absence.MemberSchema.Deputy] != null) Deputy?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.Deputy) && ExportReferenceHandling[Clerk.Absence.MemberSchema.Deputy] != null)
            {
                Deputy?.Unprotect(dataProtector);
            }
            // As when protecting, a null list is skipped before the dictionaries are read.
            if (VIPs != null)
            {
                if (ImportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.VIPs))
                {
                    if (ImportReferenceHandling[Clerk.Absence.MemberSchema.VIPs] != null)
                        foreach (NotificationRecipient item in VIPs) item?.Unprotect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.VIPs) && ExportReferenceHandling[Clerk.Absence.MemberSchema.VIPs] != null)
                {
                    foreach (NotificationRecipient item in VIPs) item?.Unprotect(dataProtector);
                }
            }
            if (Rules != null)
            {
                if (ImportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.Rules))
                {
                    if (ImportReferenceHandling[Clerk.Absence.MemberSchema.Rules] != null)
                        foreach (Rule item in Rules) item?.Unprotect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.Rules) && ExportReferenceHandling[Clerk.Absence.MemberSchema.Rules] != null)
                {
                    foreach (Rule item in Rules) item?.Unprotect(dataProtector);
                }
            }
            if (ImportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.SenderNotificationExternal))
            {
                if (ImportReferenceHandling[Clerk.Absence.MemberSchema.SenderNotificationExternal] != null) SenderNotificationExternal?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.SenderNotificationExternal) && ExportReferenceHandling[Clerk.Absence.MemberSchema.SenderNotificationExternal] != null)
            {
                SenderNotificationExternal?.Unprotect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.EffectivePolicy))
            {
                if (ImportReferenceHandling[Clerk.Absence.MemberSchema.EffectivePolicy] != null) EffectivePolicy?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.EffectivePolicy) && ExportReferenceHandling[Clerk.Absence.MemberSchema.EffectivePolicy] != null)
            {
                EffectivePolicy?.Unprotect(dataProtector);
            }
        }


        #endregion

        #region Gemini2Poco

        /// <summary>
        /// Each flag, when true, stops FillAutomatically from copying the matching scalar from the
        /// entity. All start false except IsTemplate's, which the constructor sets; JsonIgnore
        /// keeps them out of serialized output.
        /// </summary>
        [JsonIgnore]
        protected bool UseStartDate_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool UseEndDate_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool AbsenceTimes_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool NotifyRetroactiveSender_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool ForwardRetroactiveDeputy_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool DisplayName_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Active_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool IsTemplate_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Priority_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool NotifySender_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool ForwardToDeputy_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool UseTime_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool StartDate_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool EndDate_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Timezone_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool NotificationFrequency_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Turns off every scalar import at once; linked members are still filled, because
        /// FillAutomatically governs them only through ImportReferenceHandling.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            UseStartDate_Gemini2Poco_Ignore = true;
            UseEndDate_Gemini2Poco_Ignore = true;
            AbsenceTimes_Gemini2Poco_Ignore = true;
            NotifyRetroactiveSender_Gemini2Poco_Ignore = true;
            ForwardRetroactiveDeputy_Gemini2Poco_Ignore = true;
            DisplayName_Gemini2Poco_Ignore = true;
            Active_Gemini2Poco_Ignore = true;
            IsTemplate_Gemini2Poco_Ignore = true;
            Priority_Gemini2Poco_Ignore = true;
            NotifySender_Gemini2Poco_Ignore = true;
            ForwardToDeputy_Gemini2Poco_Ignore = true;
            UseTime_Gemini2Poco_Ignore = true;
            StartDate_Gemini2Poco_Ignore = true;
            EndDate_Gemini2Poco_Ignore = true;
            Timezone_Gemini2Poco_Ignore = true;
            NotificationFrequency_Gemini2Poco_Ignore = true;
        }

        #endregion

        #region Poco2Gemini

        /// <summary>
        /// Each flag, when true, stops ExportToGeminiObject from writing the matching scalar to the
        /// entity. The constructor sets IsTemplate's and Priority's; ApplyPolicy sets or clears
        /// those of NotifySender, ForwardToDeputy, NotificationFrequency, Timezone and the two
        /// retroactive members.
        /// </summary>
        [JsonIgnore]
        protected bool UseStartDate_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool UseEndDate_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool AbsenceTimes_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool NotifyRetroactiveSender_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool ForwardRetroactiveDeputy_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool DisplayName_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Active_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool IsTemplate_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Priority_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool NotifySender_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool ForwardToDeputy_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool UseTime_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool StartDate_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool EndDate_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Timezone_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool NotificationFrequency_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Blocks every scalar export; references written by ExportReferencedObjects are not
        /// affected.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            UseStartDate_Poco2Gemini_Ignore = true;
            UseEndDate_Poco2Gemini_Ignore = true;
            AbsenceTimes_Poco2Gemini_Ignore = true;
            NotifyRetroactiveSender_Poco2Gemini_Ignore = true;
            ForwardRetroactiveDeputy_Poco2Gemini_Ignore = true;
            DisplayName_Poco2Gemini_Ignore = true;
            Active_Poco2Gemini_Ignore = true;
            IsTemplate_Poco2Gemini_Ignore = true;
            Priority_Poco2Gemini_Ignore = true;
            NotifySender_Poco2Gemini_Ignore = true;
            ForwardToDeputy_Poco2Gemini_Ignore = true;
            UseTime_Poco2Gemini_Ignore = true;
            StartDate_Poco2Gemini_Ignore = true;
            EndDate_Poco2Gemini_Ignore = true;
            Timezone_Poco2Gemini_Ignore = true;
            NotificationFrequency_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// Writes scalars back to the entity. A value is written only when its ignore flag is false
        /// and the field is non-null, so a null field means keep the entity's current value, not
        /// clear it. Subtype fields are written only when the entity is of the matching subtype;
        /// linked members are left to ExportReferencedObjects.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            Clerk.Absence p = (Clerk.Absence)entity;
            base.ExportToGeminiObject(p);

            Clerk.AbsencePeriodic p_0 = p as Clerk.AbsencePeriodic;
            if (p_0 != null)
            {
                if (!UseStartDate_Poco2Gemini_Ignore && UseStartDate != null) { p_0.UseStartDate = UseStartDate.Value; }
                if (!UseEndDate_Poco2Gemini_Ignore && UseEndDate != null) { p_0.UseEndDate = UseEndDate.Value; }
                // Converted back from the string form to the entity's timer value with the same
                // helper used on import.
                if (!AbsenceTimes_Poco2Gemini_Ignore && AbsenceTimes != null) { p_0.AbsenceTimes = PocoEntity.ConvertSellenorTimer(AbsenceTimes); }
            }

            Clerk.AbsenceOneTime p_1 = p as Clerk.AbsenceOneTime;
            if (p_1 != null)
            {
                if (!NotifyRetroactiveSender_Poco2Gemini_Ignore && NotifyRetroactiveSender != null) { p_1.NotifyRetroactiveSender = NotifyRetroactiveSender.Value; }
                if (!ForwardRetroactiveDeputy_Poco2Gemini_Ignore && ForwardRetroactiveDeputy != null) { p_1.ForwardRetroactiveDeputy = ForwardRetroactiveDeputy.Value; }
            }

            // DisplayName is a string, so it is written by reference without unwrapping; the
            // nullable value types below use .Value after the null check.
            if (!DisplayName_Poco2Gemini_Ignore && DisplayName != null) { p.DisplayName = DisplayName; }
            if (!Active_Poco2Gemini_Ignore && Active != null) { p.Active = Active.Value; }
            if (!IsTemplate_Poco2Gemini_Ignore && IsTemplate != null) { p.IsTemplate = IsTemplate.Value; }
            if (!Priority_Poco2Gemini_Ignore && Priority != null) { p.Priority = Priority.Value; }
            if (!NotifySender_Poco2Gemini_Ignore && NotifySender != null) { p.NotifySender = NotifySender.Value; }
            if (!ForwardToDeputy_Poco2Gemini_Ignore && ForwardToDeputy != null) { p.ForwardToDeputy = ForwardToDeputy.Value; }
            if (!UseTime_Poco2Gemini_Ignore && UseTime != null) { p.UseTime = UseTime.Value; }
            // No zone shift happens here; the dates are written as held, after
            // ConvertSellenorDateTime.
            if (!StartDate_Poco2Gemini_Ignore && StartDate != null) { p.StartDate = PocoEntity.ConvertSellenorDateTime(StartDate.Value); }
            if (!EndDate_Poco2Gemini_Ignore && EndDate != null) { p.EndDate = PocoEntity.ConvertSellenorDateTime(EndDate.Value); }
            if (!Timezone_Poco2Gemini_Ignore && Timezone != null) { p.Timezone = Timezone; }
            if (!NotificationFrequency_Poco2Gemini_Ignore && NotificationFrequency != null) { p.NotificationFrequency = NotificationFrequency.Value; }
        }

        /// <summary>
        /// Writes linked members to the entity through ctx. For each member whose key is in
        /// ExportReferenceHandling, a non-null ExportInfo sends the full object, if non-null,
        /// through SetChangeLogObject and then SetSingleObject or SetMultiObject with IsCreating
        /// and the ExportInfo; a null ExportInfo sends the _Ref value, if non-null, through
        /// SetChangeLogReference and then SetSingleReference or SetMultiReference. A missing key,
        /// as after ApplyPolicy removed it, skips the member, and in each branch the change log
        /// call precedes the write.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            Clerk.Absence p = (Clerk.Absence)entity;
            base.ExportReferencedObjects(ctx, p);

            Clerk.AbsencePeriodic p_0 = p as Clerk.AbsencePeriodic;
            if (p_0 != null)
            {
                if (ExportReferenceHandling.ContainsKey(Clerk.AbsencePeriodic.MemberSchema.Policy))
                {
                    ExportInfo embeddedInfo = ExportReferenceHandling[Clerk.AbsencePeriodic.MemberSchema.Policy];
                    // With a non-null ExportInfo, a null full object writes nothing even if the
                    // _Ref is set, because the _Ref branch is taken only when the ExportInfo
                    // itself is null.
                    if (embeddedInfo != null)
                    {
                        if (Policy_PolicyAbsencePeriodic != null)
                        {
                            // LogAsReference comes from the member's ExportInfo, so the change log
                            // form follows the constructor's configuration.
                            Services.SetChangeLogObject<Absence, PolicyItem>(this, Clerk.AbsencePeriodic.MemberSchema.Policy, Policy_PolicyAbsencePeriodic, embeddedInfo.LogAsReference);
                            Services.SetSingleObject<PolicyItem, Clerk.PolicyAbsencePeriodic>(ctx, Policy_PolicyAbsencePeriodic, p_0, Clerk.AbsencePeriodic.MemberSchema.Policy, IsCreating(p_0), embeddedInfo);
                        }
                    }
                    else if (Policy_PolicyAbsencePeriodic_Ref != null)
                    {
                        Services.SetChangeLogReference<Absence, PolicyItem.ReferenceObject>(this, Clerk.AbsencePeriodic.MemberSchema.Policy, Policy_PolicyAbsencePeriodic_Ref);
                        Services.SetSingleReference<PolicyItem.ReferenceObject, Clerk.PolicyAbsencePeriodic>(ctx, Policy_PolicyAbsencePeriodic_Ref, p_0, Clerk.AbsencePeriodic.MemberSchema.Policy);
                    }
                }
            }

            // One-time members are written only when the entity is an AbsenceOneTime.
            Clerk.AbsenceOneTime p_1 = p as Clerk.AbsenceOneTime;
            if (p_1 != null)
            {
                if (ExportReferenceHandling.ContainsKey(Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetro))
                {
                    ExportInfo embeddedInfo = ExportReferenceHandling[Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetro];
                    if (embeddedInfo != null)
                    {
                        if (SenderNotificationRetro != null)
                        {
                            Services.SetChangeLogObject<Absence, NotificationTpl>(this, Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetro, SenderNotificationRetro, embeddedInfo.LogAsReference);
                            Services.SetSingleObject<NotificationTpl, Clerk.SenderNotificationTpl>(ctx, SenderNotificationRetro, p_1, Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetro, IsCreating(p_1), embeddedInfo);
                        }
                    }
                    else if (SenderNotificationRetro_Ref != null)
                    {
                        Services.SetChangeLogReference<Absence, NotificationTpl.ReferenceObject>(this, Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetro, SenderNotificationRetro_Ref);
                        Services.SetSingleReference<NotificationTpl.ReferenceObject, Clerk.SenderNotificationTpl>(ctx, SenderNotificationRetro_Ref, p_1, Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetro);
                    }
                }
                if (ExportReferenceHandling.ContainsKey(Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal))
                {
                    ExportInfo embeddedInfo = ExportReferenceHandling[Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal];
                    if (embeddedInfo != null)
                    {
                        if (SenderNotificationRetroExternal != null)
                        {
                            Services.SetChangeLogObject<Absence, NotificationTpl>(this, Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal, SenderNotificationRetroExternal, embeddedInfo.LogAsReference);
                            Services.SetSingleObject<NotificationTpl, Clerk.SenderNotificationTpl>(ctx, SenderNotificationRetroExternal, p_1, Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal, IsCreating(p_1), embeddedInfo);
                        }
                    }
                    else if (SenderNotificationRetroExternal_Ref != null)
                    {
                        Services.SetChangeLogReference<Absence, NotificationTpl.ReferenceObject>(this, Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal, SenderNotificationRetroExternal_Ref);
                        Services.SetSingleReference<NotificationTpl.ReferenceObject, Clerk.SenderNotificationTpl>(ctx, SenderNotificationRetroExternal_Ref, p_1, Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal);
                    }
                }


                if (ExportReferenceHandling.ContainsKey(Clerk.AbsenceOneTime.MemberSchema.Policy))
                {
                    ExportInfo embeddedInfo = ExportReferenceHandling[Clerk.AbsenceOneTime.MemberSchema.Policy];
                    if (embeddedInfo != null)
                    {
                        if (Policy_PolicyAbsenceOneTime != null)
                        {
                            Services.SetChangeLogObject<Absence, PolicyItem>(this, Clerk.AbsenceOneTime.MemberSchema.Policy, Policy_PolicyAbsenceOneTime, embeddedInfo.LogAsReference);
                            Services.SetSingleObject<PolicyItem, Clerk.PolicyAbsenceOneTime>(ctx, Policy_PolicyAbsenceOneTime, p_1, Clerk.AbsenceOneTime.MemberSchema.Policy, IsCreating(p_1), embeddedInfo);
                        }
                    }
                    else if (Policy_PolicyAbsenceOneTime_Ref != null)
                    {
                        Services.SetChangeLogReference<Absence, PolicyItem.ReferenceObject>(this, Clerk.AbsenceOneTime.MemberSchema.Policy, Policy_PolicyAbsenceOneTime_Ref);
                        Services.SetSingleReference<PolicyItem.ReferenceObject, Clerk.PolicyAbsenceOneTime>(ctx, Policy_PolicyAbsenceOneTime_Ref, p_1, Clerk.AbsenceOneTime.MemberSchema.Policy);
                    }
                }
            }

            // With constructor defaults this key maps to null, so only SenderNotification_Ref is
            // written, and an edited full SenderNotification is not sent.
            if (ExportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.SenderNotification))
            {
                ExportInfo embeddedInfo = ExportReferenceHandling[Clerk.Absence.MemberSchema.SenderNotification];
                if (embeddedInfo != null)
                {
                    if (SenderNotification != null)
                    {
                        Services.SetChangeLogObject<Absence, NotificationTpl>(this, Clerk.Absence.MemberSchema.SenderNotification, SenderNotification, embeddedInfo.LogAsReference);
                        Services.SetSingleObject<NotificationTpl, Clerk.SenderNotificationTpl>(ctx, SenderNotification, p, Clerk.Absence.MemberSchema.SenderNotification, IsCreating(p), embeddedInfo);
                    }
                }
                else if (SenderNotification_Ref != null)
                {
                    Services.SetChangeLogReference<Absence, NotificationTpl.ReferenceObject>(this, Clerk.Absence.MemberSchema.SenderNotification, SenderNotification_Ref);
                    Services.SetSingleReference<NotificationTpl.ReferenceObject, Clerk.SenderNotificationTpl>(ctx, SenderNotification_Ref, p, Clerk.Absence.MemberSchema.SenderNotification);
                }
            }
            if (ExportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.DeputyNotification))
            {
                ExportInfo embeddedInfo = ExportReferenceHandling[Clerk.Absence.MemberSchema.DeputyNotification];
                if (embeddedInfo != null)
                {
                    if (DeputyNotification != null)
                    {
                        Services.SetChangeLogObject<Absence, NotificationTpl>(this, Clerk.Absence.MemberSchema.DeputyNotification, DeputyNotification, embeddedInfo.LogAsReference);
                        Services.SetSingleObject<NotificationTpl, Clerk.DeputyNotificationTpl>(ctx, DeputyNotification, p, Clerk.Absence.MemberSchema.DeputyNotification, IsCreating(p), embeddedInfo);
                    }
                }
                else if (DeputyNotification_Ref != null)
                {
                    Services.SetChangeLogReference<Absence, NotificationTpl.ReferenceObject>(this, Clerk.Absence.MemberSchema.DeputyNotification, DeputyNotification_Ref);
                    Services.SetSingleReference<NotificationTpl.ReferenceObject, Clerk.DeputyNotificationTpl>(ctx, DeputyNotification_Ref, p, Clerk.Absence.MemberSchema.DeputyNotification);
                }
            }

            // Absentee passes LogAsReference to the change log and its whole ExportInfo, including
            // selector and create flag, to SetSingleObject.
            if (ExportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.Absentee))
            {
                ExportInfo embeddedInfo = ExportReferenceHandling[Clerk.Absence.MemberSchema.Absentee];
                if (embeddedInfo != null)
                {
                    if (Absentee != null)
                    {
                        Services.SetChangeLogObject<Absence, NotificationRecipient>(this, Clerk.Absence.MemberSchema.Absentee, Absentee, embeddedInfo.LogAsReference);
                        Services.SetSingleObject<NotificationRecipient, Clerk.NotificationRecipientUser>(ctx, Absentee, p, Clerk.Absence.MemberSchema.Absentee, IsCreating(p), embeddedInfo);
                    }
                }
                else if (Absentee_Ref != null)
                {
                    Services.SetChangeLogReference<Absence, NotificationRecipient.ReferenceObject>(this, Clerk.Absence.MemberSchema.Absentee, Absentee_Ref);
                    Services.SetSingleReference<NotificationRecipient.ReferenceObject, Clerk.NotificationRecipientUser>(ctx, Absentee_Ref, p, Clerk.Absence.MemberSchema.Absentee);
                }
            }
            // Skipped entirely when ApplyPolicy removed the Deputy key.
            if (ExportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.Deputy))
            {
                ExportInfo embeddedInfo = ExportReferenceHandling[Clerk.Absence.MemberSchema.Deputy];
                if (embeddedInfo != null)
                {
                    if (Deputy != null)
                    {
                        Services.SetChangeLogObject<Absence, NotificationRecipient>(this, Clerk.Absence.MemberSchema.Deputy, Deputy, embeddedInfo.LogAsReference);
                        Services.SetSingleObject<NotificationRecipient, Clerk.NotificationRecipientUser>(ctx, Deputy, p, Clerk.Absence.MemberSchema.Deputy, IsCreating(p), embeddedInfo);
                    }
                }
                else if (Deputy_Ref != null)
                {
                    Services.SetChangeLogReference<Absence, NotificationRecipient.ReferenceObject>(this, Clerk.Absence.MemberSchema.Deputy, Deputy_Ref);
                    Services.SetSingleReference<NotificationRecipient.ReferenceObject, Clerk.NotificationRecipientUser>(ctx, Deputy_Ref, p, Clerk.Absence.MemberSchema.Deputy);
                }
            }
            // Multi-valued members pass the whole list to SetMultiObject or SetMultiReference; a
            // null list skips the member, while an empty list is still passed on.
            if (ExportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.VIPs))
            {
                ExportInfo embeddedInfo = ExportReferenceHandling[Clerk.Absence.MemberSchema.VIPs];
                if (embeddedInfo != null)
                {
                    if (VIPs != null)
                    {
                        Services.SetChangeLogObject<Absence, NotificationRecipient>(this, Clerk.Absence.MemberSchema.VIPs, VIPs, embeddedInfo.LogAsReference);
                        Services.SetMultiObject<NotificationRecipient, Clerk.NotificationRecipientUser>(ctx, VIPs, p, Clerk.Absence.MemberSchema.VIPs, IsCreating(p), embeddedInfo);
                    }
                }
                else if (VIPs_Ref != null)
                {
                    Services.SetChangeLogReference<Absence, NotificationRecipient.ReferenceObject>(this, Clerk.Absence.MemberSchema.VIPs, VIPs_Ref);
                    Services.SetMultiReference<NotificationRecipient.ReferenceObject, Clerk.NotificationRecipientUser>(ctx, VIPs_Ref, p, Clerk.Absence.MemberSchema.VIPs);
                }
            }
            // Under defaults Rules go through SetMultiObject with DeleteUnused set, the only
            // member configured that way.
            if (ExportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.Rules))
            {
                ExportInfo embeddedInfo = ExportReferenceHandling[Clerk.Absence.MemberSchema.Rules];
                if (embeddedInfo != null)
                {
                    if (Rules != null)
                    {
                        Services.SetChangeLogObject<Absence, Rule>(this, Clerk.Absence.MemberSchema.Rules, Rules, embeddedInfo.LogAsReference);
                        Services.SetMultiObject<Rule, Clerk.Rule>(ctx, Rules, p, Clerk.Absence.MemberSchema.Rules, IsCreating(p), embeddedInfo);
                    }
                }
                else if (Rules_Ref != null)
                {
                    Services.SetChangeLogReference<Absence, Rule.ReferenceObject>(this, Clerk.Absence.MemberSchema.Rules, Rules_Ref);
                    Services.SetMultiReference<Rule.ReferenceObject, Clerk.Rule>(ctx, Rules_Ref, p, Clerk.Absence.MemberSchema.Rules);
                }
            }
            if (ExportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.SenderNotificationExternal))
            {
                ExportInfo embeddedInfo = ExportReferenceHandling[Clerk.Absence.MemberSchema.SenderNotificationExternal];
                if (embeddedInfo != null)
                {
                    if (SenderNotificationExternal != null)
                    {
                        Services.SetChangeLogObject<Absence, NotificationTpl>(this, Clerk.Absence.MemberSchema.SenderNotificationExternal, SenderNotificationExternal, embeddedInfo.LogAsReference);
                        Services.SetSingleObject<NotificationTpl, Clerk.SenderNotificationTpl>(ctx, SenderNotificationExternal, p, Clerk.Absence.MemberSchema.SenderNotificationExternal, IsCreating(p), embeddedInfo);
                    }
                }
                else if (SenderNotificationExternal_Ref != null)
                {
                    Services.SetChangeLogReference<Absence, NotificationTpl.ReferenceObject>(this, Clerk.Absence.MemberSchema.SenderNotificationExternal, SenderNotificationExternal_Ref);
                    Services.SetSingleReference<NotificationTpl.ReferenceObject, Clerk.SenderNotificationTpl>(ctx, SenderNotificationExternal_Ref, p, Clerk.Absence.MemberSchema.SenderNotificationExternal);
                }
            }
            // Skipped by default, since the constructor adds no EffectivePolicy key.
            if (ExportReferenceHandling.ContainsKey(Clerk.Absence.MemberSchema.EffectivePolicy))
            {
                ExportInfo embeddedInfo = ExportReferenceHandling[Clerk.Absence.MemberSchema.EffectivePolicy];
                if (embeddedInfo != null)
                {
                    if (EffectivePolicy != null)
                    {
                        Services.SetChangeLogObject<Absence, PolicyItem>(this, Clerk.Absence.MemberSchema.EffectivePolicy, EffectivePolicy, embeddedInfo.LogAsReference);
                        Services.SetSingleObject<PolicyItem, Clerk.PolicyAbsence>(ctx, EffectivePolicy, p, Clerk.Absence.MemberSchema.EffectivePolicy, IsCreating(p), embeddedInfo);
                    }
                }
                else if (EffectivePolicy_Ref != null)
                {
                    Services.SetChangeLogReference<Absence, PolicyItem.ReferenceObject>(this, Clerk.Absence.MemberSchema.EffectivePolicy, EffectivePolicy_Ref);
                    Services.SetSingleReference<PolicyItem.ReferenceObject, Clerk.PolicyAbsence>(ctx, EffectivePolicy_Ref, p, Clerk.Absence.MemberSchema.EffectivePolicy);
                }
            }

        }

        #endregion


        #region ReferenceObject

        /// <summary>
        /// Reference form of an absence: on top of what the base reference fills, it copies the
        /// entity's DisplayName. The new modifier hides the base ReferenceObject type, so
        /// Absence.ReferenceObject names this class.
        /// </summary>
        public new class ReferenceObject : SellenorDBEntityClerk.ReferenceObject
        {
            #region FillAutomatically

            /// <summary>
            /// The explicit cast throws if e is not a Clerk.Absence; base fields are filled before
            /// DisplayName.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                Clerk.Absence p = (Clerk.Absence)e;
                base.FillAutomatically(p);
                DisplayName = p.DisplayName;

            }

            #endregion

        }

        #endregion
    }
}
