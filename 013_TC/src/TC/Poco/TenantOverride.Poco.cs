/*
 * Maps one tenant override entity to a flat JSON-serializable object and back, with one set of
 * fields for every kind of override. FillAutomatically tests the entity against each override
 * subtype with "as" and copies only the matching subtype's scalar fields, plus an Original
 * reference, Images or ChildrenList that is either embedded as a full object or reduced to a
 * ReferenceObject. ImportReferenceHandling and ExportReferenceHandling decide that choice: a
 * missing key skips the member, a null value means reference only, and a non-null value means
 * embed. Protect/Unprotect walk the same embedded members. ExportToGeminiObject writes scalars
 * back and ExportReferencedObjects writes references back. The *_Ignore flags are instance state
 * that switch off single scalar copies in either direction.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini;

namespace TC.Poco
{
    using OBDALIA.Poco;
    public partial class TenantOverride : SellenorDBEntityTC
    {
        /// <summary>
        ///  Magnitude in regard to Replace-All priority. Salience is not applicable to Patch-Up Overrides which have no Top-To-Bottom priority within a given Tenant. Therefore, the Weight property is used to make a distinction. 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? Weight;

        /// <summary>
        ///  SemiColon separated list of regex expressions used with surrounding [...] 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Patterns;

        /// <summary>
        /// Filled only from a WordListOverride source and written back only to a WordListOverride
        /// target; a null value is left out of the JSON by the NullValueHandling.Ignore setting,
        /// like every other field here.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UseICURegEx;

        /// <summary>
        ///  List of Words 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public WordList Original_WordList;

        /// <summary>
        ///  Reference to an object of the List of Words table 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public WordList.ReferenceObject Original_WordList_Ref;

        /// <summary>
        ///  Whether or not this Pattern is used as a filter for incoming S/MIME messages. Only the first pattern encountered that matches will be used! 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? Active;

        /// <summary>
        ///  The regex-pattern looked for in the message-text, which will indecate how the trailer is to be converted into a certificate. 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Pattern;

        /// <summary>
        ///  List of Patterns 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TrailerPositionPattern Original_TrailerPositionPattern;

        /// <summary>
        ///  Reference to an object of the List of Patterns table 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TrailerPositionPattern.ReferenceObject Original_TrailerPositionPattern_Ref;

        /// <summary>
        ///  HTML sourcecode of the Trailerblock 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string BodyHtml;

        /// <summary>
        ///  Plaintext of the Trailer 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string BodyText;

        /// <summary>
        ///  Controls whether or not, if the trailer is derived from a HTML-message and no plaintext was selected, that the PlainText part is derived from the html-version. 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? RtfFromHtml;

        /// <summary>
        ///             Unchecked: use defaults
        ///             Checked:   use content from PlainText
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UserDefinedPlainText;

        /// <summary>
        ///  Images Used in the Trailerblock 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TrailerImage> Images;

        /// <summary>
        ///  Images Used in the Trailerblock 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TrailerImage.ReferenceObject> Images_Ref;

        /// <summary>
        ///  List of Trailerblocks available for the certificate 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TrailerDocument Original_TrailerDocument;

        /// <summary>
        ///  Reference to an object of the List of Trailerblocks available for the certificate table 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TrailerDocument.ReferenceObject Original_TrailerDocument_Ref;

        /// <summary>
        ///  Subject line of the email 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Subject;

        /// <summary>
        ///  Body of the email 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Body;

        /// <summary>
        ///  List of Notification messages 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public NotificationTPL Original_NotificationTPL;

        /// <summary>
        ///  Reference to an object of the List of Notification messages table 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public NotificationTPL.ReferenceObject Original_NotificationTPL_Ref;

        /// <summary>
        ///  Do not retry for certificate, but bounce message with status SMIMEAlsoValid 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? NoRetryOnPendingCertReq;

        /// <summary>
        ///  Username for Entrust's Administration user which has permissions to do a batch certificate request 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Tenant;

        /// <summary>
        ///  Have the HSM count the number of certificates present (and active) for the user instead of file count, which is risky when encrypting for multiple recipients. 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? CountExistingCertificates;

        /// <summary>
        ///  List and Contact information for External programs 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ExternalProgram Original_EPKMS;

        /// <summary>
        ///  Reference to an object of the List and Contact information for External programs table 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ExternalProgram.ReferenceObject Original_EPKMS_Ref;

        /// <summary>
        ///  List of AddressLists of which the current AddressList is composed 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<AddressListBase> ChildrenList;

        /// <summary>
        ///  List of AddressLists of which the current AddressList is composed 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<AddressListBase.ReferenceObject> ChildrenList_Ref;

        /// <summary>
        ///  List of Address lists 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AddressListBase Original_AddressListGlobal;

        /// <summary>
        ///  Reference to an object of the List of Address lists table 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AddressListBase.ReferenceObject Original_AddressListGlobal_Ref;

        /// <summary>
        ///  When set to TRUE the override is taken into account 
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? Enabled;



        /// <summary>
        /// Fill this poco with the content of the references in the original MelvoRa.Gemini object
        /// </summary>
        /// <param name="e">The source object</param>
        /// <param name="noid">Create new/local Primary key for objects embedded in a 1:n relation</param>
        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
            // A direct cast, so a source that is not a TC.TenantOverride throws
            // InvalidCastException before any field is touched; every subtype block below then
            // re-tests the same item with "as".
            TC.TenantOverride item = (TC.TenantOverride)e;
            // The base fill runs first, so the inherited fields are already set when the subtype
            // blocks below run; this method only adds the override-specific members and Enabled.
            base.FillAutomatically(item, noid);
            {
                // "as" yields null for any other override kind, so this whole block is skipped and
                // the WordList fields keep whatever value they had (null on a new instance). The
                // same pattern repeats for each subtype, so a WordListOverride source fills only
                // Weight, Patterns, UseICURegEx, the WordList reference and Enabled.
                TC.WordListOverride dclTemp = item as TC.WordListOverride;
                if (dclTemp != null)
                {
                    #region

                    // When the flag is true the field is not overwritten at all, so it keeps its
                    // earlier value rather than becoming null; DeactivateAllGemini2Poco sets this
                    // flag and all the others at once.
                    if (!this.Weight_Gemini2Poco_Ignore)
                    {
                        this.Weight = dclTemp.Weight;
                    }

                    #endregion

                    #region

                    // Patterns is also filled from an AddressListGlobalOverride further down, and
                    // both copies check this one flag, so setting it switches off Patterns for
                    // both override kinds.
                    if (!this.Patterns_Gemini2Poco_Ignore)
                    {
                        this.Patterns = dclTemp.Patterns;
                    }

                    #endregion

                    #region

                    if (!this.UseICURegEx_Gemini2Poco_Ignore)
                    {
                        this.UseICURegEx = dclTemp.UseICURegEx;
                    }

                    #endregion

                    #region

                    // Reference members have no ignore flag; whether Original is copied at all
                    // depends only on this key. If the key is missing, neither Original_WordList
                    // nor Original_WordList_Ref is set, whatever the source holds.
                    if (ImportReferenceHandling.ContainsKey(TC.WordListOverride.MemberSchema.Original))
                    {
                        // A source with no Original leaves both target fields null, so after the
                        // fill at most one of the two fields is non-null.
                        TC.WordList dclTempValue = dclTemp.Original;
                        if (dclTempValue != null)
                        {
                            #region

                            // The key is known to be present here, so the indexer cannot throw;
                            // what matters is whether the stored ImportInfo is null or not.
                            ImportInfo dclImportReferenceHandling = ImportReferenceHandling[TC.WordListOverride.MemberSchema.Original];
                            if (dclImportReferenceHandling == null)
                            {
                                // A null ImportInfo means reference-only: only a
                                // WordList.ReferenceObject built by Fill is kept, and the full
                                // WordList object stays null.
                                this.Original_WordList_Ref = new WordList.ReferenceObject();
                                this.Original_WordList_Ref.Fill(dclTempValue);
                            }
                            else
                            {
                                // A non-null ImportInfo means embed: a full WordList is built and
                                // the same ImportInfo and noid are passed down, so the nested
                                // object uses those settings for its own members.
                                this.Original_WordList = new WordList();
                                this.Original_WordList.FillEmbedded(dclTempValue, noid, dclImportReferenceHandling);
                            }

                            #endregion
                        }
                    }

                    #endregion
                }
            }
            {
                // Same shape as the WordList block: Active and Pattern are copied under their own
                // flags, then Original is taken as a TrailerPositionPattern, embedded or as a
                // ReferenceObject, depending on ImportReferenceHandling.
                TrailerPosPatternOverride dclTemp = item as TrailerPosPatternOverride;
                if (dclTemp != null)
                {
                    #region

                    // Active is a nullable bool here, so a cleared flag always overwrites it with
                    // the entity's value, even when that value is false.
                    if (!this.Active_Gemini2Poco_Ignore)
                    {
                        this.Active = dclTemp.Active;
                    }

                    #endregion

                    #region

                    if (!this.Pattern_Gemini2Poco_Ignore)
                    {
                        this.Pattern = dclTemp.Pattern;
                    }

                    #endregion

                    #region

                    // The key for this block is TrailerPosPatternOverride.MemberSchema.Original.
                    // It is separate from the WordList key, so each override kind's Original can
                    // be handled differently in one import.
                    if (ImportReferenceHandling.ContainsKey(TrailerPosPatternOverride.MemberSchema.Original))
                    {
                        TC.TrailerPositionPattern dclTempValue = dclTemp.Original;
                        if (dclTempValue != null)
                        {
                            #region

                            ImportInfo dclImportReferenceHandling = ImportReferenceHandling[TrailerPosPatternOverride.MemberSchema.Original];
                            if (dclImportReferenceHandling == null)
                            {
                                this.Original_TrailerPositionPattern_Ref = new TrailerPositionPattern.ReferenceObject();
                                this.Original_TrailerPositionPattern_Ref.Fill(dclTempValue);
                            }
                            else
                            {
                                this.Original_TrailerPositionPattern = new TrailerPositionPattern();
                                this.Original_TrailerPositionPattern.FillEmbedded(dclTempValue, noid, dclImportReferenceHandling);
                            }

                            #endregion
                        }
                    }

                    #endregion
                }
            }
            {
                // A TrailerDocumentOverride source carries four scalar fields and two reference
                // members, Images (a collection) and Original (a single TrailerDocument).
                TC.TrailerDocumentOverride dclTemp = item as TC.TrailerDocumentOverride;
                if (dclTemp != null)
                {
                    #region

                    if (!this.BodyHtml_Gemini2Poco_Ignore)
                    {
                        this.BodyHtml = dclTemp.BodyHtml;
                    }

                    #endregion

                    #region

                    if (!this.BodyText_Gemini2Poco_Ignore)
                    {
                        this.BodyText = dclTemp.BodyText;
                    }

                    #endregion

                    #region

                    if (!this.RtfFromHtml_Gemini2Poco_Ignore)
                    {
                        // The entity property is spelled RTFfromHtml while the field is
                        // RtfFromHtml; the JSON name follows the field, so renaming either side
                        // breaks the mapping here and in ExportToGeminiObject.
                        this.RtfFromHtml = dclTemp.RTFfromHtml;
                    }

                    #endregion

                    #region

                    if (!this.UserDefinedPlainText_Gemini2Poco_Ignore)
                    {
                        // As with RtfFromHtml, the entity member is UserdefinedPlainText with a
                        // lower-case d, and it is copied into UserDefinedPlainText.
                        this.UserDefinedPlainText = dclTemp.UserdefinedPlainText;
                    }

                    #endregion

                    #region

                    // Images is one-to-many, so its handling is decided once for the whole
                    // collection by one ImportInfo, not per image.
                    if (ImportReferenceHandling.ContainsKey(TC.TrailerDocumentOverride.MemberSchema.Images))
                    {
                        // The collection is read and its Count is used without a null check, so
                        // this path expects dclTemp.Images to be a collection even when it holds
                        // no items.
                        SellenorDBCollection<TC.TrailerImage> dclTempValue = dclTemp.Images;
                        // An empty collection leaves Images and Images_Ref both null instead of
                        // creating an empty list. For example, zero images gives null in JSON, so
                        // the field is left out of the output; three images give a list of three.
                        if (dclTempValue.Count != 0)
                        {
                            #region

                            // Looked up only after the empty check, so the handling mode matters
                            // only when there is at least one image.
                            ImportInfo dclImportReferenceHandling = ImportReferenceHandling[TC.TrailerDocumentOverride.MemberSchema.Images];
                            if (dclImportReferenceHandling == null)
                            {
                                // Reference mode: one ReferenceObject per image, added in the
                                // order the source collection enumerates, so a source with images
                                // A, B and C gives Images_Ref [A, B, C].
                                this.Images_Ref = new List<TrailerImage.ReferenceObject>();
                                foreach (TC.TrailerImage dclSubCollectionItem in dclTempValue)
                                {
                                    TrailerImage.ReferenceObject dclTemp2 = new TrailerImage.ReferenceObject();
                                    dclTemp2.Fill(dclSubCollectionItem);
                                    Images_Ref.Add(dclTemp2);
                                }
                            }
                            else
                            {
                                // Embed mode: each image gets its own TrailerImage filled with the
                                // same ImportInfo; noid is passed through, and per the noid
                                // parameter comment it asks for new local primary keys on objects
                                // embedded in a 1:n relation.
                                this.Images = new List<TrailerImage>();
                                foreach (TC.TrailerImage dclSubCollectionItem in dclTempValue)
                                {
                                    TrailerImage dclTemp2 = new TrailerImage();
                                    dclTemp2.FillEmbedded(dclSubCollectionItem, noid, dclImportReferenceHandling);
                                    Images.Add(dclTemp2);
                                }
                            }

                            #endregion
                        }
                    }

                    #endregion

                    #region

                    // Original of a TrailerDocumentOverride uses its own key, separate from the
                    // Images key, so the images can be embedded while the Original stays a
                    // reference, or the reverse.
                    if (ImportReferenceHandling.ContainsKey(TC.TrailerDocumentOverride.MemberSchema.Original))
                    {
                        TC.TrailerDocument dclTempValue = dclTemp.Original;
                        if (dclTempValue != null)
                        {
                            #region

                            ImportInfo dclImportReferenceHandling = ImportReferenceHandling[TC.TrailerDocumentOverride.MemberSchema.Original];
                            if (dclImportReferenceHandling == null)
                            {
                                this.Original_TrailerDocument_Ref = new TrailerDocument.ReferenceObject();
                                this.Original_TrailerDocument_Ref.Fill(dclTempValue);
                            }
                            else
                            {
                                this.Original_TrailerDocument = new TrailerDocument();
                                this.Original_TrailerDocument.FillEmbedded(dclTempValue, noid, dclImportReferenceHandling);
                            }

                            #endregion
                        }
                    }

                    #endregion
                }
            }
            {
                // A NotificationTplOverride source fills Subject and Body under their own flags
                // and its Original NotificationTPL under the usual embed-or-reference rule.
                NotificationTplOverride dclTemp = item as NotificationTplOverride;
                if (dclTemp != null)
                {
                    #region

                    if (!this.Subject_Gemini2Poco_Ignore)
                    {
                        this.Subject = dclTemp.Subject;
                    }

                    #endregion

                    #region

                    if (!this.Body_Gemini2Poco_Ignore)
                    {
                        this.Body = dclTemp.Body;
                    }

                    #endregion

                    #region

                    if (ImportReferenceHandling.ContainsKey(NotificationTplOverride.MemberSchema.Original))
                    {
                        TC.NotificationTPL dclTempValue = dclTemp.Original;
                        if (dclTempValue != null)
                        {
                            #region

                            ImportInfo dclImportReferenceHandling = ImportReferenceHandling[NotificationTplOverride.MemberSchema.Original];
                            if (dclImportReferenceHandling == null)
                            {
                                this.Original_NotificationTPL_Ref = new NotificationTPL.ReferenceObject();
                                this.Original_NotificationTPL_Ref.Fill(dclTempValue);
                            }
                            else
                            {
                                this.Original_NotificationTPL = new NotificationTPL();
                                this.Original_NotificationTPL.FillEmbedded(dclTempValue, noid, dclImportReferenceHandling);
                            }

                            #endregion
                        }
                    }

                    #endregion
                }
            }
            {
                // The entity type is EPKMSOverride and its Original is a TC.EPKMS, but the fields
                // use ExternalProgram and ExternalProgram.ReferenceObject, so the JSON names
                // (Original_EPKMS...) and the types differ.
                TC.EPKMSOverride dclTemp = item as TC.EPKMSOverride;
                if (dclTemp != null)
                {
                    #region

                    if (!this.NoRetryOnPendingCertReq_Gemini2Poco_Ignore)
                    {
                        this.NoRetryOnPendingCertReq = dclTemp.NoRetryOnPendingCertReq;
                    }

                    #endregion

                    #region

                    if (!this.Tenant_Gemini2Poco_Ignore)
                    {
                        // Tenant is a plain string copied from the EPKMS override; it is not
                        // linked to the tenant of the override record itself in this code.
                        this.Tenant = dclTemp.Tenant;
                    }

                    #endregion

                    #region

                    if (!this.CountExistingCertificates_Gemini2Poco_Ignore)
                    {
                        this.CountExistingCertificates = dclTemp.CountExistingCertificates;
                    }

                    #endregion

                    #region

                    // As in the other blocks, a missing key for
                    // EPKMSOverride.MemberSchema.Original leaves both Original_EPKMS and
                    // Original_EPKMS_Ref null.
                    if (ImportReferenceHandling.ContainsKey(TC.EPKMSOverride.MemberSchema.Original))
                    {
                        TC.EPKMS dclTempValue = dclTemp.Original;
                        if (dclTempValue != null)
                        {
                            #region

                            ImportInfo dclImportReferenceHandling = ImportReferenceHandling[TC.EPKMSOverride.MemberSchema.Original];
                            if (dclImportReferenceHandling == null)
                            {
                                this.Original_EPKMS_Ref = new ExternalProgram.ReferenceObject();
                                this.Original_EPKMS_Ref.Fill(dclTempValue);
                            }
                            else
                            {
                                this.Original_EPKMS = new ExternalProgram();
                                this.Original_EPKMS.FillEmbedded(dclTempValue, noid, dclImportReferenceHandling);
                            }

                            #endregion
                        }
                    }

                    #endregion
                }
            }
            {
                // An AddressListGlobalOverride source fills Patterns, ChildrenList and the
                // Original address list; Patterns writes the same field that a WordListOverride
                // source would.
                AddressListGlobalOverride dclTemp = item as AddressListGlobalOverride;
                if (dclTemp != null)
                {
                    #region

                    // Same flag as the WordListOverride copy of Patterns, so one setting governs
                    // both sources.
                    if (!this.Patterns_Gemini2Poco_Ignore)
                    {
                        this.Patterns = dclTemp.Patterns;
                    }

                    #endregion

                    #region

                    // ChildrenList is handled like Images: one ImportInfo for the whole
                    // collection, and an empty collection leaves both ChildrenList and
                    // ChildrenList_Ref null.
                    if (ImportReferenceHandling.ContainsKey(AddressListGlobalOverride.MemberSchema.ChildrenList))
                    {
                        SellenorDBCollection<TC.AddressListBase> dclTempValue = dclTemp.ChildrenList;
                        if (dclTempValue.Count != 0)
                        {
                            #region

                            ImportInfo dclImportReferenceHandling = ImportReferenceHandling[AddressListGlobalOverride.MemberSchema.ChildrenList];
                            if (dclImportReferenceHandling == null)
                            {
                                this.ChildrenList_Ref = new List<AddressListBase.ReferenceObject>();
                                foreach (TC.AddressListBase dclSubCollectionItem in dclTempValue)
                                {
                                    AddressListBase.ReferenceObject dclTemp2 = new AddressListBase.ReferenceObject();
                                    dclTemp2.Fill(dclSubCollectionItem);
                                    ChildrenList_Ref.Add(dclTemp2);
                                }
                            }
                            else
                            {
                                // Each child gets a new AddressListBase filled in embed mode with
                                // the same ImportInfo and noid; the list keeps the source
                                // enumeration order.
                                this.ChildrenList = new List<AddressListBase>();
                                foreach (TC.AddressListBase dclSubCollectionItem in dclTempValue)
                                {
                                    AddressListBase dclTemp2 = new AddressListBase();
                                    dclTemp2.FillEmbedded(dclSubCollectionItem, noid, dclImportReferenceHandling);
                                    ChildrenList.Add(dclTemp2);
                                }
                            }

                            #endregion
                        }
                    }

                    #endregion

                    #region

                    // The entity's Original is an AddressListGlobal, but it is stored as an
                    // AddressListBase or AddressListBase.ReferenceObject, the same types that
                    // ChildrenList uses.
                    if (ImportReferenceHandling.ContainsKey(AddressListGlobalOverride.MemberSchema.Original))
                    {
                        TC.AddressListGlobal dclTempValue = dclTemp.Original;
                        if (dclTempValue != null)
                        {
                            #region

                            ImportInfo dclImportReferenceHandling = ImportReferenceHandling[AddressListGlobalOverride.MemberSchema.Original];
                            if (dclImportReferenceHandling == null)
                            {
                                // Fill receives the AddressListGlobal entity while the reference
                                // type is the base list type; ExportReferencedObjects names
                                // AddressListGlobal again when it resolves this reference.
                                this.Original_AddressListGlobal_Ref = new AddressListBase.ReferenceObject();
                                this.Original_AddressListGlobal_Ref.Fill(dclTempValue);
                            }
                            else
                            {
                                this.Original_AddressListGlobal = new AddressListBase();
                                this.Original_AddressListGlobal.FillEmbedded(dclTempValue, noid, dclImportReferenceHandling);
                            }

                            #endregion
                        }
                    }

                    #endregion
                }
            }
            #region

            // Enabled sits outside every subtype block, so it is copied for any TenantOverride,
            // including one that matches none of the subtypes above.
            if (!this.Enabled_Gemini2Poco_Ignore)
            {
                this.Enabled = item.Enabled;
            }

            #endregion
        }

        /// <summary>
        /// Runs Protect on the embedded objects only; ReferenceObject fields are never passed to
        /// the protector. For each member, ImportReferenceHandling takes precedence: if it has the
        /// key, only its value decides, and ExportReferenceHandling is checked only when the import
        /// key is missing. A member is protected only when the deciding entry is non-null, which is
        /// the embed mode.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            // If the import key exists with a null value, the member is skipped even when
            // ExportReferenceHandling would say embed, because the else branch is not reached.
            if (ImportReferenceHandling.ContainsKey(TC.WordListOverride.MemberSchema.Original))
            {
                // A null value means the member was filled as a reference during import, so there
                // is no embedded object to protect.
                if (ImportReferenceHandling[TC.WordListOverride.MemberSchema.Original] != null)
                {
                    // The null-conditional call covers a source whose Original was null, or a
                    // source of a different override kind, since the field stays null in both
                    // cases.
                    Original_WordList?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.WordListOverride.MemberSchema.Original) && ExportReferenceHandling[TC.WordListOverride.MemberSchema.Original] != null)
            {
                // Reached only when the import dictionary has no key for this member, for example
                // on an object built for export rather than filled by import.
                Original_WordList?.Protect(dataProtector);
            }

            if (ImportReferenceHandling.ContainsKey(TrailerPosPatternOverride.MemberSchema.Original))
            {
                if (ImportReferenceHandling[TrailerPosPatternOverride.MemberSchema.Original] != null)
                {
                    Original_TrailerPositionPattern?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TrailerPosPatternOverride.MemberSchema.Original) && ExportReferenceHandling[TrailerPosPatternOverride.MemberSchema.Original] != null)
            {
                Original_TrailerPositionPattern?.Protect(dataProtector);
            }

            // The collection itself is checked for null before the loop; it is null in reference
            // mode, when the source had no images, or when the source was not a
            // TrailerDocumentOverride.
            if (Images != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.TrailerDocumentOverride.MemberSchema.Images))
                {
                    if (ImportReferenceHandling[TC.TrailerDocumentOverride.MemberSchema.Images] != null)
                    {
                        foreach (TrailerImage dclSubCollectionItem in Images)
                        {
                            // Each item is null-checked as well, so a list that holds null entries
                            // (possible after JSON deserialization) does not throw here.
                            dclSubCollectionItem?.Protect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.TrailerDocumentOverride.MemberSchema.Images) && ExportReferenceHandling[TC.TrailerDocumentOverride.MemberSchema.Images] != null)
                {
                    foreach (TrailerImage dclSubCollectionItem in Images)
                    {
                        dclSubCollectionItem?.Protect(dataProtector);
                    }
                }
            }

            // Same precedence rule for the TrailerDocument Original: the import entry decides when
            // present, otherwise the export entry.
            if (ImportReferenceHandling.ContainsKey(TC.TrailerDocumentOverride.MemberSchema.Original))
            {
                if (ImportReferenceHandling[TC.TrailerDocumentOverride.MemberSchema.Original] != null)
                {
                    Original_TrailerDocument?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.TrailerDocumentOverride.MemberSchema.Original) && ExportReferenceHandling[TC.TrailerDocumentOverride.MemberSchema.Original] != null)
            {
                Original_TrailerDocument?.Protect(dataProtector);
            }

            // NotificationTPL Original, handled with the same import-then-export rule.
            if (ImportReferenceHandling.ContainsKey(NotificationTplOverride.MemberSchema.Original))
            {
                if (ImportReferenceHandling[NotificationTplOverride.MemberSchema.Original] != null)
                {
                    Original_NotificationTPL?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(NotificationTplOverride.MemberSchema.Original) && ExportReferenceHandling[NotificationTplOverride.MemberSchema.Original] != null)
            {
                Original_NotificationTPL?.Protect(dataProtector);
            }

            // ExternalProgram Original under the EPKMSOverride key, same rule.
            if (ImportReferenceHandling.ContainsKey(TC.EPKMSOverride.MemberSchema.Original))
            {
                if (ImportReferenceHandling[TC.EPKMSOverride.MemberSchema.Original] != null)
                {
                    Original_EPKMS?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.EPKMSOverride.MemberSchema.Original) && ExportReferenceHandling[TC.EPKMSOverride.MemberSchema.Original] != null)
            {
                Original_EPKMS?.Protect(dataProtector);
            }

            // ChildrenList follows the Images pattern: a null list skips both branches, otherwise
            // each non-null child is protected.
            if (ChildrenList != null)
            {
                if (ImportReferenceHandling.ContainsKey(AddressListGlobalOverride.MemberSchema.ChildrenList))
                {
                    if (ImportReferenceHandling[AddressListGlobalOverride.MemberSchema.ChildrenList] != null)
                    {
                        foreach (AddressListBase dclSubCollectionItem in ChildrenList)
                        {
                            dclSubCollectionItem?.Protect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(AddressListGlobalOverride.MemberSchema.ChildrenList) && ExportReferenceHandling[AddressListGlobalOverride.MemberSchema.ChildrenList] != null)
                {
                    foreach (AddressListBase dclSubCollectionItem in ChildrenList)
                    {
                        dclSubCollectionItem?.Protect(dataProtector);
                    }
                }
            }

            // Last member in the method. The return inside the import branch is the last statement
            // reached on that path, so the outcome is the same as falling through.
            if (ImportReferenceHandling.ContainsKey(AddressListGlobalOverride.MemberSchema.Original))
            {
                if (ImportReferenceHandling[AddressListGlobalOverride.MemberSchema.Original] != null)
                {
                    Original_AddressListGlobal?.Protect(dataProtector);
                    return;
                }
            }
            else if (ExportReferenceHandling.ContainsKey(AddressListGlobalOverride.MemberSchema.Original) && ExportReferenceHandling[AddressListGlobalOverride.MemberSchema.Original] != null)
            {
                Original_AddressListGlobal?.Protect(dataProtector);
            }
        }

        /// <summary>
        /// Mirror of ProtectAutomatically: it walks the same members in the same order under the
        /// same import-then-export precedence and calls Unprotect instead of Protect, so a member
        /// protected there is the one unprotected here, provided both dictionaries are unchanged in
        /// between.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            // If the import key is present but its value is null, the WordList is not unprotected
            // even when the export dictionary says embed, matching the skip in
            // ProtectAutomatically.
            if (ImportReferenceHandling.ContainsKey(TC.WordListOverride.MemberSchema.Original))
            {
                if (ImportReferenceHandling[TC.WordListOverride.MemberSchema.Original] != null)
                {
                    Original_WordList?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.WordListOverride.MemberSchema.Original) && ExportReferenceHandling[TC.WordListOverride.MemberSchema.Original] != null)
            {
                Original_WordList?.Unprotect(dataProtector);
            }

            if (ImportReferenceHandling.ContainsKey(TrailerPosPatternOverride.MemberSchema.Original))
            {
                if (ImportReferenceHandling[TrailerPosPatternOverride.MemberSchema.Original] != null)
                {
                    Original_TrailerPositionPattern?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TrailerPosPatternOverride.MemberSchema.Original) && ExportReferenceHandling[TrailerPosPatternOverride.MemberSchema.Original] != null)
            {
                Original_TrailerPositionPattern?.Unprotect(dataProtector);
            }

            // Null collection skip, as in ProtectAutomatically; an empty list simply runs the loop
            // zero times.
            if (Images != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.TrailerDocumentOverride.MemberSchema.Images))
                {
                    if (ImportReferenceHandling[TC.TrailerDocumentOverride.MemberSchema.Images] != null)
                    {
                        foreach (TrailerImage dclSubCollectionItem in Images)
                        {
                            dclSubCollectionItem?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.TrailerDocumentOverride.MemberSchema.Images) && ExportReferenceHandling[TC.TrailerDocumentOverride.MemberSchema.Images] != null)
                {
                    foreach (TrailerImage dclSubCollectionItem in Images)
                    {
                        dclSubCollectionItem?.Unprotect(dataProtector);
                    }
                }
            }

            if (ImportReferenceHandling.ContainsKey(TC.TrailerDocumentOverride.MemberSchema.Original))
            {
                if (ImportReferenceHandling[TC.TrailerDocumentOverride.MemberSchema.Original] != null)
                {
                    Original_TrailerDocument?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.TrailerDocumentOverride.MemberSchema.Original) && ExportReferenceHandling[TC.TrailerDocumentOverride.MemberSchema.Original] != null)
            {
                Original_TrailerDocument?.Unprotect(dataProtector);
            }

            if (ImportReferenceHandling.ContainsKey(NotificationTplOverride.MemberSchema.Original))
            {
                if (ImportReferenceHandling[NotificationTplOverride.MemberSchema.Original] != null)
                {
                    Original_NotificationTPL?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(NotificationTplOverride.MemberSchema.Original) && ExportReferenceHandling[NotificationTplOverride.MemberSchema.Original] != null)
            {
                Original_NotificationTPL?.Unprotect(dataProtector);
            }

            // EPKMS Original under the same precedence; Original_EPKMS_Ref is never touched.
            if (ImportReferenceHandling.ContainsKey(TC.EPKMSOverride.MemberSchema.Original))
            {
                if (ImportReferenceHandling[TC.EPKMSOverride.MemberSchema.Original] != null)
                {
                    Original_EPKMS?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.EPKMSOverride.MemberSchema.Original) && ExportReferenceHandling[TC.EPKMSOverride.MemberSchema.Original] != null)
            {
                Original_EPKMS?.Unprotect(dataProtector);
            }

            // ChildrenList items are unprotected one by one, skipping null entries.
            if (ChildrenList != null)
            {
                if (ImportReferenceHandling.ContainsKey(AddressListGlobalOverride.MemberSchema.ChildrenList))
                {
                    if (ImportReferenceHandling[AddressListGlobalOverride.MemberSchema.ChildrenList] != null)
                    {
                        foreach (AddressListBase dclSubCollectionItem in ChildrenList)
                        {
                            dclSubCollectionItem?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(AddressListGlobalOverride.MemberSchema.ChildrenList) && ExportReferenceHandling[AddressListGlobalOverride.MemberSchema.ChildrenList] != null)
                {
                    foreach (AddressListBase dclSubCollectionItem in ChildrenList)
                    {
                        dclSubCollectionItem?.Unprotect(dataProtector);
                    }
                }
            }

            if (ImportReferenceHandling.ContainsKey(AddressListGlobalOverride.MemberSchema.Original))
            {
                if (ImportReferenceHandling[AddressListGlobalOverride.MemberSchema.Original] != null)
                {
                    // Last member again; the return ends the method at the same point the
                    // fall-through would.
                    Original_AddressListGlobal?.Unprotect(dataProtector);
                    return;
                }
            }
            else if (ExportReferenceHandling.ContainsKey(AddressListGlobalOverride.MemberSchema.Original) && ExportReferenceHandling[AddressListGlobalOverride.MemberSchema.Original] != null)
            {
                Original_AddressListGlobal?.Unprotect(dataProtector);
            }
        }

        #region

        /// <summary>
        /// Deactivation of the property Weight of TC.WordListOverride when filling the Poco from the Gemini
        /// </summary>
        [JsonIgnore]
        protected bool Weight_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Deactivation of the property Patterns of TC.WordListOverride when filling the Poco from the Gemini
        /// </summary>
        [JsonIgnore]
        protected bool Patterns_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Deactivation of the property UseICURegEx of TC.WordListOverride when filling the Poco from the Gemini
        /// </summary>
        [JsonIgnore]
        protected bool UseICURegEx_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Deactivation of the property Active of TC.TrailerPosPatternOverride when filling the Poco from the Gemini
        /// </summary>
        [JsonIgnore]
        protected bool Active_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Deactivation of the property Pattern of TC.TrailerPosPatternOverride when filling the Poco from the Gemini
        /// </summary>
        [JsonIgnore]
        protected bool Pattern_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Deactivation of the property BodyHtml of TC.TrailerDocumentOverride when filling the Poco from the Gemini
        /// </summary>
        [JsonIgnore]
        protected bool BodyHtml_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Deactivation of the property BodyText of TC.TrailerDocumentOverride when filling the Poco from the Gemini
        /// </summary>
        [JsonIgnore]
        protected bool BodyText_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Deactivation of the property RtfFromHtml of TC.TrailerDocumentOverride when filling the Poco from the Gemini
        /// </summary>
        [JsonIgnore]
        protected bool RtfFromHtml_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Deactivation of the property UserDefinedPlainText of TC.TrailerDocumentOverride when filling the Poco from the Gemini
        /// </summary>
        [JsonIgnore]
        protected bool UserDefinedPlainText_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Deactivation of the property Subject of TC.NotificationTplOverride when filling the Poco from the Gemini
        /// </summary>
        [JsonIgnore]
        protected bool Subject_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Deactivation of the property Body of TC.NotificationTplOverride when filling the Poco from the Gemini
        /// </summary>
        [JsonIgnore]
        protected bool Body_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Deactivation of the property NoRetryOnPendingCertReq of TC.EPKMSOverride when filling the Poco from the Gemini
        /// </summary>
        [JsonIgnore]
        protected bool NoRetryOnPendingCertReq_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Deactivation of the property Tenant of TC.EPKMSOverride when filling the Poco from the Gemini
        /// </summary>
        [JsonIgnore]
        protected bool Tenant_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Deactivation of the property CountExistingCertificates of TC.EPKMSOverride when filling the Poco from the Gemini
        /// </summary>
        [JsonIgnore]
        protected bool CountExistingCertificates_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Deactivation of the property Enabled of TenantOverride when filling the Poco from the Gemini
        /// </summary>
        [JsonIgnore]
        protected bool Enabled_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Deactivation of all properties when filling the Poco from the Gemini
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            // Turns on every Gemini2Poco flag, covering all scalar fields of every subtype plus
            // Enabled. FillAutomatically reads the flags on this instance while it runs, so they
            // must be set before the fill. Clearing selected flags afterwards lets only those
            // fields be copied. The reference members (Original, Images, ChildrenList) have no
            // flags and still follow ImportReferenceHandling.
            Weight_Gemini2Poco_Ignore = true;
            Patterns_Gemini2Poco_Ignore = true;
            UseICURegEx_Gemini2Poco_Ignore = true;
            Active_Gemini2Poco_Ignore = true;
            Pattern_Gemini2Poco_Ignore = true;
            BodyHtml_Gemini2Poco_Ignore = true;
            BodyText_Gemini2Poco_Ignore = true;
            RtfFromHtml_Gemini2Poco_Ignore = true;
            UserDefinedPlainText_Gemini2Poco_Ignore = true;
            Subject_Gemini2Poco_Ignore = true;
            Body_Gemini2Poco_Ignore = true;
            NoRetryOnPendingCertReq_Gemini2Poco_Ignore = true;
            Tenant_Gemini2Poco_Ignore = true;
            CountExistingCertificates_Gemini2Poco_Ignore = true;
            Enabled_Gemini2Poco_Ignore = true;
        }

        #endregion

        #region

        /// <summary>
        /// Deactivation of the property Weight of TC.WordListOverride when filling the Gemini from the Poco
        /// </summary>
        [JsonIgnore]
        protected bool Weight_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Deactivation of the property Patterns of TC.WordListOverride when filling the Gemini from the Poco
        /// </summary>
        [JsonIgnore]
        protected bool Patterns_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Deactivation of the property UseICURegEx of TC.WordListOverride when filling the Gemini from the Poco
        /// </summary>
        [JsonIgnore]
        protected bool UseICURegEx_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Deactivation of the property Active of TC.TrailerPosPatternOverride when filling the Gemini from the Poco
        /// </summary>
        [JsonIgnore]
        protected bool Active_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Deactivation of the property Pattern of TC.TrailerPosPatternOverride when filling the Gemini from the Poco
        /// </summary>
        [JsonIgnore]
        protected bool Pattern_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Deactivation of the property BodyHtml of TC.TrailerDocumentOverride when filling the Gemini from the Poco
        /// </summary>
        [JsonIgnore]
        protected bool BodyHtml_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Deactivation of the property BodyText of TC.TrailerDocumentOverride when filling the Gemini from the Poco
        /// </summary>
        [JsonIgnore]
        protected bool BodyText_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Deactivation of the property RtfFromHtml of TC.TrailerDocumentOverride when filling the Gemini from the Poco
        /// </summary>
        [JsonIgnore]
        protected bool RtfFromHtml_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Deactivation of the property UserDefinedPlainText of TC.TrailerDocumentOverride when filling the Gemini from the Poco
        /// </summary>
        [JsonIgnore]
        protected bool UserDefinedPlainText_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Deactivation of the property Subject of TC.NotificationTplOverride when filling the Gemini from the Poco
        /// </summary>
        [JsonIgnore]
        protected bool Subject_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Deactivation of the property Body of TC.NotificationTplOverride when filling the Gemini from the Poco
        /// </summary>
        [JsonIgnore]
        protected bool Body_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Deactivation of the property NoRetryOnPendingCertReq of TC.EPKMSOverride when filling the Gemini from the Poco
        /// </summary>
        [JsonIgnore]
        protected bool NoRetryOnPendingCertReq_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Deactivation of the property Tenant of TC.EPKMSOverride when filling the Gemini from the Poco
        /// </summary>
        [JsonIgnore]
        protected bool Tenant_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Deactivation of the property CountExistingCertificates of TC.EPKMSOverride when filling the Gemini from the Poco
        /// </summary>
        [JsonIgnore]
        protected bool CountExistingCertificates_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Deactivation of the property Enabled of TenantOverride when filling the Gemini from the Poco
        /// </summary>
        [JsonIgnore]
        protected bool Enabled_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Deactivation of all properties when filling the Gemini from the Poco
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            // The export-direction counterpart: once every flag is set, ExportToGeminiObject
            // changes only Enabled-independent base fields plus nothing from this class, because
            // every scalar here is gated by one of these flags. References are still written by
            // ExportReferencedObjects, which reads no flags.
            Weight_Poco2Gemini_Ignore = true;
            Patterns_Poco2Gemini_Ignore = true;
            UseICURegEx_Poco2Gemini_Ignore = true;
            Active_Poco2Gemini_Ignore = true;
            Pattern_Poco2Gemini_Ignore = true;
            BodyHtml_Poco2Gemini_Ignore = true;
            BodyText_Poco2Gemini_Ignore = true;
            RtfFromHtml_Poco2Gemini_Ignore = true;
            UserDefinedPlainText_Poco2Gemini_Ignore = true;
            Subject_Poco2Gemini_Ignore = true;
            Body_Poco2Gemini_Ignore = true;
            NoRetryOnPendingCertReq_Poco2Gemini_Ignore = true;
            Tenant_Poco2Gemini_Ignore = true;
            CountExistingCertificates_Poco2Gemini_Ignore = true;
            Enabled_Poco2Gemini_Ignore = true;
        }

        #endregion

        /// <summary>
        /// Writes the scalar fields back onto an existing entity. Each subtype block runs only when
        /// the entity is of that kind, and each field is written only when its Poco2Gemini flag is
        /// clear and the field is not null. A null field therefore leaves the entity's current
        /// value in place, so this path cannot clear a value to null. Reference members are not
        /// written here; ExportReferencedObjects handles those.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            // Direct cast as in FillAutomatically: a non-TenantOverride entity throws here before
            // the base export runs.
            TC.TenantOverride item = (TC.TenantOverride)entity;
            // Base fields are written first, then the override-specific fields below.
            base.ExportToGeminiObject(item);
            {
                // For any entity that is not a WordListOverride, Weight, UseICURegEx and the
                // WordList side of Patterns are ignored even when set, since the "as" gives null.
                TC.WordListOverride dclTemp = item as TC.WordListOverride;
                if (dclTemp != null)
                {
                    #region

                    // Both conditions must hold. For example, Weight = 5 with the flag clear sets
                    // the entity's Weight to 5; Weight = null leaves the entity's Weight as it
                    // was; Weight = 5 with the flag set also leaves it unchanged.
                    if (!this.Weight_Poco2Gemini_Ignore && this.Weight != null)
                    {
                        // .Value is safe here only because of the null test just above; the entity
                        // member takes the non-nullable value.
                        dclTemp.Weight = this.Weight.Value;
                    }

                    #endregion

                    #region

                    // The same Patterns field and flag are used again for
                    // AddressListGlobalOverride below; only one of the two blocks can match a
                    // given entity unless one type derives from the other.
                    if (!this.Patterns_Poco2Gemini_Ignore && this.Patterns != null)
                    {
                        dclTemp.Patterns = this.Patterns;
                    }

                    #endregion

                    #region

                    if (!this.UseICURegEx_Poco2Gemini_Ignore && this.UseICURegEx != null)
                    {
                        // A false value is still written, since only null is skipped; a bool? of
                        // false clears the entity flag.
                        dclTemp.UseICURegEx = this.UseICURegEx.Value;
                    }

                    #endregion
                }
            }
            {
                // TrailerPosPatternOverride: Active and Pattern, each under its own export flag
                // and null test.
                TrailerPosPatternOverride dclTemp = item as TrailerPosPatternOverride;
                if (dclTemp != null)
                {
                    #region

                    if (!this.Active_Poco2Gemini_Ignore && this.Active != null)
                    {
                        dclTemp.Active = this.Active.Value;
                    }

                    #endregion

                    #region

                    if (!this.Pattern_Poco2Gemini_Ignore && this.Pattern != null)
                    {
                        dclTemp.Pattern = this.Pattern;
                    }

                    #endregion
                }
            }
            {
                // TrailerDocumentOverride: the four text and flag fields; Images and Original go
                // through ExportReferencedObjects instead.
                TC.TrailerDocumentOverride dclTemp = item as TC.TrailerDocumentOverride;
                if (dclTemp != null)
                {
                    #region

                    // An empty string is not null, so it is written and replaces the entity's
                    // BodyHtml; only a missing field keeps the old text.
                    if (!this.BodyHtml_Poco2Gemini_Ignore && this.BodyHtml != null)
                    {
                        dclTemp.BodyHtml = this.BodyHtml;
                    }

                    #endregion

                    #region

                    if (!this.BodyText_Poco2Gemini_Ignore && this.BodyText != null)
                    {
                        dclTemp.BodyText = this.BodyText;
                    }

                    #endregion

                    #region

                    if (!this.RtfFromHtml_Poco2Gemini_Ignore && this.RtfFromHtml != null)
                    {
                        // Writes back to the entity's RTFfromHtml, the differently cased member
                        // read in FillAutomatically.
                        dclTemp.RTFfromHtml = this.RtfFromHtml.Value;
                    }

                    #endregion

                    #region

                    if (!this.UserDefinedPlainText_Poco2Gemini_Ignore && this.UserDefinedPlainText != null)
                    {
                        // Written to the entity's UserdefinedPlainText, the lower-case-d member.
                        dclTemp.UserdefinedPlainText = this.UserDefinedPlainText.Value;
                    }

                    #endregion
                }
            }
            {
                // NotificationTplOverride: Subject and Body strings, with the same rule that null
                // keeps the entity's value and an empty string replaces it.
                NotificationTplOverride dclTemp = item as NotificationTplOverride;
                if (dclTemp != null)
                {
                    #region

                    if (!this.Subject_Poco2Gemini_Ignore && this.Subject != null)
                    {
                        dclTemp.Subject = this.Subject;
                    }

                    #endregion

                    #region

                    if (!this.Body_Poco2Gemini_Ignore && this.Body != null)
                    {
                        dclTemp.Body = this.Body;
                    }

                    #endregion
                }
            }
            {
                // EPKMSOverride: two nullable bools and the Tenant string.
                TC.EPKMSOverride dclTemp = item as TC.EPKMSOverride;
                if (dclTemp != null)
                {
                    #region

                    if (!this.NoRetryOnPendingCertReq_Poco2Gemini_Ignore && this.NoRetryOnPendingCertReq != null)
                    {
                        dclTemp.NoRetryOnPendingCertReq = this.NoRetryOnPendingCertReq.Value;
                    }

                    #endregion

                    #region

                    // Tenant is written only as a string member of the EPKMS override entity,
                    // under its own flag.
                    if (!this.Tenant_Poco2Gemini_Ignore && this.Tenant != null)
                    {
                        dclTemp.Tenant = this.Tenant;
                    }

                    #endregion

                    #region

                    if (!this.CountExistingCertificates_Poco2Gemini_Ignore && this.CountExistingCertificates != null)
                    {
                        dclTemp.CountExistingCertificates = this.CountExistingCertificates.Value;
                    }

                    #endregion
                }
            }
            {
                // AddressListGlobalOverride: only Patterns is a scalar here; ChildrenList and
                // Original are written in ExportReferencedObjects.
                AddressListGlobalOverride dclTemp = item as AddressListGlobalOverride;
                if (dclTemp != null)
                {
                    #region

                    // Checked against Patterns_Poco2Gemini_Ignore, the same flag used for
                    // WordListOverride, so one flag suppresses Patterns for both kinds.
                    if (!this.Patterns_Poco2Gemini_Ignore && this.Patterns != null)
                    {
                        dclTemp.Patterns = this.Patterns;
                    }

                    #endregion
                }
            }
            #region

            // Applies to every TenantOverride, whatever its subtype, as long as the flag is clear
            // and Enabled has a value.
            if (!this.Enabled_Poco2Gemini_Ignore && this.Enabled != null)
            {
                item.Enabled = this.Enabled.Value;
            }

            #endregion
        }

        /// <summary>
        /// Writes reference members back to the entity through the shown Services calls. For each
        /// member only ExportReferenceHandling is consulted: a missing key skips it, a non-null
        /// ExportInfo writes the embedded object, and a null ExportInfo writes the ReferenceObject
        /// instead. ImportReferenceHandling plays no part here, and none of the ignore flags are
        /// read.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TC.TenantOverride item = (TC.TenantOverride)entity;
            // The base class handles its own references first with the same context and entity.
            base.ExportReferencedObjects(ctx, item);
            {
                TC.WordListOverride dclTemp = item as TC.WordListOverride;
                if (dclTemp != null)
                {
                    // If this key is absent, the WordList reference on the entity is left
                    // untouched even when Original_WordList or its _Ref is filled.
                    if (this.ExportReferenceHandling.ContainsKey(TC.WordListOverride.MemberSchema.Original))
                    {
                        // Lookup is safe because the key was just checked; the stored ExportInfo
                        // decides embed or reference mode.
                        ExportInfo dclExportReferenceHandling = this.ExportReferenceHandling[TC.WordListOverride.MemberSchema.Original];
                        // Embed mode. If the embedded object is null, nothing is written, and
                        // Original_WordList_Ref is not used as a fallback even when it is set.
                        if (dclExportReferenceHandling != null)
                        {
                            if (this.Original_WordList != null)
                            {
                                // Gets this object, the member key, the embedded WordList and the
                                // ExportInfo's LogAsReference value; it is called before the
                                // entity member is set.
                                Services.SetChangeLogObject<TenantOverride, WordList>(this, TC.WordListOverride.MemberSchema.Original, Original_WordList, dclExportReferenceHandling.LogAsReference);
                                // Passes the context, the embedded WordList, the owner entity, the
                                // member key, the base class's IsCreating result for that entity
                                // and the ExportInfo, so the entity member of type TC.WordList can
                                // be set from the WordList object.
                                Services.SetSingleObject<WordList, TC.WordList>(ctx, Original_WordList, dclTemp, TC.WordListOverride.MemberSchema.Original, base.IsCreating(dclTemp), dclExportReferenceHandling);
                            }
                        }
                        else if (this.Original_WordList_Ref != null)
                        {
                            // Reference mode runs only when ExportInfo is null and a
                            // ReferenceObject exists; a null _Ref skips both calls.
                            Services.SetChangeLogReference<TenantOverride, WordList.ReferenceObject>(this, TC.WordListOverride.MemberSchema.Original, Original_WordList_Ref);
                            // SetSingleReference receives the ReferenceObject instead of a full
                            // object and no ExportInfo or IsCreating value.
                            Services.SetSingleReference<WordList.ReferenceObject, TC.WordList>(ctx, Original_WordList_Ref, dclTemp, TC.WordListOverride.MemberSchema.Original);
                        }
                    }
                }
            }
            {
                // TrailerPosPatternOverride Original, with the same three-way split: key missing,
                // embed, or reference.
                TrailerPosPatternOverride dclTemp = item as TrailerPosPatternOverride;
                if (dclTemp != null)
                {
                    if (this.ExportReferenceHandling.ContainsKey(TrailerPosPatternOverride.MemberSchema.Original))
                    {
                        ExportInfo dclExportReferenceHandling = this.ExportReferenceHandling[TrailerPosPatternOverride.MemberSchema.Original];
                        if (dclExportReferenceHandling != null)
                        {
                            if (this.Original_TrailerPositionPattern != null)
                            {
                                Services.SetChangeLogObject<TenantOverride, TrailerPositionPattern>(this, TrailerPosPatternOverride.MemberSchema.Original, Original_TrailerPositionPattern, dclExportReferenceHandling.LogAsReference);
                                Services.SetSingleObject<TrailerPositionPattern, TC.TrailerPositionPattern>(ctx, Original_TrailerPositionPattern, dclTemp, TrailerPosPatternOverride.MemberSchema.Original, base.IsCreating(dclTemp), dclExportReferenceHandling);
                            }
                        }
                        else if (this.Original_TrailerPositionPattern_Ref != null)
                        {
                            Services.SetChangeLogReference<TenantOverride, TrailerPositionPattern.ReferenceObject>(this, TrailerPosPatternOverride.MemberSchema.Original, Original_TrailerPositionPattern_Ref);
                            Services.SetSingleReference<TrailerPositionPattern.ReferenceObject, TC.TrailerPositionPattern>(ctx, Original_TrailerPositionPattern_Ref, dclTemp, TrailerPosPatternOverride.MemberSchema.Original);
                        }
                    }
                }
            }
            {
                TC.TrailerDocumentOverride dclTemp = item as TC.TrailerDocumentOverride;
                if (dclTemp != null)
                {
                    // Images use the multi-valued calls. A null Images list in embed mode writes
                    // nothing, so the entity's image collection is not cleared by this path.
                    if (this.ExportReferenceHandling.ContainsKey(TC.TrailerDocumentOverride.MemberSchema.Images))
                    {
                        ExportInfo dclExportReferenceHandling = this.ExportReferenceHandling[TC.TrailerDocumentOverride.MemberSchema.Images];
                        if (dclExportReferenceHandling != null)
                        {
                            if (this.Images != null)
                            {
                                // The whole list is passed to the change-log call at once rather
                                // than item by item.
                                Services.SetChangeLogObject<TenantOverride, TrailerImage>(this, TC.TrailerDocumentOverride.MemberSchema.Images, Images, dclExportReferenceHandling.LogAsReference);
                                // SetMultiObject receives the full TrailerImage list together with
                                // IsCreating and the ExportInfo, like the single-object case.
                                Services.SetMultiObject<TrailerImage, TC.TrailerImage>(ctx, Images, dclTemp, TC.TrailerDocumentOverride.MemberSchema.Images, base.IsCreating(dclTemp), dclExportReferenceHandling);
                            }
                        }
                        else if (this.Images_Ref != null)
                        {
                            // Reference mode for the collection: the list of ReferenceObjects is
                            // passed to the change-log call and then to SetMultiReference.
                            Services.SetChangeLogReference<TenantOverride, TrailerImage.ReferenceObject>(this, TC.TrailerDocumentOverride.MemberSchema.Images, Images_Ref);
                            Services.SetMultiReference<TrailerImage.ReferenceObject, TC.TrailerImage>(ctx, Images_Ref, dclTemp, TC.TrailerDocumentOverride.MemberSchema.Images);
                        }
                    }
                    // Checked independently of the Images key, so a TrailerDocumentOverride can
                    // export its Images and its Original in different modes or skip one of them.
                    if (this.ExportReferenceHandling.ContainsKey(TC.TrailerDocumentOverride.MemberSchema.Original))
                    {
                        ExportInfo dclExportReferenceHandling = this.ExportReferenceHandling[TC.TrailerDocumentOverride.MemberSchema.Original];
                        if (dclExportReferenceHandling != null)
                        {
                            if (this.Original_TrailerDocument != null)
                            {
                                Services.SetChangeLogObject<TenantOverride, TrailerDocument>(this, TC.TrailerDocumentOverride.MemberSchema.Original, Original_TrailerDocument, dclExportReferenceHandling.LogAsReference);
                                Services.SetSingleObject<TrailerDocument, TC.TrailerDocument>(ctx, Original_TrailerDocument, dclTemp, TC.TrailerDocumentOverride.MemberSchema.Original, base.IsCreating(dclTemp), dclExportReferenceHandling);
                            }
                        }
                        else if (this.Original_TrailerDocument_Ref != null)
                        {
                            Services.SetChangeLogReference<TenantOverride, TrailerDocument.ReferenceObject>(this, TC.TrailerDocumentOverride.MemberSchema.Original, Original_TrailerDocument_Ref);
                            Services.SetSingleReference<TrailerDocument.ReferenceObject, TC.TrailerDocument>(ctx, Original_TrailerDocument_Ref, dclTemp, TC.TrailerDocumentOverride.MemberSchema.Original);
                        }
                    }
                }
            }
            {
                // NotificationTPL Original, same single-object pattern.
                NotificationTplOverride dclTemp = item as NotificationTplOverride;
                if (dclTemp != null)
                {
                    if (this.ExportReferenceHandling.ContainsKey(NotificationTplOverride.MemberSchema.Original))
                    {
                        ExportInfo dclExportReferenceHandling = this.ExportReferenceHandling[NotificationTplOverride.MemberSchema.Original];
                        if (dclExportReferenceHandling != null)
                        {
                            if (this.Original_NotificationTPL != null)
                            {
                                Services.SetChangeLogObject<TenantOverride, NotificationTPL>(this, NotificationTplOverride.MemberSchema.Original, Original_NotificationTPL, dclExportReferenceHandling.LogAsReference);
                                Services.SetSingleObject<NotificationTPL, TC.NotificationTPL>(ctx, Original_NotificationTPL, dclTemp, NotificationTplOverride.MemberSchema.Original, base.IsCreating(dclTemp), dclExportReferenceHandling);
                            }
                        }
                        else if (this.Original_NotificationTPL_Ref != null)
                        {
                            Services.SetChangeLogReference<TenantOverride, NotificationTPL.ReferenceObject>(this, NotificationTplOverride.MemberSchema.Original, Original_NotificationTPL_Ref);
                            Services.SetSingleReference<NotificationTPL.ReferenceObject, TC.NotificationTPL>(ctx, Original_NotificationTPL_Ref, dclTemp, NotificationTplOverride.MemberSchema.Original);
                        }
                    }
                }
            }
            {
                // The EPKMSOverride entity's Original has the entity type TC.EPKMS, while the poco
                // side uses ExternalProgram; the generic arguments pair the two.
                TC.EPKMSOverride dclTemp = item as TC.EPKMSOverride;
                if (dclTemp != null)
                {
                    if (this.ExportReferenceHandling.ContainsKey(TC.EPKMSOverride.MemberSchema.Original))
                    {
                        ExportInfo dclExportReferenceHandling = this.ExportReferenceHandling[TC.EPKMSOverride.MemberSchema.Original];
                        if (dclExportReferenceHandling != null)
                        {
                            if (this.Original_EPKMS != null)
                            {
                                Services.SetChangeLogObject<TenantOverride, ExternalProgram>(this, TC.EPKMSOverride.MemberSchema.Original, Original_EPKMS, dclExportReferenceHandling.LogAsReference);
                                Services.SetSingleObject<ExternalProgram, TC.EPKMS>(ctx, Original_EPKMS, dclTemp, TC.EPKMSOverride.MemberSchema.Original, base.IsCreating(dclTemp), dclExportReferenceHandling);
                            }
                        }
                        else if (this.Original_EPKMS_Ref != null)
                        {
                            Services.SetChangeLogReference<TenantOverride, ExternalProgram.ReferenceObject>(this, TC.EPKMSOverride.MemberSchema.Original, Original_EPKMS_Ref);
                            Services.SetSingleReference<ExternalProgram.ReferenceObject, TC.EPKMS>(ctx, Original_EPKMS_Ref, dclTemp, TC.EPKMSOverride.MemberSchema.Original);
                        }
                    }
                }
            }
            {
                // AddressListGlobalOverride has two reference members, ChildrenList first and then
                // Original, each with its own key.
                AddressListGlobalOverride dclTemp = item as AddressListGlobalOverride;
                if (dclTemp != null)
                {
                    if (this.ExportReferenceHandling.ContainsKey(AddressListGlobalOverride.MemberSchema.ChildrenList))
                    {
                        ExportInfo dclExportReferenceHandling = this.ExportReferenceHandling[AddressListGlobalOverride.MemberSchema.ChildrenList];
                        if (dclExportReferenceHandling != null)
                        {
                            if (this.ChildrenList != null)
                            {
                                // ChildrenList goes through the same multi-object calls as Images,
                                // typed as AddressListBase on both the poco and the entity side.
                                Services.SetChangeLogObject<TenantOverride, AddressListBase>(this, AddressListGlobalOverride.MemberSchema.ChildrenList, ChildrenList, dclExportReferenceHandling.LogAsReference);
                                Services.SetMultiObject<AddressListBase, TC.AddressListBase>(ctx, ChildrenList, dclTemp, AddressListGlobalOverride.MemberSchema.ChildrenList, base.IsCreating(dclTemp), dclExportReferenceHandling);
                            }
                        }
                        else if (this.ChildrenList_Ref != null)
                        {
                            Services.SetChangeLogReference<TenantOverride, AddressListBase.ReferenceObject>(this, AddressListGlobalOverride.MemberSchema.ChildrenList, ChildrenList_Ref);
                            Services.SetMultiReference<AddressListBase.ReferenceObject, TC.AddressListBase>(ctx, ChildrenList_Ref, dclTemp, AddressListGlobalOverride.MemberSchema.ChildrenList);
                        }
                    }
                    // Checked even when the ChildrenList key is missing, since the two blocks are
                    // independent.
                    if (this.ExportReferenceHandling.ContainsKey(AddressListGlobalOverride.MemberSchema.Original))
                    {
                        ExportInfo dclExportReferenceHandling = this.ExportReferenceHandling[AddressListGlobalOverride.MemberSchema.Original];
                        if (dclExportReferenceHandling != null)
                        {
                            if (this.Original_AddressListGlobal != null)
                            {
                                Services.SetChangeLogObject<TenantOverride, AddressListBase>(this, AddressListGlobalOverride.MemberSchema.Original, Original_AddressListGlobal, dclExportReferenceHandling.LogAsReference);
                                // Unlike ChildrenList, the entity-side type here is
                                // AddressListGlobal while the poco stays AddressListBase.
                                Services.SetSingleObject<AddressListBase, AddressListGlobal>(ctx, Original_AddressListGlobal, dclTemp, AddressListGlobalOverride.MemberSchema.Original, base.IsCreating(dclTemp), dclExportReferenceHandling);
                                // The return sits on the last path of the method, so it ends the
                                // method where the fall-through would.
                                return;
                            }
                        }
                        else if (this.Original_AddressListGlobal_Ref != null)
                        {
                            Services.SetChangeLogReference<TenantOverride, AddressListBase.ReferenceObject>(this, AddressListGlobalOverride.MemberSchema.Original, Original_AddressListGlobal_Ref);
                            // Resolves the AddressListBase.ReferenceObject to an AddressListGlobal
                            // on the entity side, matching the type it was filled from in
                            // FillAutomatically.
                            Services.SetSingleReference<AddressListBase.ReferenceObject, AddressListGlobal>(ctx, Original_AddressListGlobal_Ref, dclTemp, AddressListGlobalOverride.MemberSchema.Original);
                        }
                    }
                }
            }
        }
    }
}
