using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC
{
  /// <summary>
  /// Generated code for content class MNWord_JobCW<br/>
  /// Overview of all aliases:<br/>
  /// <ul><li>formal name (used in a file marked up with MNWord_JobCW): ForbiddenWordList; schemaname ForbiddenWordList; used directly as property name in this class. It defines a reference to an object of class WordList</li>
  /// <li>formal name (used in a file marked up with MNWord_JobCW): Walljob; schemaname Walljob; used directly as property name in this class. It defines a reference to an object of class JobCWContent</li>
  /// <li>formal name ForbiddenWordList; property name ForbiddenWordList_RefID; This is the RefID of the referenced WordList object</li>
  /// <li>formal name Walljob; property name Walljob_RefID; This is the RefID of the referenced JobCWContent object</li></ul>
  /// </summary>
  public class MNWord_JobCW : SellenorDBEntityTCMN 
  {
    #region Fields
        /// <summary>
        /// Holds the RefID of the linked forbidden WordList; 0 means none is linked.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        long m_refForbiddenWordList;
        /// <summary>
        /// Holds the RefID of the linked JobCWContent; 0 means none is linked.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        long m_refWalljob;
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
      // The schema object is created on the first call whatever the flag is, so a call with true
      // still returns a non-null schema.
      if (_schema == null)
        _schema = SellenorRFLSchema.CreateMN(new SellenorRFLSchema.GeminiFactory(CreateRFL), 
                                        "cwcowords", "MNWord_JobCW",
                                        "urn:schemas:group-ag:content-classes:mnword_jobcw",
                                        "MNWord_JobCW", typeof(MNWord_JobCW).Namespace);

      // add all tags, references, and properties that only can be added at runtime and not at generation
      if ((!ignoreInitialization) && (!_schema.Complete))
      {
        // The parent schema is taken with false, so the base class is completed first.
        _schema.Parent = SellenorDBEntityTCMN.GetRFLClassSchema(false);

        _schema.Tags["classkey"] = "cwcowords";
        
        _schema.Tags["gemini::generated"] = "true";

        

        // create references
          MemberSchema.ForbiddenWordList = _schema.AddRelationSchemaElement(typeof(WordList), "ForbiddenWordList_RefID", WordList.GetRFLClassSchema(true), "Walljobs");
            // Both ends are marked as many, which makes this class a link table between WordList
            // and JobCWContent.
            MemberSchema.ForbiddenWordList.Tags["gemini::reversereftype"] = "multi";
            MemberSchema.ForbiddenWordList.Tags["gemini::reftype"] = "mn";
      
          // "ForbiddenWordLists" names the reverse collection on JobCWContent.
          MemberSchema.Walljob = _schema.AddRelationSchemaElement(typeof(JobCWContent), "Walljob_RefID", JobCWContent.GetRFLClassSchema(true), "ForbiddenWordLists");
            MemberSchema.Walljob.Tags["gemini::reversereftype"] = "multi";
            MemberSchema.Walljob.Tags["gemini::reftype"] = "mn";
      

        // Set only after both relations are added. If an earlier step throws, a later call with
        // false repeats the block.
        _schema.Complete = true;


      }
    } //InitSchema
    #endregion Initialization
    #region Properties

        /// <summary>
        /// Get or sets the referenced object of type WordList<br/> according to the ID ForbiddenWordList_RefID
        /// </summary>
        public WordList ForbiddenWordList
        {
          // The object is resolved through DBContext on every read.
          get { return (WordList)(Contexts.GetInstance<WordList>(DBContext, m_refForbiddenWordList)); }
          // SetChanged has to see the old ID, so it runs before the assignment.
          set { long objID = Contexts.GetObjectID(value); SetChanged(MNWord_JobCW.MemberSchema.ForbiddenWordList, m_refForbiddenWordList, objID); m_refForbiddenWordList = objID; }
        }


        /// <summary>
        /// Get or sets the spelling ID in ForbiddenWordList directive MNWord_JobCW verbatim.<br/>Normally, do not use this property directly. Use the<br/> referenced object property ForbiddenWordList instead
        /// </summary>
        public long ForbiddenWordList_RefID
        {
          get { return m_refForbiddenWordList;  }
          // Writes the ID directly, but records the change under the same element as
          // ForbiddenWordList.
          set { SetChanged(MNWord_JobCW.MemberSchema.ForbiddenWordList, m_refForbiddenWordList, value); m_refForbiddenWordList = value; }
        }

    #region RFL
    /// <summary>
    /// The elements are null until InitSchema has run with false.
    /// </summary>
    public class MemberSchema : SellenorDBEntity.MemberSchema
    {
        static public SellenorRFLSchemaElement ForbiddenWordList { get; internal set; }
        static public SellenorRFLSchemaElement Walljob { get; internal set; }
    } //MemberSchema
    #endregion RFL

        /// <summary>
        /// Get or sets the referenced object of type JobCWContent<br/> according to the ID Walljob_RefID
        /// </summary>
        public JobCWContent Walljob
        {
          get { return (JobCWContent)(Contexts.GetInstance<JobCWContent>(DBContext, m_refWalljob)); }
          // SetChanged must run before the field is assigned, so that it still sees the previous
          // ID.
          set { long objID = Contexts.GetObjectID(value); SetChanged(MNWord_JobCW.MemberSchema.Walljob, m_refWalljob, objID); m_refWalljob = objID; }
        }


        /// <summary>
        /// Get or sets the spelling ID in Walljob directive MNWord_JobCW verbatim.<br/>Normally, do not use this property directly. Use the<br/> referenced object property Walljob instead
        /// </summary>
        public long Walljob_RefID
        {
          get { return m_refWalljob;  }
          // The change is recorded under the same element as Walljob.
          set { SetChanged(MNWord_JobCW.MemberSchema.Walljob, m_refWalljob, value); m_refWalljob = value; }
        }

    #endregion Properties
    #region Construction

    /// <summary>
    /// Initializes a new instance of the <see cref="MNWord_JobCW">MNWord_JobCW</see> class
    /// </summary>
    public MNWord_JobCW()
      : base()
    {
      // An ID of 0 marks the reference as unset.
      m_refForbiddenWordList = 0;
      m_refWalljob = 0;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MNWord_JobCW">MNWord_JobCW</see> class
    /// </summary>
    /// <param name="other">The MNWord_JobCW to be cloned</param>
    public MNWord_JobCW(MNWord_JobCW other)
      : base(other)
    { }
    #endregion Construction

    #region Schema

    /// <summary>
    /// Gets instance class schema currently present in the application basis
    /// </summary>
    public static SellenorRFLSchema ClassSchema { get { return (GetRFLClassSchema(false)); } }


    /// <summary>
    /// Gets the class schema of MNWord_JobCW which is present in the application basis.<br/>This schema is used to create and compare any class instance
    /// </summary>
    /// <param name="ignoreInitialization">If true, the schema currently present in the application basis is not modified. Otherwise it is updated.</param>
    /// <returns>the class schema of MNWord_JobCW</returns>
    public static SellenorRFLSchema GetRFLClassSchema(Boolean ignoreInitialization)
    {
      // Calling with false completes the schema before it is returned.
      InitSchema(ignoreInitialization);
      return (_schema);
    } //GetRFLClassSchema


    /// <summary>
    /// Gets reflection schema for this object instance<br/>The returned class schema of MNWord_JobCW is equal to the result of GetRFLClassSchema(false)
    /// </summary>
    public override SellenorRFLSchema Schema { get { return (_schema); } }
    #endregion Schema

    #region CTOR
    public MNWord_JobCW Clone()
    {
      // The cast holds because CloneRFL always builds an MNWord_JobCW.
      return ((MNWord_JobCW) CloneRFL());
    } //Clone


    /// <summary>
    /// Gets a reflection proxy instance
    /// </summary>
    /// <returns>A reflection proxy instance</returns>
    public override SellenorReflection CloneRFL()
    {
      return new MNWord_JobCW(this);
    } //CloneRFL
    /// <summary>
    /// Creates an instance of this class without any additional initialization
    /// </summary>
    private static SellenorReflection CreateRFL()
    {
      // Used as the schema factory, so it must not depend on any other initialization.
      return new MNWord_JobCW(); //Reflection
    }
    #endregion CTOR
  } //class MNWord_JobCW
} //namespace TC
