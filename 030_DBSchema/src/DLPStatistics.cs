#pragma warning disable RECS0017, RECS0026, RECS0002, MA0065, MA0169 // Warnings to be fixed by generator in near future
#pragma warning disable MA0051, SA1629 // StyleCop.Analyzers
namespace DBSchema
{
  using System;
  using MelvoRa.Cymerel;
  using MelvoRa.Gemini;

  /// <summary>
  /// DLP gemini class <c>DLPCollectAttaView</c>.
  /// </summary>
  public partial class DLPCollectAttaView : DBSchema.DLPCollectAtta
  {

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private SellenorDateTime m_datCollectBegin;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrCollectConfigID;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private SellenorDateTime m_datCollectEnd;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrSender;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrServer;

    #region Schema

    public class MemberSchema : DBSchema.DLPCollectAtta.MemberSchema
    {

#pragma warning disable MA0048 // file name must match type name
      /// <summary>
      /// Gets the schema element for element <c>CollectBegin</c>.
      /// </summary>
      /// <value>schema element CollectBegin</value>
      public static SellenorRFLSchemaElement CollectBegin { get; internal set; }

      /// <summary>
      /// Gets the schema element for element <c>CollectConfigID</c>.
      /// </summary>
      /// <value>schema element CollectConfigID</value>
      public static SellenorRFLSchemaElement CollectConfigID { get; internal set; }

      /// <summary>
      /// Gets the schema element for element <c>CollectEnd</c>.
      /// </summary>
      /// <value>schema element CollectEnd</value>
      public static SellenorRFLSchemaElement CollectEnd { get; internal set; }

      /// <summary>
      /// Gets the schema element for element <c>Sender</c>.
      /// </summary>
      /// <value>schema element Sender</value>
      public static SellenorRFLSchemaElement Sender { get; internal set; }

      /// <summary>
      /// Gets the schema element for element <c>Server</c>.
      /// </summary>
      /// <value>schema element Server</value>
      public static SellenorRFLSchemaElement Server { get; internal set; }
#pragma warning restore MA0048

    } // End MemberSchema

    private static SellenorRFLSchema _schema = null;


    /// <summary>
    /// Same two-step schema setup as the other classes: create once, then register elements only
    /// when ignoreInitialization is false and registration is not Complete.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
      if (_schema == null)
      {
        _schema 
        = SellenorRFLSchema.Create
        (
          new SellenorRFLSchema.GeminiFactory(CreateRFL), 
          "dlpcollectattav", 
          "DLPCollectAttaView", 
          "urn:schemas:group-ag:content-classes:dlpcollectattaview", 
          "DLPCollectAttaView",
          typeof(DLPCollectAttaView).Namespace
        );
      }

      if (!ignoreInitialization && !_schema.Complete)
      {
        // Passing false fully initializes the DLPCollectAtta schema first, so the inherited
        // elements exist before the view's own elements are added.
        _schema.Parent = DLPCollectAtta.GetRFLClassSchema(false);
        // The "dbbased" tag groups these classes under the "dlp" database. "classkey" repeats the
        // short key passed to Create.
        _schema.Tags["dbbased"] = "dlp";
        _schema.Tags["classkey"] = "dlpcollectattav";

        // Member collectbegin
        MemberSchema.CollectBegin 
          = _schema.AddSchemaElement
          (
            typeof(SellenorDateTime), 
            "CollectBegin",
            0
          );


        // Member collectconfigid
        MemberSchema.CollectConfigID 
          = _schema.AddSchemaElement
          (
            typeof(string), 
            "CollectConfigID",
            0
          );


        // Member collectend
        MemberSchema.CollectEnd 
          = _schema.AddSchemaElement
          (
            typeof(SellenorDateTime), 
            "CollectEnd",
            0
          );


        // Member sender
        MemberSchema.Sender 
          = _schema.AddSchemaElement
          (
            typeof(string), 
            "Sender",
            0
          );


        // Member server
        MemberSchema.Server 
          = _schema.AddSchemaElement
          (
            typeof(string), 
            "Server",
            0
          );


        // Set last, so that a failed registration is attempted again on the next call.
        _schema.Complete = true;
      }
    }

    /// <summary>
    /// Gets the rfl for class DLPCollectAttaView.
    /// </summary>
    /// <value>Returns the requested rfl.</value>
    public static SellenorRFLSchema ClassSchema
    {
      get
      {
        // Always asks for full initialization, unlike the relation setup, which passes true.
        return GetRFLClassSchema(false);
      }
    } // End ClassSchema

    /// <summary>
    /// Gets the rfl for class DLPCollectAttaView.
    /// </summary>
    /// <param name="ignoreInitialization">Prevents initializing the schema.</param>
    /// <returns>Returns the requested rfl.</returns>
    public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);
      return _schema;
    } // End GetRFLClassSchema

    /// <summary>
    /// Gets the rfl bound to this instance.
    /// </summary>
    /// <value>Returns the bound RFL.</value>
    public override SellenorRFLSchema Schema
    {
      get
      {
        // Returns the static field as it stands and does not trigger initialization. It is filled
        // once ClassSchema or GetRFLClassSchema has run.
        return _schema;
      }
    } // End Schema

    #endregion

    #region Element Acccess

    /// <summary>
    /// Gets or sets the element <c>CollectBegin</c>.
    /// </summary>
    /// <value>value for element CollectBegin</value>
    public SellenorDateTime CollectBegin
    {
      get
      {
        return m_datCollectBegin;
      }
      set
      {
        // SetChanged runs before the assignment so that it receives the old value alongside the
        // new one. Swapping the two lines would pass the new value as the old one.
        SetChanged(MemberSchema.CollectBegin, m_datCollectBegin, value);
        m_datCollectBegin = value;
      }
    } // End CollectBegin

    /// <summary>
    /// Gets or sets the element <c>CollectConfigID</c>.
    /// </summary>
    /// <value>value for element CollectConfigID</value>
    public string CollectConfigID
    {
      get
      {
        return m_wstrCollectConfigID;
      }
      set
      {
        SetChanged(MemberSchema.CollectConfigID, m_wstrCollectConfigID, value);
        m_wstrCollectConfigID = value;
      }
    } // End CollectConfigID

    /// <summary>
    /// Gets or sets the element <c>CollectEnd</c>.
    /// </summary>
    /// <value>value for element CollectEnd</value>
    public SellenorDateTime CollectEnd
    {
      get
      {
        return m_datCollectEnd;
      }
      set
      {
        SetChanged(MemberSchema.CollectEnd, m_datCollectEnd, value);
        m_datCollectEnd = value;
      }
    } // End CollectEnd

    /// <summary>
    /// Gets or sets the element <c>Sender</c>.
    /// </summary>
    /// <value>value for element Sender</value>
    public string Sender
    {
      get
      {
        return m_wstrSender;
      }
      set
      {
        SetChanged(MemberSchema.Sender, m_wstrSender, value);
        m_wstrSender = value;
      }
    } // End Sender

    /// <summary>
    /// Gets or sets the element <c>Server</c>.
    /// </summary>
    /// <value>value for element Server</value>
    public string Server
    {
      get
      {
        return m_wstrServer;
      }
      set
      {
        SetChanged(MemberSchema.Server, m_wstrServer, value);
        m_wstrServer = value;
      }
    } // End Server
    #endregion

    #region ctor/CloneRFL

    /// <summary>
    /// Initializes a new instance of DLPCollectAttaView.
    /// </summary>
    public DLPCollectAttaView() : base()
    {
      // InvalidDateTime, not a zero date, marks the collection period as not set. Strings start
      // empty rather than null.
      m_datCollectBegin = SellenorDateTime.InvalidDateTime;
      m_wstrCollectConfigID = "";
      m_datCollectEnd = SellenorDateTime.InvalidDateTime;
      m_wstrSender = "";
      m_wstrServer = "";
    } // End DLPCollectAttaView

    /// <summary>
    /// Initializes a new instance of DLPCollectAttaView from another.
    /// </summary>
    /// <param name="other">the other instance to copy from.</param>
    public DLPCollectAttaView(DLPCollectAttaView other) : base(other)
    {
      // Copies fields directly without SetChanged, so the copy does not mark these values as
      // changed.
      m_datCollectBegin = other.m_datCollectBegin;
      m_wstrCollectConfigID = other.m_wstrCollectConfigID;
      m_datCollectEnd = other.m_datCollectEnd;
      m_wstrSender = other.m_wstrSender;
      m_wstrServer = other.m_wstrServer;
    } // End DLPCollectAttaView

    /// <summary>
    /// Creates a deep clone from me.
    /// </summary>
    /// <returns>Returns a deep clone from this instance.</returns>
    public new DLPCollectAttaView Clone()
    {
      // The cast to SellenorReflection calls the virtual CloneRFL, so the copy has the runtime type of
      // this instance. The cast back assumes that type is DLPCollectAttaView or derived from it.
      return (DLPCollectAttaView)((SellenorReflection)this).CloneRFL();
    } // End Clone

    /// <summary>
    /// Creates a deep clone for this instance.
    /// </summary>
    /// <returns>Returns a deep clone from this instance.</returns>
    public override SellenorReflection CloneRFL()
    {
      return new DLPCollectAttaView(this);
    } // End CloneRFL

    /// <summary>
    /// Creates an instance of this class for the Schema.Create method.
    /// </summary>
    /// <returns>Returns an instance of this DB entity.</returns>
    private static SellenorReflection CreateRFL()
    {
      // This factory is handed to SellenorRFLSchema.Create so the schema can create empty instances. It
      // must return this exact type.
      return new DLPCollectAttaView();
    } // End CreateRFL
    #endregion
  } // End DLPCollectAttaView

  /// <summary>
  /// DLP gemini class <c>DLPLive</c>.
  /// </summary>
  public partial class DLPLive : MelvoRa.Gemini.SellenorDBEntity
  {

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrCollectConfigID;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_lngCurAttachmentCount;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_gfsCurBodySizeSum;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_lngCurMailCount;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_gfsCurMailSizeSum;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_lngCurRecipientCount;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private SellenorDateTime m_datDate;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrSender;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrServer;

    #region Schema

    public class MemberSchema : MelvoRa.Gemini.SellenorDBEntity.MemberSchema
    {

#pragma warning disable MA0048, MA0049, MA0047 // file name must match type name
      /// <summary>
      /// Gets the schema element for element <c>CollectConfigID</c>.
      /// </summary>
      /// <value>schema element CollectConfigID</value>
      public static SellenorRFLSchemaElement CollectConfigID { get; internal set; }

      /// <summary>
      /// Gets the schema element for element <c>CurAttachmentCount</c>.
      /// </summary>
      /// <value>schema element CurAttachmentCount</value>
      public static SellenorRFLSchemaElement CurAttachmentCount { get; internal set; }

      /// <summary>
      /// Gets the schema element for element <c>CurBodySizeSum</c>.
      /// </summary>
      /// <value>schema element CurBodySizeSum</value>
      public static SellenorRFLSchemaElement CurBodySizeSum { get; internal set; }

      /// <summary>
      /// Gets the schema element for element <c>CurMailCount</c>.
      /// </summary>
      /// <value>schema element CurMailCount</value>
      public static SellenorRFLSchemaElement CurMailCount { get; internal set; }

      /// <summary>
      /// Gets the schema element for element <c>CurMailSizeSum</c>.
      /// </summary>
      /// <value>schema element CurMailSizeSum</value>
      public static SellenorRFLSchemaElement CurMailSizeSum { get; internal set; }

      /// <summary>
      /// Gets the schema element for element <c>CurRecipientCount</c>.
      /// </summary>
      /// <value>schema element CurRecipientCount</value>
      public static SellenorRFLSchemaElement CurRecipientCount { get; internal set; }

      /// <summary>
      /// Gets the schema element for element <c>Date</c>.
      /// </summary>
      /// <value>schema element Date</value>
      public static SellenorRFLSchemaElement Date { get; internal set; }

      /// <summary>
      /// Gets the schema element for element <c>Sender</c>.
      /// </summary>
      /// <value>schema element Sender</value>
      public static SellenorRFLSchemaElement Sender { get; internal set; }

      /// <summary>
      /// Gets the schema element for element <c>Server</c>.
      /// </summary>
      /// <value>schema element Server</value>
      public static SellenorRFLSchemaElement Server { get; internal set; }

      /// <summary>
      /// Gets the schema element for relation element <c>Attachments</c>.
      /// </summary>
      /// <value>schema relation element Attachments</value>
      public static SellenorRFLSchemaElement Attachments { get; internal set; }
#pragma warning restore MA0048, MA0049, MA0047

    } // End MemberSchema

    private static SellenorRFLSchema _schema = null;


    /// <summary>
    /// Builds the schema in two steps. The first call only creates the empty schema object. Element
    /// registration runs only when ignoreInitialization is false and the schema is not yet
    /// Complete. DLPLiveAtta asks for this schema with true while it registers its ParentEntry
    /// relation, so the two classes can point at each other without each forcing the other's full
    /// registration.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
      if (_schema == null)
      {
        _schema 
        = SellenorRFLSchema.Create
        (
          new SellenorRFLSchema.GeminiFactory(CreateRFL), 
          "dlplive", 
          "DLPLive", 
          "urn:schemas:group-ag:content-classes:dlplive", 
          "DLPLive",
          typeof(DLPLive).Namespace
        );
      }

      if (!ignoreInitialization && !_schema.Complete)
      {
        _schema.Parent = MelvoRa.Gemini.SellenorDBEntity.GetRFLClassSchema(false);
        _schema.Tags["dbbased"] = "dlp";
        _schema.Tags["classkey"] = "dlplive";

        // Member collectconfigid
        MemberSchema.CollectConfigID 
          = _schema.AddSchemaElement
          (
            typeof(string), 
            "CollectConfigID",
            0
          );
        // The DBSize tag gives the column width for this string: 50 here and for Server, 150 for
        // Sender. Values longer than that are not cut here.
        MemberSchema.CollectConfigID.Tags["DBSize"] = "50";


        // Member curattachmentcount
        MemberSchema.CurAttachmentCount 
          = _schema.AddSchemaElement
          (
            typeof(long), 
            "CurAttachmentCount",
            0
          );


        // Member curbodysizesum
        MemberSchema.CurBodySizeSum 
          = _schema.AddSchemaElement
          (
            typeof(long), 
            "CurBodySizeSum",
            0
          );


        // Member curmailcount
        MemberSchema.CurMailCount 
          = _schema.AddSchemaElement
          (
            typeof(long), 
            "CurMailCount",
            0
          );


        // Member curmailsizesum
        MemberSchema.CurMailSizeSum 
          = _schema.AddSchemaElement
          (
            typeof(long), 
            "CurMailSizeSum",
            0
          );


        // Member currecipientcount
        MemberSchema.CurRecipientCount 
          = _schema.AddSchemaElement
          (
            typeof(long), 
            "CurRecipientCount",
            0
          );


        // Member date
        MemberSchema.Date 
          = _schema.AddSchemaElement
          (
            typeof(SellenorDateTime), 
            "Date",
            0
          );


        // Member sender
        MemberSchema.Sender 
          = _schema.AddSchemaElement
          (
            typeof(string), 
            "Sender",
            0
          );
        // Sender gets a width of 150, three times the 50 used for the ID and Server columns.
        MemberSchema.Sender.Tags["DBSize"] = "150";


        // Member server
        MemberSchema.Server 
          = _schema.AddSchemaElement
          (
            typeof(string), 
            "Server",
            0
          );
        MemberSchema.Server.Tags["DBSize"] = "50";


        // Relation attachments
        MemberSchema.Attachments 
          = _schema.AddPureRelationElement
          (
            "Attachments", 
            DLPLiveAtta.GetRFLClassSchema(true), 
            "ParentEntry", 
            string.Empty
          );
          MemberSchema.Attachments.Tags["oppositereferencename"] 
          = "ParentEntry";
          // Containment marks the attachment rows as owned by this live entry. The multi/single
          // ref types must mirror the single/multi pair set on DLPLiveAtta.ParentEntry.
          MemberSchema.Attachments.Tags["gemini::containment"] 
          = "true";
          MemberSchema.Attachments.Tags["gemini::reftype"] 
          = "multi";
          MemberSchema.Attachments.Tags["gemini::reversereftype"] 
          = "single";

        // Complete is set only after every element and the Attachments relation are added. If any
        // step throws, it stays false and the next call runs the whole registration again.
        _schema.Complete = true;
      }
    }

    /// <summary>
    /// Gets the rfl for class DLPLive.
    /// </summary>
    /// <value>Returns the requested rfl.</value>
    public static SellenorRFLSchema ClassSchema
    {
      get
      {
        // Always asks for full initialization.
        return GetRFLClassSchema(false);
      }
    } // End ClassSchema

    /// <summary>
    /// Gets the rfl for class DLPLive.
    /// </summary>
    /// <param name="ignoreInitialization">Prevents initializing the schema.</param>
    /// <returns>Returns the requested rfl.</returns>
    public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);
      return _schema;
    } // End GetRFLClassSchema

    /// <summary>
    /// Gets the rfl bound to this instance.
    /// </summary>
    /// <value>Returns the bound RFL.</value>
    public override SellenorRFLSchema Schema
    {
      get
      {
        // Returns the static field without initializing it. ClassSchema or
        // GetRFLClassSchema(false) must have run first.
        return _schema;
      }
    } // End Schema

    #endregion

    #region Element Acccess

    /// <summary>
    /// Gets or sets the element <c>CollectConfigID</c>.
    /// </summary>
    /// <value>value for element CollectConfigID</value>
    public string CollectConfigID
    {
      get
      {
        return m_wstrCollectConfigID;
      }
      set
      {
        SetChanged(MemberSchema.CollectConfigID, m_wstrCollectConfigID, value);
        m_wstrCollectConfigID = value;
      }
    } // End CollectConfigID

    /// <summary>
    /// Gets or sets the element <c>CurAttachmentCount</c>.
    /// </summary>
    /// <value>value for element CurAttachmentCount</value>
    public long CurAttachmentCount
    {
      get
      {
        return m_lngCurAttachmentCount;
      }
      set
      {
        // The counters and sums are plain longs with no range check: negative or decreasing values
        // are stored as given.
        SetChanged(MemberSchema.CurAttachmentCount, m_lngCurAttachmentCount, value);
        m_lngCurAttachmentCount = value;
      }
    } // End CurAttachmentCount

    /// <summary>
    /// Gets or sets the element <c>CurBodySizeSum</c>.
    /// </summary>
    /// <value>value for element CurBodySizeSum</value>
    public long CurBodySizeSum
    {
      get
      {
        return m_gfsCurBodySizeSum;
      }
      set
      {
        // The body and mail size sums use the same long storage as the counts. No unit is applied
        // here.
        SetChanged(MemberSchema.CurBodySizeSum, m_gfsCurBodySizeSum, value);
        m_gfsCurBodySizeSum = value;
      }
    } // End CurBodySizeSum

    /// <summary>
    /// Gets or sets the element <c>CurMailCount</c>.
    /// </summary>
    /// <value>value for element CurMailCount</value>
    public long CurMailCount
    {
      get
      {
        return m_lngCurMailCount;
      }
      set
      {
        SetChanged(MemberSchema.CurMailCount, m_lngCurMailCount, value);
        m_lngCurMailCount = value;
      }
    } // End CurMailCount

    /// <summary>
    /// Gets or sets the element <c>CurMailSizeSum</c>.
    /// </summary>
    /// <value>value for element CurMailSizeSum</value>
    public long CurMailSizeSum
    {
      get
      {
        return m_gfsCurMailSizeSum;
      }
      set
      {
        SetChanged(MemberSchema.CurMailSizeSum, m_gfsCurMailSizeSum, value);
        m_gfsCurMailSizeSum = value;
      }
    } // End CurMailSizeSum

    /// <summary>
    /// Gets or sets the element <c>CurRecipientCount</c>.
    /// </summary>
    /// <value>value for element CurRecipientCount</value>
    public long CurRecipientCount
    {
      get
      {
        return m_lngCurRecipientCount;
      }
      set
      {
        SetChanged(MemberSchema.CurRecipientCount, m_lngCurRecipientCount, value);
        m_lngCurRecipientCount = value;
      }
    } // End CurRecipientCount

    /// <summary>
    /// Gets or sets the element <c>Date</c>.
    /// </summary>
    /// <value>value for element Date</value>
    public SellenorDateTime Date
    {
      get
      {
        return m_datDate;
      }
      set
      {
        SetChanged(MemberSchema.Date, m_datDate, value);
        m_datDate = value;
      }
    } // End Date

    /// <summary>
    /// Gets or sets the element <c>Sender</c>.
    /// </summary>
    /// <value>value for element Sender</value>
    public string Sender
    {
      get
      {
        return m_wstrSender;
      }
      set
      {
        SetChanged(MemberSchema.Sender, m_wstrSender, value);
        m_wstrSender = value;
      }
    } // End Sender

    /// <summary>
    /// Gets or sets the element <c>Server</c>.
    /// </summary>
    /// <value>value for element Server</value>
    public string Server
    {
      get
      {
        return m_wstrServer;
      }
      set
      {
        SetChanged(MemberSchema.Server, m_wstrServer, value);
        m_wstrServer = value;
      }
    } // End Server
    #endregion

    #region Relation Acccess

    /// <summary>
    /// Gets or sets the elements <c>Attachments</c>.
    /// </summary>
    /// <value>value for relation Attachments</value>
    public SellenorDBCollection<DLPLiveAtta> Attachments
    {
      get
      {
        // Loads the attachments from the database each time it is read, keyed by this entry's
        // ObjectID. Changing the returned collection does not by itself alter the relation.
        return Contexts.GetInstances<DLPLiveAtta>
        (
          DBContext, 
          DLPLiveAtta.MemberSchema.ParentEntry, 
          ObjectID
        );
      }
      set
      {
        // Replace mode makes the given collection the full set of attachments linked to this
        // entry.
        Contexts.MaintainInstances<DLPLiveAtta>
        (
          DBContext, 
          value, 
          DLPLiveAtta.GetRFLClassSchema(true),
          DLPLiveAtta.MemberSchema.ParentEntry, 
          ObjectID,
          Contexts.MaintenanceMode.Set
        );
      }
    } // End Attachments

    /// <summary>
    /// Updates the relation Attachments.
    /// </summary>
    /// <param name="others">the referenced elements to update.</param>
    public void AttachmentsAdd(SellenorDBCollection<DLPLiveAtta> others)
    {
      // Add mode links the given attachments to this entry and leaves existing links as they are.
      Contexts.MaintainInstances<DLPLiveAtta>
      (
        DBContext, 
        others, 
        DLPLiveAtta.GetRFLClassSchema(true),
        DLPLiveAtta.MemberSchema.ParentEntry, 
        ObjectID,
        Contexts.MaintenanceMode.Add
      );
    } // End AttachmentsAdd

    /// <summary>
    /// Updates the relation Attachments.
    /// </summary>
    /// <param name="others">the referenced elements to update.</param>
    public void AttachmentsRemove(SellenorDBCollection<DLPLiveAtta> others)
    {
      // Remove mode unlinks only the given attachments from this entry.
      Contexts.MaintainInstances<DLPLiveAtta>
      (
        DBContext, 
        others, 
        DLPLiveAtta.GetRFLClassSchema(true),
        DLPLiveAtta.MemberSchema.ParentEntry, 
        ObjectID,
        Contexts.MaintenanceMode.Remove
      );
    } // End AttachmentsRemove

    #endregion

    #region ctor/CloneRFL

    /// <summary>
    /// Initializes a new instance of DLPLive.
    /// </summary>
    public DLPLive() : base()
    {
      m_wstrCollectConfigID = "";
      m_lngCurAttachmentCount = 0;
      m_gfsCurBodySizeSum = 0;
      m_lngCurMailCount = 0;
      m_gfsCurMailSizeSum = 0;
      m_lngCurRecipientCount = 0;
      // A new live entry starts with all counters at 0, an invalid date and empty strings.
      m_datDate = SellenorDateTime.InvalidDateTime;
      m_wstrSender = "";
      m_wstrServer = "";
    } // End DLPLive

    /// <summary>
    /// Initializes a new instance of DLPLive from another.
    /// </summary>
    /// <param name="other">the other instance to copy from.</param>
    public DLPLive(DLPLive other) : base(other)
    {
      m_wstrCollectConfigID = other.m_wstrCollectConfigID;
      m_lngCurAttachmentCount = other.m_lngCurAttachmentCount;
      m_gfsCurBodySizeSum = other.m_gfsCurBodySizeSum;
      m_lngCurMailCount = other.m_lngCurMailCount;
      m_gfsCurMailSizeSum = other.m_gfsCurMailSizeSum;
      m_lngCurRecipientCount = other.m_lngCurRecipientCount;
      m_datDate = other.m_datDate;
      m_wstrSender = other.m_wstrSender;
      m_wstrServer = other.m_wstrServer;
    } // End DLPLive

    /// <summary>
    /// Creates a deep clone from me.
    /// </summary>
    /// <returns>Returns a deep clone from this instance.</returns>
    public new DLPLive Clone()
    {
      // Goes through the virtual CloneRFL and casts the result back to DLPLive.
      return (DLPLive)((SellenorReflection)this).CloneRFL();
    } // End Clone

    /// <summary>
    /// Creates a deep clone for this instance.
    /// </summary>
    /// <returns>Returns a deep clone from this instance.</returns>
    public override SellenorReflection CloneRFL()
    {
      return new DLPLive(this);
    } // End CloneRFL

    /// <summary>
    /// Creates an instance of this class for the Schema.Create method.
    /// </summary>
    /// <returns>Returns an instance of this DB entity.</returns>
    private static SellenorReflection CreateRFL()
    {
      // This factory is handed to the schema so it can create empty DLPLive instances.
      return new DLPLive();
    } // End CreateRFL
    #endregion
  } // End DLPLive

  /// <summary>
  /// DLP gemini class <c>DLPLiveAtta</c>.
  /// </summary>
  public partial class DLPLiveAtta : MelvoRa.Gemini.SellenorDBEntity
  {

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrCategoryID;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_lngCurCount;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_gfsCurSizeSum;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrQueryID;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_refParentEntry;

    #region Schema

    public class MemberSchema : MelvoRa.Gemini.SellenorDBEntity.MemberSchema
    {

#pragma warning disable MA0048, MA0049, MA0047 // file name must match type name
      /// <summary>
      /// Gets the schema element for element <c>CategoryID</c>.
      /// </summary>
      /// <value>schema element CategoryID</value>
      public static SellenorRFLSchemaElement CategoryID { get; internal set; }

      /// <summary>
      /// Gets the schema element for element <c>CurCount</c>.
      /// </summary>
      /// <value>schema element CurCount</value>
      public static SellenorRFLSchemaElement CurCount { get; internal set; }

      /// <summary>
      /// Gets the schema element for element <c>CurSizeSum</c>.
      /// </summary>
      /// <value>schema element CurSizeSum</value>
      public static SellenorRFLSchemaElement CurSizeSum { get; internal set; }

      /// <summary>
      /// Gets the schema element for element <c>QueryID</c>.
      /// </summary>
      /// <value>schema element QueryID</value>
      public static SellenorRFLSchemaElement QueryID { get; internal set; }

      /// <summary>
      /// Gets the schema element for relation element <c>ParentEntry</c>.
      /// </summary>
      /// <value>schema relation element ParentEntry</value>
      public static SellenorRFLSchemaElement ParentEntry { get; internal set; }
#pragma warning restore MA0048, MA0049, MA0047

    } // End MemberSchema

    private static SellenorRFLSchema _schema = null;


    private static void InitSchema(bool ignoreInitialization)
    {
      if (_schema == null)
      {
        _schema 
        = SellenorRFLSchema.Create
        (
          new SellenorRFLSchema.GeminiFactory(CreateRFL), 
          "dlpliveatta", 
          "DLPLiveAtta", 
          "urn:schemas:group-ag:content-classes:dlpliveatta", 
          "DLPLiveAtta",
          typeof(DLPLiveAtta).Namespace
        );
      }

      // Element registration runs at most once per successful pass. Until then, a call with true
      // returns the schema without any elements.
      if (!ignoreInitialization && !_schema.Complete)
      {
        _schema.Parent = MelvoRa.Gemini.SellenorDBEntity.GetRFLClassSchema(false);
        _schema.Tags["dbbased"] = "dlp";
        _schema.Tags["classkey"] = "dlpliveatta";

        // Member categoryid
        MemberSchema.CategoryID 
          = _schema.AddSchemaElement
          (
            typeof(string), 
            "CategoryID",
            0
          );
        // CategoryID gets a width of 150. QueryID below gets 50.
        MemberSchema.CategoryID.Tags["DBSize"] = "150";


        // Member curcount
        MemberSchema.CurCount 
          = _schema.AddSchemaElement
          (
            typeof(long), 
            "CurCount",
            0
          );


        // Member cursizesum
        MemberSchema.CurSizeSum 
          = _schema.AddSchemaElement
          (
            typeof(long), 
            "CurSizeSum",
            0
          );


        // Member queryid
        MemberSchema.QueryID 
          = _schema.AddSchemaElement
          (
            typeof(string), 
            "QueryID",
            0
          );
        MemberSchema.QueryID.Tags["DBSize"] = "50";

        // Pure Relation parententry
        MemberSchema.ParentEntry 
          = _schema.AddRelationSchemaElement
          (
            typeof(DLPLive), 
            "ParentEntry_RefID", 
            DLPLive.GetRFLClassSchema(true), 
            "Attachments"
          );
          // These tags pair with DLPLive.Attachments: each attachment row has a single parent, and
          // each parent has many attachments.
          MemberSchema.ParentEntry.Tags["gemini::generated"] 
          = "true";
          MemberSchema.ParentEntry.Tags["gemini::reftype"] 
          = "single";
          MemberSchema.ParentEntry.Tags["gemini::reversereftype"] 
          = "multi";

        // Set only after the ParentEntry relation is in place.
        _schema.Complete = true;
      }
    }

    /// <summary>
    /// Gets or sets the reference to element <c>DLPLive</c>.
    /// </summary>
    /// <value>schema relation element ParentEntry</value>
    public DLPLive ParentEntry
    {
      get
      {
        // Looks the parent up through the current DBContext by the stored ID. While the ID is
        // still 0, as a new instance sets it, no parent has been assigned.
        return Contexts.GetInstance<DLPLive>
        (DBContext, 
        m_refParentEntry
        );
      }
      set
      {
        // Reduces the assigned entity to its object ID. Only that ID is kept, and the getter loads
        // the entity again on each read.
        long newValue = Contexts.GetObjectID(value);
        // Records the change with the old ID before the field is overwritten.
        SetChanged(MemberSchema.ParentEntry, m_refParentEntry, newValue);
        m_refParentEntry = newValue;
      }
    } // End ParentEntry

    /// <summary>
    /// Gets or sets the foreign key to element <c>DLPLive</c>.
    /// </summary>
    /// <value>foreign key of the relation ParentEntry</value>
    public long ParentEntry_RefID
    {
      get
      {
        return m_refParentEntry;
      }
      set
      {
        // Shares the ParentEntry schema element and field with the ParentEntry property. Change
        // tracking sees the same change whether the ID or the entity is assigned.
        SetChanged(MemberSchema.ParentEntry, m_refParentEntry, value);
        m_refParentEntry = value;
      }
    } // End ParentEntry

    /// <summary>
    /// Gets the rfl for class DLPLiveAtta.
    /// </summary>
    /// <value>Returns the requested rfl.</value>
    public static SellenorRFLSchema ClassSchema
    {
      get
      {
        // Always asks for full initialization.
        return GetRFLClassSchema(false);
      }
    } // End ClassSchema

    /// <summary>
    /// Gets the rfl for class DLPLiveAtta.
    /// </summary>
    /// <param name="ignoreInitialization">Prevents initializing the schema.</param>
    /// <returns>Returns the requested rfl.</returns>
    public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);
      return _schema;
    } // End GetRFLClassSchema

    /// <summary>
    /// Gets the rfl bound to this instance.
    /// </summary>
    /// <value>Returns the bound RFL.</value>
    public override SellenorRFLSchema Schema
    {
      get
      {
        // Returns the static field without initializing it.
        return _schema;
      }
    } // End Schema

    #endregion

    #region Element Acccess

    /// <summary>
    /// Gets or sets the element <c>CategoryID</c>.
    /// </summary>
    /// <value>value for element CategoryID</value>
    public string CategoryID
    {
      get
      {
        return m_wstrCategoryID;
      }
      set
      {
        SetChanged(MemberSchema.CategoryID, m_wstrCategoryID, value);
        m_wstrCategoryID = value;
      }
    } // End CategoryID

    /// <summary>
    /// Gets or sets the element <c>CurCount</c>.
    /// </summary>
    /// <value>value for element CurCount</value>
    public long CurCount
    {
      get
      {
        return m_lngCurCount;
      }
      set
      {
        SetChanged(MemberSchema.CurCount, m_lngCurCount, value);
        m_lngCurCount = value;
      }
    } // End CurCount

    /// <summary>
    /// Gets or sets the element <c>CurSizeSum</c>.
    /// </summary>
    /// <value>value for element CurSizeSum</value>
    public long CurSizeSum
    {
      get
      {
        return m_gfsCurSizeSum;
      }
      set
      {
        SetChanged(MemberSchema.CurSizeSum, m_gfsCurSizeSum, value);
        m_gfsCurSizeSum = value;
      }
    } // End CurSizeSum

    /// <summary>
    /// Gets or sets the element <c>QueryID</c>.
    /// </summary>
    /// <value>value for element QueryID</value>
    public string QueryID
    {
      get
      {
        return m_wstrQueryID;
      }
      set
      {
        SetChanged(MemberSchema.QueryID, m_wstrQueryID, value);
        m_wstrQueryID = value;
      }
    } // End QueryID
    #endregion

    #region ctor/CloneRFL

    /// <summary>
    /// Initializes a new instance of DLPLiveAtta.
    /// </summary>
    public DLPLiveAtta() : base()
    {
      m_wstrCategoryID = "";
      m_lngCurCount = 0;
      m_gfsCurSizeSum = 0;
      m_wstrQueryID = "";
      // 0 means no parent entry has been assigned yet.
      m_refParentEntry = 0;
    } // End DLPLiveAtta

    /// <summary>
    /// Initializes a new instance of DLPLiveAtta from another.
    /// </summary>
    /// <param name="other">the other instance to copy from.</param>
    public DLPLiveAtta(DLPLiveAtta other) : base(other)
    {
      // The copy constructor copies the four value fields listed here.
      m_wstrCategoryID = other.m_wstrCategoryID;
      m_lngCurCount = other.m_lngCurCount;
      m_gfsCurSizeSum = other.m_gfsCurSizeSum;
      m_wstrQueryID = other.m_wstrQueryID;
    } // End DLPLiveAtta

    /// <summary>
    /// Creates a deep clone from me.
    /// </summary>
    /// <returns>Returns a deep clone from this instance.</returns>
    public new DLPLiveAtta Clone()
    {
      // Goes through the virtual CloneRFL and casts the result back to DLPLiveAtta.
      return (DLPLiveAtta)((SellenorReflection)this).CloneRFL();
    } // End Clone

    /// <summary>
    /// Creates a deep clone for this instance.
    /// </summary>
    /// <returns>Returns a deep clone from this instance.</returns>
    public override SellenorReflection CloneRFL()
    {
      return new DLPLiveAtta(this);
    } // End CloneRFL

    /// <summary>
    /// Creates an instance of this class for the Schema.Create method.
    /// </summary>
    /// <returns>Returns an instance of this DB entity.</returns>
    private static SellenorReflection CreateRFL()
    {
      // This factory is handed to the schema so it can create empty DLPLiveAtta instances.
      return new DLPLiveAtta();
    } // End CreateRFL
    #endregion
  } // End DLPLiveAtta

  /// <summary>
  /// DLP gemini class <c>DLPLiveAttaView</c>.
  /// </summary>
  public partial class DLPLiveAttaView : DBSchema.DLPLiveAtta
  {

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrCollectConfigID;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private SellenorDateTime m_datDate;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrSender;
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrServer;

    #region Schema

    public class MemberSchema : DBSchema.DLPLiveAtta.MemberSchema
    {

#pragma warning disable MA0048 // file name must match type name
      /// <summary>
      /// Gets the schema element for element <c>CollectConfigID</c>.
      /// </summary>
      /// <value>schema element CollectConfigID</value>
      public static SellenorRFLSchemaElement CollectConfigID { get; internal set; }

      /// <summary>
      /// Gets the schema element for element <c>Date</c>.
      /// </summary>
      /// <value>schema element Date</value>
      public static SellenorRFLSchemaElement Date { get; internal set; }

      /// <summary>
      /// Gets the schema element for element <c>Sender</c>.
      /// </summary>
      /// <value>schema element Sender</value>
      public static SellenorRFLSchemaElement Sender { get; internal set; }

      /// <summary>
      /// Gets the schema element for element <c>Server</c>.
      /// </summary>
      /// <value>schema element Server</value>
      public static SellenorRFLSchemaElement Server { get; internal set; }
#pragma warning restore MA0048

    } // End MemberSchema

    private static SellenorRFLSchema _schema = null;


    private static void InitSchema(bool ignoreInitialization)
    {
      if (_schema == null)
      {
        _schema 
        = SellenorRFLSchema.Create
        (
          new SellenorRFLSchema.GeminiFactory(CreateRFL), 
          "dlpliveattav", 
          "DLPLiveAttaView", 
          "urn:schemas:group-ag:content-classes:dlpliveattaview", 
          "DLPLiveAttaView",
          typeof(DLPLiveAttaView).Namespace
        );
      }

      // The view adds only the joined columns CollectConfigID, Date, Sender and Server. Every
      // other column comes from the parent schema.
      if (!ignoreInitialization && !_schema.Complete)
      {
        // Passing false completes the DLPLiveAtta schema, including its ParentEntry relation,
        // before the view adds its joined columns.
        _schema.Parent = DLPLiveAtta.GetRFLClassSchema(false);
        _schema.Tags["dbbased"] = "dlp";
        _schema.Tags["classkey"] = "dlpliveattav";

        // Member collectconfigid
        MemberSchema.CollectConfigID 
          = _schema.AddSchemaElement
          (
            typeof(string), 
            "CollectConfigID",
            0
          );


        // Member date
        MemberSchema.Date 
          = _schema.AddSchemaElement
          (
            typeof(SellenorDateTime), 
            "Date",
            0
          );


        // Member sender
        MemberSchema.Sender 
          = _schema.AddSchemaElement
          (
            typeof(string), 
            "Sender",
            0
          );


        // Member server
        MemberSchema.Server 
          = _schema.AddSchemaElement
          (
            typeof(string), 
            "Server",
            0
          );


        // Set last, so that a failed registration is attempted again on the next call.
        _schema.Complete = true;
      }
    }

    /// <summary>
    /// Gets the rfl for class DLPLiveAttaView.
    /// </summary>
    /// <value>Returns the requested rfl.</value>
    public static SellenorRFLSchema ClassSchema
    {
      get
      {
        // Always asks for full initialization.
        return GetRFLClassSchema(false);
      }
    } // End ClassSchema

    /// <summary>
    /// Gets the rfl for class DLPLiveAttaView.
    /// </summary>
    /// <param name="ignoreInitialization">Prevents initializing the schema.</param>
    /// <returns>Returns the requested rfl.</returns>
    public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);
      return _schema;
    } // End GetRFLClassSchema

    /// <summary>
    /// Gets the rfl bound to this instance.
    /// </summary>
    /// <value>Returns the bound RFL.</value>
    public override SellenorRFLSchema Schema
    {
      get
      {
        // Returns the static field without initializing it.
        return _schema;
      }
    } // End Schema

    #endregion

    #region Element Acccess

    /// <summary>
    /// Gets or sets the element <c>CollectConfigID</c>.
    /// </summary>
    /// <value>value for element CollectConfigID</value>
    public string CollectConfigID
    {
      get
      {
        return m_wstrCollectConfigID;
      }
      set
      {
        SetChanged(MemberSchema.CollectConfigID, m_wstrCollectConfigID, value);
        m_wstrCollectConfigID = value;
      }
    } // End CollectConfigID

    /// <summary>
    /// Gets or sets the element <c>Date</c>.
    /// </summary>
    /// <value>value for element Date</value>
    public SellenorDateTime Date
    {
      get
      {
        return m_datDate;
      }
      set
      {
        SetChanged(MemberSchema.Date, m_datDate, value);
        m_datDate = value;
      }
    } // End Date

    /// <summary>
    /// Gets or sets the element <c>Sender</c>.
    /// </summary>
    /// <value>value for element Sender</value>
    public string Sender
    {
      get
      {
        return m_wstrSender;
      }
      set
      {
        SetChanged(MemberSchema.Sender, m_wstrSender, value);
        m_wstrSender = value;
      }
    } // End Sender

    /// <summary>
    /// Gets or sets the element <c>Server</c>.
    /// </summary>
    /// <value>value for element Server</value>
    public string Server
    {
      get
      {
        return m_wstrServer;
      }
      set
      {
        SetChanged(MemberSchema.Server, m_wstrServer, value);
        m_wstrServer = value;
      }
    } // End Server
    #endregion

    #region ctor/CloneRFL

    /// <summary>
    /// Initializes a new instance of DLPLiveAttaView.
    /// </summary>
    public DLPLiveAttaView() : base()
    {
      m_wstrCollectConfigID = "";
      m_datDate = SellenorDateTime.InvalidDateTime;
      m_wstrSender = "";
      m_wstrServer = "";
    } // End DLPLiveAttaView

    /// <summary>
    /// Initializes a new instance of DLPLiveAttaView from another.
    /// </summary>
    /// <param name="other">the other instance to copy from.</param>
    public DLPLiveAttaView(DLPLiveAttaView other) : base(other)
    {
      m_wstrCollectConfigID = other.m_wstrCollectConfigID;
      m_datDate = other.m_datDate;
      m_wstrSender = other.m_wstrSender;
      m_wstrServer = other.m_wstrServer;
    } // End DLPLiveAttaView

    /// <summary>
    /// Creates a deep clone from me.
    /// </summary>
    /// <returns>Returns a deep clone from this instance.</returns>
    public new DLPLiveAttaView Clone()
    {
      // Goes through the virtual CloneRFL and casts the result back to DLPLiveAttaView.
      return (DLPLiveAttaView)((SellenorReflection)this).CloneRFL();
    } // End Clone

    /// <summary>
    /// Creates a deep clone for this instance.
    /// </summary>
    /// <returns>Returns a deep clone from this instance.</returns>
    public override SellenorReflection CloneRFL()
    {
      return new DLPLiveAttaView(this);
    } // End CloneRFL

    /// <summary>
    /// Creates an instance of this class for the Schema.Create method.
    /// </summary>
    /// <returns>Returns an instance of this DB entity.</returns>
    private static SellenorReflection CreateRFL()
    {
      // This factory is handed to the schema so it can create empty view instances.
      return new DLPLiveAttaView();
    } // End CreateRFL
    #endregion
  } // End DLPLiveAttaView
} // End Namespace
