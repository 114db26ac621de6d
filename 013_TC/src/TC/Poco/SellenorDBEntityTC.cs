/*
 * Base for TC poco entities that adds access rights and an imported change log, and writes linked
 * members back into a database entity. SetAccess and SetChangeLog fill the two JSON properties.
 * Those properties stay null, and are left out of JSON, until they receive non-empty input.
 * ExportSingle and ExportMulti look the member up in ExportReferenceHandling and pick between
 * embedding objects and linking references. In both cases they record the change log through
 * Services before they change the target.
 */
using Newtonsoft.Json;
using ObjAccess.Poco;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using System.Collections.Generic;

namespace TC.Poco
{
    public abstract class SellenorDBEntityTC : PocoEntity
    {
        protected SellenorDBEntityTC()
        {
        }

        /// <summary>
        /// Null until SetAccess is given a non-null right.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AccessRight Access { get; private set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<ChangeLog> ChangeLog { get; private set; }

        /// <summary>
        /// A null ar leaves Access as it was; otherwise a fresh AccessRight replaces any earlier
        /// one and is filled from ar.
        /// </summary>
        public override void SetAccess(ObjAccess.AccessRight ar)
        {
            if (ar == null)
            {
                return;
            }
            Access = new AccessRight();
            Access.Fill(ar, true);
        }

        /// <summary>
        /// A null or empty log keeps ChangeLog unchanged; otherwise Import builds a new list using
        /// convert and replaces the old one.
        /// </summary>
        public override void SetChangeLog(ICollection<ObjAccess.ChangeLog> log, ChangeLogConversionFunctions convert)
        {
            if (log == null || log.Count == 0)
            {
                return;
            }
            ChangeLog = ObjAccess.Poco.ChangeLog.Import(log, convert);
        }

        /// <summary>
        /// Writes one linked member back as the export handling names it: a non-null entry embeds the sent object (created, when
        /// missing, with the schema it names), a null entry links the referenced one. Without an entry, or without a sent object
        /// or reference, the member stays as stored.
        /// </summary>
        protected void ExportSingle<TPoco, TRef, TGemini>(SellenorDBContext ctx, TC.SellenorDBEntityTC target, SellenorRFLSchemaElement member, TPoco value, TRef reference)
            where TPoco : SellenorDBEntityTC where TRef : ReferenceObject where TGemini : TC.SellenorDBEntityTC, new()
        {
            // Members missing from ExportReferenceHandling are skipped entirely, so neither the
            // change log nor the target is touched.
            if (!ExportReferenceHandling.TryGetValue(member, out ExportInfo info)) return;
            if (info != null && value != null)
            {
                // The flag is set before the Services calls, so it is already in place if
                // SetSingleObject creates the object.
                value._UseSchemaNameOnCreation = true;
                // Logged from this object before the target changes; info.LogAsReference is passed
                // through.
                Services.SetChangeLogObject(this, member, value, info.LogAsReference);
                // IsCreating(target) is passed along with info so the call knows the target's
                // state.
                Services.SetSingleObject<TPoco, TGemini>(ctx, value, target, member, IsCreating(target), info);
            }
            else if (info == null && reference != null)
            {
                // The reference is logged first, then linked into the target.
                Services.SetChangeLogReference(this, member, reference);
                Services.SetSingleReference<TRef, TGemini>(ctx, reference, target, member);
            }
        }

        /// <summary>
        /// Writes one linked list back as <see cref="ExportSingle"/> writes a single member.
        /// </summary>
        protected void ExportMulti<TPoco, TRef, TGemini>(SellenorDBContext ctx, TC.SellenorDBEntityTC target, SellenorRFLSchemaElement member, List<TPoco> values, List<TRef> references)
            where TPoco : SellenorDBEntityTC where TRef : ReferenceObject where TGemini : TC.SellenorDBEntityTC, new()
        {
            if (!ExportReferenceHandling.TryGetValue(member, out ExportInfo info)) return;
            if (info != null && values != null)
            {
                // Every sent value is flagged before SetMultiObject, as in the single-member path.
                values.ForEach(value => value._UseSchemaNameOnCreation = true);
                Services.SetChangeLogObject<SellenorDBEntityTC, TPoco>(this, member, values, info.LogAsReference);
                Services.SetMultiObject<TPoco, TGemini>(ctx, values, target, member, IsCreating(target), info);
            }
            else if (info == null && references != null)
            {
                Services.SetChangeLogReference<SellenorDBEntityTC, TRef>(this, member, references);
                Services.SetMultiReference<TRef, TGemini>(ctx, references, target, member);
            }
        }

        /// <summary>
        /// The reference type that TRef must derive from in ExportSingle and ExportMulti; it hides
        /// PocoEntity.ReferenceObject through new.
        /// </summary>
        public new abstract class ReferenceObject: PocoEntity.ReferenceObject
        {
        }
    }
}
