/*
 * Turns a tree of ChangeLogObject entries into indented JSON describing an entity before and after
 * a create, update or delete, and tells whether such a tree holds any change. Serialize picks the
 * shape by action: the full object after a create, the full object before a delete, and paired
 * before/after objects holding only differing attributes for an update. CreateChangedObject and
 * CreateFullObject recurse through related single and multi entities, writing either full nested
 * objects or short references. GetData masks encrypted values and formats dates, keys and
 * durations. Both public methods log their elapsed milliseconds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.json;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using Newtonsoft.Json;
using GeminiJson = MelvoRa.Gemini.Serializer.json.JsonObject;

namespace MelvoRa.Msx.Frontend.Webclient.Changelogs.SerializerJson
{
    internal class ChangeLogSerializer
    {
        #region fields and constructors

        private const string CryptedSchemaElementValue = "***";

        private const long RootEntityObjectId = -2147483548L;

        /// <summary>
        /// A private copy of the caller's options, so later changes to the passed instance do not
        /// affect this serializer.
        /// </summary>
        private readonly Options _options;

        public ChangeLogSerializer(Options opt = null)
        {
            // A null argument yields defaults: dates not local, durations without millis but with
            // days.
            _options = new Options(opt);
        }

        #endregion

        #region public methods

        public bool HasChanged(ChangeLogObject clob)
        {
            // Resolved by reflection on each call so the timing log can name the method.
            var          method   = typeof(ChangeLogSerializer).GetMethod(nameof(HasChanged), new[] { typeof(ChangeLogObject) });
            var          ts       = Stopwatch.GetTimestamp();

            try
            {
                // No entity, or no underlying object, counts as unchanged.
                if (clob.Entity?.Object == null) return false;

                if (clob.Entity.Action == (long)ObjAccess.Root.ChangeType.Delete)
                {
                    return true;
 
                }

                // Any recorded attribute change is enough; related entities are only inspected
                // when there is none.
                if (clob.Entity.Changes.Count > 0) return true;

                // Each key of the Before map is also read from the After map.
                foreach (var se in clob.RelatedSingleEntitiesBefore.Keys)
                {
                    var after  = clob.RelatedSingleEntitiesAfter[se];
                    var before = clob.RelatedSingleEntitiesBefore[se];

                    // The slot is empty on both sides, so there is nothing to compare.
                    if (after?.Entity?.Object == null && before?.Change == null) continue;

                    // A slot filled on one side only means a relation was set or cleared.
                    if (after?.Entity?.Object == null && before?.Change != null || after?.Entity?.Object != null && before?.Change == null) return true;

                    var beforeEntity = before.Change.Entity.Object;
                    // A different object instance, or a change inside the same related entry,
                    // counts as a change.
                    if (!ReferenceEquals(after.Entity.Object, beforeEntity) || after.HasChanged()) return true;
                }

                foreach (var se in clob.RelatedMultiEntitiesBefore.Keys)
                {
                    var afterList  = clob.RelatedMultiEntitiesAfter[se];
                    var beforeList = clob.RelatedMultiEntitiesBefore[se];

                    // Two empty lists are skipped.
                    if (afterList.Count != 0 || beforeList.Changes.Count != 0)
                    {
                        // Differing counts mean items were added or removed, e.g. 3 before and 2
                        // after.
                        if (afterList.Count != beforeList.Changes.Count)
                        {
                            return true;
                        }

                        // With the same count, a before item that has no SameEntity match after
                        // means an item was swapped for another.
                        if (beforeList.Changes.Except(afterList, new SameEntity()).Count() != 0)
                        {
                            return true;
                        }

                        // Membership is unchanged, so look for changes inside each related entry
                        // through its own HasChanged.
                        foreach (var after in afterList)
                        {
                            if (after.HasChanged()) return true;
                        }
                    }
                }

                return false;
            }
            finally
            {
                // Integer division truncates: 25,000 ticks at a frequency of 10,000,000 gives 2
                // ms.
                var elapsedMs = (Stopwatch.GetTimestamp() - ts) * 1000 / Stopwatch.Frequency;
                // Runs in finally, so early returns and exceptions are timed too.
                MethodTimeLogger.Log(method, elapsedMs);
            }
        }

        public string Serialize(ChangeLogObject clob)
        {
            var          method   = typeof(ChangeLogSerializer).GetMethod(nameof(Serialize), new[] { typeof(ChangeLogObject) });
            var          ts       = Stopwatch.GetTimestamp();

            try
            {
                if (clob.Entity?.Object == null)
                {
                    // Only a nested entry may lack an entity; a missing top-level entity is an
                    // error.
                    if (clob.Parent == null) throw new ChangeLogSerializerException("Main changelog entity MUST NOT be NULL");
                    // Skip root entity
                    return null;
                }

                JsonObject entityObject;
                // Create and Delete serialize the whole object; Update serializes only the
                // differences.
                switch (clob.Entity.Action)
                {
                    case (long)ObjAccess.Root.ChangeType.Create:
                        // After object required
                        entityObject = new JsonObject {{"after", CreateFullObject(clob)}};

                        break;

                    case (long)ObjAccess.Root.ChangeType.Update:
                        // Before and After objects required
                        var objBeforeAfter = CreateChangedObject(clob);
                        entityObject = new JsonObject
                                       {
                                           {"before", objBeforeAfter.Before},
                                           {"after", objBeforeAfter.After}
                                       };

                        break;

                    case (long)ObjAccess.Root.ChangeType.Delete:
                        // Before object required
                        entityObject = new JsonObject {{"before", CreateFullObject(clob)}};

                        break;

                    default: throw new ChangeLogSerializerException($"Action type {clob.Entity.Action} is not implemented");
                }

                string retval;
                using (var jsonOut = new StringWriter())
                {
                    // Nested JsonObject and List values serialize as JSON objects and arrays.
                    var serializer = JsonSerializer.Create();
                    serializer.Formatting = Formatting.Indented;
                    serializer.Serialize(jsonOut, entityObject, entityObject.GetType());
                    jsonOut.Flush();
                    retval = jsonOut.ToString();
                }

                return retval;
            }
            finally
            {
                var elapsedMs = (Stopwatch.GetTimestamp() - ts) * 1000 / Stopwatch.Frequency;
                MethodTimeLogger.Log(method, elapsedMs);
            }
        }

        #endregion

        #region Create Objects

        /// <summary>
        /// Builds the update diff for one entry and recurses into related entities; for attribute
        /// changes, the old value comes from chg.Value and the new value is read from the live
        /// object.
        /// </summary>
        private BeforeAfterObject CreateChangedObject(ChangeLogObject clob)
        {
            var beforeAfterObj = new BeforeAfterObject(clob.Entity);
            foreach (var chg in clob.Entity.Changes)
            {
                // Binary fields, relation elements and the ignored id and date attributes are left
                // out.
                if (chg.SE.Type != typeof(byte[])
                 && !chg.SE.IsRelationSE
                 && !IgnoredAttributes.Contains(chg.SE))
                {
                    var attrName = CreateAttributeName(chg.SE);
                    beforeAfterObj.Before[attrName] = GetData(chg.Value, chg.SE);
                    beforeAfterObj.After[attrName]  = GetData(chg.SE.GetData(clob.Entity.Object), chg.SE);
                }
            }

            foreach (var se in clob.RelatedSingleEntitiesBefore.Keys)
            {
                var isReference = clob.RelatedSingleEntitiesBefore[se].IsReference;
                // Despite its name, after holds the Before map's change and is written to the
                // Before side; before holds the After map's entry and is written to the After
                // side.
                var after       = clob.RelatedSingleEntitiesBefore[se].Change;
                ChangeLogObject before = null;
                if (clob.RelatedSingleEntitiesAfter.ContainsKey(se))
                {
                    before = clob.RelatedSingleEntitiesAfter[se];
                }

                var attrName = CreateAttributeName(se, clob.RelatedSingleEntitiesBefore[se].CustomName, isReference);
                if (after?.Entity?.Object != null)
                {
                    // The same related object is on both sides: either repeat its reference on
                    // both sides or diff it recursively.
                    if (before?.Entity?.Object != null && after.Entity.Object.Equals(before.Entity.Object))
                    {
                        if (isReference)
                        {
                            beforeAfterObj.Before[attrName] = CreateReference(after.Entity.Object);
                            beforeAfterObj.After[attrName]  = CreateReference(before.Entity.Object);
                        }
                        else
                        {
                            // Nothing is recorded inside the nested entry, so the attribute is
                            // left out of both sides.
                            if (before.Entity.Changes.Count == 0 && before.RelatedSingleEntitiesBefore.Count == 0 && before.RelatedMultiEntitiesBefore.Count == 0) continue;

                            var subObj = CreateChangedObject(before);
                            beforeAfterObj.Before[attrName] = subObj.Before;
                            beforeAfterObj.After[attrName]  = subObj.After;
                        }

                        // Skips the one-sided writes below once this case is handled.
                        continue;
                    }
                }

                // Otherwise the relation points elsewhere, or was set or cleared: each present
                // side is written whole, and an absent side gets no attribute.
                if (after?.Entity?.Object != null)
                {
                    beforeAfterObj.Before[attrName] = isReference ? CreateReference(after.Entity.Object) : CreateFullObject(after);
                }

                if (before?.Entity?.Object != null)
                {
                    beforeAfterObj.After[attrName] = isReference ? CreateReference(before.Entity.Object) : CreateFullObject(before);
                }
            }

            foreach (var se in clob.RelatedMultiEntitiesBefore.Keys)
            {
                var isReference = clob.RelatedMultiEntitiesBefore[se].IsReference;
                // As above, afterList holds the Before map's changes and beforeList the After
                // map's entries that have an object.
                var afterList   = clob.RelatedMultiEntitiesBefore[se].Changes;
                var beforeList  = clob.RelatedMultiEntitiesAfter[se].Where(clog => clog?.Entity?.Object != null);
                var attrName    = CreateAttributeName(se, clob.RelatedMultiEntitiesBefore[se].CustomName, isReference);

                // Intersect yields items of beforeList (the After-map entries) that also appear in
                // afterList; SameEntity decides equality.
                var objsMatched = beforeList.Intersect(afterList, new SameEntity());
                var beforeChanges = new List<JsonObject>();
                var afterChanges  = new List<JsonObject>();

                // Reference lists produce no nested diff for kept items; only contained objects
                // are compared recursively.
                if (!isReference)
                {
                    var matchedLogs = CreateChangedObjectList(objsMatched);
                    beforeChanges.AddRange(matchedLogs.Before);
                    afterChanges.AddRange(matchedLogs.After);
                }

                // With prior {A,B} and current {B,C}: B is diffed, C is added to the After side,
                // and A is removed and goes to the Before side.
                var added           = beforeList.Except(afterList, new SameEntity());
                var addedJsonLogs   = CreateObjectList(added, isReference);
                if (addedJsonLogs.Count != 0) afterChanges.AddRange(addedJsonLogs);

                var  removed     = afterList.Except(beforeList, new SameEntity());
                var  removedLogs = CreateObjectList(removed, isReference);
                if (removedLogs.Count != 0) beforeChanges.AddRange(removedLogs);

                // The attribute appears on a side only when that side has something to show.
                if (beforeChanges.Count != 0) beforeAfterObj.Before[attrName] = beforeChanges;
                if (afterChanges.Count != 0) beforeAfterObj.After[attrName]   = afterChanges;
            }

            return beforeAfterObj;
        }

        private BeforeAfterObjectList CreateChangedObjectList(IEnumerable<ChangeLogObject> col)
        {
            var retval = new BeforeAfterObjectList();

            foreach (var clog in col)
            {
                // Entries with no entity, no attribute changes and empty related maps are skipped.
                if (clog.Entity != null && (clog.Entity.Changes.Count != 0 || clog.RelatedSingleEntitiesBefore.Count != 0 || clog.RelatedMultiEntitiesBefore.Count != 0))
                {
                    var changeObj = CreateChangedObject(clog);
                    if (changeObj.Before != null) retval.Before.Add(changeObj.Before);
                    if (changeObj.After != null) retval.After.Add(changeObj.After);
                }
            }

            return retval;
        }

        private JsonObject CreateReference(SellenorDBEntity e)
        {
            // Falls back to GeminiID when the display-name lookup or its value is null.
            var se = e.Schema.SE(JsonObject.DisplayName);
            return new JsonObject
                   {
                       {nameof(SellenorDBEntity.ObjectID), e.ObjectID},
                       {JsonObject.DisplayName, se?.GetData(e) ?? e.GeminiID},
                       {GeminiJson.JsonString.Name.GEMINIID, e.GeminiID}
                   };
        }

        /// <summary>
        /// Writes the header fields and every property except binary and ignored ones, then related
        /// single and multi entities.
        /// </summary>
        private JsonObject CreateFullObject(ChangeLogObject clob)
        {
            var retval = new JsonObject
                         {
                             {GeminiJson.JsonString.Name.CLASSKEY, clob.Entity.Object.ClassKey.Value},
                             {GeminiJson.JsonString.Name.CLASSNAME, clob.Entity.Object.ClassName},
                             {GeminiJson.JsonString.Name.GEMINIID, clob.Entity.GeminiID}
                         };
            if (clob.Entity.Object.Schema.SchemaElementsByName.ContainsKey(JsonObject.DisplayName))
            {
                var se = clob.Entity.Object.Schema.SE(JsonObject.DisplayName);
                retval[GeminiJson.JsonString.Name.DISPLAYNAME] = se.GetData(clob.Entity.Object);
            }

            foreach (var se in clob.Entity.Object.Schema.PropertyElements)
            {
                if (se.Type != typeof(byte[]) && !IgnoredAttributes.Contains(se))
                {
                    if (se == SellenorDBEntity.MemberSchema.ID)
                    {
                        se.GetData(clob.Entity.Object, out long id);
                        if (id == RootEntityObjectId)
                        {
                            continue;
                        }
                    }

                    var attrName = CreateAttributeName(se);
                    retval[attrName] = GetData(se.GetData(clob.Entity.Object), se);
                }
            }

            foreach (var se in clob.RelatedSingleEntitiesBefore.Keys)
            {
                var isReference = clob.RelatedSingleEntitiesBefore[se].IsReference;
                // For a create, the new state sits in the After map; otherwise the prior state in
                // the Before map is used.
                var clogObject  = clob.Entity.Action == (long)ObjAccess.Root.ChangeType.Create
                                      ? clob.RelatedSingleEntitiesAfter[se]
                                      : clob.RelatedSingleEntitiesBefore[se].Change;
                if (clogObject?.Entity?.Object != null)
                {
                    var attrName = CreateAttributeName(se, clob.RelatedSingleEntitiesBefore[se].CustomName, isReference);
                    retval[attrName] = isReference ? CreateReference(clogObject.Entity.Object) : CreateFullObject(clogObject);
                }
            }

            foreach (var se in clob.RelatedMultiEntitiesBefore.Keys)
            {
                var isReference = clob.RelatedMultiEntitiesBefore[se].IsReference;
                var clogList = clob.Entity.Action == (long)ObjAccess.Root.ChangeType.Create
                                   ? clob.RelatedMultiEntitiesAfter[se]
                                   : clob.RelatedMultiEntitiesBefore[se].Changes;

                // A null list aborts serialization; an empty list just omits the attribute.
                if (clogList == null) throw new ChangeLogSerializerException("Cannot create FULL change object because change description object list (ChangeLogObject) is missing");

                if (clogList.Count != 0)
                {
                    var attrName = CreateAttributeName(se, clob.RelatedMultiEntitiesBefore[se].CustomName, isReference);
                    retval[attrName] = CreateObjectList(clogList, isReference);
                }
            }


            return retval;
        }

        private List<JsonObject> CreateObjectList(IEnumerable<ChangeLogObject> col, bool is_reference)
        {
            var retval = new List<JsonObject>();

            foreach (var clog in col)
            {
                // Reference mode writes only ObjectID, display name and GeminiID.
                var jsonObj = is_reference ? CreateReference(clog.Entity.Object) : CreateFullObject(clog);
                retval.Add(jsonObj);
            }

            return retval;
        }

        #endregion

        #region private methods

        private static string GetElementName(SellenorRFLSchemaElement se)
        {
            var retval = se.Name;
            // Case-insensitive: "Owner_RefId" becomes "Owner"; the 6 removed characters are the
            // suffix length.
            if (retval.EndsWith("_refid", StringComparison.OrdinalIgnoreCase))
            {
                retval = retval.Substring(0, se.Name.Length - 6);
            }

            return retval;
        }

        /// <summary>
        /// A custom name replaces the element name; references get "_Ref", other relation elements
        /// "_Obj", and plain attributes nothing. For example, "Owner_refid" as a non-reference
        /// relation gives "Owner_Obj".
        /// </summary>
        private static string CreateAttributeName(SellenorRFLSchemaElement se, string custom_name = null, bool is_reference = false)
        {
            var retval = custom_name ?? GetElementName(se);
            if (is_reference) retval += "_Ref";
            else if (se.IsRelationSE) retval += "_Obj";
            return retval;

        }

        private object GetData(object retval, SellenorRFLSchemaElement schemaElement)
        {
            // Encrypted elements are written as "***" whatever their value, including null.
            if (schemaElement.Crypted)
            {
                retval = CryptedSchemaElementValue;
            }
            else
            {
                if (retval is SellenorDateTime datetime)
                {
                    // The date style follows Options.DateAsLocal.
                    retval = datetime.AsString(false, _options.DateAsLocal);
                }
                else if (retval is SellenorKey grpkey)
                {
                    retval = grpkey.Value;
                }
                else if (retval is SellenorDuration duration)
                {
                    // Duration text follows the millis and days flags; by default days are on and
                    // millis off.
                    retval = duration.AsString(_options.DurationWithMillis, _options.DurationWithDays);
                }
            }

            // Other values, including null, pass through unchanged for Newtonsoft to write.
            return retval;
        }

        #endregion

        #region private properties

        /// <summary>
        /// A new array is built on each access; Contains is checked against these three elements.
        /// </summary>
        private static IEnumerable<SellenorRFLSchemaElement> IgnoredAttributes =>
            new[]
            {
                SellenorDBEntity.MemberSchema.ID,
                SellenorDBEntity.MemberSchema.LastModDate,
                SellenorDBEntity.MemberSchema.MasterID
            };

        #endregion

        #region Options class

        public class Options
        {
            /// <summary>
            /// Copy constructor: null leaves the defaults, otherwise all four settings are copied.
            /// </summary>
            public Options(Options other = null)
            {
                if (other == null) return;

                CryptEngine         = other.CryptEngine;
                DateAsLocal         = other.DateAsLocal;
                DurationWithMillis  = other.DurationWithMillis;
                DurationWithDays    = other.DurationWithDays;
            }

            public SellenorDBICrypt CryptEngine         { get; set; }
            public bool        DateAsLocal         { get; set; }
            public bool        DurationWithMillis  { get; set; }
            public bool        DurationWithDays    { get; set; } = true;
        }

        #endregion Options class
    }
}
