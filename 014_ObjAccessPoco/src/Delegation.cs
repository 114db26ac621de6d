/*
 * Copies a delegation record between its database entity and a JSON object, in both directions.
 * FillAutomatically reads the entity into public fields: the permission values, DisplayName,
 * Comment and four collections of users and groups. ExportToGeminiObject writes the plain fields
 * back, and ExportReferencedObjects writes the collections back through a context. Two sets of
 * per-field ignore flags, one for each direction, can stop single fields from being copied. The
 * ImportReferenceHandling and ExportReferenceHandling tables, filled in the constructor, decide
 * for each collection whether it is skipped, embedded as full DirectoryItem objects or carried as
 * reference objects, and the protect and unprotect methods read the same tables.
 */
namespace ObjAccess.Poco
{
    using System.Collections.Generic;

    using Gemini = MelvoRa.Gemini;       // abbreviation for generated classes
    using PocoFw = MelvoRa.Gemini.Poco;  // abbreviation for Poco classes used in applications

    //  class Delegation -------------------------------------------------------
    public class Delegation : SellenorDBEntityObjAccess
    {
        /// <summary>
        /// Flags for the entity-to-object direction, read only by FillAutomatically: while a flag
        /// is true, that field keeps whatever value it already holds instead of taking the entity's
        /// value. JsonIgnore keeps these switches out of the serialized output, so they are
        /// per-instance settings and do not survive a JSON round trip.
        /// </summary>
        [Newtonsoft.Json.JsonIgnoreAttribute()]
        protected bool ViewUserlist_Gemini2Poco_Ignore { get; set; } = false;
        [Newtonsoft.Json.JsonIgnoreAttribute()]
        protected bool EditUserlist_Gemini2Poco_Ignore { get; set; } = false;

        /// <summary>
        /// The ViewQuarantine to DeleteForDelegateQuarantine flags only take effect when the entity
        /// is a DelegationUser, because FillAutomatically reads those fields inside that type
        /// check.
        /// </summary>
        [Newtonsoft.Json.JsonIgnoreAttribute()]
        protected bool ViewQuarantine_Gemini2Poco_Ignore { get; set; } = false;

        [Newtonsoft.Json.JsonIgnoreAttribute()]
        protected bool RequestQuarantine_Gemini2Poco_Ignore { get; set; } = false;

        [Newtonsoft.Json.JsonIgnoreAttribute()]
        protected bool ReleaseToDelegateQuarantine_Gemini2Poco_Ignore { get; set; } = false;

        [Newtonsoft.Json.JsonIgnoreAttribute()]
        protected bool DeleteForDelegateQuarantine_Gemini2Poco_Ignore { get; set; } = false;

        /// <summary>
        /// DisplayName and Comment are read from the base Delegation entity, so these two flags
        /// apply whether or not the entity is a DelegationUser.
        /// </summary>
        [Newtonsoft.Json.JsonIgnoreAttribute()]
        protected bool DisplayName_Gemini2Poco_Ignore { get; set; } = false;

        [Newtonsoft.Json.JsonIgnoreAttribute()]
        protected bool Comment_Gemini2Poco_Ignore { get; set; } = false;

        /// <summary>
        /// Turns off every entity-to-object copy that the flags control. A subclass can call this
        /// and then set chosen flags back to false, so only those fields are read. The four
        /// delegation collections are not covered, because FillAutomatically controls them with
        /// ImportReferenceHandling rather than with flags.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            ViewUserlist_Gemini2Poco_Ignore = true;
            EditUserlist_Gemini2Poco_Ignore = true;
            ViewQuarantine_Gemini2Poco_Ignore = true;
            RequestQuarantine_Gemini2Poco_Ignore = true;
            ReleaseToDelegateQuarantine_Gemini2Poco_Ignore = true;
            DeleteForDelegateQuarantine_Gemini2Poco_Ignore = true;
            DisplayName_Gemini2Poco_Ignore = true;
            Comment_Gemini2Poco_Ignore = true;
        }


        /// <summary>
        /// Flags for the object-to-entity direction, read only by ExportToGeminiObject. A true flag
        /// leaves the entity's field untouched even when this object holds a non-null value. Like
        /// the flags above, they are excluded from JSON.
        /// </summary>
        [Newtonsoft.Json.JsonIgnoreAttribute()]
        protected bool ViewUserlist_Poco2Gemini_Ignore { get; set; } = false;
        [Newtonsoft.Json.JsonIgnoreAttribute()]
        protected bool EditUserlist_Poco2Gemini_Ignore { get; set; } = false;

        [Newtonsoft.Json.JsonIgnoreAttribute()]
        protected bool ViewQuarantine_Poco2Gemini_Ignore { get; set; } = false;

        [Newtonsoft.Json.JsonIgnoreAttribute()]
        protected bool RequestQuarantine_Poco2Gemini_Ignore { get; set; } = false;

        [Newtonsoft.Json.JsonIgnoreAttribute()]
        protected bool ReleaseToDelegateQuarantine_Poco2Gemini_Ignore { get; set; } = false;

        [Newtonsoft.Json.JsonIgnoreAttribute()]
        protected bool DeleteForDelegateQuarantine_Poco2Gemini_Ignore { get; set; } = false;

        [Newtonsoft.Json.JsonIgnoreAttribute()]
        protected bool DisplayName_Poco2Gemini_Ignore { get; set; } = false;

        [Newtonsoft.Json.JsonIgnoreAttribute()]
        protected bool Comment_Poco2Gemini_Ignore { get; set; } = false;

        /// <summary>
        /// Turns off every scalar write in ExportToGeminiObject. The collections are still written,
        /// because ExportReferencedObjects decides about them only from ExportReferenceHandling.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            ViewUserlist_Poco2Gemini_Ignore = true;
            EditUserlist_Poco2Gemini_Ignore = true;
            ViewQuarantine_Poco2Gemini_Ignore = true;
            RequestQuarantine_Poco2Gemini_Ignore = true;
            ReleaseToDelegateQuarantine_Poco2Gemini_Ignore = true;
            DeleteForDelegateQuarantine_Poco2Gemini_Ignore = true;
            DisplayName_Poco2Gemini_Ignore = true;
            Comment_Poco2Gemini_Ignore = true;
        }


        /// <summary>
        /// Sets up the default handling for the four collections. A non-null ImportInfo means
        /// "embed full objects", and a non-null ExportInfo means "write full objects back", so by
        /// default no collection uses the _Ref lists. Removing a key skips that collection
        /// completely; setting the key to null switches it to the reference-object lists.
        /// </summary>
        public Delegation()
        {
            // FillAutomatically hands this ImportInfo to each DirectoryItem.FillEmbedded call for
            // the collection, so changing it changes how each embedded user or group is read.
            ImportReferenceHandling[DelegationUser.MemberSchema.DelegatedByGroups] = new PocoFw.ImportInfo();
            ImportReferenceHandling[DelegationUser.MemberSchema.DelegatedByUsers] = new PocoFw.ImportInfo();
            ImportReferenceHandling[DelegationUser.MemberSchema.DelegatedToGroups] = new PocoFw.ImportInfo();
            ImportReferenceHandling[DelegationUser.MemberSchema.DelegatedToUsers] = new PocoFw.ImportInfo();

            // Each collection gets its own new ExportInfo instance, so a caller can change one
            // collection's settings without affecting the other three. LogAsReference is passed to
            // the change log in ExportReferencedObjects, and the whole ExportInfo is passed on to
            // SetMultiObject. The selector's SE is set to DirectoryItem's DirectoryIdentifier
            // member.
            ExportReferenceHandling[DelegationUser.MemberSchema.DelegatedByGroups] =
              new PocoFw.ExportInfo()
              {
                  CreateMissing = true,
                  Selector = new PocoFw.ObjectSelector()
                  {
                      SE = ObjAccess.DirectoryItem.MemberSchema.DirectoryIdentifier
                  },
                  LogAsReference = true,
                  ExportData = true,
              };
            ExportReferenceHandling[DelegationUser.MemberSchema.DelegatedByUsers] =
              new PocoFw.ExportInfo()
              {
                  CreateMissing = true,
                  Selector = new PocoFw.ObjectSelector()
                  {
                      SE = ObjAccess.DirectoryItem.MemberSchema.DirectoryIdentifier
                  },
                  LogAsReference = true,
                  ExportData = true,
              };
            ExportReferenceHandling[DelegationUser.MemberSchema.DelegatedToGroups] =
              new PocoFw.ExportInfo()
              {
                  CreateMissing = true,
                  Selector = new PocoFw.ObjectSelector()
                  {
                      SE = ObjAccess.DirectoryItem.MemberSchema.DirectoryIdentifier
                  },
                  LogAsReference = true,
                  ExportData = true,
              };
            ExportReferenceHandling[DelegationUser.MemberSchema.DelegatedToUsers] =
              new PocoFw.ExportInfo()
              {
                  CreateMissing = true,
                  Selector = new PocoFw.ObjectSelector()
                  {
                      SE = ObjAccess.DirectoryItem.MemberSchema.DirectoryIdentifier
                  },
                  LogAsReference = true,
                  ExportData = true,
              };
        }


        /// <summary>
        /// Precondition checked before a new entity is created from this object: it returns false
        /// and sets an explanatory message when DisplayName is null. Only null is rejected, so an
        /// empty string passes; msg is null on success.
        /// </summary>
        public override bool CanCreate(out string msg)
        {
            if (this.DisplayName == null)
            {
                // _SchemaName comes from the base class, so subclasses report their own schema
                // name in this message.
                msg = $"Pocos of schema {this._SchemaName} must provide DisplayName to create objects";
                return false;
            }
            msg = null;
            return true;
        }


        /// <summary>
        /// Nullable so that "not set" differs from a real value: null values are left out of JSON,
        /// and ExportToGeminiObject skips null values, so a null never overwrites the entity's
        /// value.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? ViewUserlist;

        [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? EditUserlist;

        [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? ViewQuarantine;

        [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? RequestQuarantine;

        [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? ReleaseToDelegateQuarantine;

        [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? DeleteForDelegateQuarantine;

        /// <summary>
        /// Full embedded copies of the users. At most one of this list and DelegatedByUsers_Ref is
        /// filled by FillAutomatically, depending on whether the ImportInfo for this collection is
        /// null.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<DirectoryItem> DelegatedByUsers;

        /// <summary>
        /// Reference-only form of DelegatedByUsers. It is used when the handling table holds a null
        /// entry for the collection. It is never passed to the data protector.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<DirectoryItem.ReferenceObject> DelegatedByUsers_Ref;

        /// <summary>
        /// Same pairing as DelegatedByUsers: full objects here, references in DelegatedToUsers_Ref.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<DirectoryItem> DelegatedToUsers;

        [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<DirectoryItem.ReferenceObject> DelegatedToUsers_Ref;

        /// <summary>
        /// The group collections hold DirectoryItem objects just like the user collections; the
        /// entity type, DirectoryGroup rather than DirectoryUser, only shows up in the typed
        /// Services calls during export.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<DirectoryItem> DelegatedByGroups;

        [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<DirectoryItem.ReferenceObject> DelegatedByGroups_Ref;

        [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<DirectoryItem> DelegatedToGroups;

        [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<DirectoryItem.ReferenceObject> DelegatedToGroups_Ref;

        /// <summary>
        /// Required for creation by CanCreate. The nested ReferenceObject also copies it.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DisplayName;

        [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Comment;

        /// <summary>
        /// Entity-to-object copy. The cast to ObjAccess.Delegation throws InvalidCastException for
        /// any other entity type. The base fill runs first, then the DelegationUser-only fields,
        /// and DisplayName and Comment run last for any Delegation. Fields it does not assign keep
        /// their previous values; it never clears them.
        /// </summary>
        protected override void FillAutomatically(Gemini.SellenorDBEntity e, bool noid)
        {
            ObjAccess.Delegation schemaEntity = (ObjAccess.Delegation)e;
            // noid is passed to the base fill and to every FillEmbedded call below, so embedded
            // items follow the same setting as this object.
            base.FillAutomatically(schemaEntity, noid);

            // Uses "as" rather than a cast so that a Delegation that is not a DelegationUser is
            // still accepted; only DisplayName and Comment are then copied.
            DelegationUser theObject = schemaEntity as DelegationUser;
            if (theObject != null)
            {
                // Unlike the export direction, these copies run even when the entity value is null
                // and can overwrite a value set earlier.
                if (!this.ViewUserlist_Gemini2Poco_Ignore)
                {
                    ViewUserlist = theObject.ViewUserlist;
                }
                if (!this.EditUserlist_Gemini2Poco_Ignore)
                {
                    EditUserlist = theObject.EditUserlist;
                }
                if (!this.ViewQuarantine_Gemini2Poco_Ignore)
                {
                    ViewQuarantine = theObject.ViewQuarantine;
                }
                if (!this.RequestQuarantine_Gemini2Poco_Ignore)
                {
                    RequestQuarantine = theObject.RequestQuarantine;
                }
                if (!this.ReleaseToDelegateQuarantine_Gemini2Poco_Ignore)
                {
                    ReleaseToDelegateQuarantine = theObject.ReleaseToDelegateQuarantine;
                }
                if (!this.DeleteForDelegateQuarantine_Gemini2Poco_Ignore)
                {
                    DeleteForDelegateQuarantine = theObject.DeleteForDelegateQuarantine;
                }
                // Without a key in ImportReferenceHandling, this collection is skipped completely
                // and both DelegatedByUsers and DelegatedByUsers_Ref keep their current values.
                if (ImportReferenceHandling.ContainsKey(DelegationUser.MemberSchema.DelegatedByUsers))
                {
                    Gemini.SellenorDBCollection<DirectoryUser> xList = theObject.DelegatedByUsers;
                    // An empty entity collection leaves both fields untouched, so with the JSON
                    // null handling an empty collection and a missing one serialize the same way.
                    if (xList.Count > 0)
                    {
                        PocoFw.ImportInfo xImportInfo = ImportReferenceHandling[DelegationUser.MemberSchema.DelegatedByUsers];
                        // A null ImportInfo selects the reference form. Each user becomes a
                        // ReferenceObject filled from the entity, and DelegatedByUsers stays as it
                        // was.
                        if (xImportInfo == null)
                        {
                            DelegatedByUsers_Ref = new List<DirectoryItem.ReferenceObject> { };
                            foreach (DirectoryUser xEntity in xList)
                            {
                                DirectoryItem.ReferenceObject xObject = new DirectoryItem.ReferenceObject();
                                xObject.Fill(xEntity);
                                DelegatedByUsers_Ref.Add(xObject);
                            }
                        }
                        else
                        {
                            // The default path set up by the constructor. For example, an entity
                            // with two delegating users gives a new list of two DirectoryItems,
                            // each filled by FillEmbedded with this noid and ImportInfo. Any
                            // earlier list is replaced, not appended to.
                            DelegatedByUsers = new List<DirectoryItem> { };
                            foreach (DirectoryUser xEntity in xList)
                            {
                                DirectoryItem xObject = new DirectoryItem();
                                xObject.FillEmbedded(xEntity, noid, xImportInfo);
                                DelegatedByUsers.Add(xObject);
                            }
                        }
                    }
                }
                // Same three-way choice as DelegatedByUsers (missing key, null info, non-null
                // info), applied to the receiving users.
                if (ImportReferenceHandling.ContainsKey(DelegationUser.MemberSchema.DelegatedToUsers))
                {
                    Gemini.SellenorDBCollection<DirectoryUser> xList = theObject.DelegatedToUsers;
                    if (xList.Count > 0)
                    {
                        PocoFw.ImportInfo xImportInfo = ImportReferenceHandling[DelegationUser.MemberSchema.DelegatedToUsers];
                        if (xImportInfo == null)
                        {
                            DelegatedToUsers_Ref = new List<DirectoryItem.ReferenceObject> { };
                            foreach (DirectoryUser xEntity in xList)
                            {
                                DirectoryItem.ReferenceObject xObject = new DirectoryItem.ReferenceObject();
                                xObject.Fill(xEntity);
                                DelegatedToUsers_Ref.Add(xObject);
                            }
                        }
                        else
                        {
                            DelegatedToUsers = new List<DirectoryItem> { };
                            foreach (DirectoryUser xEntity in xList)
                            {
                                DirectoryItem xObject = new DirectoryItem();
                                xObject.FillEmbedded(xEntity, noid, xImportInfo);
                                DelegatedToUsers.Add(xObject);
                            }
                        }
                    }
                }
                // Same choice for the delegating groups. Each element is a DirectoryGroup here,
                // but it is still stored as a DirectoryItem or DirectoryItem.ReferenceObject.
                if (ImportReferenceHandling.ContainsKey(DelegationUser.MemberSchema.DelegatedByGroups))
                {
                    Gemini.SellenorDBCollection<DirectoryGroup> xList = theObject.DelegatedByGroups;
                    if (xList.Count > 0)
                    {
                        PocoFw.ImportInfo xImportInfo = ImportReferenceHandling[DelegationUser.MemberSchema.DelegatedByGroups];
                        if (xImportInfo == null)
                        {
                            DelegatedByGroups_Ref = new List<DirectoryItem.ReferenceObject> { };
                            foreach (DirectoryGroup xEntity in xList)
                            {
                                DirectoryItem.ReferenceObject xObject = new DirectoryItem.ReferenceObject();
                                xObject.Fill(xEntity);
                                DelegatedByGroups_Ref.Add(xObject);
                            }
                        }
                        else
                        {
                            DelegatedByGroups = new List<DirectoryItem> { };
                            foreach (DirectoryGroup xEntity in xList)
                            {
                                DirectoryItem xObject = new DirectoryItem();
                                xObject.FillEmbedded(xEntity, noid, xImportInfo);
                                DelegatedByGroups.Add(xObject);
                            }
                        }
                    }
                }
                // Same choice for the receiving groups.
                if (ImportReferenceHandling.ContainsKey(DelegationUser.MemberSchema.DelegatedToGroups))
                {
                    Gemini.SellenorDBCollection<DirectoryGroup> xList = theObject.DelegatedToGroups;
                    if (xList.Count > 0)
                    {
                        PocoFw.ImportInfo xImportInfo = ImportReferenceHandling[DelegationUser.MemberSchema.DelegatedToGroups];
                        if (xImportInfo == null)
                        {
                            DelegatedToGroups_Ref = new List<DirectoryItem.ReferenceObject> { };
                            foreach (DirectoryGroup xEntity in xList)
                            {
                                DirectoryItem.ReferenceObject xObject = new DirectoryItem.ReferenceObject();
                                xObject.Fill(xEntity);
                                DelegatedToGroups_Ref.Add(xObject);
                            }
                        }
                        else
                        {
                            DelegatedToGroups = new List<DirectoryItem> { };
                            foreach (DirectoryGroup xEntity in xList)
                            {
                                DirectoryItem xObject = new DirectoryItem();
                                xObject.FillEmbedded(xEntity, noid, xImportInfo);
                                DelegatedToGroups.Add(xObject);
                            }
                        }
                    }
                }
            }

            // Read from the base Delegation entity outside the DelegationUser check, so it is
            // copied for any Delegation.
            if (!this.DisplayName_Gemini2Poco_Ignore)
            {
                DisplayName = schemaEntity.DisplayName;
            }
            if (!this.Comment_Gemini2Poco_Ignore)
            {
                Comment = schemaEntity.Comment;
            }
        }


        /// <summary>
        /// Passes the data protector to each embedded DirectoryItem. Only the four full-object
        /// lists are visited; the _Ref lists and the scalar fields are not. Null lists are skipped,
        /// and so are null elements, through ?.
        /// </summary>
        protected override void ProtectAutomatically(PocoFw.IDataProtector dataProtector)
        {
            if (DelegatedByUsers != null)
            {
                // The import table wins. When it has a key for the collection, only its entry
                // decides, and a null entry means no protection even if the export table holds a
                // non-null entry.
                if (ImportReferenceHandling.ContainsKey(DelegationUser.MemberSchema.DelegatedByUsers))
                {
                    if (ImportReferenceHandling[DelegationUser.MemberSchema.DelegatedByUsers] != null)
                    {
                        // protect collection
                        foreach (DirectoryItem xPoco in DelegatedByUsers)
                        {
                            xPoco?.Protect(dataProtector);
                        }
                    }
                }
                else
                {
                    // The export table is checked only when the import table has no key. So a
                    // collection that is not imported but is exported with full objects is still
                    // protected.
                    if (ExportReferenceHandling.ContainsKey(DelegationUser.MemberSchema.DelegatedByUsers))
                    {
                        if (ExportReferenceHandling[DelegationUser.MemberSchema.DelegatedByUsers] != null)
                        {
                            // protect collection
                            foreach (DirectoryItem xPoco in DelegatedByUsers)
                            {
                                xPoco?.Protect(dataProtector);
                            }
                        }
                    }
                }
            }
            // Same import-then-export decision for DelegatedToUsers.
            if (DelegatedToUsers != null)
            {
                if (ImportReferenceHandling.ContainsKey(DelegationUser.MemberSchema.DelegatedToUsers))
                {
                    if (ImportReferenceHandling[DelegationUser.MemberSchema.DelegatedToUsers] != null)
                    {
                        // protect collection
                        foreach (DirectoryItem xPoco in DelegatedToUsers)
                        {
                            xPoco?.Protect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (ExportReferenceHandling.ContainsKey(DelegationUser.MemberSchema.DelegatedToUsers))
                    {
                        if (ExportReferenceHandling[DelegationUser.MemberSchema.DelegatedToUsers] != null)
                        {
                            // protect collection
                            foreach (DirectoryItem xPoco in DelegatedToUsers)
                            {
                                xPoco?.Protect(dataProtector);
                            }
                        }
                    }
                }
            }
            // Same decision for DelegatedByGroups.
            if (DelegatedByGroups != null)
            {
                if (ImportReferenceHandling.ContainsKey(DelegationUser.MemberSchema.DelegatedByGroups))
                {
                    if (ImportReferenceHandling[DelegationUser.MemberSchema.DelegatedByGroups] != null)
                    {
                        // protect collection
                        foreach (DirectoryItem xPoco in DelegatedByGroups)
                        {
                            xPoco?.Protect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (ExportReferenceHandling.ContainsKey(DelegationUser.MemberSchema.DelegatedByGroups))
                    {
                        if (ExportReferenceHandling[DelegationUser.MemberSchema.DelegatedByGroups] != null)
                        {
                            // protect collection
                            foreach (DirectoryItem xPoco in DelegatedByGroups)
                            {
                                xPoco?.Protect(dataProtector);
                            }
                        }
                    }
                }
            }
            // Same decision for DelegatedToGroups.
            if (DelegatedToGroups != null)
            {
                if (ImportReferenceHandling.ContainsKey(DelegationUser.MemberSchema.DelegatedToGroups))
                {
                    if (ImportReferenceHandling[DelegationUser.MemberSchema.DelegatedToGroups] != null)
                    {
                        // protect collection
                        foreach (DirectoryItem xPoco in DelegatedToGroups)
                        {
                            xPoco?.Protect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (ExportReferenceHandling.ContainsKey(DelegationUser.MemberSchema.DelegatedToGroups))
                    {
                        if (ExportReferenceHandling[DelegationUser.MemberSchema.DelegatedToGroups] != null)
                        {
                            // protect collection
                            foreach (DirectoryItem xPoco in DelegatedToGroups)
                            {
                                xPoco?.Protect(dataProtector);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Mirror of ProtectAutomatically. It uses the same lists and the same import-then-export
        /// decision, so each item that was protected is the one that gets unprotected, provided the
        /// handling tables have not changed in between.
        /// </summary>
        protected override void UnprotectAutomatically(PocoFw.IDataProtector dataProtector)
        {
            // As in ProtectAutomatically, a null list or a null element is skipped.
            if (DelegatedByUsers != null)
            {
                if (ImportReferenceHandling.ContainsKey(DelegationUser.MemberSchema.DelegatedByUsers))
                {
                    if (ImportReferenceHandling[DelegationUser.MemberSchema.DelegatedByUsers] != null)
                    {
                        // unprotect collection
                        foreach (DirectoryItem xPoco in DelegatedByUsers)
                        {
                            xPoco?.Unprotect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (ExportReferenceHandling.ContainsKey(DelegationUser.MemberSchema.DelegatedByUsers))
                    {
                        if (ExportReferenceHandling[DelegationUser.MemberSchema.DelegatedByUsers] != null)
                        {
                            // unprotect collection
                            foreach (DirectoryItem xPoco in DelegatedByUsers)
                            {
                                xPoco?.Unprotect(dataProtector);
                            }
                        }
                    }
                }
            }
            // Same decision as for DelegatedByUsers.
            if (DelegatedToUsers != null)
            {
                if (ImportReferenceHandling.ContainsKey(DelegationUser.MemberSchema.DelegatedToUsers))
                {
                    if (ImportReferenceHandling[DelegationUser.MemberSchema.DelegatedToUsers] != null)
                    {
                        // unprotect collection
                        foreach (DirectoryItem xPoco in DelegatedToUsers)
                        {
                            xPoco?.Unprotect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (ExportReferenceHandling.ContainsKey(DelegationUser.MemberSchema.DelegatedToUsers))
                    {
                        if (ExportReferenceHandling[DelegationUser.MemberSchema.DelegatedToUsers] != null)
                        {
                            // unprotect collection
                            foreach (DirectoryItem xPoco in DelegatedToUsers)
                            {
                                xPoco?.Unprotect(dataProtector);
                            }
                        }
                    }
                }
            }
            // Same decision for DelegatedByGroups.
            if (DelegatedByGroups != null)
            {
                if (ImportReferenceHandling.ContainsKey(DelegationUser.MemberSchema.DelegatedByGroups))
                {
                    if (ImportReferenceHandling[DelegationUser.MemberSchema.DelegatedByGroups] != null)
                    {
                        // unprotect collection
                        foreach (DirectoryItem xPoco in DelegatedByGroups)
                        {
                            xPoco?.Unprotect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (ExportReferenceHandling.ContainsKey(DelegationUser.MemberSchema.DelegatedByGroups))
                    {
                        if (ExportReferenceHandling[DelegationUser.MemberSchema.DelegatedByGroups] != null)
                        {
                            // unprotect collection
                            foreach (DirectoryItem xPoco in DelegatedByGroups)
                            {
                                xPoco?.Unprotect(dataProtector);
                            }
                        }
                    }
                }
            }
            // Same decision for DelegatedToGroups.
            if (DelegatedToGroups != null)
            {
                if (ImportReferenceHandling.ContainsKey(DelegationUser.MemberSchema.DelegatedToGroups))
                {
                    if (ImportReferenceHandling[DelegationUser.MemberSchema.DelegatedToGroups] != null)
                    {
                        // unprotect collection
                        foreach (DirectoryItem xPoco in DelegatedToGroups)
                        {
                            xPoco?.Unprotect(dataProtector);
                        }
                    }
                }
                else
                {
                    if (ExportReferenceHandling.ContainsKey(DelegationUser.MemberSchema.DelegatedToGroups))
                    {
                        if (ExportReferenceHandling[DelegationUser.MemberSchema.DelegatedToGroups] != null)
                        {
                            // unprotect collection
                            foreach (DirectoryItem xPoco in DelegatedToGroups)
                            {
                                xPoco?.Unprotect(dataProtector);
                            }
                        }
                    }
                }
            }
        }


        //-- class Delegation export methods -----------------------------------
        public override void ExportToGeminiObject(Gemini.SellenorDBEntity entity)
        {
            // Object-to-entity copy of the scalar fields only; the collections are written by
            // ExportReferencedObjects. The cast throws for an entity that is not an
            // ObjAccess.Delegation, and the base export runs before any field here is written.
            ObjAccess.Delegation schemaEntity = (ObjAccess.Delegation)entity;
            base.ExportToGeminiObject(schemaEntity);

            // Non-DelegationUser entities receive only DisplayName and Comment.
            DelegationUser theObject = schemaEntity as DelegationUser;
            if (theObject != null)
            {
                // Both conditions are needed: the flag allows the write, and the null check means
                // an unset field leaves the entity's value alone. That also makes the (long) cast
                // below safe.
                if (!this.ViewUserlist_Poco2Gemini_Ignore && ViewUserlist != null)
                {
                    // For example, ViewUserlist = 3 writes 3, while ViewUserlist = null leaves the
                    // stored value as it was.
                    theObject.ViewUserlist = (long)ViewUserlist;
                }
                if (!this.EditUserlist_Poco2Gemini_Ignore && EditUserlist != null)
                {
                    theObject.EditUserlist = (long)EditUserlist;
                }
                if (!this.ViewQuarantine_Poco2Gemini_Ignore && ViewQuarantine != null)
                {
                    theObject.ViewQuarantine = (long)ViewQuarantine;
                }
                if (!this.RequestQuarantine_Poco2Gemini_Ignore && RequestQuarantine != null)
                {
                    theObject.RequestQuarantine = (long)RequestQuarantine;
                }
                if (!this.ReleaseToDelegateQuarantine_Poco2Gemini_Ignore && ReleaseToDelegateQuarantine != null)
                {
                    theObject.ReleaseToDelegateQuarantine = (long)ReleaseToDelegateQuarantine;
                }
                if (!this.DeleteForDelegateQuarantine_Poco2Gemini_Ignore && DeleteForDelegateQuarantine != null)
                {
                    theObject.DeleteForDelegateQuarantine = (long)DeleteForDelegateQuarantine;
                }
            }

            // A null DisplayName or Comment is never written, so JSON input cannot clear these
            // values. An empty string is written as it is.
            if (!this.DisplayName_Poco2Gemini_Ignore && DisplayName != null)
            {
                schemaEntity.DisplayName = DisplayName;
            }
            if (!this.Comment_Poco2Gemini_Ignore && Comment != null)
            {
                schemaEntity.Comment = Comment;
            }
        }

        /// <summary>
        /// Writes the four collections to the entity through the context. For each key in
        /// ExportReferenceHandling, a non-null ExportInfo writes the full-object list and a null
        /// one writes the _Ref list. A missing key, or a null list on the chosen side, leaves that
        /// collection unchanged.
        /// </summary>
        public override void ExportReferencedObjects(Gemini.SellenorDBContext ctx, Gemini.SellenorDBEntity entity)
        {
            ObjAccess.Delegation schemaEntity = (ObjAccess.Delegation)entity;
            base.ExportReferencedObjects(ctx, schemaEntity);

            // Only a DelegationUser has the collections, so other Delegation entities pass through
            // with just the base export.
            DelegationUser theObject = schemaEntity as DelegationUser;
            if (theObject != null)
            {
                if (ExportReferenceHandling.ContainsKey(DelegationUser.MemberSchema.DelegatedByUsers))
                {
                    PocoFw.ExportInfo xExportInfo = ExportReferenceHandling[DelegationUser.MemberSchema.DelegatedByUsers];
                    // Non-null info, the constructor's default, selects the full-object path,
                    // which reads DelegatedByUsers and ignores DelegatedByUsers_Ref.
                    if (xExportInfo != null)
                    {
                        // export collection
                        if (DelegatedByUsers != null)
                        {
                            // The change is recorded before SetMultiObject applies it.
                            // LogAsReference is the ExportInfo setting.
                            Services.SetChangeLogObject<Delegation, DirectoryItem>(this, DelegationUser.MemberSchema.DelegatedByUsers, DelegatedByUsers, xExportInfo.LogAsReference);
                            // IsCreating(theObject) is evaluated on every call, and together with
                            // the ExportInfo it is passed to SetMultiObject. The second type
                            // argument, DirectoryUser, is the entity type of the members.
                            Services.SetMultiObject<DirectoryItem, DirectoryUser>(ctx, DelegatedByUsers, theObject, DelegationUser.MemberSchema.DelegatedByUsers, IsCreating(theObject), xExportInfo);
                        }
                    }
                    else
                    {
                        // A null ExportInfo switches to the reference path, so an object filled
                        // with a null ImportInfo (which fills only DelegatedByUsers_Ref) needs a
                        // matching null ExportInfo for its collection to be written back.
                        if (DelegatedByUsers_Ref != null)
                        {
                            // export reference
                            Services.SetChangeLogReference<Delegation, DirectoryItem.ReferenceObject>(this, DelegationUser.MemberSchema.DelegatedByUsers, DelegatedByUsers_Ref);
                            // The reference path passes no ExportInfo and no creation flag, unlike
                            // the object path.
                            Services.SetMultiReference<DirectoryItem.ReferenceObject, DirectoryUser>(ctx, DelegatedByUsers_Ref, theObject, DelegationUser.MemberSchema.DelegatedByUsers);
                        }
                    }
                }
                // Same object-or-reference choice for DelegatedToUsers, with DirectoryUser as the
                // member type.
                if (ExportReferenceHandling.ContainsKey(DelegationUser.MemberSchema.DelegatedToUsers))
                {
                    PocoFw.ExportInfo xExportInfo = ExportReferenceHandling[DelegationUser.MemberSchema.DelegatedToUsers];
                    if (xExportInfo != null)
                    {
                        // export collection
                        if (DelegatedToUsers != null)
                        {
                            Services.SetChangeLogObject<Delegation, DirectoryItem>(this, DelegationUser.MemberSchema.DelegatedToUsers, DelegatedToUsers, xExportInfo.LogAsReference);
                            Services.SetMultiObject<DirectoryItem, DirectoryUser>(ctx, DelegatedToUsers, theObject, DelegationUser.MemberSchema.DelegatedToUsers, IsCreating(theObject), xExportInfo);
                        }
                    }
                    else
                    {
                        if (DelegatedToUsers_Ref != null)
                        {
                            // export reference
                            Services.SetChangeLogReference<Delegation, DirectoryItem.ReferenceObject>(this, DelegationUser.MemberSchema.DelegatedToUsers, DelegatedToUsers_Ref);
                            Services.SetMultiReference<DirectoryItem.ReferenceObject, DirectoryUser>(ctx, DelegatedToUsers_Ref, theObject, DelegationUser.MemberSchema.DelegatedToUsers);
                        }
                    }
                }
                // Same choice for DelegatedByGroups. The Services calls are typed with
                // DirectoryGroup here.
                if (ExportReferenceHandling.ContainsKey(DelegationUser.MemberSchema.DelegatedByGroups))
                {
                    PocoFw.ExportInfo xExportInfo = ExportReferenceHandling[DelegationUser.MemberSchema.DelegatedByGroups];
                    if (xExportInfo != null)
                    {
                        // export collection
                        if (DelegatedByGroups != null)
                        {
                            Services.SetChangeLogObject<Delegation, DirectoryItem>(this, DelegationUser.MemberSchema.DelegatedByGroups, DelegatedByGroups, xExportInfo.LogAsReference);
                            Services.SetMultiObject<DirectoryItem, DirectoryGroup>(ctx, DelegatedByGroups, theObject, DelegationUser.MemberSchema.DelegatedByGroups, IsCreating(theObject), xExportInfo);
                        }
                    }
                    else
                    {
                        if (DelegatedByGroups_Ref != null)
                        {
                            // export reference
                            Services.SetChangeLogReference<Delegation, DirectoryItem.ReferenceObject>(this, DelegationUser.MemberSchema.DelegatedByGroups, DelegatedByGroups_Ref);
                            Services.SetMultiReference<DirectoryItem.ReferenceObject, DirectoryGroup>(ctx, DelegatedByGroups_Ref, theObject, DelegationUser.MemberSchema.DelegatedByGroups);
                        }
                    }
                }
                // Same choice for DelegatedToGroups, with DirectoryGroup as the member type.
                if (ExportReferenceHandling.ContainsKey(DelegationUser.MemberSchema.DelegatedToGroups))
                {
                    PocoFw.ExportInfo xExportInfo = ExportReferenceHandling[DelegationUser.MemberSchema.DelegatedToGroups];
                    if (xExportInfo != null)
                    {
                        // export collection
                        if (DelegatedToGroups != null)
                        {
                            Services.SetChangeLogObject<Delegation, DirectoryItem>(this, DelegationUser.MemberSchema.DelegatedToGroups, DelegatedToGroups, xExportInfo.LogAsReference);
                            Services.SetMultiObject<DirectoryItem, DirectoryGroup>(ctx, DelegatedToGroups, theObject, DelegationUser.MemberSchema.DelegatedToGroups, IsCreating(theObject), xExportInfo);
                        }
                    }
                    else
                    {
                        if (DelegatedToGroups_Ref != null)
                        {
                            // export reference
                            Services.SetChangeLogReference<Delegation, DirectoryItem.ReferenceObject>(this, DelegationUser.MemberSchema.DelegatedToGroups, DelegatedToGroups_Ref);
                            Services.SetMultiReference<DirectoryItem.ReferenceObject, DirectoryGroup>(ctx, DelegatedToGroups_Ref, theObject, DelegationUser.MemberSchema.DelegatedToGroups);
                        }
                    }
                }
            }
        }

        //-- class Delegation reference class ----------------------------------
        public class ReferenceObject : SellenorDBEntityObjAccess.ReferenceObject
        {
            /// <summary>
            /// Fills the reference form used in other objects' _Ref lists: the base reference data
            /// plus DisplayName. The cast throws for an entity that is not an ObjAccess.Delegation.
            /// </summary>
            protected override void FillAutomatically(Gemini.SellenorDBEntity e)
            {
                ObjAccess.Delegation schemaEntity = (ObjAccess.Delegation)e;
                base.FillAutomatically(schemaEntity);

                // DisplayName is the only Delegation-specific value this reference carries, and it
                // is copied even when null.
                this.DisplayName = schemaEntity.DisplayName;
            }
        }
    }

}
