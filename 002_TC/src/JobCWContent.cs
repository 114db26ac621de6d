/*
 * Models a content-search job as a persisted object with change tracking. It holds scalar settings
 * (the search-in flags, filter values and a threshold), single references to other objects stored
 * as numeric ids, and many-to-many word-list links kept in separate link classes. A static schema,
 * built lazily by InitSchema, registers each attribute and relation as a tagged element, and the
 * nested MemberSchema class exposes those elements so the property setters can report old and new
 * values through SetChanged. Single relations are resolved on each read by looking the stored id
 * up in DBContext, while the word-list collections are queried and maintained through link classes
 * keyed by this object's ObjectID. Copies are made by the copy constructor, reached through
 * CloneRFL and Clone.
 */
using System;
using System.Collections.Generic;
using MelvoRa.Gemini;
using Timestamp = System.Int64;

namespace TC
{
    /// <summary>
    /// <para>
    /// <i>nc_class: Action - JobCWContent; nc_type: Classes::Job</i>
    /// </para>
    /// </summary>
    public class JobCWContent : JobBase
    {
        #region Member

#pragma warning disable CS0618 // warning about use of obsolete contents

        /// <summary>
        /// Backing fields for the persisted attributes. Hiding them from debugger views makes the
        /// public properties show there instead. The enu-prefixed fields hold enum values as long,
        /// and the ref-prefixed fields hold object ids rather than objects.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]private bool m_blnExcerptText;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]private long m_enuExtraction;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]private long m_enuFilter;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]private string m_wstrFilterCharacters;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]private bool m_blnSearchInArchives;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]private bool m_blnSearchInAttachments;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]private bool m_blnSearchInBody;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]private bool m_blnSearchInHeader;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]private bool m_blnSearchInSubject;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]private long m_lngThreshold;
        /// <summary>
        /// Relation ids. Both constructors leave them at 0, since the copy constructor does not
        /// carry these four over.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]private long m_refASContentRestriction;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]private long m_refArchiveSlama;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]private long m_refFPSlama;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]private long m_refStellentExcerpter;

        /// <summary>
        /// Shared by all instances. It is created on the first InitSchema call and filled by a
        /// single full pass, which ends by setting Complete.
        /// </summary>
        static private MelvoRa.Gemini.SellenorRFLSchema _schema;
        /// <summary>
        ///  Return the complete schema, generate if needed.
        /// </summary>
        static private void InitSchema(bool ignoreInitialization)
        {
            // The first phase always runs once. It creates the schema shell with its key, names,
            // content-class URN and this class's namespace, and hands over CreateRFL so the schema
            // can build new instances.
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL),"jocwco","JobCWContent","urn:schemas:group-ag:content-classes:jobcwcontent","JobCWContent", typeof(JobCWContent).Namespace);
            }
            // initialize member
            if ((!ignoreInitialization) && (!_schema.Complete))
            {
                // The second phase runs only when population is requested and not yet done. The
                // parent is fetched with false, so the JobBase schema is fully populated before
                // this one links to it.
                _schema.Parent = TC.JobBase.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "jocwco" ;

                // Each AddSchemaElement result is stored in the matching MemberSchema property.
                // The setters below pass these elements to SetChanged, so the elements are unset
                // until this block has run, via ClassSchema or GetRFLClassSchema(false).
                MemberSchema.ExcerptText = _schema.AddSchemaElement(typeof(bool),"ExcerptText",0 );
                MemberSchema.Extraction = _schema.AddSchemaElement(typeof(long),"Extraction",0 );
                // Extraction and Filter are stored as plain long values, and this tag names the
                // enum type, HeaderExtraction here and TextFilter for Filter, that the value
                // belongs to.
                MemberSchema.Extraction.Tags["gemini::enumtypename"] = "HeaderExtraction" ;
                MemberSchema.Filter = _schema.AddSchemaElement(typeof(long),"Filter",0 );
                MemberSchema.Filter.Tags["gemini::enumtypename"] = "TextFilter" ;
                MemberSchema.FilterCharacters = _schema.AddSchemaElement(typeof(string),"FilterCharacters",0 );
                MemberSchema.SearchInArchives = _schema.AddSchemaElement(typeof(bool),"SearchInArchives",0 );
                MemberSchema.SearchInAttachments = _schema.AddSchemaElement(typeof(bool),"SearchInAttachments",0 );
                MemberSchema.SearchInBody = _schema.AddSchemaElement(typeof(bool),"SearchInBody",0 );
                MemberSchema.SearchInHeader = _schema.AddSchemaElement(typeof(bool),"SearchInHeader",0 );
                MemberSchema.SearchInSubject = _schema.AddSchemaElement(typeof(bool),"SearchInSubject",0 );
                MemberSchema.Threshold = _schema.AddSchemaElement(typeof(long),"Threshold",0 );
                // Target class schemas are fetched with true, which by this class's own InitSchema
                // contract does not request member population. The column name carries the _RefID
                // suffix matching the id property further down, and the last argument names the
                // opposite side of the relation.
                MemberSchema.ASContentRestriction = _schema.AddRelationSchemaElement(typeof(TC.ActionSequence),"ASContentRestriction_RefID",TC.ActionSequence.GetRFLClassSchema(true),"CWContent");
                MemberSchema.ASContentRestriction.Tags["aggregate"] = "aggregate" ;
                // These tags mark the relation as aggregate and contained, single on both sides,
                // and a member of the XOR group ActionSequence_group1, with CWContent as the
                // opposite reference.
                MemberSchema.ASContentRestriction.Tags["XOR"] = "ActionSequence_group1" ;
                MemberSchema.ASContentRestriction.Tags["oppositereferencename"] = "CWContent" ;
                MemberSchema.ASContentRestriction.Tags["poco"] = "custom_impl" ;
                MemberSchema.ASContentRestriction.Tags["gemini::containment"] = "true" ;
                MemberSchema.ASContentRestriction.Tags["gemini::reftype"] = "single" ;
                MemberSchema.ASContentRestriction.Tags["gemini::reversereftype"] = "single" ;
                // Word lists are pure relations with no id field in this class. Their links live
                // in MNWordAllowed_JobCW, where WalljobAllowed points at this job and
                // AllowedWordList at the list.
                MemberSchema.AllowedWordLists = _schema.AddPureRelationElement("AllowedWordLists",TC.MNWordAllowed_JobCW.GetRFLClassSchema(true),"WalljobAllowed","AllowedWordList");
                MemberSchema.AllowedWordLists.Tags["mnreferencename"] = "WalljobAllowed" ;
                MemberSchema.AllowedWordLists.Tags["gemini::reftype"] = "multi" ;
                MemberSchema.AllowedWordLists.Tags["gemini::reversereftype"] = "mn" ;
                // ArchiveSlama and FPSlama both target the FPSlama class but use different
                // opposite names, JobCWArchive and JobCW, so they are two separate relations to
                // the same type.
                MemberSchema.ArchiveSlama = _schema.AddRelationSchemaElement(typeof(TC.FPSlama),"ArchiveSlama_RefID",TC.FPSlama.GetRFLClassSchema(true),"JobCWArchive");
                MemberSchema.ArchiveSlama.Tags["aggregate"] = "aggregate" ;
                MemberSchema.ArchiveSlama.Tags["gemini::reftype"] = "single" ;
                MemberSchema.ArchiveSlama.Tags["gemini::reversereftype"] = "single" ;
                MemberSchema.FPSlama = _schema.AddRelationSchemaElement(typeof(TC.FPSlama),"FPSlama_RefID",TC.FPSlama.GetRFLClassSchema(true),"JobCW");
                MemberSchema.FPSlama.Tags["aggregate"] = "aggregate" ;
                MemberSchema.FPSlama.Tags["gemini::reftype"] = "single" ;
                MemberSchema.FPSlama.Tags["gemini::reversereftype"] = "single" ;
                // Same pattern as AllowedWordLists, but through the MNWord_JobCW link class and
                // its Walljob and ForbiddenWordList sides.
                MemberSchema.ForbiddenWordLists = _schema.AddPureRelationElement("ForbiddenWordLists",TC.MNWord_JobCW.GetRFLClassSchema(true),"Walljob","ForbiddenWordList");
                MemberSchema.ForbiddenWordLists.Tags["mnreferencename"] = "Walljob" ;
                MemberSchema.ForbiddenWordLists.Tags["gemini::reftype"] = "multi" ;
                MemberSchema.ForbiddenWordLists.Tags["gemini::reversereftype"] = "mn" ;
                // Unlike the other single relations, this one is tagged with a multi reverse
                // reference type. Its deprecated tag carries the same text as the Obsolete
                // attribute on the property.
                MemberSchema.StellentExcerpter = _schema.AddRelationSchemaElement(typeof(TC.EPStellentExcerpter),"StellentExcerpter_RefID",TC.EPStellentExcerpter.GetRFLClassSchema(true),"JobsCWContent");
                MemberSchema.StellentExcerpter.Tags["aggregate"] = "aggregate" ;
                MemberSchema.StellentExcerpter.Tags["deprecated"] = "Version 17.1; use ExcerptText instead" ;
                MemberSchema.StellentExcerpter.Tags["gemini::reftype"] = "single" ;
                MemberSchema.StellentExcerpter.Tags["gemini::reversereftype"] = "multi" ;
                // Set only after every element is added, so later calls skip the block and the
                // MemberSchema properties are not reassigned.
                _schema.Complete = true;
            }
        }
        #endregion

        /// <summary>
        /// <para>
        /// Attribute: OCM::ExcerptText
        /// </para>
        /// <para>
        /// Extract additional information of the content files for display in text format.
        /// </para>
        /// <para>
        /// nc_schema: type:bol
        /// </para>
        /// </summary>
        public bool ExcerptText
        {
            get { return m_blnExcerptText; }
            set
            {
                // The old value passed here is read from the field, which still holds it because
                // the assignment comes after the call. For example, switching the flag on passes
                // false and then true.
                SetChanged(MemberSchema.ExcerptText, m_blnExcerptText, value);
                m_blnExcerptText = value;
            }
        }
        /// <summary>
        /// <para>
        /// Attribute: OCM::Extraction
        /// </para>
        /// <para>
        /// nc_schema: type:enu
        /// </para>
        /// </summary>
        public long Extraction
        {
            get { return m_enuExtraction; }
            set
            {
                // No range check is made, so any long is stored and tracked. The element's tag
                // names HeaderExtraction as its enum.
                SetChanged(MemberSchema.Extraction, m_enuExtraction, value);
                m_enuExtraction = value;
            }
        }
        /// <summary>
        /// <para>
        /// Attribute: OCM::Filter
        /// </para>
        /// <para>
        /// nc_schema: type:enu
        /// </para>
        /// </summary>
        public long Filter
        {
            get { return m_enuFilter; }
            set
            {
                // Same unchecked pattern as Extraction, with TextFilter named as the enum on the
                // element.
                SetChanged(MemberSchema.Filter, m_enuFilter, value);
                m_enuFilter = value;
            }
        }
        /// <summary>
        /// <para>
        /// Attribute: OCM::FilterCharacters
        /// </para>
        /// <para>
        /// All the characters selected here will be removed from the input text of the transmission.
        /// </para>
        /// <para>
        /// nc_schema: type:sez
        /// </para>
        /// </summary>
        public string FilterCharacters
        {
            get { return m_wstrFilterCharacters; }
            set
            {
                // A null value is stored as given. Only the default constructor puts the empty
                // string here, while the copy constructor takes the other object's value.
                SetChanged(MemberSchema.FilterCharacters, m_wstrFilterCharacters, value);
                m_wstrFilterCharacters = value;
            }
        }
        /// <summary>
        /// <para>
        /// Attribute: OCM::SearchInArchives
        /// </para>
        /// <para>
        /// Define whether compressed containers should be opened for searching for the content.
        /// </para>
        /// <para>
        /// nc_schema: type:bol
        /// </para>
        /// </summary>
        public bool SearchInArchives
        {
            get { return m_blnSearchInArchives; }
            set
            {
                // Each of the five search-in flags is an independent bool with its own schema
                // element. Nothing here ties them together, so all five may be false, which is
                // also the constructor default.
                SetChanged(MemberSchema.SearchInArchives, m_blnSearchInArchives, value);
                m_blnSearchInArchives = value;
            }
        }
        /// <summary>
        /// <para>
        /// Attribute: OCM::SearchInAttachments
        /// </para>
        /// <para>
        /// Defines whether attachments shall be examined for the content search. .
        /// </para>
        /// <para>
        /// nc_schema: type:bol
        /// </para>
        /// </summary>
        public bool SearchInAttachments
        {
            get { return m_blnSearchInAttachments; }
            set
            {
                SetChanged(MemberSchema.SearchInAttachments, m_blnSearchInAttachments, value);
                m_blnSearchInAttachments = value;
            }
        }
        /// <summary>
        /// <para>
        /// Attribute: OCM::SearchInBody
        /// </para>
        /// <para>
        /// Defines whether the content search shall be performed within the body.
        /// </para>
        /// <para>
        /// nc_schema: type:bol
        /// </para>
        /// </summary>
        public bool SearchInBody
        {
            get { return m_blnSearchInBody; }
            set
            {
                SetChanged(MemberSchema.SearchInBody, m_blnSearchInBody, value);
                m_blnSearchInBody = value;
            }
        }
        /// <summary>
        /// <para>
        /// Attribute: OCM::SearchInHeader
        /// </para>
        /// <para>
        /// Defines whether the content search shall be performed within the header.
        /// </para>
        /// <para>
        /// nc_schema: type:bol
        /// </para>
        /// </summary>
        public bool SearchInHeader
        {
            get { return m_blnSearchInHeader; }
            set
            {
                SetChanged(MemberSchema.SearchInHeader, m_blnSearchInHeader, value);
                m_blnSearchInHeader = value;
            }
        }
        /// <summary>
        /// <para>
        /// Attribute: OCM::SearchInSubject
        /// </para>
        /// <para>
        /// Defines whether the content search shall be performed within the subject. .
        /// </para>
        /// <para>
        /// nc_schema: type:bol
        /// </para>
        /// </summary>
        public bool SearchInSubject
        {
            get { return m_blnSearchInSubject; }
            set
            {
                SetChanged(MemberSchema.SearchInSubject, m_blnSearchInSubject, value);
                m_blnSearchInSubject = value;
            }
        }
        /// <summary>
        /// <para>
        /// Attribute: OCM::Threshold
        /// </para>
        /// <para>
        /// If the search results number is less than this value, no suspected case will be created.  .
        /// </para>
        /// <para>
        /// nc_schema: type:int
        /// </para>
        /// </summary>
        public long Threshold
        {
            get { return m_lngThreshold; }
            set
            {
                // Stored as long with no bounds check, so negative values are accepted and
                // tracked. The constructor default is 0.
                SetChanged(MemberSchema.Threshold, m_lngThreshold, value);
                m_lngThreshold = value;
            }
        }
        /// <summary>
        /// <para>
        /// Attribute: CWContent:ASContentRestriction
        /// </para>
        /// <para>
        /// nc_type: relation; default-cardinality:single; contain:1
        /// </para>
        /// </summary>
        public ActionSequence ASContentRestriction
        {
            // Resolved on every read by looking the stored id up in DBContext, so the result
            // follows the current context rather than a cached object.
            get { return Contexts.GetInstance<ActionSequence>(DBContext, m_refASContentRestriction); }
            set
            {
                // The object is reduced to its id before tracking. For example, an ActionSequence
                // with id 42 gives rid 42; SetChanged then sees the previous id and 42, and only
                // the id is kept.
                long rid = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.ASContentRestriction, m_refASContentRestriction, rid);
                m_refASContentRestriction = rid;
            }
        }
        /// <summary>
        /// A second view of the same field. Writing an id here is tracked under the same
        /// ASContentRestriction element as the object setter, so the two views always agree.
        /// </summary>
        public long ASContentRestriction_RefID
        {
            get { return m_refASContentRestriction; }
            set
            {
                SetChanged(MemberSchema.ASContentRestriction, m_refASContentRestriction, value);
                m_refASContentRestriction = value;
            }
        }
        /// <summary>
        /// <para>
        /// Attribute: JobCW:AllowedWordLists
        /// </para>
        /// <para>
        /// nc_type: relation; default-cardinality:multi; mnclass:MNWordAllowed_JobCW
        /// </para>
        /// </summary>
        public SellenorDBCollection<TC.WordList> AllowedWordLists
        {
            // Queries MNWordAllowed_JobCW for links whose WalljobAllowed side equals this
            // ObjectID, and returns the WordList objects on the AllowedWordList side. The result
            // depends on ObjectID and DBContext at the time of the call.
            get { return Contexts.GetInstancesMN<TC.WordList, TC.MNWordAllowed_JobCW>(DBContext,TC.MNWordAllowed_JobCW.GetRFLClassSchema(true),TC.MNWordAllowed_JobCW.MemberSchema.WalljobAllowed,ObjectID,TC.MNWordAllowed_JobCW.MemberSchema.AllowedWordList); }
            // Set mode: after the set, the links equal the given collection. Links to lists
            // that are not in the collection are removed.
            set { Contexts.MaintainInstancesMN<TC.WordList>(DBContext,value,TC.MNWordAllowed_JobCW.GetRFLClassSchema(true),TC.MNWordAllowed_JobCW.MemberSchema.WalljobAllowed,ObjectID,TC.MNWordAllowed_JobCW.MemberSchema.AllowedWordList,Contexts.MaintenanceMode.Set); }
        }
        /// <summary>
        /// <para>
        /// Adds the specified others to this collection AllowedWordLists.
        /// </para>
        /// </summary>
        public void AllowedWordListsAdd(SellenorDBCollection<TC.WordList> others)
        {
            // Same call as the property setter, but with Add in place of the Set maintenance mode.
            Contexts.MaintainInstancesMN<TC.WordList>(DBContext,others,TC.MNWordAllowed_JobCW.GetRFLClassSchema(true),TC.MNWordAllowed_JobCW.MemberSchema.WalljobAllowed,ObjectID,TC.MNWordAllowed_JobCW.MemberSchema.AllowedWordList,Contexts.MaintenanceMode.Add);
        }
        /// <summary>
        /// <para>
        /// Removes the specified others from this collection AllowedWordLists.
        /// </para>
        /// </summary>
        public void AllowedWordListsRemove(SellenorDBCollection<TC.WordList> others)
        {
            // Differs from AllowedWordListsAdd only in passing the Remove maintenance mode.
            Contexts.MaintainInstancesMN<TC.WordList>(DBContext,others,TC.MNWordAllowed_JobCW.GetRFLClassSchema(true),TC.MNWordAllowed_JobCW.MemberSchema.WalljobAllowed,ObjectID,TC.MNWordAllowed_JobCW.MemberSchema.AllowedWordList,Contexts.MaintenanceMode.Remove);
        }
        /// <summary>
        /// <para>
        /// Attribute: JobCW:ArchiveSlama
        /// </para>
        /// <para>
        /// nc_type: relation; default-cardinality:single
        /// </para>
        /// </summary>
        public FPSlama ArchiveSlama
        {
            // Same lookup as ASContentRestriction, typed as FPSlama and read from
            // m_refArchiveSlama.
            get { return Contexts.GetInstance<FPSlama>(DBContext, m_refArchiveSlama); }
            set
            {
                long rid = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.ArchiveSlama, m_refArchiveSlama, rid);
                m_refArchiveSlama = rid;
            }
        }
        /// <summary>
        /// Writes the raw id under the ArchiveSlama element, sharing m_refArchiveSlama with the
        /// object property.
        /// </summary>
        public long ArchiveSlama_RefID
        {
            get { return m_refArchiveSlama; }
            set
            {
                SetChanged(MemberSchema.ArchiveSlama, m_refArchiveSlama, value);
                m_refArchiveSlama = value;
            }
        }
        /// <summary>
        /// <para>
        /// Attribute: JobCW:FPSlama
        /// </para>
        /// <para>
        /// nc_type: relation; default-cardinality:single
        /// </para>
        /// </summary>
        public FPSlama FPSlama
        {
            // The property has the same name as its type. In GetInstance<FPSlama>, C# resolves
            // FPSlama as the type, while InitSchema spells it out as TC.FPSlama.
            get { return Contexts.GetInstance<FPSlama>(DBContext, m_refFPSlama); }
            set
            {
                long rid = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.FPSlama, m_refFPSlama, rid);
                m_refFPSlama = rid;
            }
        }
        /// <summary>
        /// Id view of m_refFPSlama, tracked under the same FPSlama element as the object setter.
        /// </summary>
        public long FPSlama_RefID
        {
            get { return m_refFPSlama; }
            set
            {
                SetChanged(MemberSchema.FPSlama, m_refFPSlama, value);
                m_refFPSlama = value;
            }
        }
        /// <summary>
        /// <para>
        /// Attribute: JobCW:ForbiddenWordLists
        /// </para>
        /// <para>
        /// nc_type: relation; default-cardinality:multi; mnclass:MNWord_JobCW
        /// </para>
        /// </summary>
        public SellenorDBCollection<TC.WordList> ForbiddenWordLists
        {
            // Mirrors AllowedWordLists, querying MNWord_JobCW for links whose Walljob side equals
            // this ObjectID.
            get { return Contexts.GetInstancesMN<TC.WordList, TC.MNWord_JobCW>(DBContext,TC.MNWord_JobCW.GetRFLClassSchema(true),TC.MNWord_JobCW.MemberSchema.Walljob,ObjectID,TC.MNWord_JobCW.MemberSchema.ForbiddenWordList); }
            // Set mode, as for AllowedWordLists. The link class used here is MNWord_JobCW.
            set { Contexts.MaintainInstancesMN<TC.WordList>(DBContext,value,TC.MNWord_JobCW.GetRFLClassSchema(true),TC.MNWord_JobCW.MemberSchema.Walljob,ObjectID,TC.MNWord_JobCW.MemberSchema.ForbiddenWordList,Contexts.MaintenanceMode.Set); }
        }
        /// <summary>
        /// <para>
        /// Adds the specified others to this collection ForbiddenWordLists.
        /// </para>
        /// </summary>
        public void ForbiddenWordListsAdd(SellenorDBCollection<TC.WordList> others)
        {
            // Same call as the ForbiddenWordLists setter, with Add in place of the Set mode.
            Contexts.MaintainInstancesMN<TC.WordList>(DBContext,others,TC.MNWord_JobCW.GetRFLClassSchema(true),TC.MNWord_JobCW.MemberSchema.Walljob,ObjectID,TC.MNWord_JobCW.MemberSchema.ForbiddenWordList,Contexts.MaintenanceMode.Add);
        }
        /// <summary>
        /// <para>
        /// Removes the specified others from this collection ForbiddenWordLists.
        /// </para>
        /// </summary>
        public void ForbiddenWordListsRemove(SellenorDBCollection<TC.WordList> others)
        {
            // Differs from ForbiddenWordListsAdd only in passing the Remove mode.
            Contexts.MaintainInstancesMN<TC.WordList>(DBContext,others,TC.MNWord_JobCW.GetRFLClassSchema(true),TC.MNWord_JobCW.MemberSchema.Walljob,ObjectID,TC.MNWord_JobCW.MemberSchema.ForbiddenWordList,Contexts.MaintenanceMode.Remove);
        }
        /// <summary>
        /// <para>
        /// Attribute: JobCWContent:StellentExcerpter
        /// </para>
        /// <para>
        /// DEPRECATED - Version 17.1 - use ExcerptText instead
        /// </para>
        /// <para>
        /// nc_type: relation; default-cardinality:single
        /// </para>
        /// </summary>
        [Obsolete("Version 17.1; use ExcerptText instead"
        )]
        public EPStellentExcerpter StellentExcerpter
        {
            // Marked Obsolete with the same text as the schema tag. Uses of it within this file
            // raise no warning because CS0618 is disabled at the top.
            get { return Contexts.GetInstance<EPStellentExcerpter>(DBContext, m_refStellentExcerpter); }
            set
            {
                long rid = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.StellentExcerpter, m_refStellentExcerpter, rid);
                m_refStellentExcerpter = rid;
            }
        }
        /// <summary>
        /// The id view is marked Obsolete too, so both ways of reaching m_refStellentExcerpter warn
        /// outside this file.
        /// </summary>
        [Obsolete("Version 17.1; use ExcerptText instead")]
        public long StellentExcerpter_RefID
        {
            get { return m_refStellentExcerpter; }
            set
            {
                SetChanged(MemberSchema.StellentExcerpter, m_refStellentExcerpter, value);
                m_refStellentExcerpter = value;
            }
        }

        #region Constructor

        /// <summary>
        /// Sets every field explicitly, including FilterCharacters to the empty string rather than
        /// null. CreateRFL builds new instances through this constructor.
        /// </summary>
        public JobCWContent()
        {
            m_blnExcerptText = false;
            m_enuExtraction = 0;
            m_enuFilter = 0;
            m_wstrFilterCharacters = "";
            m_blnSearchInArchives = false;
            m_blnSearchInAttachments = false;
            m_blnSearchInBody = false;
            m_blnSearchInHeader = false;
            m_blnSearchInSubject = false;
            m_lngThreshold = 0;
            m_refASContentRestriction = 0;
            m_refArchiveSlama = 0;
            m_refFPSlama = 0;
            m_refStellentExcerpter = 0;

        }

        /// <summary>
        /// Copies the ten scalar fields after the base copy. The four relation ids are not copied
        /// and stay 0. Word-list links are not copied either, since they are found by ObjectID in
        /// the link classes.
        /// </summary>
        public JobCWContent(JobCWContent other) : base(other)
        {
            m_blnExcerptText = other.m_blnExcerptText;
            m_enuExtraction = other.m_enuExtraction;
            m_enuFilter = other.m_enuFilter;
            m_wstrFilterCharacters = other.m_wstrFilterCharacters;
            m_blnSearchInArchives = other.m_blnSearchInArchives;
            m_blnSearchInAttachments = other.m_blnSearchInAttachments;
            m_blnSearchInBody = other.m_blnSearchInBody;
            m_blnSearchInHeader = other.m_blnSearchInHeader;
            m_blnSearchInSubject = other.m_blnSearchInSubject;
            m_lngThreshold = other.m_lngThreshold;
        }
        #endregion

        #region Schema access

        /// <summary>
        /// Always requests full population, so reading this property assigns the MemberSchema
        /// elements that the setters pass to SetChanged.
        /// </summary>
        static public SellenorRFLSchema ClassSchema
        {
            get { return GetRFLClassSchema(false); }
        }

        /// <summary>
        /// With true, only the schema shell is ensured. With false, the schema is populated once
        /// and then returned unchanged on later calls.
        /// </summary>
        static public SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Returns the static field without calling InitSchema, so it is null until one of the
        /// static accessors has run.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get { return _schema; }
        }
        #endregion

        /// <summary>
        /// Hides the base Clone with a typed result. The cast holds because CloneRFL in this class
        /// always returns a new JobCWContent.
        /// </summary>
        new public JobCWContent Clone()
        {
            return (JobCWContent)CloneRFL();
        }

        /// <summary>
        /// The override lets a copy made through a base reference still run this class's copy
        /// constructor.
        /// </summary>
        public override SellenorReflection CloneRFL()
        {
            return new JobCWContent(this);
        }

        /// <summary>
        /// Factory handed to SellenorRFLSchema.Create in InitSchema to make empty instances through
        /// the default constructor.
        /// </summary>
        static private SellenorReflection CreateRFL() { return new JobCWContent(); }

        /// <summary>
        ///  Inner Class for element schema
        /// </summary>
        new public class MemberSchema : JobBase.MemberSchema
        {
            #region Member

            /// <summary>
            /// Each element is null until InitSchema populates the schema. The internal setters
            /// limit assignment to this assembly, and deriving from JobBase.MemberSchema keeps the
            /// base elements reachable through this class.
            /// </summary>
            static public SellenorRFLSchemaElement ExcerptText{ get; internal set;}
            static public SellenorRFLSchemaElement Extraction{ get; internal set;}
            static public SellenorRFLSchemaElement Filter{ get; internal set;}
            static public SellenorRFLSchemaElement FilterCharacters{ get; internal set;}
            static public SellenorRFLSchemaElement SearchInArchives{ get; internal set;}
            static public SellenorRFLSchemaElement SearchInAttachments{ get; internal set;}
            static public SellenorRFLSchemaElement SearchInBody{ get; internal set;}
            static public SellenorRFLSchemaElement SearchInHeader{ get; internal set;}
            static public SellenorRFLSchemaElement SearchInSubject{ get; internal set;}
            static public SellenorRFLSchemaElement Threshold{ get; internal set;}
            static public SellenorRFLSchemaElement ASContentRestriction{ get; internal set;}
            /// <summary>
            /// AllowedWordLists and ForbiddenWordLists have no backing field in this class. Their
            /// elements describe the relations held in the link classes.
            /// </summary>
            static public SellenorRFLSchemaElement AllowedWordLists{ get; internal set;}
            static public SellenorRFLSchemaElement ArchiveSlama{ get; internal set;}
            static public SellenorRFLSchemaElement FPSlama{ get; internal set;}
            static public SellenorRFLSchemaElement ForbiddenWordLists{ get; internal set;}
            static public SellenorRFLSchemaElement StellentExcerpter{ get; internal set;}
            #endregion
        }
    }
}
#pragma warning restore CS0618
