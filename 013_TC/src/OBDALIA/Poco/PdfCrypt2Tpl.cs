/*
 * Converts a stored TC.PdfCrypt2Tpl entity into a JSON transfer object and writes it back again.
 * FillAutomatically copies the scalar members. For each collection it copies either embedded
 * objects or lightweight reference objects, and the ImportReferenceHandling entry decides which.
 * ExportToGeminiObject writes the non-null scalars back to an entity, and ExportReferencedObjects
 * then writes the collections back, with the ExportReferenceHandling entry deciding the form.
 * ProtectAutomatically and UnprotectAutomatically pass a data protector only to the items of
 * embedded lists. The two dictionaries are filled in the constructor and are the state shared by
 * all of these paths.
 */
using TC;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using OBDALIA;

namespace OBDALIA.Poco
{
    using TC.Poco;
    /// <summary>
    /// Transfer object for a stored TC.PdfCrypt2Tpl. Members that exist only on the
    /// PdfCrypt2TplResultMail or PdfCrypt2TplHeader subtypes are filled and exported only when the
    /// stored entity is of that subtype. Fields left null are omitted from the JSON.
    /// </summary>
    public class PdfCrypt2Tpl : SellenorDBEntityTC
    {
        /// <summary>
        /// Filled only from a PdfCrypt2TplResultMail and written back only to one. For every other
        /// stored type it stays null and is left out of the JSON.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Subject;

        /// <summary>
        /// Holds embedded copies and is filled only when the import entry for GeneratedImages is
        /// non-null. The constructor sets that entry to null, so by default only
        /// GeneratedImages_Ref is filled.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<NotifImageTxtGen> GeneratedImages;

        /// <summary>
        /// Reference form of GeneratedImages, used when the import entry is present but null. On
        /// export it is written through SetMultiReference instead of SetMultiObject.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<NotifImageTxtGen.ReferenceObject> GeneratedImages_Ref;

        /// <summary>
        /// Shared by the ResultMail and Header subtypes. Both subtype blocks fill this one field
        /// and write it back from here, each through its own schema member.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<JobBase> Jobs;

        /// <summary>
        /// Reference form of Jobs. It is the default form, because the constructor sets both Jobs
        /// import entries to null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<JobBase.ReferenceObject> Jobs_Ref;

        /// <summary>
        /// Nullable so that a missing value is left out of the JSON and leaves the stored value
        /// unchanged on export. Only PdfCrypt2TplHeader carries this member.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UsePlainText;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayName;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string BodyText;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string BodyHtml;

        /// <summary>
        /// Nullable for the same reason as UsePlainText. It is read from and written to every
        /// PdfCrypt2Tpl, not only a subtype.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UserdefinedPlainText;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Comment;

        /// <summary>
        /// The constructor gives Images a non-null ImportInfo, so by default this list of embedded
        /// copies is filled and Images_Ref stays null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<PdfCrypt2Image> Images;

        /// <summary>
        /// Used only if the Images import entry is replaced with null. On export it is used only if
        /// the export entry is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<PdfCrypt2Image.ReferenceObject> Images_Ref;

        public PdfCrypt2Tpl() : base()
        {
            // Each entry controls the member as follows. A non-null ImportInfo makes the fill copy
            // embedded objects. A present key with a null value makes it copy reference objects. A
            // missing key skips the member. With these defaults, images come in as PdfCrypt2Image
            // objects, while GeneratedImages and both Jobs members come in as ReferenceObject
            // lists.
            ImportReferenceHandling[TC.PdfCrypt2Tpl.MemberSchema.Images] = new ImportInfo();
            ImportReferenceHandling[TC.PdfCrypt2TplResultMail.MemberSchema.GeneratedImages] = null;
            ImportReferenceHandling[TC.PdfCrypt2TplResultMail.MemberSchema.Jobs] = null;
            ImportReferenceHandling[TC.PdfCrypt2TplHeader.MemberSchema.Jobs] = null;
            // On export, a non-null ExportInfo writes full objects and logs them as references. A
            // null entry writes the matching _Ref list instead.
            ExportReferenceHandling[TC.PdfCrypt2Tpl.MemberSchema.Images] = new ExportInfo() { LogAsReference = true };
            ExportReferenceHandling[TC.PdfCrypt2TplResultMail.MemberSchema.GeneratedImages] = null;
            ExportReferenceHandling[TC.PdfCrypt2TplResultMail.MemberSchema.Jobs] = null;
            ExportReferenceHandling[TC.PdfCrypt2TplHeader.MemberSchema.Jobs] = null;
        }

        /// <summary>
        /// Produces a reference that carries only this object's ID and DisplayName.
        /// </summary>
        public PdfCrypt2Tpl.ReferenceObject AsReferenceObject()
        {
            return new PdfCrypt2Tpl.ReferenceObject(this);
        }

        /// <summary>
        /// Throws InvalidCastException if e is not a TC.PdfCrypt2Tpl. The base fill runs
        /// first, so base members are set before the subtype blocks below.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            // The base fill runs on the cast entity before any member here is touched.
            TC.PdfCrypt2Tpl obj_0 = (TC.PdfCrypt2Tpl)e;
            base.FillAutomatically(obj_0, noid);
            // Subtype-only members are read only when the runtime type matches. A plain
            // PdfCrypt2Tpl skips this block and the Header block and fills only the base members
            // further down.
            if (obj_0 is TC.PdfCrypt2TplResultMail obj_1)
            {
                // When a subclass sets the ignore flag, Subject keeps whatever value it already
                // held.
                if (!Subject_Gemini2Poco_Ignore)
                {
                    Subject = obj_1.Subject;
                }
                // If the key is removed from the dictionary, both GeneratedImages and
                // GeneratedImages_Ref stay null and the member is not handled at all.
                if (ImportReferenceHandling.ContainsKey(TC.PdfCrypt2TplResultMail.MemberSchema.GeneratedImages))
                {
                    var imports_02_0 = obj_1.GeneratedImages;
                    // An empty source collection also leaves both fields null, so the JSON has no
                    // key rather than an empty array. For example, zero generated images means
                    // neither GeneratedImages nor GeneratedImages_Ref is serialized.
                    if (imports_02_0.Count > 0)
                    {
                        ImportInfo importInfo_0 = ImportReferenceHandling[TC.PdfCrypt2TplResultMail.MemberSchema.GeneratedImages];
                        // A null entry means the reference path, in which each item becomes a
                        // ReferenceObject filled from the entity item.
                        if (importInfo_0 == null)
                        {
                            GeneratedImages_Ref = new List<NotifImageTxtGen.ReferenceObject>();
                            foreach (var item in imports_02_0)
                            {
                                var ro = new NotifImageTxtGen.ReferenceObject();
                                ro.Fill(item);
                                GeneratedImages_Ref.Add(ro);
                            }
                        }
                        else
                        {
                            // A fresh list is created on each fill, so an earlier value of the
                            // field is replaced, not appended to.
                            GeneratedImages = new List<NotifImageTxtGen>();
                            foreach (var item in imports_02_0)
                            {
                                var emb = new NotifImageTxtGen();
                                // noid and the ImportInfo are passed down so that the embedded
                                // object applies the same fill options to its own members.
                                emb.FillEmbedded(item, noid, importInfo_0);
                                GeneratedImages.Add(emb);
                            }
                        }
                    }
                }
                // Same selection rules as GeneratedImages, keyed by the ResultMail schema member
                // for Jobs.
                if (ImportReferenceHandling.ContainsKey(TC.PdfCrypt2TplResultMail.MemberSchema.Jobs))
                {
                    var imports_03_0 = obj_1.Jobs;
                    if (imports_03_0.Count > 0)
                    {
                        ImportInfo importInfo_0 = ImportReferenceHandling[TC.PdfCrypt2TplResultMail.MemberSchema.Jobs];
                        if (importInfo_0 == null)
                        {
                            Jobs_Ref = new List<JobBase.ReferenceObject>();
                            foreach (var item in imports_03_0)
                            {
                                var ro = new JobBase.ReferenceObject();
                                ro.Fill(item);
                                Jobs_Ref.Add(ro);
                            }
                        }
                        else
                        {
                            Jobs = new List<JobBase>();
                            foreach (var item in imports_03_0)
                            {
                                var emb = new JobBase();
                                emb.FillEmbedded(item, noid, importInfo_0);
                                Jobs.Add(emb);
                            }
                        }
                    }
                }
            }
            // A Header entity fills the same Jobs and Jobs_Ref fields, but through the Header
            // schema member and the Header's own import entry.
            if (obj_0 is TC.PdfCrypt2TplHeader obj_2)
            {
                if (!UsePlainText_Gemini2Poco_Ignore)
                {
                    UsePlainText = obj_2.UsePlainText;
                }
                if (ImportReferenceHandling.ContainsKey(TC.PdfCrypt2TplHeader.MemberSchema.Jobs))
                {
                    // If the Header has no jobs, Jobs and Jobs_Ref keep their previous values,
                    // which after construction are null.
                    var imports_06_0 = obj_2.Jobs;
                    if (imports_06_0.Count > 0)
                    {
                        ImportInfo importInfo_0 = ImportReferenceHandling[TC.PdfCrypt2TplHeader.MemberSchema.Jobs];
                        if (importInfo_0 == null)
                        {
                            Jobs_Ref = new List<JobBase.ReferenceObject>();
                            foreach (var item in imports_06_0)
                            {
                                var ro = new JobBase.ReferenceObject();
                                ro.Fill(item);
                                Jobs_Ref.Add(ro);
                            }
                        }
                        else
                        {
                            Jobs = new List<JobBase>();
                            foreach (var item in imports_06_0)
                            {
                                var emb = new JobBase();
                                emb.FillEmbedded(item, noid, importInfo_0);
                                Jobs.Add(emb);
                            }
                        }
                    }
                }
            }
            // The base-type scalars are copied after the subtype blocks. They set fields the
            // subtype blocks never touch, so the order does not change the result.
            if (!DisplayName_Gemini2Poco_Ignore)
            {
                DisplayName = obj_0.DisplayName;
            }
            if (!BodyText_Gemini2Poco_Ignore)
            {
                BodyText = obj_0.BodyText;
            }
            if (!BodyHtml_Gemini2Poco_Ignore)
            {
                BodyHtml = obj_0.BodyHtml;
            }
            if (!UserdefinedPlainText_Gemini2Poco_Ignore)
            {
                UserdefinedPlainText = obj_0.UserdefinedPlainText;
            }
            if (!Comment_Gemini2Poco_Ignore)
            {
                Comment = obj_0.Comment;
            }
            // Images belongs to the base type, so it is processed for every stored template. By
            // default it takes the embedded branch.
            if (ImportReferenceHandling.ContainsKey(TC.PdfCrypt2Tpl.MemberSchema.Images))
            {
                var imports_11_0 = obj_0.Images;
                if (imports_11_0.Count > 0)
                {
                    ImportInfo importInfo_0 = ImportReferenceHandling[TC.PdfCrypt2Tpl.MemberSchema.Images];
                    if (importInfo_0 == null)
                    {
                        Images_Ref = new List<PdfCrypt2Image.ReferenceObject>();
                        foreach (var item in imports_11_0)
                        {
                            var ro = new PdfCrypt2Image.ReferenceObject();
                            ro.Fill(item);
                            Images_Ref.Add(ro);
                        }
                    }
                    else
                    {
                        Images = new List<PdfCrypt2Image>();
                        foreach (var item in imports_11_0)
                        {
                            var emb = new PdfCrypt2Image();
                            emb.FillEmbedded(item, noid, importInfo_0);
                            Images.Add(emb);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the embedded lists are visited, and the _Ref lists are never passed to the
        /// protector. For each list, a present import key decides by whether its value is non-null.
        /// Only when the import key is absent does the export entry decide.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            if (GeneratedImages != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.PdfCrypt2TplResultMail.MemberSchema.GeneratedImages))
                {
                    if (ImportReferenceHandling[TC.PdfCrypt2TplResultMail.MemberSchema.GeneratedImages] != null)
                    {
                        foreach (var item in GeneratedImages)
                        {
                            // Null list items are skipped rather than passed to Protect.
                            if (item == null)
                                continue;
                            item.Protect(dataProtector);
                        }
                    }
                }
                else
                {
                    // This fallback applies when the member has no import key. It then protects
                    // the items only if the export entry exists and is non-null.
                    if (ExportReferenceHandling.ContainsKey(TC.PdfCrypt2TplResultMail.MemberSchema.GeneratedImages) && ExportReferenceHandling[TC.PdfCrypt2TplResultMail.MemberSchema.GeneratedImages] != null)
                    {
                        foreach (var item in GeneratedImages)
                        {
                            if (item == null)
                                continue;
                            item.Protect(dataProtector);
                        }
                    }
                }
            }
            // This block and the next both act on the Jobs field, keyed by the ResultMail and
            // Header schema members respectively. With the constructor defaults both import
            // entries are null, so by default neither block protects any job.
            if (Jobs != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.PdfCrypt2TplResultMail.MemberSchema.Jobs))
                {
                    if (ImportReferenceHandling[TC.PdfCrypt2TplResultMail.MemberSchema.Jobs] != null)
                    {
                        foreach (var item in Jobs)
                        {
                            if (item == null)
                                continue;
                            item.Protect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (ExportReferenceHandling.ContainsKey(TC.PdfCrypt2TplResultMail.MemberSchema.Jobs) && ExportReferenceHandling[TC.PdfCrypt2TplResultMail.MemberSchema.Jobs] != null)
                    {
                        foreach (var item in Jobs)
                        {
                            if (item == null)
                                continue;
                            item.Protect(dataProtector);
                        }
                    }
                }
            }
            if (Jobs != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.PdfCrypt2TplHeader.MemberSchema.Jobs))
                {
                    if (ImportReferenceHandling[TC.PdfCrypt2TplHeader.MemberSchema.Jobs] != null)
                    {
                        foreach (var item in Jobs)
                        {
                            if (item == null)
                                continue;
                            item.Protect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (ExportReferenceHandling.ContainsKey(TC.PdfCrypt2TplHeader.MemberSchema.Jobs) && ExportReferenceHandling[TC.PdfCrypt2TplHeader.MemberSchema.Jobs] != null)
                    {
                        foreach (var item in Jobs)
                        {
                            if (item == null)
                                continue;
                            item.Protect(dataProtector);
                        }
                    }
                }
            }
            // With the defaults the Images import entry is non-null, so each non-null embedded
            // image is protected.
            if (Images != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.PdfCrypt2Tpl.MemberSchema.Images))
                {
                    if (ImportReferenceHandling[TC.PdfCrypt2Tpl.MemberSchema.Images] != null)
                    {
                        foreach (var item in Images)
                        {
                            if (item == null)
                                continue;
                            item.Protect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (ExportReferenceHandling.ContainsKey(TC.PdfCrypt2Tpl.MemberSchema.Images) && ExportReferenceHandling[TC.PdfCrypt2Tpl.MemberSchema.Images] != null)
                    {
                        foreach (var item in Images)
                        {
                            if (item == null)
                                continue;
                            item.Protect(dataProtector);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same selection as ProtectAutomatically in the same member order. The items that
        /// get unprotected are therefore exactly those the matching Protect pass would select under
        /// the same dictionary state.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (GeneratedImages != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.PdfCrypt2TplResultMail.MemberSchema.GeneratedImages))
                {
                    if (ImportReferenceHandling[TC.PdfCrypt2TplResultMail.MemberSchema.GeneratedImages] != null)
                    {
                        foreach (var item in GeneratedImages)
                        {
                            if (item == null)
                                continue;
                            item.Unprotect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (ExportReferenceHandling.ContainsKey(TC.PdfCrypt2TplResultMail.MemberSchema.GeneratedImages) && ExportReferenceHandling[TC.PdfCrypt2TplResultMail.MemberSchema.GeneratedImages] != null)
                    {
                        foreach (var item in GeneratedImages)
                        {
                            if (item == null)
                                continue;
                            item.Unprotect(dataProtector);
                        }
                    }
                }
            }
            // Jobs is checked under the ResultMail key here and again under the Header key below,
            // just as in ProtectAutomatically.
            if (Jobs != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.PdfCrypt2TplResultMail.MemberSchema.Jobs))
                {
                    if (ImportReferenceHandling[TC.PdfCrypt2TplResultMail.MemberSchema.Jobs] != null)
                    {
                        foreach (var item in Jobs)
                        {
                            if (item == null)
                                continue;
                            item.Unprotect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (ExportReferenceHandling.ContainsKey(TC.PdfCrypt2TplResultMail.MemberSchema.Jobs) && ExportReferenceHandling[TC.PdfCrypt2TplResultMail.MemberSchema.Jobs] != null)
                    {
                        foreach (var item in Jobs)
                        {
                            if (item == null)
                                continue;
                            item.Unprotect(dataProtector);
                        }
                    }
                }
            }
            if (Jobs != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.PdfCrypt2TplHeader.MemberSchema.Jobs))
                {
                    if (ImportReferenceHandling[TC.PdfCrypt2TplHeader.MemberSchema.Jobs] != null)
                    {
                        foreach (var item in Jobs)
                        {
                            if (item == null)
                                continue;
                            item.Unprotect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (ExportReferenceHandling.ContainsKey(TC.PdfCrypt2TplHeader.MemberSchema.Jobs) && ExportReferenceHandling[TC.PdfCrypt2TplHeader.MemberSchema.Jobs] != null)
                    {
                        foreach (var item in Jobs)
                        {
                            if (item == null)
                                continue;
                            item.Unprotect(dataProtector);
                        }
                    }
                }
            }
            // With the defaults, each non-null embedded image is unprotected.
            if (Images != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.PdfCrypt2Tpl.MemberSchema.Images))
                {
                    if (ImportReferenceHandling[TC.PdfCrypt2Tpl.MemberSchema.Images] != null)
                    {
                        foreach (var item in Images)
                        {
                            if (item == null)
                                continue;
                            item.Unprotect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (ExportReferenceHandling.ContainsKey(TC.PdfCrypt2Tpl.MemberSchema.Images) && ExportReferenceHandling[TC.PdfCrypt2Tpl.MemberSchema.Images] != null)
                    {
                        foreach (var item in Images)
                        {
                            if (item == null)
                                continue;
                            item.Unprotect(dataProtector);
                        }
                    }
                }
            }
        }

        #region Gemini2Poco
        /// <summary>
        /// When true, FillAutomatically leaves Subject unchanged. Each flag below does the same for
        /// its own scalar member.
        /// </summary>
        [JsonIgnore]
        protected bool Subject_Gemini2Poco_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool UsePlainText_Gemini2Poco_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool DisplayName_Gemini2Poco_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool BodyText_Gemini2Poco_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool BodyHtml_Gemini2Poco_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool UserdefinedPlainText_Gemini2Poco_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool Comment_Gemini2Poco_Ignore { get; set; } = false;

        /// <summary>
        /// Turns off copying of every scalar member from the entity. The collections are not
        /// affected, because they follow ImportReferenceHandling instead of these flags.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            Subject_Gemini2Poco_Ignore = true;
            UsePlainText_Gemini2Poco_Ignore = true;
            DisplayName_Gemini2Poco_Ignore = true;
            BodyText_Gemini2Poco_Ignore = true;
            BodyHtml_Gemini2Poco_Ignore = true;
            UserdefinedPlainText_Gemini2Poco_Ignore = true;
            Comment_Gemini2Poco_Ignore = true;
        }
        #endregion

        #region Poco2Gemini
        /// <summary>
        /// When true, ExportToGeminiObject does not write Subject to the entity. Each flag below
        /// does the same for its own member.
        /// </summary>
        [JsonIgnore]
        protected bool Subject_Poco2Gemini_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool UsePlainText_Poco2Gemini_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool DisplayName_Poco2Gemini_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool BodyText_Poco2Gemini_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool BodyHtml_Poco2Gemini_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool UserdefinedPlainText_Poco2Gemini_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool Comment_Poco2Gemini_Ignore { get; set; } = false;

        /// <summary>
        /// Turns off writing of every scalar member back to the entity. Collection writes in
        /// ExportReferencedObjects are still governed by ExportReferenceHandling.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            Subject_Poco2Gemini_Ignore = true;
            UsePlainText_Poco2Gemini_Ignore = true;
            DisplayName_Poco2Gemini_Ignore = true;
            BodyText_Poco2Gemini_Ignore = true;
            BodyHtml_Poco2Gemini_Ignore = true;
            UserdefinedPlainText_Poco2Gemini_Ignore = true;
            Comment_Poco2Gemini_Ignore = true;
        }
        #endregion

        /// <summary>
        /// Writes scalar fields only. Collections are written by ExportReferencedObjects. Throws
        /// InvalidCastException if entity is not a TC.PdfCrypt2Tpl.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            // The base export runs first, and then the members of this type are written over the
            // entity.
            TC.PdfCrypt2Tpl obj_0 = (TC.PdfCrypt2Tpl)entity;
            base.ExportToGeminiObject(obj_0);
            // Subject is written only when the target entity is a ResultMail. For other entity
            // types the field's value is ignored.
            if (obj_0 is TC.PdfCrypt2TplResultMail obj_1)
            {
                if (!Subject_Poco2Gemini_Ignore)
                {
                    // Null means "not supplied", so the entity keeps its current value. An empty
                    // string is not null and does overwrite it.
                    if (Subject != null)
                    {
                        obj_1.Subject = Subject;
                    }
                }
            }
            if (obj_0 is TC.PdfCrypt2TplHeader obj_2)
            {
                if (!UsePlainText_Poco2Gemini_Ignore)
                {
                    // The nullable is unwrapped only after the null check, so a missing flag
                    // leaves the stored bool as it is.
                    if (UsePlainText != null)
                    {
                        obj_2.UsePlainText = UsePlainText.Value;
                    }
                }
            }
            // The base-type scalars follow the same rule: each one is written only if its flag
            // allows it and its value is non-null.
            if (!DisplayName_Poco2Gemini_Ignore)
            {
                if (DisplayName != null)
                {
                    obj_0.DisplayName = DisplayName;
                }
            }
            if (!BodyText_Poco2Gemini_Ignore)
            {
                if (BodyText != null)
                {
                    obj_0.BodyText = BodyText;
                }
            }
            if (!BodyHtml_Poco2Gemini_Ignore)
            {
                if (BodyHtml != null)
                {
                    obj_0.BodyHtml = BodyHtml;
                }
            }
            if (!UserdefinedPlainText_Poco2Gemini_Ignore)
            {
                if (UserdefinedPlainText != null)
                {
                    obj_0.UserdefinedPlainText = UserdefinedPlainText.Value;
                }
            }
            if (!Comment_Poco2Gemini_Ignore)
            {
                if (Comment != null)
                {
                    obj_0.Comment = Comment;
                }
            }
        }

        /// <summary>
        /// Writes the collections back to the entity after ExportToGeminiObject has handled the
        /// scalars. For each collection that has an export key, a non-null entry writes the full
        /// objects and a null entry writes the reference list. A collection whose key is missing is
        /// left unchanged on the entity.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TC.PdfCrypt2Tpl obj_0 = (TC.PdfCrypt2Tpl)entity;
            base.ExportReferencedObjects(ctx, obj_0);
            if (obj_0 is TC.PdfCrypt2TplResultMail obj_1)
            {
                if (ExportReferenceHandling.ContainsKey(TC.PdfCrypt2TplResultMail.MemberSchema.GeneratedImages))
                {
                    var export = ExportReferenceHandling[TC.PdfCrypt2TplResultMail.MemberSchema.GeneratedImages];
                    // If the object path is chosen but GeneratedImages is null, nothing is
                    // written, even when GeneratedImages_Ref holds data.
                    if (export != null)
                    {
                        if (GeneratedImages != null)
                        {
                            // The change log is recorded first, with the entry's LogAsReference
                            // flag, and then SetMultiObject applies the objects to the entity
                            // together with IsCreating(obj_1) and the export entry.
                            Services.SetChangeLogObject<PdfCrypt2Tpl, NotifImageTxtGen>(this, TC.PdfCrypt2TplResultMail.MemberSchema.GeneratedImages, GeneratedImages, export.LogAsReference);
                            Services.SetMultiObject<NotifImageTxtGen, TC.NotifImageTxtGen>(ctx, GeneratedImages, obj_1, TC.PdfCrypt2TplResultMail.MemberSchema.GeneratedImages, IsCreating(obj_1), export);
                        }
                    }
                    else
                    {
                        // In the reference path, a null GeneratedImages_Ref leaves the entity's
                        // collection unchanged.
                        if (GeneratedImages_Ref != null)
                        {
                            Services.SetChangeLogReference<PdfCrypt2Tpl, NotifImageTxtGen.ReferenceObject>(this, TC.PdfCrypt2TplResultMail.MemberSchema.GeneratedImages, GeneratedImages_Ref);
                            Services.SetMultiReference<NotifImageTxtGen.ReferenceObject, TC.NotifImageTxtGen>(ctx, GeneratedImages_Ref, obj_1, TC.PdfCrypt2TplResultMail.MemberSchema.GeneratedImages);
                        }
                    }
                }
                if (ExportReferenceHandling.ContainsKey(TC.PdfCrypt2TplResultMail.MemberSchema.Jobs))
                {
                    var export = ExportReferenceHandling[TC.PdfCrypt2TplResultMail.MemberSchema.Jobs];
                    if (export != null)
                    {
                        if (Jobs != null)
                        {
                            Services.SetChangeLogObject<PdfCrypt2Tpl, JobBase>(this, TC.PdfCrypt2TplResultMail.MemberSchema.Jobs, Jobs, export.LogAsReference);
                            // JobBase items are written as JobPdfCrypt2 entities, here and in the
                            // Header block.
                            Services.SetMultiObject<JobBase, JobPdfCrypt2>(ctx, Jobs, obj_1, TC.PdfCrypt2TplResultMail.MemberSchema.Jobs, IsCreating(obj_1), export);
                        }
                    }
                    else
                    {
                        if (Jobs_Ref != null)
                        {
                            Services.SetChangeLogReference<PdfCrypt2Tpl, JobBase.ReferenceObject>(this, TC.PdfCrypt2TplResultMail.MemberSchema.Jobs, Jobs_Ref);
                            Services.SetMultiReference<JobBase.ReferenceObject, JobPdfCrypt2>(ctx, Jobs_Ref, obj_1, TC.PdfCrypt2TplResultMail.MemberSchema.Jobs);
                        }
                    }
                }
            }
            // A Header entity writes its jobs from the same Jobs and Jobs_Ref fields, but logs and
            // applies them under the Header schema member.
            if (obj_0 is TC.PdfCrypt2TplHeader obj_2)
            {
                if (ExportReferenceHandling.ContainsKey(TC.PdfCrypt2TplHeader.MemberSchema.Jobs))
                {
                    var export = ExportReferenceHandling[TC.PdfCrypt2TplHeader.MemberSchema.Jobs];
                    if (export != null)
                    {
                        if (Jobs != null)
                        {
                            Services.SetChangeLogObject<PdfCrypt2Tpl, JobBase>(this, TC.PdfCrypt2TplHeader.MemberSchema.Jobs, Jobs, export.LogAsReference);
                            Services.SetMultiObject<JobBase, JobPdfCrypt2>(ctx, Jobs, obj_2, TC.PdfCrypt2TplHeader.MemberSchema.Jobs, IsCreating(obj_2), export);
                        }
                    }
                    else
                    {
                        if (Jobs_Ref != null)
                        {
                            Services.SetChangeLogReference<PdfCrypt2Tpl, JobBase.ReferenceObject>(this, TC.PdfCrypt2TplHeader.MemberSchema.Jobs, Jobs_Ref);
                            Services.SetMultiReference<JobBase.ReferenceObject, JobPdfCrypt2>(ctx, Jobs_Ref, obj_2, TC.PdfCrypt2TplHeader.MemberSchema.Jobs);
                        }
                    }
                }
            }
            // With the defaults this takes the object path with LogAsReference set to true, so the
            // images are written in full but logged as references.
            if (ExportReferenceHandling.ContainsKey(TC.PdfCrypt2Tpl.MemberSchema.Images))
            {
                var export = ExportReferenceHandling[TC.PdfCrypt2Tpl.MemberSchema.Images];
                if (export != null)
                {
                    if (Images != null)
                    {
                        Services.SetChangeLogObject<PdfCrypt2Tpl, PdfCrypt2Image>(this, TC.PdfCrypt2Tpl.MemberSchema.Images, Images, export.LogAsReference);
                        Services.SetMultiObject<PdfCrypt2Image, TC.PdfCrypt2Image>(ctx, Images, obj_0, TC.PdfCrypt2Tpl.MemberSchema.Images, IsCreating(obj_0), export);
                    }
                }
                else
                {
                    if (Images_Ref != null)
                    {
                        Services.SetChangeLogReference<PdfCrypt2Tpl, PdfCrypt2Image.ReferenceObject>(this, TC.PdfCrypt2Tpl.MemberSchema.Images, Images_Ref);
                        Services.SetMultiReference<PdfCrypt2Image.ReferenceObject, TC.PdfCrypt2Image>(ctx, Images_Ref, obj_0, TC.PdfCrypt2Tpl.MemberSchema.Images);
                    }
                }
            }
        }

        /// <summary>
        /// Minimal link to a template, carrying only ObjectID and DisplayName.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            public ReferenceObject() : base()
            {
            }

            /// <summary>
            /// Takes the ID and DisplayName from an already filled transfer object, with no entity
            /// access.
            /// </summary>
            public ReferenceObject(OBDALIA.Poco.PdfCrypt2Tpl pdfCrypt2Tpl) : base()
            {
                ObjectID = pdfCrypt2Tpl.ID;
                DisplayName = pdfCrypt2Tpl.DisplayName;
            }

            /// <summary>
            /// Throws InvalidCastException if e is not a TC.PdfCrypt2Tpl. DisplayName is set
            /// after the base fill, so any value the base assigned is replaced.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                // Throws InvalidCastException if e is not a TC.PdfCrypt2Tpl.
                TC.PdfCrypt2Tpl obj_0 = (TC.PdfCrypt2Tpl)e;
                base.FillAutomatically(obj_0);
                DisplayName = obj_0.DisplayName;
            }
        }
    }
}
