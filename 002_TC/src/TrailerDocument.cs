/*
 * Defines a stored text-module entity with thirteen scalar fields whose changes are tracked, plus
 * four relations (data sources, footer jobs, images and an override record) that are resolved
 * through the database context. A static schema is built lazily and shared by all instances.
 * Building it fills the MemberSchema element properties, and every scalar setter hands these to
 * SetChanged, so until that setup has run the setters pass null elements. Scalar values live in
 * private fields. Relation values are never stored on the instance; they are read and written
 * through MelvoRa.Gemini.Contexts using DBContext and ObjectID. New instances come from CreateRFL,
 * which is registered as the schema's factory, and copies come from CloneRFL and the copy
 * constructor.
 */
using System.Diagnostics;
using System.Collections.Generic;

namespace TC
{
    /// <summary>
    /// <para lang="ps">Eine Textbaustein-Vorlage allgemeinen Inhalts.</para>
    /// <para lang="en">A user-definable text module of general contents.</para>
    /// </summary>
    public class TrailerDocument : SellenorDBEntityTC
    {
        #region Schema
        /// <summary>
        /// Shared by every TrailerDocument. It is created on the first InitSchema call, and its
        /// members are added at most once, which the Complete flag tracks.
        /// </summary>
        private static MelvoRa.Gemini.SellenorRFLSchema _schema;
        /// <summary>
        /// With ignoreInitialization set to true, this only makes sure the schema object exists.
        /// With false, it also registers the parent, the tags and all member and relation elements,
        /// unless Complete is already set.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            // Create receives CreateRFL as the factory, the class key trdoc and the content-class
            // URN. It runs only while _schema is null, so every later call reuses the same object.
            if (_schema == null)
                _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, @"trdoc", "TrailerDocument", @"urn:schemas:group-ag:content-classes:trailerdocument", "TrailerDocument", typeof(TrailerDocument).Namespace);

            // Complete is set only at the end of this block. A call with false after earlier calls
            // with true therefore still performs the member setup, and any call after completion
            // skips it.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // The parent schema is requested fully initialized because this class derives its
                // inherited members from SellenorDBEntityTC.
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);

                _schema.Tags["classkey"] = "trdoc";

                _schema.Tags["language"] = @"lss, ps";

                _schema.Tags["overridable"] = @"yes";

                #region element Schema Generation (MemberSchema Init)
                // Each AddSchemaElement result is stored in the matching MemberSchema property.
                // The property setters read these, so they are null until this block has run.
                TrailerDocument.MemberSchema.Active = _schema.AddSchemaElement(typeof(bool), "Active", 0);
                TrailerDocument.MemberSchema.AllowOverride = _schema.AddSchemaElement(typeof(bool), "AllowOverride", 0);
                TrailerDocument.MemberSchema.BodyHtml = _schema.AddSchemaElement(typeof(string), "BodyHtml", 0);
                    // The four long string members (BodyHtml, BodyRTF, BodyText, Comment) get the
                    // MULTILINE edit hint. DisplayName, further down, gets only the EXPORT
                    // language hint.
                    TrailerDocument.MemberSchema.BodyHtml.Tags["EditHint"] = "MULTILINE";
                    TrailerDocument.MemberSchema.BodyHtml.Tags["LanguageHint"] = "EXPORT";
                TrailerDocument.MemberSchema.BodyRTF = _schema.AddSchemaElement(typeof(string), "BodyRTF", 0);
                    TrailerDocument.MemberSchema.BodyRTF.Tags["EditHint"] = "MULTILINE";
                    TrailerDocument.MemberSchema.BodyRTF.Tags["LanguageHint"] = "EXPORT";
                TrailerDocument.MemberSchema.BodyText = _schema.AddSchemaElement(typeof(string), "BodyText", 0);
                    TrailerDocument.MemberSchema.BodyText.Tags["EditHint"] = "MULTILINE";
                    TrailerDocument.MemberSchema.BodyText.Tags["LanguageHint"] = "EXPORT";
                TrailerDocument.MemberSchema.Comment = _schema.AddSchemaElement(typeof(string), "Comment", 0);
                    TrailerDocument.MemberSchema.Comment.Tags["EditHint"] = "MULTILINE";
                    TrailerDocument.MemberSchema.Comment.Tags["LanguageHint"] = "EXPORT";
                TrailerDocument.MemberSchema.DateEnd = _schema.AddSchemaElement(typeof(MelvoRa.Cymerel.SellenorDateTime), "DateEnd", 0);
                TrailerDocument.MemberSchema.DateStart = _schema.AddSchemaElement(typeof(MelvoRa.Cymerel.SellenorDateTime), "DateStart", 0);
                TrailerDocument.MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName", 0);
                    TrailerDocument.MemberSchema.DisplayName.Tags["LanguageHint"] = "EXPORT";
                TrailerDocument.MemberSchema.LimitValidity = _schema.AddSchemaElement(typeof(bool), "LimitValidity", 0);
                TrailerDocument.MemberSchema.ManualEditHtml = _schema.AddSchemaElement(typeof(bool), "ManualEditHtml", 0);
                    // webclient_name gives the name used toward the web client, and it can differ
                    // from the member name. Renaming a member in this block does not rename it
                    // there.
                    TrailerDocument.MemberSchema.ManualEditHtml.Tags["webclient_name"] = "ManualEditHtml";
                TrailerDocument.MemberSchema.RTFfromHtml = _schema.AddSchemaElement(typeof(bool), "RTFfromHtml", 0);
                    // Here the web-client name is RtfFromHtml, not the member's RTFfromHtml.
                    // UserdefinedPlainText below has the same casing split, and FooterJobs is
                    // exposed simply as Jobs.
                    TrailerDocument.MemberSchema.RTFfromHtml.Tags["webclient_name"] = "RtfFromHtml";
                TrailerDocument.MemberSchema.UserdefinedPlainText = _schema.AddSchemaElement(typeof(bool), "UserdefinedPlainText", 0);
                    TrailerDocument.MemberSchema.UserdefinedPlainText.Tags["webclient_name"] = "UserDefinedPlainText";
                #endregion
                #region relation Path Schema Generation (MemberSchema Init)
                // Relation elements point at the link class's schema, requested with true so that
                // only its schema object is needed here. The two strings name the link's member
                // for this document's side and for the other side, matching the members the
                // DataSources property passes (TrDocument and MN_TrailerDataSource).
                TrailerDocument.MemberSchema.DataSources = _schema.AddPureRelationElement("DataSources", MNTrDoc_TrDSrc.GetRFLClassSchema(true), "TrDocument", "MN_TrailerDataSource");
                    TrailerDocument.MemberSchema.DataSources.Tags["classkey"] = "doctrds";
                    TrailerDocument.MemberSchema.DataSources.Tags["mnreferencename"] = "TrDocument";
                    TrailerDocument.MemberSchema.DataSources.Tags["mntablename"] = "MNTrDoc_TrDSrc";
                    TrailerDocument.MemberSchema.DataSources.Tags["gemini::reftype"] = "multi";
                    TrailerDocument.MemberSchema.DataSources.Tags["gemini::reversereftype"] = "mn";
                // FooterJobs uses the link class MNFtr_Trailer, where this document is the Footer
                // side and the related item is the Job side. Unlike the other two many-to-many
                // relations, it carries no classkey tag.
                TrailerDocument.MemberSchema.FooterJobs = _schema.AddPureRelationElement("FooterJobs", MNFtr_Trailer.GetRFLClassSchema(true), "Footer", "Job");
                    TrailerDocument.MemberSchema.FooterJobs.Tags["mnreferencename"] = "Footer";
                    TrailerDocument.MemberSchema.FooterJobs.Tags["webclient_name"] = "Jobs";
                    TrailerDocument.MemberSchema.FooterJobs.Tags["gemini::reftype"] = "multi";
                    TrailerDocument.MemberSchema.FooterJobs.Tags["gemini::reversereftype"] = "mn";
                TrailerDocument.MemberSchema.Images = _schema.AddPureRelationElement("Images", MNTrDoc_TrImg.GetRFLClassSchema(true), "TrDocument", "TrImage");
                    TrailerDocument.MemberSchema.Images.Tags["classkey"] = "docimgtr";
                    TrailerDocument.MemberSchema.Images.Tags["mnreferencename"] = "TrDocument";
                    TrailerDocument.MemberSchema.Images.Tags["gemini::reftype"] = "multi";
                    TrailerDocument.MemberSchema.Images.Tags["gemini::reversereftype"] = "mn";
                // Override is single-valued on both sides, according to its reftype tags. The link
                // is the Original member of TrailerDocumentOverride, which is also what the
                // Override property reads and writes.
                TrailerDocument.MemberSchema.Override = _schema.AddPureRelationElement("Override", TC.TrailerDocumentOverride.GetRFLClassSchema(true), "Original", string.Empty);
                    TrailerDocument.MemberSchema.Override.Tags["gemini::reftype"] = @"single";
                    TrailerDocument.MemberSchema.Override.Tags["gemini::reversereftype"] = @"single";
                #endregion

                // Because Complete is marked last, an exception during setup leaves it false, and
                // the next call with false attempts the setup again on the same schema object.
                _schema.Complete = true;
            }
        } // InitSchema
        #endregion

        #region Properties
        #region Active

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnActive;
        public bool Active
        {
            get { return m_blnActive; }
            set
            {
                // SetChanged receives the old field value before the field is overwritten.
                // Swapping these two lines would pass the new value as both arguments. Every
                // scalar setter below keeps the same order.
                SetChanged(MemberSchema.Active, m_blnActive, value);
                m_blnActive = value;
            }
        } // Active
        #endregion
        #region AllowOverride

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnAllowOverride;
        public bool AllowOverride
        {
            get { return m_blnAllowOverride; }
            set
            {
                SetChanged(MemberSchema.AllowOverride, m_blnAllowOverride, value);
                m_blnAllowOverride = value;
            }
        } // AllowOverride
        #endregion
        #region BodyHtml

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrBodyHtml;
        public string BodyHtml
        {
            get { return m_wstrBodyHtml; }
            set
            {
                // Nothing here rejects null, so a string member can become null even though both
                // constructors start it as a string value.
                SetChanged(MemberSchema.BodyHtml, m_wstrBodyHtml, value);
                m_wstrBodyHtml = value;
            }
        } // BodyHtml
        #endregion
        #region BodyRTF

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrBodyRTF;
        public string BodyRTF
        {
            get { return m_wstrBodyRTF; }
            set
            {
                SetChanged(MemberSchema.BodyRTF, m_wstrBodyRTF, value);
                m_wstrBodyRTF = value;
            }
        } // BodyRTF
        #endregion
        #region BodyText

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrBodyText;
        public string BodyText
        {
            get { return m_wstrBodyText; }
            set
            {
                SetChanged(MemberSchema.BodyText, m_wstrBodyText, value);
                m_wstrBodyText = value;
            }
        } // BodyText
        #endregion
        #region Comment

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrComment;
        public string Comment
        {
            get { return m_wstrComment; }
            set
            {
                SetChanged(MemberSchema.Comment, m_wstrComment, value);
                m_wstrComment = value;
            }
        } // Comment
        #endregion
        #region DateEnd

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MelvoRa.Cymerel.SellenorDateTime m_datDateEnd;
        public MelvoRa.Cymerel.SellenorDateTime DateEnd
        {
            get { return m_datDateEnd; }
            set
            {
                // DateEnd and DateStart are set independently. Nothing in this class checks their
                // order or ties them to LimitValidity.
                SetChanged(MemberSchema.DateEnd, m_datDateEnd, value);
                m_datDateEnd = value;
            }
        } // DateEnd
        #endregion
        #region DateStart

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MelvoRa.Cymerel.SellenorDateTime m_datDateStart;
        public MelvoRa.Cymerel.SellenorDateTime DateStart
        {
            get { return m_datDateStart; }
            set
            {
                SetChanged(MemberSchema.DateStart, m_datDateStart, value);
                m_datDateStart = value;
            }
        } // DateStart
        #endregion
        #region DisplayName

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrDisplayName;
        public string DisplayName
        {
            get { return m_wstrDisplayName; }
            set
            {
                SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
                m_wstrDisplayName = value;
            }
        } // DisplayName
        #endregion
        #region LimitValidity

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnLimitValidity;
        public bool LimitValidity
        {
            get { return m_blnLimitValidity; }
            set
            {
                SetChanged(MemberSchema.LimitValidity, m_blnLimitValidity, value);
                m_blnLimitValidity = value;
            }
        } // LimitValidity
        #endregion
        #region ManualEditHtml

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnManualEditHtml;
        public bool ManualEditHtml
        {
            get { return m_blnManualEditHtml; }
            set
            {
                SetChanged(MemberSchema.ManualEditHtml, m_blnManualEditHtml, value);
                m_blnManualEditHtml = value;
            }
        } // ManualEditHtml
        #endregion
        #region RTFfromHtml

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnRTFfromHtml;
        public bool RTFfromHtml
        {
            get { return m_blnRTFfromHtml; }
            set
            {
                SetChanged(MemberSchema.RTFfromHtml, m_blnRTFfromHtml, value);
                m_blnRTFfromHtml = value;
            }
        } // RTFfromHtml
        #endregion
        #region UserdefinedPlainText

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnUserdefinedPlainText;
        public bool UserdefinedPlainText
        {
            get { return m_blnUserdefinedPlainText; }
            set
            {
                SetChanged(MemberSchema.UserdefinedPlainText, m_blnUserdefinedPlainText, value);
                m_blnUserdefinedPlainText = value;
            }
        } // UserdefinedPlainText
        #endregion
        #region DataSources
        public MelvoRa.Gemini.SellenorDBCollection<TC.TrailerDataSource> DataSources
        {
            get
            {
                // Nothing is cached on the instance, so each read calls GetInstancesMN again. It
                // finds MNTrDoc_TrDSrc link records whose TrDocument matches ObjectID and returns
                // the TrailerDataSource objects on their MN_TrailerDataSource side.
                return MelvoRa.Gemini.Contexts.GetInstancesMN<TC.TrailerDataSource, TC.MNTrDoc_TrDSrc>(DBContext, MNTrDoc_TrDSrc.GetRFLClassSchema(true), MNTrDoc_TrDSrc.MemberSchema.TrDocument, ObjectID, MNTrDoc_TrDSrc.MemberSchema.MN_TrailerDataSource);
            }
            set
            {
                // Assigning the whole collection passes MaintenanceMode.Set. DataSourcesAdd and
                // DataSourcesRemove pass Add and Remove with the same link schema and members.
                MelvoRa.Gemini.Contexts.MaintainInstancesMN(DBContext, value, MNTrDoc_TrDSrc.GetRFLClassSchema(true), MNTrDoc_TrDSrc.MemberSchema.TrDocument, ObjectID, MNTrDoc_TrDSrc.MemberSchema.MN_TrailerDataSource, MelvoRa.Gemini.Contexts.MaintenanceMode.Set);
            }
        }
        public void DataSourcesAdd(MelvoRa.Gemini.SellenorDBCollection<TC.TrailerDataSource> others)
        {
            MelvoRa.Gemini.Contexts.MaintainInstancesMN(DBContext, others, MNTrDoc_TrDSrc.GetRFLClassSchema(true), MNTrDoc_TrDSrc.MemberSchema.TrDocument, ObjectID, MNTrDoc_TrDSrc.MemberSchema.MN_TrailerDataSource, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
        }
        public void DataSourcesRemove(MelvoRa.Gemini.SellenorDBCollection<TC.TrailerDataSource> others)
        {
            MelvoRa.Gemini.Contexts.MaintainInstancesMN(DBContext, others, MNTrDoc_TrDSrc.GetRFLClassSchema(true), MNTrDoc_TrDSrc.MemberSchema.TrDocument, ObjectID, MNTrDoc_TrDSrc.MemberSchema.MN_TrailerDataSource, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
        }
        #endregion
        #region FooterJobs
        public MelvoRa.Gemini.SellenorDBCollection<TC.JobTrailer> FooterJobs
        {
            get
            {
                // Same pattern as DataSources, with link class MNFtr_Trailer: it matches this
                // ObjectID on the Footer member and returns the Job side as JobTrailer objects.
                return MelvoRa.Gemini.Contexts.GetInstancesMN<TC.JobTrailer, TC.MNFtr_Trailer>(DBContext, MNFtr_Trailer.GetRFLClassSchema(true), MNFtr_Trailer.MemberSchema.Footer, ObjectID, MNFtr_Trailer.MemberSchema.Job);
            }
            set
            {
                MelvoRa.Gemini.Contexts.MaintainInstancesMN(DBContext, value, MNFtr_Trailer.GetRFLClassSchema(true), MNFtr_Trailer.MemberSchema.Footer, ObjectID, MNFtr_Trailer.MemberSchema.Job, MelvoRa.Gemini.Contexts.MaintenanceMode.Set);
            }
        }
        public void FooterJobsAdd(MelvoRa.Gemini.SellenorDBCollection<TC.JobTrailer> others)
        {
            MelvoRa.Gemini.Contexts.MaintainInstancesMN(DBContext, others, MNFtr_Trailer.GetRFLClassSchema(true), MNFtr_Trailer.MemberSchema.Footer, ObjectID, MNFtr_Trailer.MemberSchema.Job, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
        }
        public void FooterJobsRemove(MelvoRa.Gemini.SellenorDBCollection<TC.JobTrailer> others)
        {
            MelvoRa.Gemini.Contexts.MaintainInstancesMN(DBContext, others, MNFtr_Trailer.GetRFLClassSchema(true), MNFtr_Trailer.MemberSchema.Footer, ObjectID, MNFtr_Trailer.MemberSchema.Job, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
        }
        #endregion
        #region Images
        public MelvoRa.Gemini.SellenorDBCollection<TC.TrailerImage> Images
        {
            get
            {
                // Same pattern with link class MNTrDoc_TrImg: it matches on TrDocument and returns
                // the TrImage side as TrailerImage objects.
                return MelvoRa.Gemini.Contexts.GetInstancesMN<TC.TrailerImage, TC.MNTrDoc_TrImg>(DBContext, MNTrDoc_TrImg.GetRFLClassSchema(true), MNTrDoc_TrImg.MemberSchema.TrDocument, ObjectID, MNTrDoc_TrImg.MemberSchema.TrImage);
            }
            set
            {
                MelvoRa.Gemini.Contexts.MaintainInstancesMN(DBContext, value, MNTrDoc_TrImg.GetRFLClassSchema(true), MNTrDoc_TrImg.MemberSchema.TrDocument, ObjectID, MNTrDoc_TrImg.MemberSchema.TrImage, MelvoRa.Gemini.Contexts.MaintenanceMode.Set);
            }
        }
        public void ImagesAdd(MelvoRa.Gemini.SellenorDBCollection<TC.TrailerImage> others)
        {
            MelvoRa.Gemini.Contexts.MaintainInstancesMN(DBContext, others, MNTrDoc_TrImg.GetRFLClassSchema(true), MNTrDoc_TrImg.MemberSchema.TrDocument, ObjectID, MNTrDoc_TrImg.MemberSchema.TrImage, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
        }
        public void ImagesRemove(MelvoRa.Gemini.SellenorDBCollection<TC.TrailerImage> others)
        {
            MelvoRa.Gemini.Contexts.MaintainInstancesMN(DBContext, others, MNTrDoc_TrImg.GetRFLClassSchema(true), MNTrDoc_TrImg.MemberSchema.TrDocument, ObjectID, MNTrDoc_TrImg.MemberSchema.TrImage, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
        }
        #endregion
        #region Override
        public TC.TrailerDocumentOverride Override
        {
            get
            {
                // Looks up the TrailerDocumentOverride whose Original member refers to this
                // ObjectID. The relation is held only on the override's side, so this class has no
                // field for it.
                return MelvoRa.Gemini.Contexts.GetInstanceFrom<TC.TrailerDocumentOverride>(DBContext, TC.TrailerDocumentOverride.MemberSchema.Original, ObjectID);
            }
            set
            {
                // The current override is read first so it can be detached. Example: replacing
                // override A with B sets A.Original to null, then B.Original to this. Assigning
                // null only detaches A. Assigning A again skips the detach and sets A.Original to
                // this once more.
                TC.TrailerDocumentOverride former = this.Override;
                if ((former != value) && (former != null))
                {
                    former.Original = null;
                }
                if (value != null)
                {
                    value.Original = this;
                }
            }
        }
        #endregion
        #endregion

        #region construction
        /// <summary>
        /// Initializes every field directly instead of through the properties, so constructing an
        /// instance records no changes through SetChanged. Strings start as "" rather than null,
        /// and both dates start as SellenorDateTime.InvalidDateTime, which stands for "no date set".
        /// </summary>
        public TrailerDocument()
            : base()
        {
            m_blnActive = false;
            m_blnAllowOverride = false;
            m_wstrBodyHtml = "";
            m_wstrBodyRTF = "";
            m_wstrBodyText = "";
            m_wstrComment = "";
            m_datDateEnd = global::MelvoRa.Cymerel.SellenorDateTime.InvalidDateTime;
            m_datDateStart = global::MelvoRa.Cymerel.SellenorDateTime.InvalidDateTime;
            m_wstrDisplayName = "";
            m_blnLimitValidity = false;
            m_blnManualEditHtml = false;
            m_blnRTFfromHtml = false;
            m_blnUserdefinedPlainText = false;
            // These later assignments replace the earlier values, so a new document starts with
            // Active true and LimitValidity false.
            m_blnActive = true;
            m_blnLimitValidity = false;
        }
        /// <summary>
        /// base(other) handles inherited state, and only this class's thirteen fields are copied
        /// below, with no SetChanged calls. Relation members have no fields, so a copy sees
        /// whatever DBContext returns for its own ObjectID.
        /// </summary>
        public TrailerDocument(TrailerDocument other)
        : base(other)
        {
            m_blnActive = other.m_blnActive;
            m_blnAllowOverride = other.m_blnAllowOverride;
            m_wstrBodyHtml = other.m_wstrBodyHtml;
            m_wstrBodyRTF = other.m_wstrBodyRTF;
            m_wstrBodyText = other.m_wstrBodyText;
            m_wstrComment = other.m_wstrComment;
            m_datDateEnd = other.m_datDateEnd;
            m_datDateStart = other.m_datDateStart;
            m_wstrDisplayName = other.m_wstrDisplayName;
            m_blnLimitValidity = other.m_blnLimitValidity;
            m_blnManualEditHtml = other.m_blnManualEditHtml;
            m_blnRTFfromHtml = other.m_blnRTFfromHtml;
            m_blnUserdefinedPlainText = other.m_blnUserdefinedPlainText;
            // bypass all properties for performance reasons
        } // copy constructor
        #endregion


        #region RFL
        /// <summary>
        /// Static entry point that always requests full initialization, so the returned schema has
        /// its parent, tags and elements once setup has succeeded.
        /// </summary>
        public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
        {
          get { return GetRFLClassSchema(false); }
        }
        public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            // When ignoreInitialization is true, the returned schema may still lack its parent,
            // tags and elements.
            InitSchema(ignoreInitialization);
            return _schema;
        } // GetRFLClassSchema

        public override MelvoRa.Gemini.SellenorRFLSchema Schema
        {
            // Returns the shared static field directly. Unlike ClassSchema, it does not call
            // InitSchema itself.
            get { return _schema; }
        }

        /// <summary>
        /// new hides the base Clone to give a typed result. The cast holds here because CloneRFL
        /// below returns a TrailerDocument.
        /// </summary>
        public new TC.TrailerDocument Clone()
        {
            return (TC.TrailerDocument)CloneRFL();
        } // Clone

        public override MelvoRa.Gemini.SellenorReflection CloneRFL()
        {
            // Delegates to the copy constructor, so the clone's string fields refer to the same
            // immutable string instances as the source's.
            return new TC.TrailerDocument(this);
        } // CloneRFL

        /// <summary>
        /// CreateRFL is the factory handed to SellenorRFLSchema.Create, and new instances get the
        /// constructor's defaults.
        /// </summary>
        private static MelvoRa.Gemini.SellenorReflection CreateRFL()
        {
            return new TC.TrailerDocument();
        } // CreateRFL

        /// <summary>
        /// For safe access to the meta data of property of this class use MemberSchema class
        /// i.e. instead of Schema.GetSchemaElement("member") use MemberSchema.Member.
        /// </summary>
        public new class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            #region element Schemata (MemberSchema Properties)
            /// <summary>
            /// The setters are internal, so only code in this assembly, such as InitSchema, assigns
            /// these. Each one stays null until InitSchema's member setup has run.
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Active
            {
              get;
              internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement AllowOverride
            {
              get;
              internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement BodyHtml
            {
              get;
              internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement BodyRTF
            {
              get;
              internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement BodyText
            {
              get;
              internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Comment
            {
              get;
              internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement DateEnd
            {
              get;
              internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement DateStart
            {
              get;
              internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement DisplayName
            {
              get;
              internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement LimitValidity
            {
              get;
              internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement ManualEditHtml
            {
              get;
              internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement RTFfromHtml
            {
              get;
              internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement UserdefinedPlainText
            {
              get;
              internal set;
            }
            /// <summary>
            /// The relation entries live in the same class as the scalar ones but come from
            /// AddPureRelationElement instead of AddSchemaElement.
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement DataSources
            {
              get;
              internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement FooterJobs
            {
              get;
              internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Images
            {
              get;
              internal set;
            }
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Override
            {
              get;
              internal set;
            }
            #endregion
        } // MemberSchema
        #endregion
    }
}
