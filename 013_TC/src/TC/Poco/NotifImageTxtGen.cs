/*
 * Converts a notification-image text entity (TC.NotifImageTxtGen) to and from a JSON-serialisable
 * object. FillAutomatically copies six scalar fields from the entity and, guided by
 * ImportReferenceHandling, turns the two related lists into either reference objects or fully
 * embedded objects. ExportToGeminiObject and ExportReferencedObjects write the scalars and lists
 * back, guided by ExportReferenceHandling. In both maps a member key with a null value selects
 * reference mode and a non-null value selects embedded mode, which decides whether X or X_Ref of
 * each list pair is filled or read. Two sets of ignore flags can suppress individual scalars in
 * each direction.
 */
using System.Collections.Generic;
using MelvoRa.Gemini;
using Newtonsoft.Json;
using System;
using MelvoRa.Gemini.Poco;

namespace TC.Poco
{
    using OBDALIA.Poco;
    public class NotifImageTxtGen : SellenorDBEntityTC
    {
        // Regular fields

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayName;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Reference;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Text;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? DoResolveText;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? AsCaptcha;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Int64? FontSize;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<NotificationTPL> NotifTemplates;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<NotificationTPL.ReferenceObject> NotifTemplates_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<PdfCrypt2Tpl> PdfCrypt2ResMails;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<PdfCrypt2Tpl.ReferenceObject> PdfCrypt2ResMails_Ref;


        /// <summary>
        /// Goes through the ReferenceObject constructor, which takes ID, DisplayName and Reference
        /// from this object.
        /// </summary>
        public ReferenceObject AsReferenceObject()
        {
            return new ReferenceObject(this);
        }


        /// <summary>
        /// noid is not read here; it is only passed on to base.FillAutomatically and to each
        /// embedded child's FillEmbedded.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            var entity = (TC.NotifImageTxtGen) e;
            // The base class fills its own members first. The cast above throws
            // InvalidCastException if e is not a TC.NotifImageTxtGen.
            base.FillAutomatically(entity, noid);

            // Each scalar is copied unless its Gemini2Poco ignore flag is set. The flags default
            // to false, so all six are copied unless DeactivateAllGemini2Poco or a partial class
            // turns them on.
            if (!DisplayName_Gemini2Poco_Ignore) DisplayName = entity.DisplayName;
            if (!Reference_Gemini2Poco_Ignore) Reference = entity.Reference;
            if (!Text_Gemini2Poco_Ignore) Text = entity.Text;
            if (!DoResolveText_Gemini2Poco_Ignore) DoResolveText = entity.DoResolveText;
            if (!AsCaptcha_Gemini2Poco_Ignore) AsCaptcha = entity.AsCaptcha;
            if (!FontSize_Gemini2Poco_Ignore) FontSize = entity.FontSize;

            // A member missing from ImportReferenceHandling is skipped entirely, and
            // NotifTemplates and NotifTemplates_Ref keep whatever they held.
            if (ImportReferenceHandling.ContainsKey(TC.NotifImageTxtGen.MemberSchema.NotifTemplates))
            {
                var notifTemplates = entity.NotifTemplates;
                // An empty source list also leaves both fields untouched, so on a new object they
                // stay null instead of becoming empty lists.
                if (notifTemplates.Count > 0)
                    if (ImportReferenceHandling[TC.NotifImageTxtGen.MemberSchema.NotifTemplates] == null)
                    {
                        // A null handling value means reference mode. For example, with two
                        // templates on the entity, NotifTemplates_Ref gets two ReferenceObjects
                        // filled from them and NotifTemplates stays null.
                        NotifTemplates_Ref = new List<NotificationTPL.ReferenceObject>();
                        foreach (var gemObj in notifTemplates)
                        {
                            var poccoObj = new TC.Poco.NotificationTPL.ReferenceObject();
                            poccoObj.Fill((SellenorDBEntity) gemObj);
                            NotifTemplates_Ref.Add(poccoObj);
                        }
                    }
                    else
                    {
                        // A non-null value is the handling for the next level down; FillEmbedded
                        // receives it so each child can decide how to import its own references.
                        var nextLevelSwitch = ImportReferenceHandling[TC.NotifImageTxtGen.MemberSchema.NotifTemplates];
                        NotifTemplates = new List<NotificationTPL>();
                        foreach (var gemObj in notifTemplates)
                        {
                            var poccoObj = new TC.Poco.NotificationTPL();
                            poccoObj.FillEmbedded((SellenorDBEntity) gemObj, noid, nextLevelSwitch);
                            NotifTemplates.Add(poccoObj);
                        }
                    }
            }

            // Follows the same rules as NotifTemplates: an absent key or an empty list skips, a
            // null value builds references, and a non-null value builds embedded objects.
            if (ImportReferenceHandling.ContainsKey(TC.NotifImageTxtGen.MemberSchema.PdfCrypt2ResMails))
            {
                var pdfCrypt2ResMails = entity.PdfCrypt2ResMails;
                if (pdfCrypt2ResMails.Count > 0)
                    if (ImportReferenceHandling[TC.NotifImageTxtGen.MemberSchema.PdfCrypt2ResMails] == null)
                    {
                        PdfCrypt2ResMails_Ref = new List<PdfCrypt2Tpl.ReferenceObject>();
                        foreach (var gemObj in pdfCrypt2ResMails)
                        {
                            var poccoObj = new OBDALIA.Poco.PdfCrypt2Tpl.ReferenceObject();
                            poccoObj.Fill((SellenorDBEntity) gemObj);
                            PdfCrypt2ResMails_Ref.Add(poccoObj);
                        }
                    }
                    else
                    {
                        var nextLevelSwitch = ImportReferenceHandling[TC.NotifImageTxtGen.MemberSchema.PdfCrypt2ResMails];
                        PdfCrypt2ResMails = new List<PdfCrypt2Tpl>();
                        foreach (var gemObj in pdfCrypt2ResMails)
                        {
                            var poccoObj = new OBDALIA.Poco.PdfCrypt2Tpl();
                            poccoObj.FillEmbedded((SellenorDBEntity) gemObj, noid, nextLevelSwitch);
                            PdfCrypt2ResMails.Add(poccoObj);
                        }
                    }
            }
        }

        /// <summary>
        /// Walks only the embedded lists; the _Ref lists are never passed to the protector.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            if (NotifTemplates != null)
            {
                // ImportReferenceHandling is checked first, and ExportReferenceHandling is used
                // only when the import map lacks the key. An import entry in reference mode
                // therefore blocks protection even if the export map would embed.
                if (ImportReferenceHandling.ContainsKey(TC.NotifImageTxtGen.MemberSchema.NotifTemplates))
                {
                    // A null value means reference mode, so no embedded items are protected.
                    if (ImportReferenceHandling[TC.NotifImageTxtGen.MemberSchema.NotifTemplates] == null) { }
                    else foreach (var item in NotifTemplates)
                    {
                       // A null entry in the list is skipped instead of having Protect called on
                       // it.
                       if (item == null) continue;
                       item.Protect(dataProtector);
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.NotifImageTxtGen.MemberSchema.NotifTemplates))
                {
                    if (ExportReferenceHandling[TC.NotifImageTxtGen.MemberSchema.NotifTemplates] != null)
                    {
                        foreach (var item in NotifTemplates)
                        {
                           if (item == null) continue;
                           item.Protect(dataProtector);
                        }
                    }
                    else
                    {
                        // Reference ignore
                    }
                }
            }
            // Applies the same map order and null rules as NotifTemplates above.
            if (PdfCrypt2ResMails != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.NotifImageTxtGen.MemberSchema.PdfCrypt2ResMails))
                {
                    if (ImportReferenceHandling[TC.NotifImageTxtGen.MemberSchema.PdfCrypt2ResMails] == null) { }
                    else foreach (var item in PdfCrypt2ResMails)
                    {
                       if (item == null) continue;
                       item.Protect(dataProtector);
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.NotifImageTxtGen.MemberSchema.PdfCrypt2ResMails))
                {
                    if (ExportReferenceHandling[TC.NotifImageTxtGen.MemberSchema.PdfCrypt2ResMails] != null)
                    {
                        foreach (var item in PdfCrypt2ResMails)
                        {
                           if (item == null) continue;
                           item.Protect(dataProtector);
                        }
                    }
                    else
                    {
                        // Reference ignore
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors ProtectAutomatically with Unprotect under the same map order, so the same maps
        /// reach the same items in both directions.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (NotifTemplates != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.NotifImageTxtGen.MemberSchema.NotifTemplates))
                {
                    if (ImportReferenceHandling[TC.NotifImageTxtGen.MemberSchema.NotifTemplates] == null) { }
                    else foreach (var item in NotifTemplates)
                    {
                       if (item == null) continue;
                       item.Unprotect(dataProtector);
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.NotifImageTxtGen.MemberSchema.NotifTemplates))
                {
                    if (ExportReferenceHandling[TC.NotifImageTxtGen.MemberSchema.NotifTemplates] != null)
                    {
                        foreach (var item in NotifTemplates)
                        {
                           if (item == null) continue;
                           item.Unprotect(dataProtector);
                        }
                    }
                    else
                    {
                        // Reference ignore
                    }
                }
            }
            // Uses the same checks as for NotifTemplates above.
            if (PdfCrypt2ResMails != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.NotifImageTxtGen.MemberSchema.PdfCrypt2ResMails))
                {
                    if (ImportReferenceHandling[TC.NotifImageTxtGen.MemberSchema.PdfCrypt2ResMails] == null) { }
                    else foreach (var item in PdfCrypt2ResMails)
                    {
                       if (item == null) continue;
                       item.Unprotect(dataProtector);
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.NotifImageTxtGen.MemberSchema.PdfCrypt2ResMails))
                {
                    if (ExportReferenceHandling[TC.NotifImageTxtGen.MemberSchema.PdfCrypt2ResMails] != null)
                    {
                        foreach (var item in PdfCrypt2ResMails)
                        {
                           if (item == null) continue;
                           item.Unprotect(dataProtector);
                        }
                    }
                    else
                    {
                        // Reference ignore
                    }
                }
            }
        }



        // Flagging Ignore fields (manually, via generation partial) for Serialisation --------

        [JsonIgnore]
        protected bool DisplayName_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// JsonIgnore keeps these control flags out of the serialised output.
        /// </summary>
        [JsonIgnore]
        protected bool Reference_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Text_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool DoResolveText_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool AsCaptcha_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool FontSize_Gemini2Poco_Ignore { get; set; }

        // Function to deactivate Serialisation of a Poco-Object
        protected void DeactivateAllGemini2Poco()
        {
            // Stops FillAutomatically from copying all six scalars. The related lists are still
            // imported, because ImportReferenceHandling governs them, not these flags.
            DisplayName_Gemini2Poco_Ignore = true;
            Reference_Gemini2Poco_Ignore = true;
            Text_Gemini2Poco_Ignore = true;
            DoResolveText_Gemini2Poco_Ignore = true;
            AsCaptcha_Gemini2Poco_Ignore = true;
            FontSize_Gemini2Poco_Ignore = true;
        }        


        // Flagging Ignore fields (manually, via generation partial) for Serialisation --------

        [JsonIgnore]
        protected bool DisplayName_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// These Poco2Gemini flags are read only by ExportToGeminiObject and, like the Gemini2Poco
        /// flags, default to false.
        /// </summary>
        [JsonIgnore]
        protected bool Reference_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Text_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool DoResolveText_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool AsCaptcha_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool FontSize_Poco2Gemini_Ignore { get; set; }


        // Function to deactivate Serialisation of a Poco-Object
        protected void DeactivateAllPoco2Gemini()
        {
            // After this call ExportToGeminiObject writes none of the scalars, but
            // ExportReferencedObjects still writes the lists.
            DisplayName_Poco2Gemini_Ignore = true;
            Reference_Poco2Gemini_Ignore = true;
            Text_Poco2Gemini_Ignore = true;
            DoResolveText_Poco2Gemini_Ignore = true;
            AsCaptcha_Poco2Gemini_Ignore = true;
            FontSize_Poco2Gemini_Ignore = true;
        }

        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            var ent = (TC.NotifImageTxtGen) entity;

            // The base export runs before this type's scalars are written.
            base.ExportToGeminiObject(entity);

            // A null value counts as no change, so the entity keeps its current DisplayName
            // instead of having it cleared; each field below follows the same rule.
            if (!DisplayName_Poco2Gemini_Ignore && DisplayName != null) ent.DisplayName = DisplayName;
            if (!Reference_Poco2Gemini_Ignore && Reference != null) ent.Reference = Reference;
            if (!Text_Poco2Gemini_Ignore && Text != null) ent.Text = Text;
            // The null check just before makes this cast from bool? succeed.
            if (!DoResolveText_Poco2Gemini_Ignore && DoResolveText != null)
                ent.DoResolveText = (bool) DoResolveText;
            if (!AsCaptcha_Poco2Gemini_Ignore && AsCaptcha != null) ent.AsCaptcha = (bool) AsCaptcha;
            if (!FontSize_Poco2Gemini_Ignore && FontSize != null) ent.FontSize = (long) FontSize;
        }

        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            var gemObj = (TC.NotifImageTxtGen) entity;

           // Only members listed in ExportReferenceHandling are written, and a listed member whose
           // list is null is skipped, which leaves the entity's existing relation as it is.
           base.ExportReferencedObjects(ctx, entity);
           if (ExportReferenceHandling.ContainsKey(TC.NotifImageTxtGen.MemberSchema.NotifTemplates))
           {
               var exportInfo = ExportReferenceHandling[TC.NotifImageTxtGen.MemberSchema.NotifTemplates];
               // A non-null exportInfo means embedded mode. The change-log entry is recorded
               // before SetMultiObject writes the full objects, which receives IsCreating(gemObj)
               // and exportInfo.
               if (exportInfo != null)
               {

                    if (NotifTemplates != null)
                    {
                       Services.SetChangeLogObject(this, TC.NotifImageTxtGen.MemberSchema.NotifTemplates, NotifTemplates, exportInfo.LogAsReference);
                       Services.SetMultiObject<NotificationTPL, TC.NotificationTPL>(ctx, NotifTemplates, gemObj, TC.NotifImageTxtGen.MemberSchema.NotifTemplates, IsCreating(gemObj), exportInfo);
                   }
               }
               else
               {
                    // Reference
                    if (NotifTemplates_Ref != null)
                    {
                       // A null exportInfo means reference mode, so only NotifTemplates_Ref is
                       // read and NotifTemplates is ignored.
                       Services.SetChangeLogReference(this, TC.NotifImageTxtGen.MemberSchema.NotifTemplates, NotifTemplates_Ref);
                       Services.SetMultiReference<NotificationTPL.ReferenceObject, TC.NotificationTPL>(ctx, NotifTemplates_Ref, gemObj, TC.NotifImageTxtGen.MemberSchema.NotifTemplates);
                   }
               }
           }
           // Makes the same embedded/reference choice as NotifTemplates.
           if (ExportReferenceHandling.ContainsKey(TC.NotifImageTxtGen.MemberSchema.PdfCrypt2ResMails))
           {
               var exportInfo = ExportReferenceHandling[TC.NotifImageTxtGen.MemberSchema.PdfCrypt2ResMails];
               if (exportInfo != null)
               {

                    if (PdfCrypt2ResMails != null)
                    {
                       Services.SetChangeLogObject(this, TC.NotifImageTxtGen.MemberSchema.PdfCrypt2ResMails, PdfCrypt2ResMails, exportInfo.LogAsReference);
                       // The target entity type here is PdfCrypt2TplResultMail, while the list
                       // holds PdfCrypt2Tpl objects.
                       Services.SetMultiObject<PdfCrypt2Tpl, PdfCrypt2TplResultMail>(ctx, PdfCrypt2ResMails, gemObj, TC.NotifImageTxtGen.MemberSchema.PdfCrypt2ResMails, IsCreating(gemObj), exportInfo);
                   }
               }
               else
               {
                    // Reference
                    if (PdfCrypt2ResMails_Ref != null)
                    {
                       Services.SetChangeLogReference(this, TC.NotifImageTxtGen.MemberSchema.PdfCrypt2ResMails, PdfCrypt2ResMails_Ref);
                       Services.SetMultiReference<PdfCrypt2Tpl.ReferenceObject, PdfCrypt2TplResultMail>(ctx, PdfCrypt2ResMails_Ref, gemObj, TC.NotifImageTxtGen.MemberSchema.PdfCrypt2ResMails);
                   }
               }
           }
        }

        /// <summary>
        /// Carries only ObjectID, DisplayName and Reference, so a NotifImageTxtGen can be linked
        /// without its text or related lists.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// The private setter means only the constructor and the fill methods below set
            /// Reference; the explicit name fixes the JSON key as "Reference".
            /// </summary>
            [JsonProperty("Reference", NullValueHandling = NullValueHandling.Ignore)]
            public string Reference { get; private set; }

            /// <summary>
            /// Leaves every field unset, for objects that are filled afterwards.
            /// </summary>
            public ReferenceObject()
            {
            }

            /// <summary>
            /// Fills from this class's own object rather than from a database entity, and the ID
            /// becomes ObjectID.
            /// </summary>
            public ReferenceObject(NotifImageTxtGen image)
            {
                ObjectID = image.ID;
                DisplayName = image.DisplayName;
                Reference = image.Reference;
            }

            protected override void FillManually(SellenorDBEntity entity)
            {
                base.FillManually(entity); // Fill all the properies from the parent
                // The pattern match makes an entity of another type be skipped after the base fill
                // instead of throwing.
                if (entity is TC.NotifImageTxtGen image)
                {
                    DisplayName = image.DisplayName;
                    Reference = image.Reference;
                }
            }

            protected override void FillAutomatically(SellenorDBEntity e)
            {
                var entity = (TC.NotifImageTxtGen) e;
                // Unlike FillManually, the cast above throws for a wrong entity type. Only
                // DisplayName is copied here; Reference is set only by FillManually or the
                // constructor.
                base.FillAutomatically(entity);

                DisplayName = entity.DisplayName;
            }
        }
    }
}
