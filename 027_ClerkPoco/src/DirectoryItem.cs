/*
 * Copies a directory entity (a group or a user) into an object that can be turned into JSON, and
 * writes that object's fields back to an entity. FillAutomatically reads the entity. For each of
 * the three relations (DelegatedTo, DelegatedBy, PolicyItems) it builds either full embedded
 * copies or light references, as ImportReferenceHandling says. ExportToGeminiObject writes the two
 * strings back, and ExportReferencedObjects writes the relations back as ExportReferenceHandling
 * says. ProtectAutomatically and UnprotectAutomatically pass a data protector to the embedded
 * copies, never to the reference lists. The *_Ignore flags, set before filling or exporting, stop
 * the two strings from being copied in one direction each.
 */
using System.Collections.Generic;

using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;


namespace Clerk.Poco
{
  /// <summary>
  /// Each relation has a pair of fields: a plain list of full embedded objects and a _Ref list of
  /// references to the same kind of object. On each fill, the import map decides which of the pair
  /// gets built.
  /// </summary>
  public class DirectoryItem : SellenorDBEntityClerk
  {
    /// <summary>
    /// Holds embedded delegation objects, built only when the import map gives this relation
    /// non-null info. ProtectAutomatically and UnprotectAutomatically touch this list of the pair,
    /// never the _Ref list. NullValueHandling.Ignore keeps a null list out of the JSON, so the
    /// unused half of a pair does not show up there.
    /// </summary>
    [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)] public List<Delegation> DelegatedTo;
    /// <summary>
    /// Reference form of DelegatedTo, built when the import map holds the relation's key with a
    /// null value. ExportReferencedObjects reads it only when the export map also holds the key
    /// with null.
    /// </summary>
    [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)] public List<Delegation.ReferenceObject> DelegatedTo_Ref;
    [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)] public List<Delegation> DelegatedBy;
    [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)] public List<Delegation.ReferenceObject> DelegatedBy_Ref;
    /// <summary>
    /// PolicyItems and PolicyItems_Ref follow the same pairing as the two delegation relations
    /// above.
    /// </summary>
    [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)] public List<PolicyItem> PolicyItems;
    [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)] public List<PolicyItem.ReferenceObject> PolicyItems_Ref;
    /// <summary>
    /// Copied from the entity unless DisplayName_Gemini2Poco_Ignore is set, and written back only
    /// when non-null. CanCreate requires both this and DirectoryIdentifier to be non-null.
    /// </summary>
    [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)] public string DisplayName;
    [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)] public string DirectoryIdentifier;

    /// <summary>
    /// Compact reference to a directory item, used where a relation is carried by reference instead
    /// of as a full copy.
    /// </summary>
    public class ReferenceObject : SellenorDBEntityClerk.ReferenceObject
    {
      protected override void FillAutomatically(SellenorDBEntity e)
      {
        // The explicit cast throws InvalidCastException if the entity is not a
        // Clerk.DirectoryItem, so only directory item entities can be passed here.
        var entity = (Clerk.DirectoryItem)e;
        base.FillAutomatically(entity);
        // Only the display name is added on top of what the base reference fills;
        // DirectoryIdentifier is not copied into the reference.
        DisplayName = entity.DisplayName;
      }
    }

    /// <summary>
    /// Reports whether this object holds what is needed to create an entity. Both strings must be
    /// non-null, and an empty string still passes. On failure msg names the schema through
    /// _SchemaName and the result is false; on success msg is null and the result is true.
    /// </summary>
    public override bool CanCreate(out string msg)
    {
      if (DisplayName == null || DirectoryIdentifier == null)
      {
        msg = "Pocos of schema " + _SchemaName + " must provide DisplayName and Identifier to create objects";
        return false;
      }
      msg = null;
      return true;
    }

    /// <summary>
    /// Builds this object from the entity in three steps. The base members come first, then each
    /// relation under the entity's actual subtype, and last the two strings unless their ignore
    /// flags are set. Every relation makes the same three-way choice. If the key is absent from
    /// ImportReferenceHandling, neither list is assigned. If the key maps to null, the _Ref list is
    /// built from references. If it maps to non-null info, embedded copies are built through
    /// FillEmbedded, which receives noid and that info.
    /// </summary>
    protected override void FillAutomatically(SellenorDBEntity e, bool noid)
    {
      var entity = (Clerk.DirectoryItem)e;
      // The base class fills its own members first; this method then only adds the directory
      // fields on top.
      base.FillAutomatically(entity, noid);
      // Each `as` gives null when the entity is not of that type, so each block below runs only
      // for its own subtype. An entity that is neither gets its base members and the two strings,
      // but no relation lists.
      var directoryGroup = entity as Clerk.DirectoryGroup;
      var directoryUser = entity as Clerk.DirectoryUser;
      if (directoryGroup != null)
      {
        // Group and user each define their own MemberSchema key for the same relation. The group's
        // key is looked up here and the user's key in the second block.
        if (ImportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.DelegatedTo))
        {
          var theList = directoryGroup.DelegatedTo;
          // An empty relation assigns neither field, so on a new object both stay null and are
          // left out of the JSON instead of appearing as empty arrays. Example: a group with 2
          // delegations and this key mapped to null gets DelegatedTo_Ref with 2 references, and
          // DelegatedTo is not assigned.
          if (theList.Count > 0)
          {
            var importInfo = ImportReferenceHandling[DirectoryGroup.MemberSchema.DelegatedTo];
            // A null value selects references: each delegation becomes a ReferenceObject through
            // Fill. Non-null info selects full copies in the else branch.
            if (importInfo == null)
            {
              // A new list replaces any earlier one, so filling the same object again does not add
              // to old entries.
              DelegatedTo_Ref = new List<Delegation.ReferenceObject>();
              foreach (var element in theList)
              {
                var obj = new Delegation.ReferenceObject();
                obj.Fill(element);
                DelegatedTo_Ref.Add(obj);
              }
            }
            else
            {
              DelegatedTo = new List<Delegation>();
              foreach (var element in theList)
              {
                var obj = new Delegation();
                // noid and importInfo are passed unchanged to each embedded copy's FillEmbedded.
                obj.FillEmbedded(element, noid, importInfo);
                DelegatedTo.Add(obj);
              }
            }
          }
        }
        // Same choice for DelegatedBy, filling either DelegatedBy or DelegatedBy_Ref.
        if (ImportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.DelegatedBy))
        {
          var theList = directoryGroup.DelegatedBy;
          if (theList.Count > 0)
          {
            var importInfo = ImportReferenceHandling[DirectoryGroup.MemberSchema.DelegatedBy];
            if (importInfo == null)
            {
              DelegatedBy_Ref = new List<Delegation.ReferenceObject>();
              foreach (var element in theList)
              {
                var obj = new Delegation.ReferenceObject();
                obj.Fill(element);
                DelegatedBy_Ref.Add(obj);
              }
            }
            else
            {
              DelegatedBy = new List<Delegation>();
              foreach (var element in theList)
              {
                var obj = new Delegation();
                obj.FillEmbedded(element, noid, importInfo);
                DelegatedBy.Add(obj);
              }
            }
          }
        }
        // Same choice for PolicyItems, producing PolicyItem copies or PolicyItem.ReferenceObject
        // entries.
        if (ImportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.PolicyItems))
        {
          var theList = directoryGroup.PolicyItems;
          if (theList.Count > 0)
          {
            var importInfo = ImportReferenceHandling[DirectoryGroup.MemberSchema.PolicyItems];
            if (importInfo == null)
            {
              PolicyItems_Ref = new List<PolicyItem.ReferenceObject>();
              foreach (var element in theList)
              {
                var obj = new PolicyItem.ReferenceObject();
                obj.Fill(element);
                PolicyItems_Ref.Add(obj);
              }
            }
            else
            {
              PolicyItems = new List<PolicyItem>();
              foreach (var element in theList)
              {
                var obj = new PolicyItem();
                obj.FillEmbedded(element, noid, importInfo);
                PolicyItems.Add(obj);
              }
            }
          }
        }
      }
      // Mirror of the group block, keyed by DirectoryUser.MemberSchema; it writes into the same
      // fields as the group block.
      if (directoryUser != null)
      {
        // The user's own DelegatedTo key decides here; a group-schema entry in the map has no
        // effect on a user.
        if (ImportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.DelegatedTo))
        {
          var theList = directoryUser.DelegatedTo;
          if (theList.Count > 0)
          {
            var importInfo = ImportReferenceHandling[DirectoryUser.MemberSchema.DelegatedTo];
            if (importInfo == null)
            {
              DelegatedTo_Ref = new List<Delegation.ReferenceObject>();
              foreach (var element in theList)
              {
                var obj = new Delegation.ReferenceObject();
                obj.Fill(element);
                DelegatedTo_Ref.Add(obj);
              }
            }
            else
            {
              DelegatedTo = new List<Delegation>();
              foreach (var element in theList)
              {
                var obj = new Delegation();
                obj.FillEmbedded(element, noid, importInfo);
                DelegatedTo.Add(obj);
              }
            }
          }
        }
        if (ImportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.DelegatedBy))
        {
          var theList = directoryUser.DelegatedBy;
          if (theList.Count > 0)
          {
            var importInfo = ImportReferenceHandling[DirectoryUser.MemberSchema.DelegatedBy];
            if (importInfo == null)
            {
              DelegatedBy_Ref = new List<Delegation.ReferenceObject>();
              foreach (var element in theList)
              {
                var obj = new Delegation.ReferenceObject();
                obj.Fill(element);
                DelegatedBy_Ref.Add(obj);
              }
            }
            else
            {
              DelegatedBy = new List<Delegation>();
              foreach (var element in theList)
              {
                var obj = new Delegation();
                obj.FillEmbedded(element, noid, importInfo);
                DelegatedBy.Add(obj);
              }
            }
          }
        }
        if (ImportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.PolicyItems))
        {
          var theList = directoryUser.PolicyItems;
          if (theList.Count > 0)
          {
            var importInfo = ImportReferenceHandling[DirectoryUser.MemberSchema.PolicyItems];
            if (importInfo == null)
            {
              PolicyItems_Ref = new List<PolicyItem.ReferenceObject>();
              foreach (var element in theList)
              {
                var obj = new PolicyItem.ReferenceObject();
                obj.Fill(element);
                PolicyItems_Ref.Add(obj);
              }
            }
            else
            {
              PolicyItems = new List<PolicyItem>();
              foreach (var element in theList)
              {
                var obj = new PolicyItem();
                obj.FillEmbedded(element, noid, importInfo);
                PolicyItems.Add(obj);
              }
            }
          }
        }
      }
      // The strings are copied after the relations, whatever the subtype. A set ignore flag keeps
      // the field's current value instead of the entity's.
      if (!DisplayName_Gemini2Poco_Ignore)
      {
        DisplayName = entity.DisplayName;
      }
      if (!DirectoryIdentifier_Gemini2Poco_Ignore)
      {
        DirectoryIdentifier = entity.DirectoryIdentifier;
      }
    }

    /// <summary>
    /// Runs the data protector over embedded relation objects. No entity is at hand, so each list
    /// is checked against both the group and the user schema key. If a key is present in
    /// ImportReferenceHandling, the import value alone decides: non-null info protects every
    /// non-null element, null does nothing, and ExportReferenceHandling is not consulted. Only when
    /// the key is absent from the import map does a non-null export value lead to protection.
    /// </summary>
    protected override void ProtectAutomatically(IDataProtector dataProtector)
    {
      if (DelegatedTo != null)
      {
        // Example: the import map holds this key with null and the export map holds it with info.
        // No element is protected, because the else branch is never reached.
        if (ImportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.DelegatedTo))
        {
          var importInfo = ImportReferenceHandling[DirectoryGroup.MemberSchema.DelegatedTo];
          // `?.` skips null elements in the list instead of throwing.
          if (importInfo != null)
            foreach (var element in DelegatedTo)
              element?.Protect(dataProtector);
        }
        else
        {
          if (ExportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.DelegatedTo))
          {
            var exportInfo = ExportReferenceHandling[DirectoryGroup.MemberSchema.DelegatedTo];
            if (exportInfo != null)
              foreach (var element in DelegatedTo)
                element?.Protect(dataProtector);
          }
        }
      }
      // Same rule for DelegatedBy under the group's key.
      if (DelegatedBy != null)
      {
        if (ImportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.DelegatedBy))
        {
          var importInfo = ImportReferenceHandling[DirectoryGroup.MemberSchema.DelegatedBy];
          if (importInfo != null)
            foreach (var element in DelegatedBy)
              element?.Protect(dataProtector);
        }
        else
        {
          if (ExportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.DelegatedBy))
          {
            var exportInfo = ExportReferenceHandling[DirectoryGroup.MemberSchema.DelegatedBy];
            if (exportInfo != null)
              foreach (var element in DelegatedBy)
                element?.Protect(dataProtector);
          }
        }
      }
      // Same rule for PolicyItems under the group's key.
      if (PolicyItems != null)
      {
        if (ImportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.PolicyItems))
        {
          var importInfo = ImportReferenceHandling[DirectoryGroup.MemberSchema.PolicyItems];
          if (importInfo != null)
            foreach (var element in PolicyItems)
              element?.Protect(dataProtector);
        }
        else
        {
          if (ExportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.PolicyItems))
          {
            var exportInfo = ExportReferenceHandling[DirectoryGroup.MemberSchema.PolicyItems];
            if (exportInfo != null)
              foreach (var element in PolicyItems)
                element?.Protect(dataProtector);
          }
        }
      }
      // These three blocks repeat the checks with DirectoryUser keys on the same lists, whichever
      // subtype the data came from.
      if (DelegatedTo != null)
      {
        if (ImportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.DelegatedTo))
        {
          var importInfo = ImportReferenceHandling[DirectoryUser.MemberSchema.DelegatedTo];
          if (importInfo != null)
            foreach (var element in DelegatedTo)
              element?.Protect(dataProtector);
        }
        else
        {
          if (ExportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.DelegatedTo))
          {
            var exportInfo = ExportReferenceHandling[DirectoryUser.MemberSchema.DelegatedTo];
            if (exportInfo != null)
              foreach (var element in DelegatedTo)
                element?.Protect(dataProtector);
          }
        }
      }
      if (DelegatedBy != null)
      {
        if (ImportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.DelegatedBy))
        {
          var importInfo = ImportReferenceHandling[DirectoryUser.MemberSchema.DelegatedBy];
          if (importInfo != null)
            foreach (var element in DelegatedBy)
              element?.Protect(dataProtector);
        }
        else
        {
          if (ExportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.DelegatedBy))
          {
            var exportInfo = ExportReferenceHandling[DirectoryUser.MemberSchema.DelegatedBy];
            if (exportInfo != null)
              foreach (var element in DelegatedBy)
                element?.Protect(dataProtector);
          }
        }
      }
      if (PolicyItems != null)
      {
        if (ImportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.PolicyItems))
        {
          var importInfo = ImportReferenceHandling[DirectoryUser.MemberSchema.PolicyItems];
          if (importInfo != null)
            foreach (var element in PolicyItems)
              element?.Protect(dataProtector);
        }
        else
        {
          if (ExportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.PolicyItems))
          {
            var exportInfo = ExportReferenceHandling[DirectoryUser.MemberSchema.PolicyItems];
            if (exportInfo != null)
              foreach (var element in PolicyItems)
                element?.Protect(dataProtector);
          }
        }
      }
    }

    /// <summary>
    /// Reverse of ProtectAutomatically with the same selection rules. The maps must hold the same
    /// entries when unprotecting as when protecting, or different lists get picked.
    /// </summary>
    protected override void UnprotectAutomatically(IDataProtector dataProtector)
    {
      // Import map first; the export map is looked at only when the key is missing from the import
      // map.
      if (DelegatedTo != null)
      {
        if (ImportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.DelegatedTo))
        {
          var importInfo = ImportReferenceHandling[DirectoryGroup.MemberSchema.DelegatedTo];
          if (importInfo != null)
            foreach (var element in DelegatedTo)
              element?.Unprotect(dataProtector);
        }
        else
        {
          if (ExportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.DelegatedTo))
          {
            var exportInfo = ExportReferenceHandling[DirectoryGroup.MemberSchema.DelegatedTo];
            if (exportInfo != null)
              foreach (var element in DelegatedTo)
                element?.Unprotect(dataProtector);
          }
        }
      }
      if (DelegatedBy != null)
      {
        if (ImportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.DelegatedBy))
        {
          var importInfo = ImportReferenceHandling[DirectoryGroup.MemberSchema.DelegatedBy];
          if (importInfo != null)
            foreach (var element in DelegatedBy)
              element?.Unprotect(dataProtector);
        }
        else
        {
          if (ExportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.DelegatedBy))
          {
            var exportInfo = ExportReferenceHandling[DirectoryGroup.MemberSchema.DelegatedBy];
            if (exportInfo != null)
              foreach (var element in DelegatedBy)
                element?.Unprotect(dataProtector);
          }
        }
      }
      if (PolicyItems != null)
      {
        if (ImportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.PolicyItems))
        {
          var importInfo = ImportReferenceHandling[DirectoryGroup.MemberSchema.PolicyItems];
          if (importInfo != null)
            foreach (var element in PolicyItems)
              element?.Unprotect(dataProtector);
        }
        else
        {
          if (ExportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.PolicyItems))
          {
            var exportInfo = ExportReferenceHandling[DirectoryGroup.MemberSchema.PolicyItems];
            if (exportInfo != null)
              foreach (var element in PolicyItems)
                element?.Unprotect(dataProtector);
          }
        }
      }
      // The user-keyed blocks below follow the same order as their group-keyed twins above.
      if (DelegatedTo != null)
      {
        if (ImportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.DelegatedTo))
        {
          var importInfo = ImportReferenceHandling[DirectoryUser.MemberSchema.DelegatedTo];
          if (importInfo != null)
            foreach (var element in DelegatedTo)
              element?.Unprotect(dataProtector);
        }
        else
        {
          if (ExportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.DelegatedTo))
          {
            var exportInfo = ExportReferenceHandling[DirectoryUser.MemberSchema.DelegatedTo];
            if (exportInfo != null)
              foreach (var element in DelegatedTo)
                element?.Unprotect(dataProtector);
          }
        }
      }
      if (DelegatedBy != null)
      {
        if (ImportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.DelegatedBy))
        {
          var importInfo = ImportReferenceHandling[DirectoryUser.MemberSchema.DelegatedBy];
          if (importInfo != null)
            foreach (var element in DelegatedBy)
              element?.Unprotect(dataProtector);
        }
        else
        {
          if (ExportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.DelegatedBy))
          {
            var exportInfo = ExportReferenceHandling[DirectoryUser.MemberSchema.DelegatedBy];
            if (exportInfo != null)
              foreach (var element in DelegatedBy)
                element?.Unprotect(dataProtector);
          }
        }
      }
      if (PolicyItems != null)
      {
        if (ImportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.PolicyItems))
        {
          var importInfo = ImportReferenceHandling[DirectoryUser.MemberSchema.PolicyItems];
          if (importInfo != null)
            foreach (var element in PolicyItems)
              element?.Unprotect(dataProtector);
        }
        else
        {
          if (ExportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.PolicyItems))
          {
            var exportInfo = ExportReferenceHandling[DirectoryUser.MemberSchema.PolicyItems];
            if (exportInfo != null)
              foreach (var element in PolicyItems)
                element?.Unprotect(dataProtector);
          }
        }
      }
    }

    #region DeactivateGemini2PocoMapping

    /// <summary>
    /// Ignore flags for the entity-to-object direction. JsonIgnore keeps them out of the serialised
    /// form, so an object built from JSON starts with both false.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore] protected bool DisplayName_Gemini2Poco_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore] protected bool DirectoryIdentifier_Gemini2Poco_Ignore { get; set; }
    /// <summary>
    /// Sets both flags at once, so a later FillAutomatically leaves DisplayName and
    /// DirectoryIdentifier unchanged.
    /// </summary>
    protected void DeactivateAllGemini2Poco()
    {
      DisplayName_Gemini2Poco_Ignore = true;
      DirectoryIdentifier_Gemini2Poco_Ignore = true;
    }

    #endregion

    #region DeactivatePoco2GeminiMapping

    /// <summary>
    /// Flags for the object-to-entity direction, read by ExportToGeminiObject.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore] protected bool DisplayName_Poco2Gemini_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore] protected bool DirectoryIdentifier_Poco2Gemini_Ignore { get; set; }
    /// <summary>
    /// After this call ExportToGeminiObject writes neither string to the entity; relations in
    /// ExportReferencedObjects are not affected.
    /// </summary>
    protected void DeactivateAllPoco2Gemini()
    {
      DisplayName_Poco2Gemini_Ignore = true;
      DirectoryIdentifier_Poco2Gemini_Ignore = true;
    }

    #endregion

    /// <summary>
    /// Writes the scalar fields to the entity after the base export. A null field is never written,
    /// so this object cannot clear a value on the entity. A null DisplayName leaves the entity's
    /// current name in place, while an empty string overwrites it.
    /// </summary>
    public override void ExportToGeminiObject(SellenorDBEntity entity)
    {
      var e = (Clerk.DirectoryItem)entity;
      // Base members are exported first, then the two strings.
      base.ExportToGeminiObject(e);
      if (!DisplayName_Poco2Gemini_Ignore && DisplayName != null) e.DisplayName = DisplayName;
      if (!DirectoryIdentifier_Poco2Gemini_Ignore && DirectoryIdentifier != null) e.DirectoryIdentifier = DirectoryIdentifier;
    }

    /// <summary>
    /// Writes the relations to the entity through Services, as ExportReferenceHandling says. An
    /// absent key skips the relation. A null value writes the _Ref list through SetMultiReference,
    /// and non-null info writes the embedded list through SetMultiObject. In every case the change
    /// log entry is set just before the write. A null list is skipped, but an empty non-null list
    /// is still passed on.
    /// </summary>
    public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
    {
      var e = (Clerk.DirectoryItem)entity;
      // The base class handles its own referenced objects before the three relations here.
      base.ExportReferencedObjects(ctx, e);
      var directoryGroup = e as Clerk.DirectoryGroup;
      var directoryUser = e as Clerk.DirectoryUser;
      // As in FillAutomatically, only the block matching the entity's subtype does anything.
      if (directoryGroup != null)
      {
        if (ExportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.DelegatedTo))
        {
          var exportInfo = ExportReferenceHandling[DirectoryGroup.MemberSchema.DelegatedTo];
          // Example: if filling used a null import value, only DelegatedTo_Ref is set. An export
          // map with non-null info for the same key then finds DelegatedTo null and writes nothing
          // for this relation.
          if (exportInfo != null)
          {
            if (DelegatedTo != null)
            {
              // exportInfo.LogAsReference is passed on to the change log call together with the
              // embedded list.
              Services.SetChangeLogObject(this, DirectoryGroup.MemberSchema.DelegatedTo, DelegatedTo, exportInfo.LogAsReference);
              // IsCreating(directoryGroup) is evaluated at this call and passed with the export
              // info to SetMultiObject.
              Services.SetMultiObject<Delegation, Clerk.Delegation>(ctx, DelegatedTo, directoryGroup, DirectoryGroup.MemberSchema.DelegatedTo, IsCreating(directoryGroup), exportInfo);
            }
          }
          else
          {
            // A null export value means the relation is written by reference, from the _Ref list.
            if (DelegatedTo_Ref != null)
            {
              Services.SetChangeLogReference(this, DirectoryGroup.MemberSchema.DelegatedTo, DelegatedTo_Ref);
              Services.SetMultiReference<Delegation.ReferenceObject, Clerk.Delegation>(ctx, DelegatedTo_Ref, directoryGroup, DirectoryGroup.MemberSchema.DelegatedTo);
            }
          }
        }
        // Same handling for DelegatedBy under the group's key.
        if (ExportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.DelegatedBy))
        {
          var exportInfo = ExportReferenceHandling[DirectoryGroup.MemberSchema.DelegatedBy];
          if (exportInfo != null)
          {
            if (DelegatedBy != null)
            {
              Services.SetChangeLogObject(this, DirectoryGroup.MemberSchema.DelegatedBy, DelegatedBy, exportInfo.LogAsReference);
              Services.SetMultiObject<Delegation, Clerk.Delegation>(ctx, DelegatedBy, directoryGroup, DirectoryGroup.MemberSchema.DelegatedBy, IsCreating(directoryGroup), exportInfo);
            }
          }
          else
          {
            if (DelegatedBy_Ref != null)
            {
              Services.SetChangeLogReference(this, DirectoryGroup.MemberSchema.DelegatedBy, DelegatedBy_Ref);
              Services.SetMultiReference<Delegation.ReferenceObject, Clerk.Delegation>(ctx, DelegatedBy_Ref, directoryGroup, DirectoryGroup.MemberSchema.DelegatedBy);
            }
          }
        }
        // Same handling for PolicyItems, with PolicyItem as the element type.
        if (ExportReferenceHandling.ContainsKey(DirectoryGroup.MemberSchema.PolicyItems))
        {
          var exportInfo = ExportReferenceHandling[DirectoryGroup.MemberSchema.PolicyItems];
          if (exportInfo != null)
          {
            if (PolicyItems != null)
            {
              Services.SetChangeLogObject(this, DirectoryGroup.MemberSchema.PolicyItems, PolicyItems, exportInfo.LogAsReference);
              Services.SetMultiObject<PolicyItem, Clerk.PolicyItem>(ctx, PolicyItems, directoryGroup, DirectoryGroup.MemberSchema.PolicyItems, IsCreating(directoryGroup), exportInfo);
            }
          }
          else
          {
            if (PolicyItems_Ref != null)
            {
              Services.SetChangeLogReference(this, DirectoryGroup.MemberSchema.PolicyItems, PolicyItems_Ref);
              Services.SetMultiReference<PolicyItem.ReferenceObject, Clerk.PolicyItem>(ctx, PolicyItems_Ref, directoryGroup, DirectoryGroup.MemberSchema.PolicyItems);
            }
          }
        }
      }
      // Mirror of the group block using DirectoryUser keys and the user entity as target.
      if (directoryUser != null)
      {
        if (ExportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.DelegatedTo))
        {
          var exportInfo = ExportReferenceHandling[DirectoryUser.MemberSchema.DelegatedTo];
          if (exportInfo != null)
          {
            if (DelegatedTo != null)
            {
              Services.SetChangeLogObject(this, DirectoryUser.MemberSchema.DelegatedTo, DelegatedTo, exportInfo.LogAsReference);
              Services.SetMultiObject<Delegation, Clerk.Delegation>(ctx, DelegatedTo, directoryUser, DirectoryUser.MemberSchema.DelegatedTo, IsCreating(directoryUser), exportInfo);
            }
          }
          else
          {
            if (DelegatedTo_Ref != null)
            {
              Services.SetChangeLogReference(this, DirectoryUser.MemberSchema.DelegatedTo, DelegatedTo_Ref);
              Services.SetMultiReference<Delegation.ReferenceObject, Clerk.Delegation>(ctx, DelegatedTo_Ref, directoryUser, DirectoryUser.MemberSchema.DelegatedTo);
            }
          }
        }
        if (ExportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.DelegatedBy))
        {
          var exportInfo = ExportReferenceHandling[DirectoryUser.MemberSchema.DelegatedBy];
          if (exportInfo != null)
          {
            if (DelegatedBy != null)
            {
              Services.SetChangeLogObject(this, DirectoryUser.MemberSchema.DelegatedBy, DelegatedBy, exportInfo.LogAsReference);
              Services.SetMultiObject<Delegation, Clerk.Delegation>(ctx, DelegatedBy, directoryUser, DirectoryUser.MemberSchema.DelegatedBy, IsCreating(directoryUser), exportInfo);
            }
          }
          else
          {
            if (DelegatedBy_Ref != null)
            {
              Services.SetChangeLogReference(this, DirectoryUser.MemberSchema.DelegatedBy, DelegatedBy_Ref);
              Services.SetMultiReference<Delegation.ReferenceObject, Clerk.Delegation>(ctx, DelegatedBy_Ref, directoryUser, DirectoryUser.MemberSchema.DelegatedBy);
            }
          }
        }
        // Last relation for users; after this, no further fields are written.
        if (ExportReferenceHandling.ContainsKey(DirectoryUser.MemberSchema.PolicyItems))
        {
          var exportInfo = ExportReferenceHandling[DirectoryUser.MemberSchema.PolicyItems];
          if (exportInfo != null)
          {
            if (PolicyItems != null)
            {
              Services.SetChangeLogObject(this, DirectoryUser.MemberSchema.PolicyItems, PolicyItems, exportInfo.LogAsReference);
              Services.SetMultiObject<PolicyItem, Clerk.PolicyItem>(ctx, PolicyItems, directoryUser, DirectoryUser.MemberSchema.PolicyItems, IsCreating(directoryUser), exportInfo);
            }
          }
          else
          {
            if (PolicyItems_Ref != null)
            {
              Services.SetChangeLogReference(this, DirectoryUser.MemberSchema.PolicyItems, PolicyItems_Ref);
              Services.SetMultiReference<PolicyItem.ReferenceObject, Clerk.PolicyItem>(ctx, PolicyItems_Ref, directoryUser, DirectoryUser.MemberSchema.PolicyItems);
            }
          }
        }
      }
    }
  }
}
