using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC
{
  /// <summary>
  /// Generated code for content class MNWordAllowed_JobCW<br/>
  /// Overview of all aliases:<br/>
  /// <ul><li>formal name (used in a file marked up with MNWordAllowed_JobCW): AllowedWordList; schemaname AllowedWordList; used directly as property name in this class. It defines a reference to an object of class WordList</li>
  /// <li>formal name (used in a file marked up with MNWordAllowed_JobCW): WalljobAllowed; schemaname WalljobAllowed; used directly as property name in this class. It defines a reference to an object of class JobCWContent</li>
  /// <li>formal name AllowedWordList; property name AllowedWordList_RefID; This is the RefID of the referenced WordList object</li>
  /// <li>formal name WalljobAllowed; property name WalljobAllowed_RefID; This is the RefID of the referenced JobCWContent object</li></ul>
  /// </summary>
  public class MNWordAllowed_JobCW : SellenorDBEntityTCMN 
  {
    #region Fields
        /// <summary>
        /// Holds the RefID of the linked WordList; 0 means no list is linked.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        long m_refAllowedWordList;
        /// <summary>
        /// Holds the RefID of the linked JobCWContent; 0 means no wall job is linked.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        long m_refWalljobAllowed;
    #endregion Fields

    #region Initialization
    /// <summary>
    /// Shared by all instances. It stays null until InitSchema first runs.
    /// </summary>
    static private SellenorRFLSchema _schema;

    /// <summary>
    /// Initializes the class once, including parent classes, additional references and tags
    /// </summary>
    /// <param name="ignoreInitialization">if <c>true</c> only the class definition is retrieved again from the application basis</param>
    static void InitSchema(Boolean ignoreInitialization)
    {
      // The schema object is created on the first call whatever the flag is, so even a call with
      // true returns a non-null schema.
      if (_schema == null)
        _schema = SellenorRFLSchema.CreateMN(new SellenorRFLSchema.GeminiFactory(CreateRFL), 
                                        "cwcowordsawd", "MNWordAllowed_JobCW",
                                        "urn:schemas:group-ag:content-classes:mnwordallowed_jobcw",
                                        "MNWordAllowed_JobCW", typeof(MNWordAllowed_JobCW).Namespace);

      // add all tags, references, and properties that only can be added at runtime and not at generation
      if ((!ignoreInitialization) && (!_schema.Complete))
      {
        // The parent schema is taken with false, so the base class is completed before this class
        // builds on it.
        _schema.Parent = SellenorDBEntityTCMN.GetRFLClassSchema(false);

        _schema.Tags["classkey"] = "cwcowordsawd";
        
        _schema.Tags["gemini::generated"] = "true";

        

        // create references
          MemberSchema.AllowedWordList = _schema.AddRelationSchemaElement(typeof(WordList), "AllowedWordList_RefID", WordList.GetRFLClassSchema(true), "WalljobsAllowed");
            // Both ends are marked as many, which makes this class a link table between WordList
            // and JobCWContent.
            MemberSchema.AllowedWordList.Tags["gemini::reversereftype"] = "multi";
            MemberSchema.AllowedWordList.Tags["gemini::reftype"] = "mn";
      
          // "AllowedWordLists" names the reverse collection on the JobCWContent side.
          MemberSchema.WalljobAllowed = _schema.AddRelationSchemaElement(typeof(JobCWContent), "WalljobAllowed_RefID", JobCWContent.GetRFLClassSchema(true), "AllowedWordLists");
            MemberSchema.WalljobAllowed.Tags["gemini::reversereftype"] = "multi";
            MemberSchema.WalljobAllowed.Tags["gemini::reftype"] = "mn";
      

        // Set only after both relations and all tags are added. If a step throws, a later call
        // with false runs the whole block again.
        _schema.Complete = true;


      }
    } //InitSchema
    #endregion Initialization
    #region Properties

        /// <summary>
        /// Get or sets the referenced object of type WordList<br/> according to the ID AllowedWordList_RefID
        /// </summary>
        public WordList AllowedWordList
        {
          // The object is resolved through DBContext on every read and is not cached in this
          // instance.
          get { return (WordList)(Contexts.GetInstance<WordList>(DBContext, m_refAllowedWordList)); }
          // SetChanged gets the old value before the field is overwritten, so this order must
          // stay. Setting null stores whatever ID GetObjectID returns for null.
          set { long objID = Contexts.GetObjectID(value); SetChanged(MNWordAllowed_JobCW.MemberSchema.AllowedWordList, m_refAllowedWordList, objID); m_refAllowedWordList = objID; }
        }


        /// <summary>
        /// Get or sets the spelling ID in AllowedWordList directive MNWordAllowed_JobCW verbatim.<br/>Normally, do not use this property directly. Use the<br/> referenced object property AllowedWordList instead
        /// </summary>
        public long AllowedWordList_RefID
        {
          get { return m_refAllowedWordList;  }
          // Writes the ID without loading the object, but still records the change like the object
          // setter does.
          set { SetChanged(MNWordAllowed_JobCW.MemberSchema.AllowedWordList, m_refAllowedWordList, value); m_refAllowedWordList = value; }
        }

    #region RFL
    /// <summary>
    /// The elements are null until InitSchema has run with false, because only that path assigns
    /// them.
    /// </summary>
    public class MemberSchema : SellenorDBEntity.MemberSchema
    {
        static public SellenorRFLSchemaElement AllowedWordList { get; internal set; }
        static public SellenorRFLSchemaElement WalljobAllowed { get; internal set; }
    } //MemberSchema
    #endregion RFL

        /// <summary>
        /// Get or sets the referenced object of type JobCWContent<br/> according to the ID WalljobAllowed_RefID
        /// </summary>
        public JobCWContent WalljobAllowed
        {
          // The object is resolved through DBContext on every read and is not cached in this
          // instance.
          get { return (JobCWContent)(Contexts.GetInstance<JobCWContent>(DBContext, m_refWalljobAllowed)); }
          // SetChanged must run before the field is assigned, so that it still sees the previous
          // ID.
          set { long objID = Contexts.GetObjectID(value); SetChanged(MNWordAllowed_JobCW.MemberSchema.WalljobAllowed, m_refWalljobAllowed, objID); m_refWalljobAllowed = objID; }
        }


        /// <summary>
        /// Get or sets the spelling ID in WalljobAllowed directive MNWordAllowed_JobCW verbatim.<br/>Normally, do not use this property directly. Use the<br/> referenced object property WalljobAllowed instead
        /// </summary>
        public long WalljobAllowed_RefID
        {
          get { return m_refWalljobAllowed;  }
          // The change is recorded under the same element as WalljobAllowed, so both setters count
          // as one member.
          set { SetChanged(MNWordAllowed_JobCW.MemberSchema.WalljobAllowed, m_refWalljobAllowed, value); m_refWalljobAllowed = value; }
        }

    #endregion Properties
    #region Construction

    /// <summary>
    /// Initializes a new instance of the <see cref="MNWordAllowed_JobCW">MNWordAllowed_JobCW</see> class
    /// </summary>
    public MNWordAllowed_JobCW()
      : base()
    {
      // An ID of 0 marks the reference as unset.
      m_refAllowedWordList = 0;
      m_refWalljobAllowed = 0;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MNWordAllowed_JobCW">MNWordAllowed_JobCW</see> class
    /// </summary>
    /// <param name="other">The MNWordAllowed_JobCW to be cloned</param>
    public MNWordAllowed_JobCW(MNWordAllowed_JobCW other)
      : base(other)
    { }
    #endregion Construction

    #region Schema

    /// <summary>
    /// Gets instance class schema currently present in the application basis
    /// </summary>
    public static SellenorRFLSchema ClassSchema { get { return (GetRFLClassSchema(false)); } }


    /// <summary>
    /// Gets the class schema of MNWordAllowed_JobCW which is present in the application basis.<br/>This schema is used to create and compare any class instance
    /// </summary>
    /// <param name="ignoreInitialization">If true, the schema currently present in the application basis is not modified. Otherwise it is updated.</param>
    /// <returns>the class schema of MNWordAllowed_JobCW</returns>
    public static SellenorRFLSchema GetRFLClassSchema(Boolean ignoreInitialization)
    {
      // Calling with false completes the schema before it is returned.
      InitSchema(ignoreInitialization);
      return (_schema);
    } //GetRFLClassSchema


    /// <summary>
    /// Gets reflection schema for this object instance<br/>The returned class schema of MNWordAllowed_JobCW is equal to the result of GetRFLClassSchema(false)
    /// </summary>
    public override SellenorRFLSchema Schema { get { return (_schema); } }
    #endregion Schema

    #region CTOR
    /// <summary>
    /// The cast holds because CloneRFL always builds an MNWordAllowed_JobCW.
    /// </summary>
    public MNWordAllowed_JobCW Clone()
    {
      return ((MNWordAllowed_JobCW) CloneRFL());
    } //Clone


    /// <summary>
    /// Gets a reflection proxy instance
    /// </summary>
    /// <returns>A reflection proxy instance</returns>
    public override SellenorReflection CloneRFL()
    {
      // Copying the instance state is left to the base copy constructor.
      return new MNWordAllowed_JobCW(this);
    } //CloneRFL
    /// <summary>
    /// Creates an instance of this class without any additional initialization
    /// </summary>
    private static SellenorReflection CreateRFL()
    {
      // Passed to CreateMN as the factory, so the schema can create instances without any other
      // initialization.
      return new MNWordAllowed_JobCW(); //Reflection
    }
    #endregion CTOR
  } //class MNWordAllowed_JobCW
} //namespace TC
