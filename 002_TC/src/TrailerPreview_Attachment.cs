/*
 * Describes a stored attachment record: a content id, a content type, raw bytes, a name and the
 * numeric id of the one TrailerPreview_Email it belongs to. One static schema for the class is
 * built lazily by InitSchema and reached through ClassSchema or GetRFLClassSchema. The schema
 * registers each column, the relation back to the email, and CreateRFL as the factory for blank
 * instances. Every setter hands the old and new value to SetChanged before overwriting its field.
 * The email link is stored only as an id and is resolved through Contexts against this object's
 * DBContext on each read.
 */
namespace TC
{


using global::System;
using global::System.Reflection;
using global::System.Diagnostics;
using global::System.Collections;
using global::System.ComponentModel;

using global::MelvoRa.Gemini;
using global::MelvoRa.Cymerel;


public class TrailerPreview_Attachment: SellenorDBEntityTC
{
    // member variables
    #region Member Variables


    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrContentId;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrContentType;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private byte[] m_binData;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrName;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_refEmail;
    #endregion // Member Variables

    // schema
    #region Schema

    private static SellenorRFLSchema _schema;
    /// <summary>
    /// Passing true only makes sure the bare schema object exists; passing false also fills in the
    /// parent, tags and elements once. TrailerPreview_Email calls this with true from its own
    /// setup, which breaks a cycle: the full setup here asks for the email schema, and the email's
    /// full setup asks back for this one, so with false on both sides each would re-enter the other
    /// before Complete is set.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
    if (_schema == null)
        _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "trpatt", "TrailerPreview_Attachment", "urn:schemas:group-ag:content-classes:trailerpreview_attachment", "TrailerPreview_Attachment", typeof(TrailerPreview_Attachment).Namespace);
    if (!ignoreInitialization && !_schema.Complete)
        {
        _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);

        // schema tags
        _schema.Tags["classkey"] = "trpatt";
        _schema.Tags["ignore_language"] = "vb";

        // member schema
        MemberSchema.ContentId = _schema.AddSchemaElement(typeof(string), "ContentId", 0);
        MemberSchema.ContentType = _schema.AddSchemaElement(typeof(string), "ContentType", 0);
        MemberSchema.Data = _schema.AddSchemaElement(typeof(byte[]), "Data", 0);
        MemberSchema.Name = _schema.AddSchemaElement(typeof(string), "Name", 0);
        // The relation is kept in the Email_RefID column and is named "Attachments" on the far
        // side, which is the name TrailerPreview_Email gives its matching collection element.
        MemberSchema.Email = _schema.AddRelationSchemaElement(typeof(TrailerPreview_Email), "Email_RefID", TrailerPreview_Email.GetRFLClassSchema(true), "Attachments");

        // member schema tags
        MemberSchema.Email.Tags["gemini::generated"] = "true";
        // Single here and multi in reverse mirror the multi/single tags on TrailerPreview_Email's
        // Attachments element: one email per attachment, many attachments per email.
        MemberSchema.Email.Tags["gemini::reftype"] = "single";
        MemberSchema.Email.Tags["gemini::reversereftype"] = "multi";

        // Set last, so the block above runs once for the class; until then every MemberSchema
        // property of this class is null.
        _schema.Complete = true;
        }
    }
    #endregion // Schema


    // properties
    #region Properties

    #region ContentId

    public string ContentId
    {
    get
        {
        return m_wstrContentId;
        }
    set
        {
        // SetChanged must receive the old value, so it runs before the assignment here and in
        // every setter below; swapping the two lines would pass the new value twice.
        this.SetChanged(MemberSchema.ContentId, m_wstrContentId, value);
        m_wstrContentId = value;
        }
    }
    #endregion // ContentId

    #region ContentType

    public string ContentType
    {
    get
        {
        return m_wstrContentType;
        }
    set
        {
        this.SetChanged(MemberSchema.ContentType, m_wstrContentType, value);
        m_wstrContentType = value;
        }
    }
    #endregion // ContentType

    #region Data

    public byte[] Data
    {
    get
        {
        return m_binData;
        }
    set
        {
        this.SetChanged(MemberSchema.Data, m_binData, value);
        m_binData = value;
        }
    }
    #endregion // Data

    #region Name

    public string Name
    {
    get
        {
        return m_wstrName;
        }
    set
        {
        this.SetChanged(MemberSchema.Name, m_wstrName, value);
        m_wstrName = value;
        }
    }
    #endregion // Name

    #region Email

    public TrailerPreview_Email Email
    {
    get
        {
        // Nothing is cached: each read looks the email up again by the stored id in this object's
        // DBContext.
        return Contexts.GetInstance<TrailerPreview_Email>(this.DBContext, m_refEmail);
        }
    set
        {
        // Only the id of the given email is kept, and it is recorded under the same Email element
        // that Email_RefID uses, so both paths mark the same change.
        long id = Contexts.GetObjectID(value);
        this.SetChanged(MemberSchema.Email, m_refEmail, id);
        m_refEmail = id;
        }
    }

    public long Email_RefID
    {
    get
        {
        return m_refEmail;
        }
    set
        {
        this.SetChanged(MemberSchema.Email, m_refEmail, value);
        m_refEmail = value;
        }
    }
    #endregion // Email
    #endregion // Properties


    // constructor & finalizer
    #region Constructor & Finalizer

    public TrailerPreview_Attachment() : base()
    {
    m_wstrContentId = "";
    m_wstrContentType = "";
    // Data starts as null while the strings start empty, so readers of Data have to allow for
    // null.
    m_binData = null;
    m_wstrName = "";
    m_refEmail = 0;
    }


    /// <summary>
    /// The email id is not copied, so a clone starts with Email_RefID 0. Data is an array, so the
    /// original and the clone share one byte buffer.
    /// </summary>
    public TrailerPreview_Attachment(TrailerPreview_Attachment other) : base(other)
    {
    m_wstrContentId = other.m_wstrContentId;
    m_wstrContentType = other.m_wstrContentType;
    m_binData = other.m_binData;
    m_wstrName = other.m_wstrName;
    }
    #endregion // Constructor & Finalizer


    // methods
    #region Methods

    #region ClassSchema

    public static new SellenorRFLSchema ClassSchema
    {
    get
        {
        return GetRFLClassSchema(false);
        }
    }


    public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
    InitSchema(ignoreInitialization);
    return _schema;
    }

    /// <summary>
    /// Unlike ClassSchema, this returns the static field as it is and runs no initialisation.
    /// </summary>
    public override SellenorRFLSchema Schema
    {
    get
        {
        return _schema;
        }
    }
    #endregion // ClassSchema

    #region CloneRFL

    public new TrailerPreview_Attachment Clone()
    {
    // The cast holds because CloneRFL below builds this type through the copy constructor.
    return (TrailerPreview_Attachment)CloneRFL();
    }


    public override SellenorReflection CloneRFL()
    {
    return new TrailerPreview_Attachment(this);
    }
    #endregion // CloneRFL
    #endregion // Methods

    // helper
    #region Helper

    private static SellenorReflection CreateRFL()
    {
    // Registered as the schema's factory, so instances made through the schema start from the
    // default constructor's values.
    return new TrailerPreview_Attachment();
    }
    #endregion // Helper


    // nested types
    #region Nested Types

    #region MemberSchema

    public new class MemberSchema: SellenorDBEntityTC.MemberSchema
    {
    #pragma warning disable 0178

        static new public SellenorRFLSchemaElement ContentId { get; internal set; }
        static new public SellenorRFLSchemaElement ContentType { get; internal set; }
        static new public SellenorRFLSchemaElement Data { get; internal set; }
        static new public SellenorRFLSchemaElement Name { get; internal set; }
        /// <summary>
        /// Filled only by a full InitSchema run. TrailerPreview_Email passes this element to
        /// Contexts when it reads or maintains its Attachments, so that lookup needs this class's
        /// schema set up in full.
        /// </summary>
        static public SellenorRFLSchemaElement Email { get; internal set; }
    }
    #endregion // MemberSchema
    #endregion // Nested Types
}

} // TC
