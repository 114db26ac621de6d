/*
 * Describes a stored email record: HTML and text bodies, job names, recipients, a report, a sender
 * and a subject, plus the id of the one TrailerPreview_Response it belongs to. Its attachments are
 * not held in a field. They are the TrailerPreview_Attachment rows whose Email id equals this
 * object's ObjectID, read and changed through Contexts. The static schema is built lazily in
 * InitSchema and shared by all instances. Each setter reports the old and new value to SetChanged
 * before storing, and Clone goes through the copy constructor, which leaves out the response id.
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


public class TrailerPreview_Email: SellenorDBEntityTC
{
    // member variables
    #region Member Variables


    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrHtmlBody;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private SellenorWStringArray m_warrJobNames;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private SellenorWStringArray m_warrRecipients;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrReport;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrSender;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrSubject;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrTextBody;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_refResponse;
    #endregion // Member Variables

    // schema
    #region Schema

    private static SellenorRFLSchema _schema;
    /// <summary>
    /// With true, only the bare schema object is made. TrailerPreview_Attachment and
    /// TrailerPreview_Response call it that way from their own setup, since a full call from there
    /// would start this setup while theirs is unfinished, and this one asks back for theirs.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
    if (_schema == null)
        _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "trpeml", "TrailerPreview_Email", "urn:schemas:group-ag:content-classes:trailerpreview_email", "TrailerPreview_Email", typeof(TrailerPreview_Email).Namespace);
    if (!ignoreInitialization && !_schema.Complete)
        {
        _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);

        // schema tags
        _schema.Tags["classkey"] = "trpeml";
        _schema.Tags["ignore_language"] = "vb";

        // member schema
        MemberSchema.HtmlBody = _schema.AddSchemaElement(typeof(string), "HtmlBody", 0);
        MemberSchema.JobNames = _schema.AddSchemaElement(typeof(SellenorWStringArray), "JobNames", 0);
        MemberSchema.Recipients = _schema.AddSchemaElement(typeof(SellenorWStringArray), "Recipients", 0);
        MemberSchema.Report = _schema.AddSchemaElement(typeof(string), "Report", 0);
        MemberSchema.Sender = _schema.AddSchemaElement(typeof(string), "Sender", 0);
        MemberSchema.Subject = _schema.AddSchemaElement(typeof(string), "Subject", 0);
        MemberSchema.TextBody = _schema.AddSchemaElement(typeof(string), "TextBody", 0);
        // Unlike Response below, this element takes no type or id column of its own. The link is
        // held in each attachment's Email_RefID, and "Email" names the attachment member that
        // points back here.
        MemberSchema.Attachments = _schema.AddPureRelationElement("Attachments", TrailerPreview_Attachment.GetRFLClassSchema(true), "Email", string.Empty);
        // The response is stored as an id in Response_RefID, and "Emails" is the name
        // TrailerPreview_Response gives its matching collection element.
        MemberSchema.Response = _schema.AddRelationSchemaElement(typeof(TrailerPreview_Response), "Response_RefID", TrailerPreview_Response.GetRFLClassSchema(true), "Emails");

        // member schema tags
        MemberSchema.Attachments.Tags["oppositereferencename"] = "Email";
        // Containment is set on this side, and the multi/single pair is the reverse of the
        // single/multi tags on TrailerPreview_Attachment's Email element.
        MemberSchema.Attachments.Tags["gemini::containment"] = "true";
        MemberSchema.Attachments.Tags["gemini::reftype"] = "multi";
        MemberSchema.Attachments.Tags["gemini::reversereftype"] = "single";
        MemberSchema.Response.Tags["gemini::generated"] = "true";
        MemberSchema.Response.Tags["gemini::reftype"] = "single";
        MemberSchema.Response.Tags["gemini::reversereftype"] = "multi";

        // Set after the last tag so the block runs once; before that every MemberSchema property
        // of this class is null.
        _schema.Complete = true;
        }
    }
    #endregion // Schema


    // properties
    #region Properties

    #region HtmlBody

    public string HtmlBody
    {
    get
        {
        return m_wstrHtmlBody;
        }
    set
        {
        // SetChanged gets the field's old value, so it must run before the assignment that
        // follows, here and in each setter below.
        this.SetChanged(MemberSchema.HtmlBody, m_wstrHtmlBody, value);
        m_wstrHtmlBody = value;
        }
    }
    #endregion // HtmlBody

    #region JobNames

    public SellenorWStringArray JobNames
    {
    get
        {
        return m_warrJobNames;
        }
    set
        {
        this.SetChanged(MemberSchema.JobNames, m_warrJobNames, value);
        m_warrJobNames = value;
        }
    }
    #endregion // JobNames

    #region Recipients

    public SellenorWStringArray Recipients
    {
    get
        {
        return m_warrRecipients;
        }
    set
        {
        this.SetChanged(MemberSchema.Recipients, m_warrRecipients, value);
        m_warrRecipients = value;
        }
    }
    #endregion // Recipients

    #region Report

    public string Report
    {
    get
        {
        return m_wstrReport;
        }
    set
        {
        this.SetChanged(MemberSchema.Report, m_wstrReport, value);
        m_wstrReport = value;
        }
    }
    #endregion // Report

    #region Sender

    public string Sender
    {
    get
        {
        return m_wstrSender;
        }
    set
        {
        this.SetChanged(MemberSchema.Sender, m_wstrSender, value);
        m_wstrSender = value;
        }
    }
    #endregion // Sender

    #region Subject

    public string Subject
    {
    get
        {
        return m_wstrSubject;
        }
    set
        {
        this.SetChanged(MemberSchema.Subject, m_wstrSubject, value);
        m_wstrSubject = value;
        }
    }
    #endregion // Subject

    #region TextBody

    public string TextBody
    {
    get
        {
        return m_wstrTextBody;
        }
    set
        {
        this.SetChanged(MemberSchema.TextBody, m_wstrTextBody, value);
        m_wstrTextBody = value;
        }
    }
    #endregion // TextBody

    #region Attachments

    public SellenorDBCollection<TrailerPreview_Attachment> Attachments
    {
    get
        {
        // Nothing is cached; each read runs a fresh query for attachments whose Email element
        // equals this ObjectID. TrailerPreview_Attachment.MemberSchema.Email is filled only by
        // that class's full schema setup, such as reading its ClassSchema. The
        // GetRFLClassSchema(true) calls in this region do not fill it.
        return Contexts.GetInstances<TrailerPreview_Attachment>(this.DBContext, TrailerPreview_Attachment.MemberSchema.Email, this.ObjectID);
        }
    set
        {
        // Set here, and Add and Remove below, differ only in the MaintenanceMode passed. Each
        // passes the attachment schema, its Email element and this ObjectID, so every change is
        // keyed on this email's id.
        Contexts.MaintainInstances<TrailerPreview_Attachment>(this.DBContext, value, TrailerPreview_Attachment.GetRFLClassSchema(true), TrailerPreview_Attachment.MemberSchema.Email, this.ObjectID, Contexts.MaintenanceMode.Set);
        }
    }

    public void AttachmentsAdd(SellenorDBCollection<TrailerPreview_Attachment> others)
    {
    Contexts.MaintainInstances<TrailerPreview_Attachment>(this.DBContext, others, TrailerPreview_Attachment.GetRFLClassSchema(true), TrailerPreview_Attachment.MemberSchema.Email, this.ObjectID, Contexts.MaintenanceMode.Add);
    }

    public void AttachmentsRemove(SellenorDBCollection<TrailerPreview_Attachment> others)
    {
    Contexts.MaintainInstances<TrailerPreview_Attachment>(this.DBContext, others, TrailerPreview_Attachment.GetRFLClassSchema(true), TrailerPreview_Attachment.MemberSchema.Email, this.ObjectID, Contexts.MaintenanceMode.Remove);
    }
    #endregion // Attachments

    #region Response

    public TrailerPreview_Response Response
    {
    get
        {
        // Same pattern as the attachment's Email link: the response is looked up by id on every
        // read in this DBContext.
        return Contexts.GetInstance<TrailerPreview_Response>(this.DBContext, m_refResponse);
        }
    set
        {
        // Only the id is kept. Response and Response_RefID write the same field under the same
        // element, so either one records the change.
        long id = Contexts.GetObjectID(value);
        this.SetChanged(MemberSchema.Response, m_refResponse, id);
        m_refResponse = id;
        }
    }

    public long Response_RefID
    {
    get
        {
        return m_refResponse;
        }
    set
        {
        this.SetChanged(MemberSchema.Response, m_refResponse, value);
        m_refResponse = value;
        }
    }
    #endregion // Response
    #endregion // Properties


    // constructor & finalizer
    #region Constructor & Finalizer

    public TrailerPreview_Email() : base()
    {
    m_wstrHtmlBody = "";
    // The arrays start as SellenorWStringArray.Empty rather than null, like the strings that start
    // empty.
    m_warrJobNames = SellenorWStringArray.Empty;
    m_warrRecipients = SellenorWStringArray.Empty;
    m_wstrReport = "";
    m_wstrSender = "";
    m_wstrSubject = "";
    m_wstrTextBody = "";
    m_refResponse = 0;
    }


    /// <summary>
    /// Copies the seven own value fields but not m_refResponse, so a clone has Response_RefID 0.
    /// Attachments are not copied here; the Attachments getter finds them through whatever ObjectID
    /// the clone has.
    /// </summary>
    public TrailerPreview_Email(TrailerPreview_Email other) : base(other)
    {
    m_wstrHtmlBody = other.m_wstrHtmlBody;
    m_warrJobNames = other.m_warrJobNames;
    m_warrRecipients = other.m_warrRecipients;
    m_wstrReport = other.m_wstrReport;
    m_wstrSender = other.m_wstrSender;
    m_wstrSubject = other.m_wstrSubject;
    m_wstrTextBody = other.m_wstrTextBody;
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
    /// Returns the static field without running InitSchema, unlike ClassSchema.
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

    public new TrailerPreview_Email Clone()
    {
    // The cast is valid because CloneRFL returns a TrailerPreview_Email built by the copy
    // constructor.
    return (TrailerPreview_Email)CloneRFL();
    }


    public override SellenorReflection CloneRFL()
    {
    return new TrailerPreview_Email(this);
    }
    #endregion // CloneRFL
    #endregion // Methods

    // helper
    #region Helper

    private static SellenorReflection CreateRFL()
    {
    // The schema's factory for blank instances, giving empty strings, SellenorWStringArray.Empty
    // arrays and response id 0.
    return new TrailerPreview_Email();
    }
    #endregion // Helper


    // nested types
    #region Nested Types

    #region MemberSchema

    public new class MemberSchema: SellenorDBEntityTC.MemberSchema
    {
    #pragma warning disable 0178

        static public SellenorRFLSchemaElement HtmlBody { get; internal set; }
        static public SellenorRFLSchemaElement JobNames { get; internal set; }
        static public SellenorRFLSchemaElement Recipients { get; internal set; }
        static public SellenorRFLSchemaElement Report { get; internal set; }
        static public SellenorRFLSchemaElement Sender { get; internal set; }
        static public SellenorRFLSchemaElement Subject { get; internal set; }
        static public SellenorRFLSchemaElement TextBody { get; internal set; }
        static public SellenorRFLSchemaElement Attachments { get; internal set; }
        /// <summary>
        /// Response is the element TrailerPreview_Response passes to Contexts when it reads or
        /// maintains its Emails, so that lookup needs this class's schema set up in full.
        /// </summary>
        static public SellenorRFLSchemaElement Response { get; internal set; }
    }
    #endregion // MemberSchema
    #endregion // Nested Types
}

} // TC
