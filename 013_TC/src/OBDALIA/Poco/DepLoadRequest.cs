/*
 * Maps a TC.DepLoadRequest entity to and from a JSON-serializable object that carries two child
 * collections, Items and GlobalDependencies. Each collection travels in one of two forms, chosen
 * per member by the inherited reference-handling maps. A null map entry selects reference mode,
 * which fills only the _Ref list. A non-null entry selects embedded mode, where full child objects
 * are built with that entry. FillAutomatically builds these lists on import, the protect and
 * unprotect methods pass a data protector down to embedded children, and ExportReferencedObjects
 * writes whichever form is present back onto the entity with change-log entries.
 */
using TC;
namespace OBDALIA.Poco
{
    using TC.Poco;
    using Services = TC.Poco.Services;
    using System.Collections.Generic;
    using MelvoRa.Gemini;



    using Newtonsoft.Json;
    using System.Dynamic;

    using System.Linq.Expressions;


    #nullable enable

    /// <summary>
    /// ImportReferenceHandling, ExportReferenceHandling, IsCreating and the base fill and export
    /// steps are used unqualified and come from SellenorDBEntityTC. This class only adds handling
    /// for the two collections.
    /// </summary>
    public class DepLoadRequest : SellenorDBEntityTC
    {

        /// <summary>
        /// Embedded form of the items, set only when the import entry for Items is non-null. It is
        /// left out of the JSON while it is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<global::TC.Poco.DepLoadItem>? Items;
        /// <summary>
        /// Reference form of the items, set only when the import entry for Items is present but
        /// null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<global::TC.Poco.DepLoadItem.ReferenceObject>? Items_Ref;
        /// <summary>
        /// Embedded form of the global dependencies, with the same rule as Items.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<global::TC.Poco.DepObject>? GlobalDependencies;
        /// <summary>
        /// Reference form of the global dependencies, set when the import entry for this member is
        /// null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<global::TC.Poco.DepObject.ReferenceObject>? GlobalDependencies_Ref;



        /// <summary>
        /// Copies the entity's scalar data through the base class, then fills at most one of the
        /// two lists for each collection. The import handling entry for that member decides which
        /// list is filled.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            var myObject = (TC.DepLoadRequest)e;
            // The base runs first, so inherited members are filled before the collections are
            // looked at.
            base.FillAutomatically(myObject, noid);

            var mi = myObject;

            // If a member is absent from ImportReferenceHandling, nothing is copied for it, so
            // both of its lists stay null and neither appears in the JSON.
            if (ImportReferenceHandling.ContainsKey(TC.DepLoadRequest.MemberSchema.Items))
            {
                var c_o = mi.Items;
                // An empty collection also leaves both lists null instead of producing an empty
                // list.
                if (c_o.Count > 0)
                {
                    var ii = ImportReferenceHandling[TC.DepLoadRequest.MemberSchema.Items];
                    // A null entry means reference mode. Each entity becomes a ReferenceObject, so
                    // three items yield three Items_Ref entries while Items stays null.
                    if (ii == null)
                    {
                        Items_Ref = new System.Collections.Generic.List<global::TC.Poco.DepLoadItem.ReferenceObject>();
                        foreach (var item in c_o)
                        {
                            var item_ref = new DepLoadItem.ReferenceObject();
                            item_ref.Fill(item);
                            Items_Ref.Add(item_ref);
                        }
                    }
                    else
                    {
                        // A non-null entry means embedded mode. The entry ii and the noid flag are
                        // handed to each child, so each child applies the same handling to its own
                        // members.
                        Items = new System.Collections.Generic.List<global::TC.Poco.DepLoadItem>();
                        foreach (var item in c_o)
                        {
                            var item_poco = new DepLoadItem();
                            item_poco.FillEmbedded((SellenorDBEntity)item, noid, ii);
                            Items.Add(item_poco);
                        }
                    }
                }

            }
            // This uses the same two-way choice as Items, applied to the dependency list.
            if (ImportReferenceHandling.ContainsKey(TC.DepLoadRequest.MemberSchema.GlobalDependencies))
            {
                var c_o = mi.GlobalDependencies;
                if (c_o.Count > 0)
                {
                    var ii = ImportReferenceHandling[TC.DepLoadRequest.MemberSchema.GlobalDependencies];
                    if (ii == null)
                    {
                        GlobalDependencies_Ref = new System.Collections.Generic.List<global::TC.Poco.DepObject.ReferenceObject>();
                        foreach (var item in c_o)
                        {
                            var item_ref = new DepObject.ReferenceObject();
                            item_ref.Fill(item);
                            GlobalDependencies_Ref.Add(item_ref);
                        }
                    }
                    else
                    {
                        GlobalDependencies = new System.Collections.Generic.List<global::TC.Poco.DepObject>();
                        foreach (var item in c_o)
                        {
                            var item_poco = new DepObject();
                            item_poco.FillEmbedded((SellenorDBEntity)item, noid, ii);
                            GlobalDependencies.Add(item_poco);
                        }
                    }
                }

            }


        }

        /// <summary>
        /// Calls Protect on embedded children only. Reference lists are never visited here.
        /// </summary>
        protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {

            if (this.Items != null)
            {
                // Import handling takes precedence. When it lists the member, protection happens
                // only for a non-null entry, and export handling is not consulted even if it holds
                // a value.
                if (ImportReferenceHandling.ContainsKey(TC.DepLoadRequest.MemberSchema.Items))
                {
                    if (ImportReferenceHandling[TC.DepLoadRequest.MemberSchema.Items] != null)
                    {
                        foreach (var elem in this.Items)
                        {
                            // Null elements are passed over instead of failing the whole list.
                            if (elem == null)
                            {
                                // Skip
                            }
                            else
                            {
                                elem.Protect(dataProtector);
                            }
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.DepLoadRequest.MemberSchema.Items) && ExportReferenceHandling[TC.DepLoadRequest.MemberSchema.Items] != null)
                {
                    // This branch is reached only when import handling lacks the member. The
                    // export entry must be non-null, which matches the embedded branch of
                    // ExportReferencedObjects.
                    foreach (var elem in this.Items)
                    {
                        if (elem == null)
                        {
                            // Skip
                        }
                        else
                        {
                            elem.Protect(dataProtector);
                        }
                    }
                }
            }
            // The same precedence and null-skipping rules apply to GlobalDependencies.
            if (this.GlobalDependencies != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.DepLoadRequest.MemberSchema.GlobalDependencies))
                {
                    if (ImportReferenceHandling[TC.DepLoadRequest.MemberSchema.GlobalDependencies] != null)
                    {
                        foreach (var elem in this.GlobalDependencies)
                        {
                            if (elem == null)
                            {
                                // Skip
                            }
                            else
                            {
                                elem.Protect(dataProtector);
                            }
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.DepLoadRequest.MemberSchema.GlobalDependencies) && ExportReferenceHandling[TC.DepLoadRequest.MemberSchema.GlobalDependencies] != null)
                {
                    foreach (var elem in this.GlobalDependencies)
                    {
                        if (elem == null)
                        {
                            // Skip
                        }
                        else
                        {
                            elem.Protect(dataProtector);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors ProtectAutomatically branch for branch, calling Unprotect instead of Protect on
        /// the same set of children.
        /// </summary>
        protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            if (this.Items != null)
            {
                // As in ProtectAutomatically, a member listed with a null import entry is skipped
                // without checking export handling.
                if (ImportReferenceHandling.ContainsKey(TC.DepLoadRequest.MemberSchema.Items))
                {
                    if (ImportReferenceHandling[TC.DepLoadRequest.MemberSchema.Items] != null)
                    {
                        foreach (var elem in this.Items)
                        {
                            if (elem == null)
                            {
                                // Skip
                            }
                            else
                            {
                                elem.Unprotect(dataProtector);
                            }
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.DepLoadRequest.MemberSchema.Items) && ExportReferenceHandling[TC.DepLoadRequest.MemberSchema.Items] != null)
                {
                    foreach (var elem in this.Items)
                    {
                        if (elem == null)
                        {
                            // Skip
                        }
                        else
                        {
                            elem.Unprotect(dataProtector);
                        }
                    }
                }
            }
            // GlobalDependencies follows the same branch rules as Items above.
            if (this.GlobalDependencies != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.DepLoadRequest.MemberSchema.GlobalDependencies))
                {
                    if (ImportReferenceHandling[TC.DepLoadRequest.MemberSchema.GlobalDependencies] != null)
                    {
                        foreach (var elem in this.GlobalDependencies)
                        {
                            if (elem == null)
                            {
                                // Skip
                            }
                            else
                            {
                                elem.Unprotect(dataProtector);
                            }
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.DepLoadRequest.MemberSchema.GlobalDependencies) && ExportReferenceHandling[TC.DepLoadRequest.MemberSchema.GlobalDependencies] != null)
                {
                    foreach (var elem in this.GlobalDependencies)
                    {
                        if (elem == null)
                        {
                            // Skip
                        }
                        else
                        {
                            elem.Unprotect(dataProtector);
                        }
                    }
                }
            }
        }

        protected void DeactivateAllGemini2Poco()
        {
        }

        protected void DeactivateAllPoco2Gemini()
        {
        }

        /// <summary>
        /// No member-specific values are written here. The cast throws InvalidCastException for any
        /// entity that is not a TC.DepLoadRequest, before the base export runs.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            var myObject = (TC.DepLoadRequest)entity;
            base.ExportToGeminiObject(myObject);
        }

        /// <summary>
        /// Writes the collections back onto the entity after the base has exported its own
        /// references. The form used for each member is decided by ExportReferenceHandling, with
        /// the same null or non-null meaning as on import.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            var myObject = (TC.DepLoadRequest)entity;
            base.ExportReferencedObjects(ctx, myObject);
            // Members absent from ExportReferenceHandling leave the entity's collection unchanged.
            if (ExportReferenceHandling.ContainsKey(TC.DepLoadRequest.MemberSchema.Items))
            {
                var ei = ExportReferenceHandling[TC.DepLoadRequest.MemberSchema.Items];
                // A non-null entry selects embedded mode. The change log records the list first,
                // as references when ei.LogAsReference is set. Then SetMultiObject writes the full
                // children, told whether the parent is being created.
                if (ei != null)
                {
                    // With a non-null entry but a null Items list, nothing is logged or written,
                    // even if Items_Ref holds data.
                    if (this.Items != null)
                    {
                        Services.SetChangeLogObject(this, TC.DepLoadRequest.MemberSchema.Items, this.Items, ei.LogAsReference);
                        Services.SetMultiObject<DepLoadItem, TC.DepLoadItem>(ctx, this.Items, myObject, TC.DepLoadRequest.MemberSchema.Items, IsCreating(myObject), ei);
                    }
                }
                else if (this.Items_Ref != null)
                {
                    // A null entry selects reference mode, using Items_Ref in the shape
                    // FillAutomatically produces. When Items_Ref is null too, nothing happens for
                    // this member.
                    Services.SetChangeLogReference(this, TC.DepLoadRequest.MemberSchema.Items, this.Items_Ref);
                    Services.SetMultiReference<DepLoadItem.ReferenceObject, TC.DepLoadItem>(ctx, this.Items_Ref, myObject, TC.DepLoadRequest.MemberSchema.Items);
                }
            }
            // GlobalDependencies goes through the same two branches, with DepObject as the child
            // type.
            if (ExportReferenceHandling.ContainsKey(TC.DepLoadRequest.MemberSchema.GlobalDependencies))
            {
                var ei = ExportReferenceHandling[TC.DepLoadRequest.MemberSchema.GlobalDependencies];
                if (ei != null)
                {
                    if (this.GlobalDependencies != null)
                    {
                        Services.SetChangeLogObject(this, TC.DepLoadRequest.MemberSchema.GlobalDependencies, this.GlobalDependencies, ei.LogAsReference);
                        Services.SetMultiObject<DepObject, TC.DepObject>(ctx, this.GlobalDependencies, myObject, TC.DepLoadRequest.MemberSchema.GlobalDependencies, IsCreating(myObject), ei);
                    }
                }
                else if (this.GlobalDependencies_Ref != null)
                {
                    Services.SetChangeLogReference(this, TC.DepLoadRequest.MemberSchema.GlobalDependencies, this.GlobalDependencies_Ref);
                    Services.SetMultiReference<DepObject.ReferenceObject, TC.DepObject>(ctx, this.GlobalDependencies_Ref, myObject, TC.DepLoadRequest.MemberSchema.GlobalDependencies);
                }
            }
        }



        #region reference objects

        /// <summary>
        /// The reference form adds no members of its own beyond the base reference object.
        /// </summary>
        public class ReferenceObject : TC.Poco.SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                // The cast only checks the entity type; all copying is done by the base fill.
                var myObject = (TC.DepLoadRequest)e;
                base.FillAutomatically(myObject);
            }
        }
        #endregion
    }
}
