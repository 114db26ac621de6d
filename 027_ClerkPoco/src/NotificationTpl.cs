/*
 * Converts notification template entities into a JSON-serializable object and back.
 * FillAutomatically reads a Clerk.NotificationTpl entity. It copies the shared text members for
 * any template, and adds extra members only when the entity is a SenderNotificationTpl or a
 * DeputyNotificationTpl. ExportToGeminiObject writes the scalar members back, and
 * ExportReferencedObjects hands the collections to Services. The ImportReferenceHandling and
 * ExportReferenceHandling dictionaries, seeded in the constructor, decide per collection whether
 * it is skipped, carried as reference objects in the _Ref lists, or carried as embedded objects.
 * ProtectAutomatically and UnprotectAutomatically walk only embedded lists under those same
 * dictionaries, and protected ignore flags let derived classes exclude single members from either
 * direction.
 */
namespace Clerk.Poco
{
    using MelvoRa.Gemini;
    using MelvoRa.Gemini.Poco;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using Newtonsoft.Json;

    /// <summary>
    /// Describes templates for notifications
    /// </summary>
    public class NotificationTpl : SellenorDBEntityClerk
    {
        /// <summary>
        /// A sender notification is usually of type "sameDay".
        /// However, when AlsoRetroactive is set to true, then
        /// it will default to type "retro".
        /// 
        /// A deputy notification does not save that flag.
        /// Deputy notifications have always a type set that
        /// can be "sameDay", "retro", or "retroExt".
        /// 
        /// However, deputy notification templates are created
        /// with "sameDay" in general.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Nullable<bool> AlsoForRetroactive;



        /// <summary>
        /// Embedded absences of a sender or deputy template. This list is built only when the
        /// ImportReferenceHandling entry for the absence key holds an ImportInfo; a null entry
        /// builds Absences_Ref instead. The constructor stores null for both the sender and the
        /// deputy absence key, so with the defaults absences arrive as references and this list
        /// stays null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Absence> Absences;

        /// <summary>
        /// Reference form of the absences, with one Absence.ReferenceObject per entity item, each
        /// built by Fill. A single dictionary entry decides which of this list and Absences is
        /// built during a fill. On export this list is used only when the export entry for the key
        /// exists and is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Absence.ReferenceObject> Absences_Ref;

        /// <summary>
        /// Embedded external absences, read only from sender entities. The constructor registers no
        /// import or export entry for this collection, so FillAutomatically leaves both this list
        /// and AbsencesExternal_Ref null unless an entry is added before filling.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Absence> AbsencesExternal;

        /// <summary>
        /// Reference form of the external absences, built when the import entry for the key exists
        /// and is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Absence.ReferenceObject> AbsencesExternal_Ref;

        /// <summary>
        /// Retroactive absences of a sender template. The entity side holds Clerk.AbsenceOneTime
        /// items, yet they are converted into the general Absence poco. On export,
        /// Clerk.AbsenceOneTime is named as the entity type to map them back.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Absence> AbsencesRetro;

        /// <summary>
        /// Reference form of the retroactive absences; with the constructor's null import entry,
        /// this is the list that gets filled by default.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Absence.ReferenceObject> AbsencesRetro_Ref;

        /// <summary>
        /// Embedded retroactive external absences, read only from sender entities. Like
        /// AbsencesExternal, it has no default dictionary entry and stays null until one is
        /// registered.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Absence> AbsencesRetroExt;

        /// <summary>
        /// Reference form of the retroactive external absences, built from Clerk.AbsenceOneTime
        /// items when the import entry is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Absence.ReferenceObject> AbsencesRetroExt_Ref;



        /// <summary>
        /// This member is mandatory!
        /// 
        /// Notification types are defined as NotificationType.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Nullable<long> Type;



        /// <summary>
        /// Attachment name
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AttachmentName;



        /// <summary>
        /// A custom display name of this element.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayName;



        /// <summary>
        /// Whether it is a template
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Nullable<bool> IsTemplate;



        /// <summary>
        /// The subject
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Subject;



        /// <summary>
        /// The HTML version of the body
        /// 
        /// This will be generated from BodyText.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string BodyHtml;



        /// <summary>
        /// The generic version of BodyHtml
        /// 
        /// This might be just a copy of BodyText.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string BodyText;



        /// <summary>
        /// Whether it has custom text
        /// 
        /// This is for internal use only.
        /// This is a convenience flag to skip further checks.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Nullable<bool> HaveCustomText;



        /// <summary>
        /// Embedded images of the template, read from any notification template entity. The
        /// constructor stores an ImportInfo for images, so by default each image is converted into
        /// a full Image object here, and Images_Ref stays null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Image> Images;

        /// <summary>
        /// Reference form of the images. It is filled only if the import entry for images is
        /// replaced with null, because the constructor stores an ImportInfo there.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Image.ReferenceObject> Images_Ref;

        /// <summary>
        /// Standardconstructor
        /// </summary>
        public NotificationTpl() : 
                base()
        {
            // A key stored with a null value means the collection is handled by reference.
            // FillAutomatically builds the _Ref list for it, and Protect and Unprotect skip it. A
            // key that is missing means the collection is not imported at all. Both absence keys
            // are set here, so sender and deputy absences arrive as references.
            ImportReferenceHandling[DeputyNotificationTpl.MemberSchema.Absences] = null;
            ImportReferenceHandling[SenderNotificationTpl.MemberSchema.Absences] = null;
            // Retroactive absences are also taken by reference. AbsencesExternal and
            // AbsencesRetroExt get no entry, so they are not imported by default.
            ImportReferenceHandling[SenderNotificationTpl.MemberSchema.AbsencesRetro] = null;
            // An ImportInfo instance, unlike null, requests embedded objects. Each image is then
            // converted with Image.FillEmbedded and receives this ImportInfo for its own nested
            // members.
            ImportReferenceHandling[Clerk.NotificationTpl.MemberSchema.Images] = new ImportInfo();
            // Images are the only collection given an export entry here. ExportReferencedObjects
            // therefore hands images back through the embedded path with LogAsReference true, and
            // skips every absence collection until export entries for them are added.
            ExportReferenceHandling[Clerk.NotificationTpl.MemberSchema.Images] = new ExportInfo() { LogAsReference = true };
        }

        /// <summary>
        /// Converts the current object to its reference version
        /// </summary>
        /// <returns>The reference version</returns>
        public NotificationTpl.ReferenceObject AsReferenceObject()
        {
            // The reference carries only the primary key and the display name. ID is not declared
            // in this class, so its value comes from the base type.
            return new ReferenceObject { ObjectID = ID, DisplayName = DisplayName };
        }

        /// <summary>
        /// Fills the current object with the data from the given entity next to
        /// all references.
        /// 
        /// This will only fill the given poco object and skips all null object
        /// references. 
        /// </summary>
        /// <param name="e">The entity to work on.</param>
        /// <param name="noid">Set to true to not fill the primary key members.</param>
        /// <seealso cref="NotificationTpl.FillEmbedded"/>
        /// <seealso cref="ConversionMethodSchema"/>
        /// <seealso cref="ConversionMethods"/>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            // The cast throws InvalidCastException for an entity that is not a
            // Clerk.NotificationTpl, so only notification template entities and their subtypes are
            // accepted.
            var ent = (Clerk.NotificationTpl)e;

            // The base class fills its own members first, with the same noid flag, before the
            // template members below are copied.
            base.FillAutomatically(ent, noid);

            // The as cast yields null for a non-sender entity, so the sender-only members are left
            // untouched. The deputy test further down runs independently of this one.
            SenderNotificationTpl senderNotificationTpl = ent as SenderNotificationTpl;
            if (senderNotificationTpl != null)
            {
                // Each member copy is guarded by its Gemini2Poco ignore flag, which derived
                // classes can set to keep that member out of the import.
                if (!AlsoForRetroactive_Gemini2Poco_Ignore)
                {
                    AlsoForRetroactive = senderNotificationTpl.AlsoForRetroactive;
                }

                // Each collection follows three cases: a missing key skips it, a null entry builds
                // references, and an ImportInfo builds embedded objects. Example: with the
                // constructor defaults, a sender entity with two absences yields an Absences_Ref
                // holding two references, and Absences stays null.
                if (ImportReferenceHandling.ContainsKey(SenderNotificationTpl.MemberSchema.Absences))
                {
                    SellenorDBCollection<Clerk.Absence> list_Absences = senderNotificationTpl.Absences;
                    // An empty entity collection creates no list, so the poco member stays null
                    // and is left out of the JSON. On export a null list is skipped, so the entity
                    // collection is left as it was.
                    if (list_Absences.Count > 0)
                    {
                        ImportInfo idesc = ImportReferenceHandling[SenderNotificationTpl.MemberSchema.Absences];

                        if (idesc == null)
                        {
                            // A new list replaces any earlier one, so filling the same object
                            // twice keeps only the second fill's references.
                            Absences_Ref = new List<Absence.ReferenceObject>();
                            foreach (var co in list_Absences)
                            {
                                Absence.ReferenceObject nco = new Absence.ReferenceObject();
                                nco.Fill(co);
                                Absences_Ref.Add(nco);
                            }
                        }
                        else
                        {
                            // The embedded conversion passes noid and the ImportInfo down, so
                            // nested members follow the same key rules and primary key handling.
                            Absences = new List<Absence>();
                            foreach (var co in list_Absences)
                            {
                                Absence nco = new Absence();
                                nco.FillEmbedded(co, noid, idesc);
                                Absences.Add(nco);
                            }
                        }
                    }
                }

                // No default entry exists for AbsencesExternal, so this block is reached only
                // after an entry has been registered for it.
                if (ImportReferenceHandling.ContainsKey(SenderNotificationTpl.MemberSchema.AbsencesExternal))
                {
                    SellenorDBCollection<Clerk.Absence> list_AbsencesExternal = senderNotificationTpl.AbsencesExternal;
                    if (list_AbsencesExternal.Count > 0)
                    {
                        ImportInfo idesc = ImportReferenceHandling[SenderNotificationTpl.MemberSchema.AbsencesExternal];

                        if (idesc == null)
                        {
                            AbsencesExternal_Ref = new List<Absence.ReferenceObject>();
                            foreach (var co in list_AbsencesExternal)
                            {
                                Absence.ReferenceObject nco = new Absence.ReferenceObject();
                                nco.Fill(co);
                                AbsencesExternal_Ref.Add(nco);
                            }
                        }
                        else
                        {
                            AbsencesExternal = new List<Absence>();
                            foreach (var co in list_AbsencesExternal)
                            {
                                Absence nco = new Absence();
                                nco.FillEmbedded(co, noid, idesc);
                                AbsencesExternal.Add(nco);
                            }
                        }
                    }
                }

                if (ImportReferenceHandling.ContainsKey(SenderNotificationTpl.MemberSchema.AbsencesRetro))
                {
                    // The entity collection holds AbsenceOneTime items, and each is filled into
                    // the general Absence reference or poco type.
                    SellenorDBCollection<Clerk.AbsenceOneTime> list_AbsencesRetro = senderNotificationTpl.AbsencesRetro;
                    if (list_AbsencesRetro.Count > 0)
                    {
                        ImportInfo idesc = ImportReferenceHandling[SenderNotificationTpl.MemberSchema.AbsencesRetro];

                        if (idesc == null)
                        {
                            AbsencesRetro_Ref = new List<Absence.ReferenceObject>();
                            foreach (var co in list_AbsencesRetro)
                            {
                                Absence.ReferenceObject nco = new Absence.ReferenceObject();
                                nco.Fill(co);
                                AbsencesRetro_Ref.Add(nco);
                            }
                        }
                        else
                        {
                            AbsencesRetro = new List<Absence>();
                            foreach (var co in list_AbsencesRetro)
                            {
                                Absence nco = new Absence();
                                nco.FillEmbedded(co, noid, idesc);
                                AbsencesRetro.Add(nco);
                            }
                        }
                    }
                }

                // Like the external absences, this block has no default entry and is reached only
                // once one is registered.
                if (ImportReferenceHandling.ContainsKey(SenderNotificationTpl.MemberSchema.AbsencesRetroExt))
                {
                    SellenorDBCollection<Clerk.AbsenceOneTime> list_AbsencesRetroExt = senderNotificationTpl.AbsencesRetroExt;
                    if (list_AbsencesRetroExt.Count > 0)
                    {
                        ImportInfo idesc = ImportReferenceHandling[SenderNotificationTpl.MemberSchema.AbsencesRetroExt];

                        if (idesc == null)
                        {
                            AbsencesRetroExt_Ref = new List<Absence.ReferenceObject>();
                            foreach (var co in list_AbsencesRetroExt)
                            {
                                Absence.ReferenceObject nco = new Absence.ReferenceObject();
                                nco.Fill(co);
                                AbsencesRetroExt_Ref.Add(nco);
                            }
                        }
                        else
                        {
                            AbsencesRetroExt = new List<Absence>();
                            foreach (var co in list_AbsencesRetroExt)
                            {
                                Absence nco = new Absence();
                                nco.FillEmbedded(co, noid, idesc);
                                AbsencesRetroExt.Add(nco);
                            }
                        }
                    }
                }
            }

            // Deputy handling writes into the same Absences and Absences_Ref lists as the sender
            // block, but it looks up its own deputy schema key in the dictionary.
            DeputyNotificationTpl deputyNotificationTpl = ent as DeputyNotificationTpl;
            if (deputyNotificationTpl != null)
            {
                // Type and AttachmentName are read only from deputy entities, so this method does
                // not set them for sender templates.
                if (!Type_Gemini2Poco_Ignore)
                {
                    Type = deputyNotificationTpl.Type;
                }

                if (!AttachmentName_Gemini2Poco_Ignore)
                {
                    AttachmentName = deputyNotificationTpl.AttachmentName;
                }

                // With the constructor's null entry for the deputy key, deputy absences become
                // Absence.ReferenceObject items in Absences_Ref.
                if (ImportReferenceHandling.ContainsKey(DeputyNotificationTpl.MemberSchema.Absences))
                {
                    SellenorDBCollection<Clerk.Absence> list_Absences = deputyNotificationTpl.Absences;
                    if (list_Absences.Count > 0)
                    {
                        ImportInfo idesc = ImportReferenceHandling[DeputyNotificationTpl.MemberSchema.Absences];

                        if (idesc == null)
                        {
                            Absences_Ref = new List<Absence.ReferenceObject>();
                            foreach (var co in list_Absences)
                            {
                                Absence.ReferenceObject nco = new Absence.ReferenceObject();
                                nco.Fill(co);
                                Absences_Ref.Add(nco);
                            }
                        }
                        else
                        {
                            Absences = new List<Absence>();
                            foreach (var co in list_Absences)
                            {
                                Absence nco = new Absence();
                                nco.FillEmbedded(co, noid, idesc);
                                Absences.Add(nco);
                            }
                        }
                    }
                }
            }

            // Members from here on exist on every notification template entity. Each is copied
            // regardless of subtype unless its ignore flag is set.
            if (!DisplayName_Gemini2Poco_Ignore)
            {
                DisplayName = ent.DisplayName;
            }

            if (!IsTemplate_Gemini2Poco_Ignore)
            {
                IsTemplate = ent.IsTemplate;
            }

            if (!Subject_Gemini2Poco_Ignore)
            {
                Subject = ent.Subject;
            }

            if (!BodyHtml_Gemini2Poco_Ignore)
            {
                BodyHtml = ent.BodyHtml;
            }

            if (!BodyText_Gemini2Poco_Ignore)
            {
                BodyText = ent.BodyText;
            }

            if (!HaveCustomText_Gemini2Poco_Ignore)
            {
                HaveCustomText = ent.HaveCustomText;
            }

            // Images are common to all templates, and with the constructor's ImportInfo they take
            // the embedded branch below.
            if (ImportReferenceHandling.ContainsKey(Clerk.NotificationTpl.MemberSchema.Images))
            {
                SellenorDBCollection<Clerk.Image> list_Images = ent.Images;
                if (list_Images.Count > 0)
                {
                    ImportInfo idesc = ImportReferenceHandling[Clerk.NotificationTpl.MemberSchema.Images];

                    // This branch applies only if the constructor's ImportInfo for images has been
                    // replaced with null.
                    if (idesc == null)
                    {
                        Images_Ref = new List<Image.ReferenceObject>();
                        foreach (var co in list_Images)
                        {
                            Image.ReferenceObject nco = new Image.ReferenceObject();
                            nco.Fill(co);
                            Images_Ref.Add(nco);
                        }
                    }
                    else
                    {
                        Images = new List<Image>();
                        foreach (var co in list_Images)
                        {
                            Image nco = new Image();
                            nco.FillEmbedded(co, noid, idesc);
                            Images.Add(nco);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Protects all referenced values of the current object
        /// </summary>
        /// <param name="dataProtector">The data protector</param>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            // Only embedded lists are walked, because the _Ref lists are not visited. A list is
            // processed when its import entry holds an ImportInfo, and the export entry is
            // consulted only when the import key is missing. Example: with the defaults, the
            // sender absence key maps to null, so no item is protected here, even if an export
            // entry exists, because the else branch is not reached.
            if (Absences != null)
            {
                if (ImportReferenceHandling.ContainsKey(SenderNotificationTpl.MemberSchema.Absences))
                {
                    if (ImportReferenceHandling[SenderNotificationTpl.MemberSchema.Absences] != null)
                    {
                        foreach (var ent in Absences)
                        {
                            // Null elements are skipped rather than dereferenced, and the loop
                            // goes on with the next item.
                            if (ent == null)
                            {
                                continue;
                            }

                            ent.Protect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(SenderNotificationTpl.MemberSchema.Absences))
                {
                    if (ExportReferenceHandling[SenderNotificationTpl.MemberSchema.Absences] != null)
                    {
                        foreach (var ent in Absences)
                        {
                            if (ent == null)
                            {
                                continue;
                            }

                            ent.Protect(dataProtector);
                        }
                    }
                }
            }

            // External absences have no default entry in either dictionary, so their items are
            // protected only after a key is registered.
            if (AbsencesExternal != null)
            {
                if (ImportReferenceHandling.ContainsKey(SenderNotificationTpl.MemberSchema.AbsencesExternal))
                {
                    if (ImportReferenceHandling[SenderNotificationTpl.MemberSchema.AbsencesExternal] != null)
                    {
                        foreach (var ent in AbsencesExternal)
                        {
                            if (ent == null)
                            {
                                continue;
                            }

                            ent.Protect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(SenderNotificationTpl.MemberSchema.AbsencesExternal))
                {
                    if (ExportReferenceHandling[SenderNotificationTpl.MemberSchema.AbsencesExternal] != null)
                    {
                        foreach (var ent in AbsencesExternal)
                        {
                            if (ent == null)
                            {
                                continue;
                            }

                            ent.Protect(dataProtector);
                        }
                    }
                }
            }

            // Retroactive absences are skipped by default, because their import key maps to null.
            if (AbsencesRetro != null)
            {
                if (ImportReferenceHandling.ContainsKey(SenderNotificationTpl.MemberSchema.AbsencesRetro))
                {
                    if (ImportReferenceHandling[SenderNotificationTpl.MemberSchema.AbsencesRetro] != null)
                    {
                        foreach (var ent in AbsencesRetro)
                        {
                            if (ent == null)
                            {
                                continue;
                            }

                            ent.Protect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(SenderNotificationTpl.MemberSchema.AbsencesRetro))
                {
                    if (ExportReferenceHandling[SenderNotificationTpl.MemberSchema.AbsencesRetro] != null)
                    {
                        foreach (var ent in AbsencesRetro)
                        {
                            if (ent == null)
                            {
                                continue;
                            }

                            ent.Protect(dataProtector);
                        }
                    }
                }
            }

            if (AbsencesRetroExt != null)
            {
                if (ImportReferenceHandling.ContainsKey(SenderNotificationTpl.MemberSchema.AbsencesRetroExt))
                {
                    if (ImportReferenceHandling[SenderNotificationTpl.MemberSchema.AbsencesRetroExt] != null)
                    {
                        foreach (var ent in AbsencesRetroExt)
                        {
                            if (ent == null)
                            {
                                continue;
                            }

                            ent.Protect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(SenderNotificationTpl.MemberSchema.AbsencesRetroExt))
                {
                    if (ExportReferenceHandling[SenderNotificationTpl.MemberSchema.AbsencesRetroExt] != null)
                    {
                        foreach (var ent in AbsencesRetroExt)
                        {
                            if (ent == null)
                            {
                                continue;
                            }

                            ent.Protect(dataProtector);
                        }
                    }
                }
            }

            // Absences is checked again under the deputy key because deputy templates fill the
            // same list through their own schema member.
            if (Absences != null)
            {
                if (ImportReferenceHandling.ContainsKey(DeputyNotificationTpl.MemberSchema.Absences))
                {
                    if (ImportReferenceHandling[DeputyNotificationTpl.MemberSchema.Absences] != null)
                    {
                        foreach (var ent in Absences)
                        {
                            if (ent == null)
                            {
                                continue;
                            }

                            ent.Protect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(DeputyNotificationTpl.MemberSchema.Absences))
                {
                    if (ExportReferenceHandling[DeputyNotificationTpl.MemberSchema.Absences] != null)
                    {
                        foreach (var ent in Absences)
                        {
                            if (ent == null)
                            {
                                continue;
                            }

                            ent.Protect(dataProtector);
                        }
                    }
                }
            }

            // Images take the import branch by default, since the constructor stores an ImportInfo
            // for them, so every non-null embedded image is protected.
            if (Images != null)
            {
                if (ImportReferenceHandling.ContainsKey(Clerk.NotificationTpl.MemberSchema.Images))
                {
                    if (ImportReferenceHandling[Clerk.NotificationTpl.MemberSchema.Images] != null)
                    {
                        foreach (var ent in Images)
                        {
                            if (ent == null)
                            {
                                continue;
                            }

                            ent.Protect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(Clerk.NotificationTpl.MemberSchema.Images))
                {
                    if (ExportReferenceHandling[Clerk.NotificationTpl.MemberSchema.Images] != null)
                    {
                        foreach (var ent in Images)
                        {
                            if (ent == null)
                            {
                                continue;
                            }

                            ent.Protect(dataProtector);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unprotects all referenced values of the current object
        /// </summary>
        /// <param name="dataProtector">The data protector</param>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            // This mirrors ProtectAutomatically, with the same key order, null tests and else
            // branches, and calls Unprotect on each embedded item. As long as the dictionaries do
            // not change between the two calls, both methods visit the same items.
            if (Absences != null)
            {
                if (ImportReferenceHandling.ContainsKey(SenderNotificationTpl.MemberSchema.Absences))
                {
                    if (ImportReferenceHandling[SenderNotificationTpl.MemberSchema.Absences] != null)
                    {
                        foreach (var ent in Absences)
                        {
                            if (ent == null)
                            {
                                continue;
                            }

                            ent.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(SenderNotificationTpl.MemberSchema.Absences))
                {
                    if (ExportReferenceHandling[SenderNotificationTpl.MemberSchema.Absences] != null)
                    {
                        foreach (var ent in Absences)
                        {
                            if (ent == null)
                            {
                                continue;
                            }

                            ent.Unprotect(dataProtector);
                        }
                    }
                }
            }

            // External absences are unprotected only when a key for them is registered, just as in
            // ProtectAutomatically.
            if (AbsencesExternal != null)
            {
                if (ImportReferenceHandling.ContainsKey(SenderNotificationTpl.MemberSchema.AbsencesExternal))
                {
                    if (ImportReferenceHandling[SenderNotificationTpl.MemberSchema.AbsencesExternal] != null)
                    {
                        foreach (var ent in AbsencesExternal)
                        {
                            if (ent == null)
                            {
                                continue;
                            }

                            ent.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(SenderNotificationTpl.MemberSchema.AbsencesExternal))
                {
                    if (ExportReferenceHandling[SenderNotificationTpl.MemberSchema.AbsencesExternal] != null)
                    {
                        foreach (var ent in AbsencesExternal)
                        {
                            if (ent == null)
                            {
                                continue;
                            }

                            ent.Unprotect(dataProtector);
                        }
                    }
                }
            }

            if (AbsencesRetro != null)
            {
                if (ImportReferenceHandling.ContainsKey(SenderNotificationTpl.MemberSchema.AbsencesRetro))
                {
                    if (ImportReferenceHandling[SenderNotificationTpl.MemberSchema.AbsencesRetro] != null)
                    {
                        foreach (var ent in AbsencesRetro)
                        {
                            if (ent == null)
                            {
                                continue;
                            }

                            ent.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(SenderNotificationTpl.MemberSchema.AbsencesRetro))
                {
                    if (ExportReferenceHandling[SenderNotificationTpl.MemberSchema.AbsencesRetro] != null)
                    {
                        foreach (var ent in AbsencesRetro)
                        {
                            if (ent == null)
                            {
                                continue;
                            }

                            ent.Unprotect(dataProtector);
                        }
                    }
                }
            }

            if (AbsencesRetroExt != null)
            {
                if (ImportReferenceHandling.ContainsKey(SenderNotificationTpl.MemberSchema.AbsencesRetroExt))
                {
                    if (ImportReferenceHandling[SenderNotificationTpl.MemberSchema.AbsencesRetroExt] != null)
                    {
                        foreach (var ent in AbsencesRetroExt)
                        {
                            if (ent == null)
                            {
                                continue;
                            }

                            ent.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(SenderNotificationTpl.MemberSchema.AbsencesRetroExt))
                {
                    if (ExportReferenceHandling[SenderNotificationTpl.MemberSchema.AbsencesRetroExt] != null)
                    {
                        foreach (var ent in AbsencesRetroExt)
                        {
                            if (ent == null)
                            {
                                continue;
                            }

                            ent.Unprotect(dataProtector);
                        }
                    }
                }
            }

            // This is the second pass over Absences, keyed by the deputy schema member and
            // matching the protect step.
            if (Absences != null)
            {
                if (ImportReferenceHandling.ContainsKey(DeputyNotificationTpl.MemberSchema.Absences))
                {
                    if (ImportReferenceHandling[DeputyNotificationTpl.MemberSchema.Absences] != null)
                    {
                        foreach (var ent in Absences)
                        {
                            if (ent == null)
                            {
                                continue;
                            }

                            ent.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(DeputyNotificationTpl.MemberSchema.Absences))
                {
                    if (ExportReferenceHandling[DeputyNotificationTpl.MemberSchema.Absences] != null)
                    {
                        foreach (var ent in Absences)
                        {
                            if (ent == null)
                            {
                                continue;
                            }

                            ent.Unprotect(dataProtector);
                        }
                    }
                }
            }

            // With the constructor defaults, this import branch runs, and each non-null embedded
            // image is unprotected.
            if (Images != null)
            {
                if (ImportReferenceHandling.ContainsKey(Clerk.NotificationTpl.MemberSchema.Images))
                {
                    if (ImportReferenceHandling[Clerk.NotificationTpl.MemberSchema.Images] != null)
                    {
                        foreach (var ent in Images)
                        {
                            if (ent == null)
                            {
                                continue;
                            }

                            ent.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(Clerk.NotificationTpl.MemberSchema.Images))
                {
                    if (ExportReferenceHandling[Clerk.NotificationTpl.MemberSchema.Images] != null)
                    {
                        foreach (var ent in Images)
                        {
                            if (ent == null)
                            {
                                continue;
                            }

                            ent.Unprotect(dataProtector);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Whether to ignore member setter during import
        /// </summary>
        [JsonIgnore]
        protected bool AlsoForRetroactive_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Whether to ignore member setter during import
        /// </summary>
        [JsonIgnore]
        protected bool Type_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Whether to ignore member setter during import
        /// </summary>
        [JsonIgnore]
        protected bool AttachmentName_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Whether to ignore member setter during import
        /// </summary>
        [JsonIgnore]
        protected bool DisplayName_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Whether to ignore member setter during import
        /// </summary>
        [JsonIgnore]
        protected bool IsTemplate_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Whether to ignore member setter during import
        /// </summary>
        [JsonIgnore]
        protected bool Subject_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Whether to ignore member setter during import
        /// </summary>
        [JsonIgnore]
        protected bool BodyHtml_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Whether to ignore member setter during import
        /// </summary>
        [JsonIgnore]
        protected bool BodyText_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Whether to ignore member setter during import
        /// </summary>
        [JsonIgnore]
        protected bool HaveCustomText_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Deactivates conversion of members from Gemini to this entity.
        /// 
        /// This implies that those members will be ignored when calling FillFromGeminiObject().
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            // Sets every import ignore flag for the scalar members of this class. Collections are
            // not covered, since ImportReferenceHandling controls them, and no method here sets
            // the flags back to false.
            AlsoForRetroactive_Gemini2Poco_Ignore = true;
            Type_Gemini2Poco_Ignore = true;
            AttachmentName_Gemini2Poco_Ignore = true;
            DisplayName_Gemini2Poco_Ignore = true;
            IsTemplate_Gemini2Poco_Ignore = true;
            Subject_Gemini2Poco_Ignore = true;
            BodyHtml_Gemini2Poco_Ignore = true;
            BodyText_Gemini2Poco_Ignore = true;
            HaveCustomText_Gemini2Poco_Ignore = true;
        }

        /// <summary>
        /// Whether to ignore member getter during export
        /// </summary>
        [JsonIgnore]
        protected bool AlsoForRetroactive_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Whether to ignore member getter during export
        /// </summary>
        [JsonIgnore]
        protected bool Type_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Whether to ignore member getter during export
        /// </summary>
        [JsonIgnore]
        protected bool AttachmentName_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Whether to ignore member getter during export
        /// </summary>
        [JsonIgnore]
        protected bool DisplayName_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Whether to ignore member getter during export
        /// </summary>
        [JsonIgnore]
        protected bool IsTemplate_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Whether to ignore member getter during export
        /// </summary>
        [JsonIgnore]
        protected bool Subject_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Whether to ignore member getter during export
        /// </summary>
        [JsonIgnore]
        protected bool BodyHtml_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Whether to ignore member getter during export
        /// </summary>
        [JsonIgnore]
        protected bool BodyText_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Whether to ignore member getter during export
        /// </summary>
        [JsonIgnore]
        protected bool HaveCustomText_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Deactivates conversion of members from this entity to Gemini.
        /// 
        /// This implies that those members will be ignored when calling FillGeminiObject().
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            // Sets every export ignore flag for the scalar members. Collections stay governed by
            // ExportReferenceHandling, and these flags stay set because nothing here resets them.
            AlsoForRetroactive_Poco2Gemini_Ignore = true;
            Type_Poco2Gemini_Ignore = true;
            AttachmentName_Poco2Gemini_Ignore = true;
            DisplayName_Poco2Gemini_Ignore = true;
            IsTemplate_Poco2Gemini_Ignore = true;
            Subject_Poco2Gemini_Ignore = true;
            BodyHtml_Poco2Gemini_Ignore = true;
            BodyText_Poco2Gemini_Ignore = true;
            HaveCustomText_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// Exports all standard members of the current object to the given
        /// entity.
        /// 
        /// This will skip import information such as ignore settings, null
        /// object references, or other flagged object information.
        /// </summary>
        /// <param name="entity">The object to fill.</param>
        /// <seealso cref="NotificationTpl.ExportReferencedObjects"/>
        /// <seealso cref="ConversionMethodSchema"/>
        /// <seealso cref="ConversionMethods"/>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            // The same cast rule as FillAutomatically applies: an entity that is not a template
            // makes the cast throw.
            var ent = (Clerk.NotificationTpl)entity;

            // The base members are exported first, then the template members are written onto the
            // same entity.
            base.ExportToGeminiObject(ent);

            // AlsoForRetroactive is written only to sender entities; for a deputy entity it is
            // dropped.
            SenderNotificationTpl senderNotificationTpl = ent as SenderNotificationTpl;
            if (senderNotificationTpl != null)
            {
                if (!AlsoForRetroactive_Poco2Gemini_Ignore)
                {
                    // A null poco value is not written, because HasValue guards the copy, so a
                    // member left out of the JSON keeps the entity's value. Example: exporting a
                    // poco with AlsoForRetroactive null onto a sender template holding true keeps
                    // true.
                    if (AlsoForRetroactive.HasValue)
                    {
                        senderNotificationTpl.AlsoForRetroactive = AlsoForRetroactive.Value;
                    }
                }
            }

            DeputyNotificationTpl deputyNotificationTpl = ent as DeputyNotificationTpl;
            if (deputyNotificationTpl != null)
            {
                // Type and AttachmentName reach only deputy entities, and each is written only
                // when it has a value.
                if (!Type_Poco2Gemini_Ignore)
                {
                    if (Type.HasValue)
                    {
                        deputyNotificationTpl.Type = Type.Value;
                    }
                }

                if (!AttachmentName_Poco2Gemini_Ignore)
                {
                    if (AttachmentName != null)
                    {
                        deputyNotificationTpl.AttachmentName = AttachmentName;
                    }
                }
            }

            // Common members pass the same two guards: the export ignore flag and a non-null
            // value. A string therefore cannot be cleared to null this way, though an empty string
            // is written.
            if (!DisplayName_Poco2Gemini_Ignore)
            {
                if (DisplayName != null)
                {
                    ent.DisplayName = DisplayName;
                }
            }

            if (!IsTemplate_Poco2Gemini_Ignore)
            {
                if (IsTemplate.HasValue)
                {
                    ent.IsTemplate = IsTemplate.Value;
                }
            }

            if (!Subject_Poco2Gemini_Ignore)
            {
                if (Subject != null)
                {
                    ent.Subject = Subject;
                }
            }

            if (!BodyHtml_Poco2Gemini_Ignore)
            {
                if (BodyHtml != null)
                {
                    ent.BodyHtml = BodyHtml;
                }
            }

            if (!BodyText_Poco2Gemini_Ignore)
            {
                if (BodyText != null)
                {
                    ent.BodyText = BodyText;
                }
            }

            if (!HaveCustomText_Poco2Gemini_Ignore)
            {
                if (HaveCustomText.HasValue)
                {
                    ent.HaveCustomText = HaveCustomText.Value;
                }
            }
        }

        /// <summary>
        /// Exports all referenced members of the current object to the given
        /// entity.
        /// </summary>
        /// <param name="ctx">The object to fill.</param>
        /// <param name="entity">The object to fill.</param>
        /// <seealso cref="NotificationTpl.ExportToGeminiObject"/>
        /// <seealso cref="ConversionMethodSchema"/>
        /// <seealso cref="ConversionMethods"/>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            // The same cast applies, so only template entities can receive the collections.
            var ent = (Clerk.NotificationTpl)entity;

            // The base type exports its referenced objects first, before the template collections.
            base.ExportReferencedObjects(ctx, ent);

            SenderNotificationTpl senderNotificationTpl = ent as SenderNotificationTpl;
            if (senderNotificationTpl != null)
            {
                // Export mirrors import but reads ExportReferenceHandling. A missing key skips the
                // collection, an ExportInfo sends the embedded list to SetMultiObject, and a null
                // entry sends the _Ref list to SetMultiReference. The constructor registers no
                // absence keys here, so by default absences are not written back.
                if (ExportReferenceHandling.ContainsKey(SenderNotificationTpl.MemberSchema.Absences))
                {
                    ExportInfo edesc = ExportReferenceHandling[SenderNotificationTpl.MemberSchema.Absences];

                    if (edesc != null)
                    {
                        // With an ExportInfo, only the embedded list is used, and a filled _Ref
                        // list is ignored. A null embedded list skips the collection entirely.
                        if (Absences != null)
                        {
                            // The change log call receives this object, the member key, the list
                            // and the LogAsReference flag before the list is handed to
                            // SetMultiObject.
                            Services.SetChangeLogObject(this, SenderNotificationTpl.MemberSchema.Absences, Absences, edesc.LogAsReference);
                            // The result of IsCreating on the target entity and the ExportInfo are
                            // passed along with the list and the member key.
                            Services.SetMultiObject<Absence, Clerk.Absence>(ctx, Absences, senderNotificationTpl, SenderNotificationTpl.MemberSchema.Absences, IsCreating(senderNotificationTpl), edesc);
                        }
                    }
                    else if (Absences_Ref != null)
                    {
                        // The reference path logs the references first, then passes them to
                        // SetMultiReference for the same member.
                        Services.SetChangeLogReference(this, SenderNotificationTpl.MemberSchema.Absences, Absences_Ref);
                        Services.SetMultiReference<Absence.ReferenceObject, Clerk.Absence>(ctx, Absences_Ref, senderNotificationTpl, SenderNotificationTpl.MemberSchema.Absences);
                    }
                }

                if (ExportReferenceHandling.ContainsKey(SenderNotificationTpl.MemberSchema.AbsencesExternal))
                {
                    ExportInfo edesc = ExportReferenceHandling[SenderNotificationTpl.MemberSchema.AbsencesExternal];

                    if (edesc != null)
                    {
                        if (AbsencesExternal != null)
                        {
                            Services.SetChangeLogObject(this, SenderNotificationTpl.MemberSchema.AbsencesExternal, AbsencesExternal, edesc.LogAsReference);
                            Services.SetMultiObject<Absence, Clerk.Absence>(ctx, AbsencesExternal, senderNotificationTpl, SenderNotificationTpl.MemberSchema.AbsencesExternal, IsCreating(senderNotificationTpl), edesc);
                        }
                    }
                    else if (AbsencesExternal_Ref != null)
                    {
                        Services.SetChangeLogReference(this, SenderNotificationTpl.MemberSchema.AbsencesExternal, AbsencesExternal_Ref);
                        Services.SetMultiReference<Absence.ReferenceObject, Clerk.Absence>(ctx, AbsencesExternal_Ref, senderNotificationTpl, SenderNotificationTpl.MemberSchema.AbsencesExternal);
                    }
                }

                if (ExportReferenceHandling.ContainsKey(SenderNotificationTpl.MemberSchema.AbsencesRetro))
                {
                    ExportInfo edesc = ExportReferenceHandling[SenderNotificationTpl.MemberSchema.AbsencesRetro];

                    if (edesc != null)
                    {
                        if (AbsencesRetro != null)
                        {
                            Services.SetChangeLogObject(this, SenderNotificationTpl.MemberSchema.AbsencesRetro, AbsencesRetro, edesc.LogAsReference);
                            // Retroactive lists are exported with Clerk.AbsenceOneTime as the
                            // entity type, matching the type they were read from.
                            Services.SetMultiObject<Absence, Clerk.AbsenceOneTime>(ctx, AbsencesRetro, senderNotificationTpl, SenderNotificationTpl.MemberSchema.AbsencesRetro, IsCreating(senderNotificationTpl), edesc);
                        }
                    }
                    else if (AbsencesRetro_Ref != null)
                    {
                        Services.SetChangeLogReference(this, SenderNotificationTpl.MemberSchema.AbsencesRetro, AbsencesRetro_Ref);
                        Services.SetMultiReference<Absence.ReferenceObject, Clerk.AbsenceOneTime>(ctx, AbsencesRetro_Ref, senderNotificationTpl, SenderNotificationTpl.MemberSchema.AbsencesRetro);
                    }
                }

                if (ExportReferenceHandling.ContainsKey(SenderNotificationTpl.MemberSchema.AbsencesRetroExt))
                {
                    ExportInfo edesc = ExportReferenceHandling[SenderNotificationTpl.MemberSchema.AbsencesRetroExt];

                    if (edesc != null)
                    {
                        if (AbsencesRetroExt != null)
                        {
                            Services.SetChangeLogObject(this, SenderNotificationTpl.MemberSchema.AbsencesRetroExt, AbsencesRetroExt, edesc.LogAsReference);
                            // Retroactive external absences use the same AbsenceOneTime mapping,
                            // and they are reached only once an export key is registered.
                            Services.SetMultiObject<Absence, Clerk.AbsenceOneTime>(ctx, AbsencesRetroExt, senderNotificationTpl, SenderNotificationTpl.MemberSchema.AbsencesRetroExt, IsCreating(senderNotificationTpl), edesc);
                        }
                    }
                    else if (AbsencesRetroExt_Ref != null)
                    {
                        Services.SetChangeLogReference(this, SenderNotificationTpl.MemberSchema.AbsencesRetroExt, AbsencesRetroExt_Ref);
                        Services.SetMultiReference<Absence.ReferenceObject, Clerk.AbsenceOneTime>(ctx, AbsencesRetroExt_Ref, senderNotificationTpl, SenderNotificationTpl.MemberSchema.AbsencesRetroExt);
                    }
                }
            }

            // Deputy absences are exported from the same Absences and Absences_Ref lists, under
            // the deputy schema key.
            DeputyNotificationTpl deputyNotificationTpl = ent as DeputyNotificationTpl;
            if (deputyNotificationTpl != null)
            {
                if (ExportReferenceHandling.ContainsKey(DeputyNotificationTpl.MemberSchema.Absences))
                {
                    ExportInfo edesc = ExportReferenceHandling[DeputyNotificationTpl.MemberSchema.Absences];

                    if (edesc != null)
                    {
                        if (Absences != null)
                        {
                            Services.SetChangeLogObject(this, DeputyNotificationTpl.MemberSchema.Absences, Absences, edesc.LogAsReference);
                            Services.SetMultiObject<Absence, Clerk.Absence>(ctx, Absences, deputyNotificationTpl, DeputyNotificationTpl.MemberSchema.Absences, IsCreating(deputyNotificationTpl), edesc);
                        }
                    }
                    else if (Absences_Ref != null)
                    {
                        Services.SetChangeLogReference(this, DeputyNotificationTpl.MemberSchema.Absences, Absences_Ref);
                        Services.SetMultiReference<Absence.ReferenceObject, Clerk.Absence>(ctx, Absences_Ref, deputyNotificationTpl, DeputyNotificationTpl.MemberSchema.Absences);
                    }
                }
            }

            // Images are exported for any template entity. With the constructor's ExportInfo they
            // take the embedded branch, and LogAsReference true goes to the change log call.
            if (ExportReferenceHandling.ContainsKey(Clerk.NotificationTpl.MemberSchema.Images))
            {
                ExportInfo edesc = ExportReferenceHandling[Clerk.NotificationTpl.MemberSchema.Images];

                if (edesc != null)
                {
                    if (Images != null)
                    {
                        Services.SetChangeLogObject(this, Clerk.NotificationTpl.MemberSchema.Images, Images, edesc.LogAsReference);
                        // The template entity itself is passed as the owner here, because images
                        // are read from every template rather than from one subtype.
                        Services.SetMultiObject<Image, Clerk.Image>(ctx, Images, ent, Clerk.NotificationTpl.MemberSchema.Images, IsCreating(ent), edesc);
                    }
                }
                else if (Images_Ref != null)
                {
                    Services.SetChangeLogReference(this, Clerk.NotificationTpl.MemberSchema.Images, Images_Ref);
                    Services.SetMultiReference<Image.ReferenceObject, Clerk.Image>(ctx, Images_Ref, ent, Clerk.NotificationTpl.MemberSchema.Images);
                }
            }
        }

        /// <summary>
        /// Describes a reference for the actual entity object.
        /// </summary>
        public new class ReferenceObject : SellenorDBEntityClerk.ReferenceObject
        {
            /// <summary>
            /// Fills the current object with the data from the given entity next to
            /// all references.
            /// 
            /// This will only fill the given poco object and skips all null object
            /// references. 
            /// </summary>
            /// <param name="e">The entity to work on.</param>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                // The reference object uses the same cast and adds only DisplayName to what the
                // base reference fills, matching the two values that AsReferenceObject sets.
                var ent = (Clerk.NotificationTpl)e;

                base.FillAutomatically(ent);

                DisplayName = ent.DisplayName;
            }
        }
    }
}
