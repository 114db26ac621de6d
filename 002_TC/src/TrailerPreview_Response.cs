/*
 * Describes a stored response record: a report text, a success flag and the emails that belong to
 * it. The emails are not held in a field. They are the TrailerPreview_Email rows whose Response id
 * equals this object's ObjectID, read and changed through Contexts in this object's DBContext. Its
 * static schema is built lazily by InitSchema, and each setter reports the old and new value to
 * SetChanged before storing.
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


public class TrailerPreview_Response: SellenorDBEntityTC
{
    // member variables
    #region Member Variables


    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrReport;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool m_blnSuccessful;
    #endregion // Member Variables

    // schema
    #region Schema

    private static SellenorRFLSchema _schema;
    /// <summary>
    /// Passing true only creates the bare schema. TrailerPreview_Email calls it that way from its
    /// own setup, since the full setup here asks back for the email schema.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
    if (_schema == null)
        _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "trpres", "TrailerPreview_Response", "urn:schemas:group-ag:content-classes:trailerpreview_response", "TrailerPreview_Response", typeof(TrailerPreview_Response).Namespace);
    if (!ignoreInitialization && !_schema.Complete)
        {
        _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);

        // schema tags
        _schema.Tags["classkey"] = "trpres";
        _schema.Tags["ignore_language"] = "vb";

        // member schema
        MemberSchema.Report = _schema.AddSchemaElement(typeof(string), "Report", 0);
        MemberSchema.Successful = _schema.AddSchemaElement(typeof(bool), "Successful", 0);
        // The link is held by each email in its Response_RefID column. "Response" names the email
        // member that points back here, matching the oppositereferencename tag below.
        MemberSchema.Emails = _schema.AddPureRelationElement("Emails", TrailerPreview_Email.GetRFLClassSchema(true), "Response", string.Empty);

        // member schema tags
        MemberSchema.Emails.Tags["oppositereferencename"] = "Response";
        // Containment and the multi/single pair are the reverse of the single/multi tags on
        // TrailerPreview_Email's Response element.
        MemberSchema.Emails.Tags["gemini::containment"] = "true";
        MemberSchema.Emails.Tags["gemini::reftype"] = "multi";
        MemberSchema.Emails.Tags["gemini::reversereftype"] = "single";

        // Set after the last tag so the block runs once; until then Report, Successful and Emails
        // in MemberSchema are null.
        _schema.Complete = true;
        }
    }
    #endregion // Schema


    // properties
    #region Properties

    #region Report

    public string Report
    {
    get
        {
        return m_wstrReport;
        }
    set
        {
        // SetChanged must see the old value, so it runs before the field is assigned, as in
        // Successful below.
        this.SetChanged(MemberSchema.Report, m_wstrReport, value);
        m_wstrReport = value;
        }
    }
    #endregion // Report

    #region Successful

    public bool Successful
    {
    get
        {
        return m_blnSuccessful;
        }
    set
        {
        this.SetChanged(MemberSchema.Successful, m_blnSuccessful, value);
        m_blnSuccessful = value;
        }
    }
    #endregion // Successful

    #region Emails

    public SellenorDBCollection<TrailerPreview_Email> Emails
    {
    get
        {
        // Each read runs a fresh query. TrailerPreview_Email.MemberSchema.Response is filled only
        // when that class's schema has been set up in full, for example by reading its
        // ClassSchema, not by the GetRFLClassSchema(true) calls here.
        return Contexts.GetInstances<TrailerPreview_Email>(this.DBContext, TrailerPreview_Email.MemberSchema.Response, this.ObjectID);
        }
    set
        {
        // Set, Add and Remove pass the same schema, element and ObjectID and differ only in
        // MaintenanceMode.
        Contexts.MaintainInstances<TrailerPreview_Email>(this.DBContext, value, TrailerPreview_Email.GetRFLClassSchema(true), TrailerPreview_Email.MemberSchema.Response, this.ObjectID, Contexts.MaintenanceMode.Set);
        }
    }

    public void EmailsAdd(SellenorDBCollection<TrailerPreview_Email> others)
    {
    Contexts.MaintainInstances<TrailerPreview_Email>(this.DBContext, others, TrailerPreview_Email.GetRFLClassSchema(true), TrailerPreview_Email.MemberSchema.Response, this.ObjectID, Contexts.MaintenanceMode.Add);
    }

    public void EmailsRemove(SellenorDBCollection<TrailerPreview_Email> others)
    {
    Contexts.MaintainInstances<TrailerPreview_Email>(this.DBContext, others, TrailerPreview_Email.GetRFLClassSchema(true), TrailerPreview_Email.MemberSchema.Response, this.ObjectID, Contexts.MaintenanceMode.Remove);
    }
    #endregion // Emails
    #endregion // Properties


    // constructor & finalizer
    #region Constructor & Finalizer

    public TrailerPreview_Response() : base()
    {
    m_wstrReport = "";
    m_blnSuccessful = false;
    }


    /// <summary>
    /// Copies both own fields. The emails are not copied; they are found again through the clone's
    /// ObjectID.
    /// </summary>
    public TrailerPreview_Response(TrailerPreview_Response other) : base(other)
    {
    m_wstrReport = other.m_wstrReport;
    m_blnSuccessful = other.m_blnSuccessful;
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

    public new TrailerPreview_Response Clone()
    {
    // The cast holds because CloneRFL returns a TrailerPreview_Response from the copy constructor.
    return (TrailerPreview_Response)CloneRFL();
    }


    public override SellenorReflection CloneRFL()
    {
    return new TrailerPreview_Response(this);
    }
    #endregion // CloneRFL
    #endregion // Methods

    // helper
    #region Helper

    private static SellenorReflection CreateRFL()
    {
    // Factory given to the schema, so instances made through the schema start with an empty report
    // and Successful false.
    return new TrailerPreview_Response();
    }
    #endregion // Helper


    // nested types
    #region Nested Types

    #region MemberSchema

    public new class MemberSchema: SellenorDBEntityTC.MemberSchema
    {
    #pragma warning disable 0178

        static public SellenorRFLSchemaElement Report { get; internal set; }
        static public SellenorRFLSchemaElement Successful { get; internal set; }
        static public SellenorRFLSchemaElement Emails { get; internal set; }
    }
    #endregion // MemberSchema
    #endregion // Nested Types
}

} // TC
