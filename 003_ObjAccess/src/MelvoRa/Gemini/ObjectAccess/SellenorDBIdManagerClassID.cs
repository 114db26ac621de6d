using System;
using System.Diagnostics;

namespace MelvoRa.Gemini.ObjectAccess
{
  /// <summary>
  /// This implementation of ID management is strictly for the base "framework" classes.
  /// <para>The less base classes (ObjAccess.*) may deviate</para>
  /// </summary>
  [DebuggerDisplay("Next ID (by ClassIDs): {NextId} for {_schema.ClassName,nq}")]
  public class SellenorDBIdManagerClassID : SellenorDBIdManager
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly SellenorDBContext _context;
    private readonly SellenorRFLSchema _schema;

    /// <inheritdoc cref="SellenorDBIdManager"/>
    public SellenorDBIdManagerClassID(SellenorRFLSchema schema, SellenorDBContext context)
    {
      _schema = schema;
      _context = context;
    }

    #region Working

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long NextId => GetLastId() + 1;

    /// <summary>
    /// Seeds a new counter row from the highest-ID manager; one less because NextId adds one again.
    /// </summary>
    private long NextFree => new SellenorDBIdManagerHighest(_schema, _context).GetNextFreeID() - 1;

    public long GetNextFreeID()
    {
      // Read and write are two separate loads of the counter row, so two callers running at once
      // can be handed the same ID.
      var id = NextId;
      SetLastId(id);
      return id;
    }

    private long GetLastId()
    {
      var classId = GrantClassId();
      return classId.MaxID;
    }

    private void SetLastId(long id)
    {
      var classId = GrantClassId();
      classId.MaxID = id;
      _context.UpdateEntity(classId);
    }

    private ObjAccess.ClassIDs GrantClassId()
    {
      // Counter rows are keyed by the upper-cased class key, so keys differing only in case share
      // one counter.
      var key = _schema.ClassKey.Value.ToUpperInvariant();

      var selector = new SellenorDBSelector(true);
      selector.AddNode(SellenorDBFilter.F(ObjAccess.ClassIDs.MemberSchema.KeyLetter, key));

      _context.LoadEntities(out SellenorDBCollection<ObjAccess.ClassIDs> myClassIDs, selector);

      if (myClassIDs.Count == 0)
      {
        var entity = Contexts.CreateInstance<ObjAccess.ClassIDs>(_context);
        entity.KeyLetter = key;
        // The counter for this class starts just below the highest ID the other manager finds, so
        // the first ID handed out continues from there.
        entity.MaxID = NextFree; // NextFree calculates with the ClassIDs...
        // The ClassIDs class counts its own rows; seeding from NextFree here would read ClassIDs
        // again while its first row is being made, so its ID and counter are fixed at 1.
        if (ReferenceEquals(_schema, ObjAccess.ClassIDs.ClassSchema))
        {
          // weird, but we inherit and don't want to rewrite things - yet
          SellenorDBEntity.MemberSchema.ID.SetData(entity, 1);
          entity.MaxID = 1;
        }

        _context.UpdateEntity(entity);
        return entity;
      }
      else
      {
        // Only the first match is used if several rows share a key letter.
        return myClassIDs[0];
      }
    }
    #endregion

    /// <summary>
    /// provides SellenorDBIdManagerClassID instances
    /// </summary>
    public class Provider : SellenorDBIdManagerProvider
    {
      private readonly SellenorDBContext _context;

      /// <summary>
      /// Initializes a new instance of the <see cref="Provider"/> class.
      /// </summary>
      /// <param name="ctx">Context</param>
      public Provider(SellenorDBContext ctx)
      {
        _context = ctx;
      }

      /// <summary>
      /// Creates new schema specific instance
      /// </summary>
      /// <param name="schema">Schema</param>
      /// <returns>Instance</returns>
      public SellenorDBIdManager CreateForSchema(SellenorRFLSchema schema)
      {
        return new SellenorDBIdManagerClassID(schema, _context);
      }
    }
  }
}
