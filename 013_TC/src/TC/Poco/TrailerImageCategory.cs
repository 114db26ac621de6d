/*
 * Maps a TC.TrailerImageCategory entity to and from a JSON-serializable object. Import copies
 * DisplayName and Comment unless their ignore flag is set. It then turns the entity's Images into
 * either lightweight references or embedded TrailerImage objects, depending on the import handling
 * entry for Images. Export writes back only non-null scalar fields, and a separate step writes the
 * image list through Services as objects or references, chosen by the export handling entry.
 * Protect and Unprotect reach only embedded images, and subclasses can switch single fields off in
 * either direction through the ignore flags.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using MelvoRa.Gemini;
using Newtonsoft.Json;
using MelvoRa.Gemini.Poco;

namespace TC.Poco
{
    public class TrailerImageCategory : SellenorDBEntityTC
    {
        #region public fields

        /// <summary>
        /// Null fields are left out of the JSON, and on export a null field means the entity's
        /// value is kept.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayName;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Comment;
        /// <summary>
        /// Import fills at most one of TrailerImages and TrailerImages_Ref: embedded objects when
        /// the Images handling entry is non-null, references when it is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TrailerImage> TrailerImages;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TrailerImage.ReferenceObject> TrailerImages_Ref;

        #endregion

        #region constructor

        /// <summary>
        /// Registering Images with a null entry in both maps makes images default to reference
        /// handling: they are imported as TrailerImage.ReferenceObject and exported through
        /// SetMultiReference. Without the key, images would be skipped in both directions.
        /// </summary>
        public TrailerImageCategory() : base()
        {
            ImportReferenceHandling[TC.TrailerImageCategory.MemberSchema.Images] = null;
            ExportReferenceHandling[TC.TrailerImageCategory.MemberSchema.Images] = null;
        }

        #endregion

        #region ImportFromGeminiObject

        /// <summary>
        /// Runs the base fill first, then this type's fields. An empty Images collection leaves
        /// both lists null, so they are omitted from JSON and later exported as no change.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            var obj = (TC.TrailerImageCategory)e;
            base.FillAutomatically(obj, noid);

            if (!DisplayName_Gemini2Poco_Ignore) { DisplayName = obj.DisplayName; }
            if (!Comment_Gemini2Poco_Ignore) { Comment = obj.Comment; }

            if (ImportReferenceHandling.ContainsKey(TC.TrailerImageCategory.MemberSchema.Images)) {
                var refInfo = ImportReferenceHandling[TC.TrailerImageCategory.MemberSchema.Images];
                var refObjs = obj.Images;
                if (refObjs.Count > 0) {
                    if (refInfo is null) {
                        TrailerImages_Ref = new List<TrailerImage.ReferenceObject>();
                        foreach (var o in refObjs) {
                            var poco = new TrailerImage.ReferenceObject();
                            poco.Fill(o);
                            TrailerImages_Ref.Add(poco);
                        }
                    } else {
                        TrailerImages = new List<TrailerImage>();
                        foreach (var o in refObjs) {
                            var poco = new TrailerImage();
                            poco.FillEmbedded(o, noid, refInfo);
                            TrailerImages.Add(poco);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only embedded images are protected; references are left as they are. When Images has an
        /// import entry, that entry alone decides, even if it is null and an export entry would
        /// embed. The export entry is consulted only when there is no import entry.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            if (TrailerImages != null) {
                if (ImportReferenceHandling.ContainsKey(TC.TrailerImageCategory.MemberSchema.Images)) {
                    if (ImportReferenceHandling[TC.TrailerImageCategory.MemberSchema.Images] is object) {
                        foreach (var item in TrailerImages) {
                            item?.Protect(dataProtector);
                        }
                    }
                } else if (ExportReferenceHandling.ContainsKey(TC.TrailerImageCategory.MemberSchema.Images) && ExportReferenceHandling[TC.TrailerImageCategory.MemberSchema.Images] is object) {
                    foreach (var item in TrailerImages) {
                        item?.Protect(dataProtector);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same rules as ProtectAutomatically to decide whether the embedded images are
        /// reached.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (TrailerImages != null) {
                if (ImportReferenceHandling.ContainsKey(TC.TrailerImageCategory.MemberSchema.Images)) {
                    if (ImportReferenceHandling[TC.TrailerImageCategory.MemberSchema.Images] is object) {
                        foreach (var item in TrailerImages) {
                            item?.Unprotect(dataProtector);
                        }
                    }
                } else if (ExportReferenceHandling.ContainsKey(TC.TrailerImageCategory.MemberSchema.Images) && ExportReferenceHandling[TC.TrailerImageCategory.MemberSchema.Images] is object) {
                    foreach (var item in TrailerImages) {
                        item?.Unprotect(dataProtector);
                    }
                }
            }
        }
        /// <summary>
        /// JsonIgnore keeps these switches out of the payload; when one is true, FillAutomatically
        /// leaves that field at its current value.
        /// </summary>
        [JsonIgnore]
        protected bool DisplayName_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool Comment_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Lets a subclass switch off every field import and then set single flags back to false to
        /// re-enable chosen fields.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            DisplayName_Gemini2Poco_Ignore = true;
            Comment_Gemini2Poco_Ignore = true;
        }

        #endregion

        #region ExportToGeminiObject

        [JsonIgnore]
        protected bool DisplayName_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool Comment_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Export counterpart of DeactivateAllGemini2Poco: after it, ExportToGeminiObject writes no
        /// scalar field until flags are cleared again.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            DisplayName_Poco2Gemini_Ignore = true;
            Comment_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// Only scalar fields are written here; images go through ExportReferencedObjects, which
        /// needs a context. Null fields are skipped, so a partial object changes only the fields it
        /// carries.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            var obj = (TC.TrailerImageCategory)entity;
            base.ExportToGeminiObject(obj);
            if (!DisplayName_Poco2Gemini_Ignore && DisplayName is object) { obj.DisplayName = DisplayName; }
            if (!Comment_Poco2Gemini_Ignore && Comment is object) { obj.Comment = Comment; }
        }

        /// <summary>
        /// A non-null export entry writes TrailerImages as full objects, and a null entry writes
        /// TrailerImages_Ref as references; in both cases the change log is recorded before the set
        /// call. A null list in the chosen branch leaves the entity's images unchanged, and a
        /// missing Images key skips both.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            var obj = (TC.TrailerImageCategory)entity;
            base.ExportReferencedObjects(ctx, obj);
            if (ExportReferenceHandling.ContainsKey(TC.TrailerImageCategory.MemberSchema.Images)) {
                var refInfo = ExportReferenceHandling[TC.TrailerImageCategory.MemberSchema.Images];
                if (refInfo is object) {
                    if (TrailerImages is object) {
                        Services.SetChangeLogObject<TrailerImageCategory, TrailerImage>(this, TC.TrailerImageCategory.MemberSchema.Images, TrailerImages, refInfo.LogAsReference);
                        Services.SetMultiObject<TrailerImage, TC.TrailerImage>(ctx, TrailerImages, obj, TC.TrailerImageCategory.MemberSchema.Images, IsCreating(obj), refInfo);
                    }
                } else if (TrailerImages_Ref is object) {
                    Services.SetChangeLogReference<TrailerImageCategory, TrailerImage.ReferenceObject>(this, TC.TrailerImageCategory.MemberSchema.Images, TrailerImages_Ref);
                    Services.SetMultiReference<TrailerImage.ReferenceObject, TC.TrailerImage>(ctx, TrailerImages_Ref, obj, TC.TrailerImageCategory.MemberSchema.Images);
                }
            }
        }

        #endregion

        #region ReferenceObject

        /// <summary>
        /// Hides the base ReferenceObject so that a reference to a category also carries its
        /// DisplayName, which is read after the base fill.
        /// </summary>
        public new class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                var obj = (TC.TrailerImageCategory)e;
                base.FillAutomatically(obj);
                DisplayName = obj.DisplayName;
            }
        }
        #endregion
    }
}
