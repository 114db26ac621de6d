/*
 * Converts a TC.TrailerImage entity, including its TrailerImagePersonal and TrailerImageQRCode
 * subtypes, into a JSON-serializable object and writes changes back to an entity. Import runs
 * through FillAutomatically, which copies scalar members unless a per-member Gemini2Poco ignore
 * flag is set. It also turns each linked member into either lightweight ReferenceObject entries or
 * fully embedded child objects, chosen by the ImportReferenceHandling map. Export is split in two:
 * ExportToGeminiObject copies non-null scalars back, and ExportReferencedObjects passes embedded
 * objects or references to Services according to ExportReferenceHandling. The default constructor
 * seeds both maps and two ignore flags, so it has to run before any fill.
 */
#nullable disable
#pragma warning disable CS1591            // Missing XML comment for publicly visible type or member
#pragma warning disable CS1573            // Parameter has no matching param tag in the XML comment
#pragma warning disable CS8618            // Non-nullable member uninitialized
#pragma warning disable CS1570            // XML comment has badly formed XML

namespace TC.Poco
{
    using OBDALIA.Poco;
    using System.Collections.Generic;
    using Newtonsoft.Json;

    using MelvoRa.Gemini;
    using MelvoRa.Gemini.Poco;
    using MelvoRa.Cymerel.Util;

    /// <summary>
    /// Each linked member has two fields: an embedded object or list, and a _Ref twin holding
    /// ReferenceObject entries. Whether a handling map holds a null value or a non-null value for
    /// the member's schema key decides which of the two is filled on import and which is read on
    /// export. If the key is missing, neither field is touched.
    /// </summary>
    public class TrailerImage : SellenorDBEntityTC
    {
        /// <summary>
        /// NullValueHandling.Ignore leaves the member out of the JSON output while it is null, so
        /// members that were never filled do not appear at all. For example, FieldName is absent
        /// for an image that is not a TrailerImagePersonal. The same attribute is on every public
        /// field below.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string? FieldName;

        /// <summary>
        /// Filled only when the source entity is a TrailerImagePersonal. Export writes it back only
        /// when it has a value, so null leaves the entity's own setting unchanged.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? IgnoreDimensions;

        /// <summary>
        /// Embedded copy of the default image. Import sets it only when ImportReferenceHandling
        /// holds a non-null value for DefaultImage. The constructor stores null there, so by
        /// default DefaultImage_Ref is filled instead.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TrailerImage? DefaultImage;

        /// <summary>
        /// A single FillAutomatically call sets either this or DefaultImage, never both, depending
        /// on the handling value for DefaultImage.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ReferenceObject? DefaultImage_Ref;

        /// <summary>
        /// Only filled from a TrailerImageQRCode entity. On export the embedded object is written
        /// into a TrailerAttaText target.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TrailerAtta? ImageData;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TrailerAtta.ReferenceObject? ImageData_Ref;

        /// <summary>
        /// Newtonsoft.Json writes a byte array as a base64 string, so the image bytes travel inside
        /// the JSON as text.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public byte[]? Data;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string? Reference;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string? Comment;

        /// <summary>
        /// Stored as a raw long copied straight from the entity, with no mapping or range check in
        /// this class.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? ImageFormat;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string? DisplayName;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string? AttachmentName;

        /// <summary>
        /// Height, Width and Size are nullable so that export can tell "not set" from zero. With
        /// Height null and Width 640, ExportToGeminiObject changes only the entity's Width.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? Height;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? Width;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? Size;

        /// <summary>
        /// The default constructor sets TrailerImageType_Gemini2Poco_Ignore, so import leaves this
        /// null. Export still writes it whenever a caller has given it a value.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? TrailerImageType;

        /// <summary>
        /// Like TrailerImageType, this is skipped on import by a flag set in the constructor but is
        /// still exported when non-null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string? CategoryName;

        /// <summary>
        /// Filled from the entity's Trailers member, and the handling maps key it by
        /// MemberSchema.Trailers, not by a member named Documents.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TrailerDocument>? Documents;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TrailerDocument.ReferenceObject>? Documents_Ref;

        /// <summary>
        /// The constructor adds no TrailerOverrides key to either handling map. Because of that, by
        /// default neither import nor export touches this list or TrailerOverrides_Ref until a key
        /// is added.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TenantOverride>? TrailerOverrides;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TenantOverride.ReferenceObject>? TrailerOverrides_Ref;

        /// <summary>
        /// Each entry comes from a TrailerImagePersonal and is itself this class. An embedded fill
        /// therefore recurses through FillEmbedded with the nested handling value.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TrailerImage>? IsDefaultFor;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TrailerImage.ReferenceObject>? IsDefaultFor_Ref;

        /// <summary>
        /// Filled from the entity's ImageCategory member. With the constructor's null handling
        /// value, import and export both use Category_Ref rather than this embedded object.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TrailerImageCategory? Category;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TrailerImageCategory.ReferenceObject? Category_Ref;


        /// <summary>
        /// Chaining to this() first puts the ignore flags and handling-map entries in place before
        /// Fill runs with the entity.
        /// </summary>
        public TrailerImage(TC.TrailerImage p, bool noid)
            :this()
        {
            Fill(p, noid);
        }

        /// <summary>
        /// A key stored with a null value means "use ReferenceObject entries". A key that is absent
        /// means the member is skipped. Import gets five such keys and export only two.
        /// </summary>
        public TrailerImage()
        {
            // Both flags stop import from copying these scalars, while the matching Poco2Gemini
            // flags stay false, so export still applies them.
            CategoryName_Gemini2Poco_Ignore = true;
            TrailerImageType_Gemini2Poco_Ignore = true;
            // These import keys cover the category, default image, QR image data, IsDefaultFor and
            // Trailers, all as references. TrailerOverrides is left out, so it is not imported.
            ImportReferenceHandling[TC.TrailerImage.MemberSchema.ImageCategory] = null;
            ImportReferenceHandling[TrailerImagePersonal.MemberSchema.DefaultImage] = null;
            ImportReferenceHandling[TrailerImageQRCode.MemberSchema.ImageData] = null;
            ImportReferenceHandling[TC.TrailerImage.MemberSchema.IsDefaultFor] = null;
            ImportReferenceHandling[TC.TrailerImage.MemberSchema.Trailers] = null;
            // Only ImageCategory and DefaultImage are exported as references. ImageData, Trailers
            // and IsDefaultFor are imported by default but not written back unless a caller adds
            // their export keys.
            ExportReferenceHandling[TC.TrailerImage.MemberSchema.ImageCategory] = null;
            ExportReferenceHandling[TrailerImagePersonal.MemberSchema.DefaultImage] = null;
        }

        /// <summary>
        /// Builds the schema's class key in upper case joined by an underscore to a unique string,
        /// so a key of "img" yields "IMG_" followed by the unique part. It throws if ClassKey is
        /// null.
        /// </summary>
        public static string CreateReference(SellenorRFLSchema schema)
        {
            return schema.ClassKey!.Value.ToUpperInvariant() + "_" + StringTools.CreateUniqueString();
        }

        /// <summary>
        /// The cast throws InvalidCastException for any entity that is not a TC.TrailerImage. The
        /// base class fills the shared members before anything here runs.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            TC.TrailerImage p = (TC.TrailerImage)e;

            base.FillAutomatically((SellenorDBEntity)p, noid);

            // The as-cast yields null for a plain TC.TrailerImage, so FieldName, IgnoreDimensions
            // and DefaultImage then stay null.
            TrailerImagePersonal? entTrailerImagePersonal = p as TrailerImagePersonal;
            if (entTrailerImagePersonal != null)
            {
                if (!FieldName_Gemini2Poco_Ignore) FieldName = entTrailerImagePersonal.FieldName;
                if (!IgnoreDimensions_Gemini2Poco_Ignore) IgnoreDimensions = entTrailerImagePersonal.IgnoreDimensions;

                // Three checks apply in turn: the key exists, the entity has a default image, and
                // the handling value is null (reference) or non-null (embedded). In the embedded
                // case the handling value is passed to FillEmbedded so the child applies its own
                // nested rules.
                if (ImportReferenceHandling.ContainsKey(TrailerImagePersonal.MemberSchema.DefaultImage))
                    if (entTrailerImagePersonal.DefaultImage != null)
                        if (ImportReferenceHandling[TrailerImagePersonal.MemberSchema.DefaultImage] == null)
                        {
                            DefaultImage_Ref = new();
                            DefaultImage_Ref.Fill(entTrailerImagePersonal.DefaultImage);
                        }
                        else
                        {
                            DefaultImage = new();
                            DefaultImage.FillEmbedded(entTrailerImagePersonal.DefaultImage, noid, ImportReferenceHandling[TrailerImagePersonal.MemberSchema.DefaultImage]);
                        }

            }

            // Same three-step choice as DefaultImage, applied to the QR code's attachment; it is
            // skipped entirely for other subtypes.
            TrailerImageQRCode? entTrailerImageQRCode = p as TrailerImageQRCode;
            if (entTrailerImageQRCode != null)
            {
                if (ImportReferenceHandling.ContainsKey(TrailerImageQRCode.MemberSchema.ImageData))
                    if (entTrailerImageQRCode.ImageData != null)
                        if (ImportReferenceHandling[TrailerImageQRCode.MemberSchema.ImageData] == null)
                        {
                            ImageData_Ref = new();
                            ImageData_Ref.Fill(entTrailerImageQRCode.ImageData);
                        }
                        else
                        {
                            ImageData = new();
                            ImageData.FillEmbedded(entTrailerImageQRCode.ImageData, noid, ImportReferenceHandling[TrailerImageQRCode.MemberSchema.ImageData]);
                        }

            }

            // Each scalar is copied unchanged, including nulls, unless its ignore flag is set. A
            // skipped member keeps whatever value it already had.
            if (!Data_Gemini2Poco_Ignore) Data = p.Data;
            if (!Reference_Gemini2Poco_Ignore) Reference = p.Reference;
            if (!Comment_Gemini2Poco_Ignore) Comment = p.Comment;
            if (!ImageFormat_Gemini2Poco_Ignore) ImageFormat = p.ImageFormat;
            if (!DisplayName_Gemini2Poco_Ignore) DisplayName = p.DisplayName;
            if (!AttachmentName_Gemini2Poco_Ignore) AttachmentName = p.AttachmentName;
            if (!Height_Gemini2Poco_Ignore) Height = p.Height;
            if (!Width_Gemini2Poco_Ignore) Width = p.Width;
            if (!Size_Gemini2Poco_Ignore) Size = p.Size;
            if (!TrailerImageType_Gemini2Poco_Ignore) TrailerImageType = p.TrailerImageType;
            if (!CategoryName_Gemini2Poco_Ignore) CategoryName = p.CategoryName;

            // Count != 0 means an empty Trailers collection leaves both Documents and
            // Documents_Ref null, not empty. With three trailers and the default null handling,
            // Documents_Ref gets three entries and Documents stays null.
            if (ImportReferenceHandling.ContainsKey(TC.TrailerImage.MemberSchema.Trailers))
                if (p.Trailers.Count != 0)
                    if (ImportReferenceHandling[TC.TrailerImage.MemberSchema.Trailers] == null)
                    {
                        Documents_Ref = new();
                        foreach (TC.TrailerDocument x in p.Trailers)
                        {
                            TrailerDocument.ReferenceObject y = new();
                            y.Fill(x);
                            Documents_Ref.Add(y);
                        }
                    }
                    else
                    {
                        Documents = new();
                        foreach (TC.TrailerDocument x in p.Trailers)
                        {
                            TrailerDocument y = new();
                            y.FillEmbedded(x, noid, ImportReferenceHandling[TC.TrailerImage.MemberSchema.Trailers]);
                            Documents.Add(y);
                        }
                    }

            // Only reached if a TrailerOverrides key has been added, since the constructor does
            // not add one. Each TrailerDocumentOverride becomes a TenantOverride entry.
            if (ImportReferenceHandling.ContainsKey(TC.TrailerImage.MemberSchema.TrailerOverrides))
                if (p.TrailerOverrides.Count != 0)
                    if (ImportReferenceHandling[TC.TrailerImage.MemberSchema.TrailerOverrides] == null)
                    {
                        TrailerOverrides_Ref = new();
                        foreach (TC.TrailerDocumentOverride x in p.TrailerOverrides)
                        {
                            TenantOverride.ReferenceObject y = new();
                            y.Fill(x);
                            TrailerOverrides_Ref.Add(y);
                        }
                    }
                    else
                    {
                        TrailerOverrides = new();
                        foreach (TC.TrailerDocumentOverride x in p.TrailerOverrides)
                        {
                            TenantOverride y = new();
                            y.FillEmbedded(x, noid, ImportReferenceHandling[TC.TrailerImage.MemberSchema.TrailerOverrides]);
                            TrailerOverrides.Add(y);
                        }
                    }

            // Entries are typed as TrailerImagePersonal, and in embedded mode each becomes a
            // nested TrailerImage that runs this same method.
            if (ImportReferenceHandling.ContainsKey(TC.TrailerImage.MemberSchema.IsDefaultFor))
                if (p.IsDefaultFor.Count != 0)
                    if (ImportReferenceHandling[TC.TrailerImage.MemberSchema.IsDefaultFor] == null)
                    {
                        IsDefaultFor_Ref = new();
                        foreach (TrailerImagePersonal x in p.IsDefaultFor)
                        {
                            TrailerImage.ReferenceObject y = new();
                            y.Fill(x);
                            IsDefaultFor_Ref.Add(y);
                        }
                    }
                    else
                    {
                        IsDefaultFor = new();
                        foreach (TrailerImagePersonal x in p.IsDefaultFor)
                        {
                            TrailerImage y = new();
                            y.FillEmbedded(x, noid, ImportReferenceHandling[TC.TrailerImage.MemberSchema.IsDefaultFor]);
                            IsDefaultFor.Add(y);
                        }
                    }

            // Single-object form of the same choice; with default settings this fills Category_Ref
            // from the entity's ImageCategory.
            if (ImportReferenceHandling.ContainsKey(TC.TrailerImage.MemberSchema.ImageCategory))
                if (p.ImageCategory != null)
                    if (ImportReferenceHandling[TC.TrailerImage.MemberSchema.ImageCategory] == null)
                    {
                        Category_Ref = new();
                        Category_Ref.Fill(p.ImageCategory);
                    }
                    else
                    {
                        Category = new();
                        Category.FillEmbedded(p.ImageCategory, noid, ImportReferenceHandling[TC.TrailerImage.MemberSchema.ImageCategory]);
                    }

        }

        /// <summary>
        /// Passes the protector only to embedded children; _Ref entries are never protected. The
        /// import key decides when it exists, and the export map is consulted only when the import
        /// key is absent. With default maps the DefaultImage import key is present with null, so
        /// nothing is protected there and the export map is not checked.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(TrailerImagePersonal.MemberSchema.DefaultImage))
            {
                if (ImportReferenceHandling[TrailerImagePersonal.MemberSchema.DefaultImage] != null)
                {
                    DefaultImage?.Protect(dataProtector);
                }
            }
            else
                if (ExportReferenceHandling.ContainsKey(TrailerImagePersonal.MemberSchema.DefaultImage))
                    if (ExportReferenceHandling[TrailerImagePersonal.MemberSchema.DefaultImage] != null)
                    {
                        DefaultImage?.Protect(dataProtector);
                    }
            // Protects ImageData under the same rule: the import key decides when present, and the
            // export key is used only when the import key is missing.
            if (ImportReferenceHandling.ContainsKey(TrailerImageQRCode.MemberSchema.ImageData))
            {
                if (ImportReferenceHandling[TrailerImageQRCode.MemberSchema.ImageData] != null)
                {
                    ImageData?.Protect(dataProtector);
                }
            }
            else
                if (ExportReferenceHandling.ContainsKey(TrailerImageQRCode.MemberSchema.ImageData))
                    if (ExportReferenceHandling[TrailerImageQRCode.MemberSchema.ImageData] != null)
                    {
                        ImageData?.Protect(dataProtector);
                    }
            // The else belongs to the ContainsKey test, not to the null test. When Documents is
            // null nothing is done, and null entries inside the list are skipped by the ?. call.
            if (Documents != null)
                if (ImportReferenceHandling.ContainsKey(TC.TrailerImage.MemberSchema.Trailers))
                {
                    if (ImportReferenceHandling[TC.TrailerImage.MemberSchema.Trailers] != null)
                    {
                        foreach (var child in Documents)
                        {
                            child?.Protect(dataProtector);
                        }
                    }
                }
                else
                    if (ExportReferenceHandling.ContainsKey(TC.TrailerImage.MemberSchema.Trailers))
                        if (ExportReferenceHandling[TC.TrailerImage.MemberSchema.Trailers] != null)
                        {
                            foreach (var child in Documents)
                            {
                                child?.Protect(dataProtector);
                            }
                        }
            // Under the default maps neither map has a TrailerOverrides key, so this block
            // protects nothing unless a key was added.
            if (TrailerOverrides != null)
                if (ImportReferenceHandling.ContainsKey(TC.TrailerImage.MemberSchema.TrailerOverrides))
                {
                    if (ImportReferenceHandling[TC.TrailerImage.MemberSchema.TrailerOverrides] != null)
                    {
                        foreach (var child in TrailerOverrides)
                        {
                            child?.Protect(dataProtector);
                        }
                    }
                }
                else
                    if (ExportReferenceHandling.ContainsKey(TC.TrailerImage.MemberSchema.TrailerOverrides))
                        if (ExportReferenceHandling[TC.TrailerImage.MemberSchema.TrailerOverrides] != null)
                        {
                            foreach (var child in TrailerOverrides)
                            {
                                child?.Protect(dataProtector);
                            }
                        }
            // Nested TrailerImage children run their own ProtectAutomatically, so protection
            // reaches entries embedded several levels deep.
            if (IsDefaultFor != null)
                if (ImportReferenceHandling.ContainsKey(TC.TrailerImage.MemberSchema.IsDefaultFor))
                {
                    if (ImportReferenceHandling[TC.TrailerImage.MemberSchema.IsDefaultFor] != null)
                    {
                        foreach (var child in IsDefaultFor)
                        {
                            child?.Protect(dataProtector);
                        }
                    }
                }
                else
                    if (ExportReferenceHandling.ContainsKey(TC.TrailerImage.MemberSchema.IsDefaultFor))
                        if (ExportReferenceHandling[TC.TrailerImage.MemberSchema.IsDefaultFor] != null)
                        {
                            foreach (var child in IsDefaultFor)
                            {
                                child?.Protect(dataProtector);
                            }
                        }
            // The category is handled last, so returning here after protecting it skips nothing.
            if (ImportReferenceHandling.ContainsKey(TC.TrailerImage.MemberSchema.ImageCategory))
            {
                if (ImportReferenceHandling[TC.TrailerImage.MemberSchema.ImageCategory] != null)
                {
                    Category?.Protect(dataProtector);
                    return;
                }
            }
            else
                if (ExportReferenceHandling.ContainsKey(TC.TrailerImage.MemberSchema.ImageCategory))
                    if (ExportReferenceHandling[TC.TrailerImage.MemberSchema.ImageCategory] != null)
                    {
                        Category?.Protect(dataProtector);
                    }
        }

        /// <summary>
        /// Uses exactly the same map conditions as ProtectAutomatically, so each child that was
        /// protected is found and unprotected again when the maps are unchanged between the two
        /// calls.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(TrailerImagePersonal.MemberSchema.DefaultImage))
            {
                if (ImportReferenceHandling[TrailerImagePersonal.MemberSchema.DefaultImage] != null)
                {
                    DefaultImage?.Unprotect(dataProtector);
                }
            }
            else
                if (ExportReferenceHandling.ContainsKey(TrailerImagePersonal.MemberSchema.DefaultImage))
                    if (ExportReferenceHandling[TrailerImagePersonal.MemberSchema.DefaultImage] != null)
                    {
                        DefaultImage?.Unprotect(dataProtector);
                    }
            if (ImportReferenceHandling.ContainsKey(TrailerImageQRCode.MemberSchema.ImageData))
            {
                if (ImportReferenceHandling[TrailerImageQRCode.MemberSchema.ImageData] != null)
                {
                    ImageData?.Unprotect(dataProtector);
                }
            }
            else
                if (ExportReferenceHandling.ContainsKey(TrailerImageQRCode.MemberSchema.ImageData))
                    if (ExportReferenceHandling[TrailerImageQRCode.MemberSchema.ImageData] != null)
                    {
                        ImageData?.Unprotect(dataProtector);
                    }
            // As in ProtectAutomatically, a null list is skipped and the else pairs with the
            // ContainsKey test.
            if (Documents != null)
                if (ImportReferenceHandling.ContainsKey(TC.TrailerImage.MemberSchema.Trailers))
                {
                    if (ImportReferenceHandling[TC.TrailerImage.MemberSchema.Trailers] != null)
                    {
                        foreach (var child in Documents)
                        {
                            child?.Unprotect(dataProtector);
                        }
                    }
                }
                else
                    if (ExportReferenceHandling.ContainsKey(TC.TrailerImage.MemberSchema.Trailers))
                        if (ExportReferenceHandling[TC.TrailerImage.MemberSchema.Trailers] != null)
                        {
                            foreach (var child in Documents)
                            {
                                child?.Unprotect(dataProtector);
                            }
                        }
            // Unprotects the override entries only when a map key for TrailerOverrides exists with
            // a non-null value.
            if (TrailerOverrides != null)
                if (ImportReferenceHandling.ContainsKey(TC.TrailerImage.MemberSchema.TrailerOverrides))
                {
                    if (ImportReferenceHandling[TC.TrailerImage.MemberSchema.TrailerOverrides] != null)
                    {
                        foreach (var child in TrailerOverrides)
                        {
                            child?.Unprotect(dataProtector);
                        }
                    }
                }
                else
                    if (ExportReferenceHandling.ContainsKey(TC.TrailerImage.MemberSchema.TrailerOverrides))
                        if (ExportReferenceHandling[TC.TrailerImage.MemberSchema.TrailerOverrides] != null)
                        {
                            foreach (var child in TrailerOverrides)
                            {
                                child?.Unprotect(dataProtector);
                            }
                        }
            // Nested images recurse into their own UnprotectAutomatically with the same rules.
            if (IsDefaultFor != null)
                if (ImportReferenceHandling.ContainsKey(TC.TrailerImage.MemberSchema.IsDefaultFor))
                {
                    if (ImportReferenceHandling[TC.TrailerImage.MemberSchema.IsDefaultFor] != null)
                    {
                        foreach (var child in IsDefaultFor)
                        {
                            child?.Unprotect(dataProtector);
                        }
                    }
                }
                else
                    if (ExportReferenceHandling.ContainsKey(TC.TrailerImage.MemberSchema.IsDefaultFor))
                        if (ExportReferenceHandling[TC.TrailerImage.MemberSchema.IsDefaultFor] != null)
                        {
                            foreach (var child in IsDefaultFor)
                            {
                                child?.Unprotect(dataProtector);
                            }
                        }
            // Unprotects the embedded category under the same rule; as the final step, the early
            // return has nothing after it to skip.
            if (ImportReferenceHandling.ContainsKey(TC.TrailerImage.MemberSchema.ImageCategory))
            {
                if (ImportReferenceHandling[TC.TrailerImage.MemberSchema.ImageCategory] != null)
                {
                    Category?.Unprotect(dataProtector);
                    return;
                }
            }
            else
                if (ExportReferenceHandling.ContainsKey(TC.TrailerImage.MemberSchema.ImageCategory))
                    if (ExportReferenceHandling[TC.TrailerImage.MemberSchema.ImageCategory] != null)
                    {
                        Category?.Unprotect(dataProtector);
                    }
        }
        /// <summary>
        /// These flags are marked JsonIgnore, so they are never serialized. Each defaults to false,
        /// which means the member is copied from the entity during FillAutomatically.
        /// </summary>
        [JsonIgnore] protected bool FieldName_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore] protected bool IgnoreDimensions_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore] protected bool Data_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore] protected bool Reference_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore] protected bool Comment_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore] protected bool ImageFormat_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore] protected bool DisplayName_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore] protected bool AttachmentName_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore] protected bool Height_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore] protected bool Width_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore] protected bool Size_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore] protected bool TrailerImageType_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore] protected bool CategoryName_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Sets all thirteen import flags for scalar members. Reference members are governed by
        /// ImportReferenceHandling and are unaffected. Clearing single flags afterwards re-enables
        /// just those members.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            FieldName_Gemini2Poco_Ignore = true;
            IgnoreDimensions_Gemini2Poco_Ignore = true;
            Data_Gemini2Poco_Ignore = true;
            Reference_Gemini2Poco_Ignore = true;
            Comment_Gemini2Poco_Ignore = true;
            ImageFormat_Gemini2Poco_Ignore = true;
            DisplayName_Gemini2Poco_Ignore = true;
            AttachmentName_Gemini2Poco_Ignore = true;
            Height_Gemini2Poco_Ignore = true;
            Width_Gemini2Poco_Ignore = true;
            Size_Gemini2Poco_Ignore = true;
            TrailerImageType_Gemini2Poco_Ignore = true;
            CategoryName_Gemini2Poco_Ignore = true;
        }
        /// <summary>
        /// Export-side counterparts, read only by ExportToGeminiObject. When set, the entity keeps
        /// its current value even if this object holds a non-null one.
        /// </summary>
        [JsonIgnore] protected bool FieldName_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore] protected bool IgnoreDimensions_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore] protected bool Data_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore] protected bool Reference_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore] protected bool Comment_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore] protected bool ImageFormat_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore] protected bool DisplayName_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore] protected bool AttachmentName_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore] protected bool Height_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore] protected bool Width_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore] protected bool Size_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore] protected bool TrailerImageType_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore] protected bool CategoryName_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Sets all thirteen export flags. Linked members are still exported if their keys are in
        /// ExportReferenceHandling.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            FieldName_Poco2Gemini_Ignore = true;
            IgnoreDimensions_Poco2Gemini_Ignore = true;
            Data_Poco2Gemini_Ignore = true;
            Reference_Poco2Gemini_Ignore = true;
            Comment_Poco2Gemini_Ignore = true;
            ImageFormat_Poco2Gemini_Ignore = true;
            DisplayName_Poco2Gemini_Ignore = true;
            AttachmentName_Poco2Gemini_Ignore = true;
            Height_Poco2Gemini_Ignore = true;
            Width_Poco2Gemini_Ignore = true;
            Size_Poco2Gemini_Ignore = true;
            TrailerImageType_Poco2Gemini_Ignore = true;
            CategoryName_Poco2Gemini_Ignore = true;
        }
        /// <summary>
        /// The cast throws for other entity types, and the base members are written first. Null or
        /// valueless members are skipped, so this path can never clear a value already on the
        /// entity.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            TC.TrailerImage p = (TC.TrailerImage)entity;

            base.ExportToGeminiObject((SellenorDBEntity)p);

            TrailerImagePersonal? entTrailerImagePersonal = p as TrailerImagePersonal;
            if (entTrailerImagePersonal != null)
            {
                // The personal-only members are written only when the target is a
                // TrailerImagePersonal and are silently dropped for other subtypes.
                if (!FieldName_Poco2Gemini_Ignore && FieldName != null) entTrailerImagePersonal.FieldName = FieldName;
                if (!IgnoreDimensions_Poco2Gemini_Ignore && IgnoreDimensions.HasValue) entTrailerImagePersonal.IgnoreDimensions = IgnoreDimensions!.Value;
            }
            // Data is replaced as a whole array reference when non-null; an empty array still
            // counts as set and is written.
            if (!Data_Poco2Gemini_Ignore && Data != null) p.Data = Data;
            if (!Reference_Poco2Gemini_Ignore && Reference != null) p.Reference = Reference;
            if (!Comment_Poco2Gemini_Ignore && Comment != null) p.Comment = Comment;
            if (!ImageFormat_Poco2Gemini_Ignore && ImageFormat.HasValue) p.ImageFormat = ImageFormat!.Value;
            if (!DisplayName_Poco2Gemini_Ignore && DisplayName != null) p.DisplayName = DisplayName;
            if (!AttachmentName_Poco2Gemini_Ignore && AttachmentName != null) p.AttachmentName = AttachmentName;
            if (!Height_Poco2Gemini_Ignore && Height.HasValue) p.Height = Height!.Value;
            if (!Width_Poco2Gemini_Ignore && Width.HasValue) p.Width = Width!.Value;
            if (!Size_Poco2Gemini_Ignore && Size.HasValue) p.Size = Size!.Value;
            if (!TrailerImageType_Poco2Gemini_Ignore && TrailerImageType.HasValue) p.TrailerImageType = TrailerImageType!.Value;
            if (!CategoryName_Poco2Gemini_Ignore && CategoryName != null) p.CategoryName = CategoryName;
        }
        /// <summary>
        /// For each member whose key is in ExportReferenceHandling, a non-null info sends embedded
        /// objects, and a null info sends _Ref entries. Each path records the change log before the
        /// value is applied. If the chosen field is null, the member is left untouched.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TC.TrailerImage p = (TC.TrailerImage)entity;

            base.ExportReferencedObjects(ctx, (SellenorDBEntity)p);

            TrailerImagePersonal? entTrailerImagePersonal = p as TrailerImagePersonal;
            if (entTrailerImagePersonal != null)
            {
                if (ExportReferenceHandling.ContainsKey(TrailerImagePersonal.MemberSchema.DefaultImage))
                {
                    // info is passed on together with IsCreating for the entity, and
                    // LogAsReference controls how the change log records the embedded default
                    // image.
                    var info = ExportReferenceHandling[TrailerImagePersonal.MemberSchema.DefaultImage];
                    if (info != null)
                    {
                        if (DefaultImage != null)
                        {
                            Services.SetChangeLogObject<TrailerImage, TrailerImage>(this, TrailerImagePersonal.MemberSchema.DefaultImage, DefaultImage, info.LogAsReference);
                            Services.SetSingleObject<TrailerImage, TC.TrailerImage>(ctx, DefaultImage, entTrailerImagePersonal, TrailerImagePersonal.MemberSchema.DefaultImage, IsCreating(entTrailerImagePersonal), info);
                        }
                    }
                    else
                    {
                        if (DefaultImage_Ref != null)
                        {
                            Services.SetChangeLogReference<TrailerImage, TrailerImage.ReferenceObject>(this, TrailerImagePersonal.MemberSchema.DefaultImage, DefaultImage_Ref);
                            Services.SetSingleReference<TrailerImage.ReferenceObject, TC.TrailerImage>(ctx, DefaultImage_Ref, entTrailerImagePersonal, TrailerImagePersonal.MemberSchema.DefaultImage);
                        }
                    }
                }
            }

            TrailerImageQRCode? entTrailerImageQRCode = p as TrailerImageQRCode;
            if (entTrailerImageQRCode != null)
            {
                if (ExportReferenceHandling.ContainsKey(TrailerImageQRCode.MemberSchema.ImageData))
                {
                    // The target type given to Services is TrailerAttaText, and both the object
                    // and reference paths run only for TrailerImageQRCode entities.
                    var info = ExportReferenceHandling[TrailerImageQRCode.MemberSchema.ImageData];
                    if (info != null)
                    {
                        if (ImageData != null)
                        {
                            Services.SetChangeLogObject<TrailerImage, TrailerAtta>(this, TrailerImageQRCode.MemberSchema.ImageData, ImageData, info.LogAsReference);
                            Services.SetSingleObject<TrailerAtta, TrailerAttaText>(ctx, ImageData, entTrailerImageQRCode, TrailerImageQRCode.MemberSchema.ImageData, IsCreating(entTrailerImageQRCode), info);
                        }
                    }
                    else
                    {
                        if (ImageData_Ref != null)
                        {
                            Services.SetChangeLogReference<TrailerImage, TrailerAtta.ReferenceObject>(this, TrailerImageQRCode.MemberSchema.ImageData, ImageData_Ref);
                            Services.SetSingleReference<TrailerAtta.ReferenceObject, TrailerAttaText>(ctx, ImageData_Ref, entTrailerImageQRCode, TrailerImageQRCode.MemberSchema.ImageData);
                        }
                    }
                }
            }

            // Documents is written back to the entity's Trailers member through the multi-object
            // or multi-reference calls, with the change log recorded first.
            if (ExportReferenceHandling.ContainsKey(TC.TrailerImage.MemberSchema.Trailers))
            {
                var info = ExportReferenceHandling[TC.TrailerImage.MemberSchema.Trailers];
                if (info != null)
                {
                    if (Documents != null)
                    {
                        Services.SetChangeLogObject<TrailerImage, TrailerDocument>(this, TC.TrailerImage.MemberSchema.Trailers, Documents, info.LogAsReference);
                        Services.SetMultiObject<TrailerDocument, TC.TrailerDocument>(ctx, Documents, p, TC.TrailerImage.MemberSchema.Trailers, IsCreating(p), info);
                    }
                }
                else
                {
                    if (Documents_Ref != null)
                    {
                        Services.SetChangeLogReference<TrailerImage, TrailerDocument.ReferenceObject>(this, TC.TrailerImage.MemberSchema.Trailers, Documents_Ref);
                        Services.SetMultiReference<TrailerDocument.ReferenceObject, TC.TrailerDocument>(ctx, Documents_Ref, p, TC.TrailerImage.MemberSchema.Trailers);
                    }
                }
            }

            // Only reached if a TrailerOverrides export key was added. The entries are applied to
            // the entity's TrailerOverrides as TrailerDocumentOverride targets.
            if (ExportReferenceHandling.ContainsKey(TC.TrailerImage.MemberSchema.TrailerOverrides))
            {
                var info = ExportReferenceHandling[TC.TrailerImage.MemberSchema.TrailerOverrides];
                if (info != null)
                {
                    if (TrailerOverrides != null)
                    {
                        Services.SetChangeLogObject<TrailerImage, TenantOverride>(this, TC.TrailerImage.MemberSchema.TrailerOverrides, TrailerOverrides, info.LogAsReference);
                        Services.SetMultiObject<TenantOverride, TC.TrailerDocumentOverride>(ctx, TrailerOverrides, p, TC.TrailerImage.MemberSchema.TrailerOverrides, IsCreating(p), info);
                    }
                }
                else
                {
                    if (TrailerOverrides_Ref != null)
                    {
                        Services.SetChangeLogReference<TrailerImage, TenantOverride.ReferenceObject>(this, TC.TrailerImage.MemberSchema.TrailerOverrides, TrailerOverrides_Ref);
                        Services.SetMultiReference<TenantOverride.ReferenceObject, TC.TrailerDocumentOverride>(ctx, TrailerOverrides_Ref, p, TC.TrailerImage.MemberSchema.TrailerOverrides);
                    }
                }
            }

            // Each entry targets a TrailerImagePersonal, which matches the entity type that import
            // read these entries from.
            if (ExportReferenceHandling.ContainsKey(TC.TrailerImage.MemberSchema.IsDefaultFor))
            {
                var info = ExportReferenceHandling[TC.TrailerImage.MemberSchema.IsDefaultFor];
                if (info != null)
                {
                    if (IsDefaultFor != null)
                    {
                        Services.SetChangeLogObject<TrailerImage, TrailerImage>(this, TC.TrailerImage.MemberSchema.IsDefaultFor, IsDefaultFor, info.LogAsReference);
                        Services.SetMultiObject<TrailerImage, TrailerImagePersonal>(ctx, IsDefaultFor, p, TC.TrailerImage.MemberSchema.IsDefaultFor, IsCreating(p), info);
                    }
                }
                else
                {
                    if (IsDefaultFor_Ref != null)
                    {
                        Services.SetChangeLogReference<TrailerImage, TrailerImage.ReferenceObject>(this, TC.TrailerImage.MemberSchema.IsDefaultFor, IsDefaultFor_Ref);
                        Services.SetMultiReference<TrailerImage.ReferenceObject, TrailerImagePersonal>(ctx, IsDefaultFor_Ref, p, TC.TrailerImage.MemberSchema.IsDefaultFor);
                    }
                }
            }

            // With the constructor's null export value, this takes the reference branch and
            // applies Category_Ref to the entity's ImageCategory.
            if (ExportReferenceHandling.ContainsKey(TC.TrailerImage.MemberSchema.ImageCategory))
            {
                var info = ExportReferenceHandling[TC.TrailerImage.MemberSchema.ImageCategory];
                if (info != null)
                {
                    if (Category != null)
                    {
                        Services.SetChangeLogObject<TrailerImage, TrailerImageCategory>(this, TC.TrailerImage.MemberSchema.ImageCategory, Category, info.LogAsReference);
                        Services.SetSingleObject<TrailerImageCategory, TC.TrailerImageCategory>(ctx, Category, p, TC.TrailerImage.MemberSchema.ImageCategory, IsCreating(p), info);
                    }
                }
                else
                {
                    if (Category_Ref != null)
                    {
                        Services.SetChangeLogReference<TrailerImage, TrailerImageCategory.ReferenceObject>(this, TC.TrailerImage.MemberSchema.ImageCategory, Category_Ref);
                        Services.SetSingleReference<TrailerImageCategory.ReferenceObject, TC.TrailerImageCategory>(ctx, Category_Ref, p, TC.TrailerImage.MemberSchema.ImageCategory);
                    }
                }
            }
        }

        /// <summary>
        /// Lightweight entry used in the _Ref lists and fields. Apart from what the base reference
        /// fills, it carries the image's DisplayName.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// The cast throws for entities that are not a TC.TrailerImage. The base class is
            /// filled first, then DisplayName is copied without any ignore flag.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                TC.TrailerImage p = (TC.TrailerImage)e;

                base.FillAutomatically((SellenorDBEntity)p);

                DisplayName = p.DisplayName;
            }
        }

    }
}
