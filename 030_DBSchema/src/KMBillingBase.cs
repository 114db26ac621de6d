#pragma warning disable RECS0017, RECS0026, RECS0002, MA0065, MA0169 // Warnings to be fixed by generator in near future
#pragma warning disable SA1629 // Documentation text should end with a period
namespace DBSchema
{
  using MelvoRa.Cymerel;
  using MelvoRa.Gemini;

  /// <summary>
  /// KM gemini class <c>KMBillingBase</c>.
  /// </summary>
  public partial class KMBillingBase : MelvoRa.Gemini.SellenorDBEntity
  {

#region Schema

    private static SellenorRFLSchema _schema = null;

    /// <summary>
    /// Creates the schema once. Registration only sets the parent and tags, because this class adds
    /// no elements of its own.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
      if (_schema == null)
      {
        _schema 
        = SellenorRFLSchema.Create
        (
          new SellenorRFLSchema.GeminiFactory(CreateRFL), 
          "kmbb", 
          "KMBillingBase", 
          "urn:schemas:group-ag:content-classes:kmbillingbase", 
          "KMBillingBase",
          typeof(KMBillingBase).Namespace
        );
      }

      if (!ignoreInitialization && !_schema.Complete)
      {
        _schema.Parent = MelvoRa.Gemini.SellenorDBEntity.GetRFLClassSchema(false);
        // Places this class in the "billing" database, unlike the DLP classes, which use "dlp".
        _schema.Tags["dbbased"] = "billing";
        _schema.Tags["classkey"] = "kmbb";

        // Marks the schema Complete right after the tags, since there are no elements to register.
        _schema.Complete = true;
      }
    }

#pragma warning disable SA1402 // File may only contain a single type
#pragma warning disable MA0048 // file name must match type name
    /// <summary>
    /// Hides the base MemberSchema with an empty class, so KMBillingBase.MemberSchema exposes only
    /// the inherited elements.
    /// </summary>
    public new class MemberSchema : MelvoRa.Gemini.SellenorDBEntity.MemberSchema
#pragma warning restore MA0048
    {
    } // End MemberSchema
#pragma warning restore SA1402

    /// <summary>
    /// Gets the rfl for class KMBillingBase.
    /// </summary>
    /// <value>Returns the requested rfl.</value>
    public static SellenorRFLSchema ClassSchema
    {
      get
      {
        return GetRFLClassSchema(false);
      }
    } // End ClassSchema

    /// <summary>
    /// Gets the rfl for class KMBillingBase.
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

#region ctor/CloneRFL

    /// <summary>
    /// Initializes a new instance of KMBillingBase.
    /// </summary>
    public KMBillingBase() : base()
    {
    } // End KMBillingBase

    /// <summary>
    /// Initializes a new instance of KMBillingBase from another.
    /// </summary>
    /// <param name="other">the other instance to copy from.</param>
    public KMBillingBase(KMBillingBase other) : base(other)
    {
    } // End KMBillingBase

    /// <summary>
    /// Creates a deep clone from me.
    /// </summary>
    /// <returns>Returns a deep clone from this instance.</returns>
    public new KMBillingBase Clone()
    {
      // The call goes through the virtual CloneRFL, so a derived instance is cloned as its own
      // type before the cast.
      return (KMBillingBase)((SellenorReflection)this).CloneRFL();
    } // End Clone

    /// <summary>
    /// Creates a deep clone for this instance.
    /// </summary>
    /// <returns>Returns a deep clone from this instance.</returns>
    public override SellenorReflection CloneRFL()
    {
      // Copies only what the base entity copies, since this class has no fields.
      return new KMBillingBase(this);
    } // End CloneRFL

    /// <summary>
    /// Creates an instance of this class for the Schema.Create method.
    /// </summary>
    /// <returns>Returns an instance of this DB entity.</returns>
    private static SellenorReflection CreateRFL()
    {
      return new KMBillingBase();
    } // End CreateRFL
#endregion
  } // End KMBillingBase
} // End Namespace
