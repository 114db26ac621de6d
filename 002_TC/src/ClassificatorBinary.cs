/*
 * Extends the classificator base with one string member, BinaryPath, registered in its own schema
 * whose parent is the ClassificatorBase schema. Access to ClassSchema completes the base schema
 * first, then adds BinaryPath. The setter reports each change through SetChanged before storing
 * it, and the copy constructor chains to the base copy so the inherited fields come along.
 */
using System;
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC
{
  public class ClassificatorBinary : ClassificatorBase
  {
    #region Schema
    static SellenorRFLSchema _schema;

    public static SellenorRFLSchema ClassSchema
    {
      get { return GetRFLClassSchema(false); }
    }

    public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);
      return _schema;
    }

    public override SellenorRFLSchema Schema
    {
      get { return _schema; }
    }

    static void InitSchema(bool ignoreInitialization)
    {
      if (_schema == null)
      {
        _schema = SellenorRFLSchema.Create(CreateRFL, "clbin", "ClassificatorBinary", "urn:schemas:group-ag:content-classes:classificatorbinary", "ClassificatorBinary", typeof(ClassificatorBinary).Namespace);
      }

      if (!ignoreInitialization && !_schema.Complete)
      {
        // Completing the parent here sets up the base members, including the CoREJobs and
        // SpamCCCoRE relations, before this class's schema is marked complete.
        _schema.Parent = ClassificatorBase.GetRFLClassSchema(false);

        _schema.Tags["classkey"] = "clbin";

        MemberSchema.BinaryPath = _schema.AddSchemaElement(typeof(System.String), "BinaryPath", 0);

        _schema.Complete = true;
      }

    }
    #endregion
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.String m_wstrBinaryPath;

    /// <summary>
    /// Through inheritance, ClassificatorBinary.MemberSchema also exposes the base elements such as
    /// Comment and DisplayName.
    /// </summary>
    new public class MemberSchema : ClassificatorBase.MemberSchema
    {
      public static SellenorRFLSchemaElement BinaryPath { get; internal set; }
    }

    public string BinaryPath
    {
      get { return m_wstrBinaryPath; }
      set
      {
        SetChanged(MemberSchema.BinaryPath, m_wstrBinaryPath, value);
        m_wstrBinaryPath = value;
      }
    }

    #region Constructors & clone
    public ClassificatorBinary()
    {
      m_wstrBinaryPath = string.Empty;
    }

    public ClassificatorBinary(ClassificatorBinary other)
          : base(other)
    {
      m_wstrBinaryPath = other.m_wstrBinaryPath;
    }

    public ClassificatorBinary Clone()
    {
      return (ClassificatorBinary)CloneRFL();
    }

    /// <summary>
    /// Overrides the base CloneRFL, so Clone called through either class type yields a
    /// ClassificatorBinary.
    /// </summary>
    public override SellenorReflection CloneRFL()
    {
      return new ClassificatorBinary(this);
    }

    static SellenorReflection CreateRFL()
    {
      return new ClassificatorBinary();
    }
    #endregion
  }
}
