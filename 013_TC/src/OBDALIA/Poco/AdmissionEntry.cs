/*
 * Carries one TC.AdmissionEntry between the store and JSON. The record's content is four links: an
 * admission list, an address list of users, and two access permissions. Each link has two transfer
 * fields, a full embedded object and a short ReferenceObject, and the ImportReferenceHandling and
 * ExportReferenceHandling maps choose between them per link. No key means the link is skipped, a
 * null value means the reference form, and a non-null value means the embedded form.
 * FillAutomatically follows the import map, ExportReferencedObjects follows the export map, and
 * Protect and Unprotect run on embedded links only.
 */
using TC;
namespace OBDALIA.Poco
{
    using TC.Poco;
    using Services = TC.Poco.Services;
    using Newtonsoft.Json;
    using MelvoRa.Gemini;

    /// <summary>
    /// A single FillAutomatically call sets at most one field of each pair, and during export only
    /// the field chosen by the export map is read.
    /// </summary>
    public class AdmissionEntry : SellenorDBEntityTC
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]

        public AdmissionList AdmissionList;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]

        public AdmissionList.ReferenceObject AdmissionList_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]

        public AddressListBase Users;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]

        public AddressListBase.ReferenceObject Users_Ref;

        /// <summary>
        /// AccessAdmin and AccessPers share the AccessPermission transfer type, although the stored
        /// links are TC.AccessAdministrator and TC.AccessPersonal. The generic arguments in
        /// ExportReferencedObjects keep the two apart.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]

        public AccessPermission AccessAdmin;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]

        public AccessPermission.ReferenceObject AccessAdmin_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]

        public AccessPermission AccessPers;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]

        public AccessPermission.ReferenceObject AccessPers_Ref;

        /// <summary>
        /// All four links go through the same steps. Example for AdmissionList: with no key in
        /// ImportReferenceHandling, neither AdmissionList nor AdmissionList_Ref is touched. With
        /// the key mapped to null, AdmissionList_Ref is built from the stored list. With the key
        /// mapped to an ImportInfo, a full AdmissionList is built by FillEmbedded, which gets the
        /// same noid flag and that info.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            TC.AdmissionEntry o = (TC.AdmissionEntry)e;
            base.FillAutomatically(o, noid);
            if (true == this.ImportReferenceHandling.ContainsKey(TC.AdmissionEntry.MemberSchema.AdmissionList))
            {
                TC.AdmissionList tmpref;
                tmpref = o.AdmissionList;
                // A stored link that is null sets neither field, so the link is simply absent from
                // the JSON.
                if (null != tmpref)
                {
                    MelvoRa.Gemini.Poco.ImportInfo tmpinfo = ImportReferenceHandling[TC.AdmissionEntry.MemberSchema.AdmissionList];
                    // Null info asks for the short reference form; the presence of the key alone
                    // opts the link in.
                    if (null == tmpinfo)
                    {
                        this.AdmissionList_Ref = new AdmissionList.ReferenceObject();
                        this.AdmissionList_Ref.Fill(tmpref);
                    }
                    else
                    {
                        this.AdmissionList = new AdmissionList();
                        this.AdmissionList.FillEmbedded(tmpref, noid, tmpinfo);
                    }
                }
            }
            if (true == this.ImportReferenceHandling.ContainsKey(TC.AdmissionEntry.MemberSchema.Users))
            {
                // The stored type is TC.AddressList, while both JSON forms use the
                // AddressListBase transfer type.
                TC.AddressList tmpref;
                tmpref = o.Users;
                if (null != tmpref)
                {
                    MelvoRa.Gemini.Poco.ImportInfo tmpinfo = ImportReferenceHandling[TC.AdmissionEntry.MemberSchema.Users];
                    if (null == tmpinfo)
                    {
                        this.Users_Ref = new AddressListBase.ReferenceObject();
                        this.Users_Ref.Fill(tmpref);
                    }
                    else
                    {
                        this.Users = new AddressListBase();
                        this.Users.FillEmbedded(tmpref, noid, tmpinfo);
                    }
                }
            }
            if (true == this.ImportReferenceHandling.ContainsKey(TC.AdmissionEntry.MemberSchema.AccessAdmin))
            {
                TC.AccessAdministrator tmpref;
                tmpref = o.AccessAdmin;
                if (null != tmpref)
                {
                    MelvoRa.Gemini.Poco.ImportInfo tmpinfo = ImportReferenceHandling[TC.AdmissionEntry.MemberSchema.AccessAdmin];
                    if (null == tmpinfo)
                    {
                        this.AccessAdmin_Ref = new AccessPermission.ReferenceObject();
                        this.AccessAdmin_Ref.Fill(tmpref);
                    }
                    else
                    {
                        this.AccessAdmin = new AccessPermission();
                        this.AccessAdmin.FillEmbedded(tmpref, noid, tmpinfo);
                    }
                }
            }
            if (true == this.ImportReferenceHandling.ContainsKey(TC.AdmissionEntry.MemberSchema.AccessPers))
            {
                TC.AccessPersonal tmpref;
                tmpref = o.AccessPers;
                if (null != tmpref)
                {
                    MelvoRa.Gemini.Poco.ImportInfo tmpinfo = ImportReferenceHandling[TC.AdmissionEntry.MemberSchema.AccessPers];
                    if (null == tmpinfo)
                    {
                        this.AccessPers_Ref = new AccessPermission.ReferenceObject();
                        this.AccessPers_Ref.Fill(tmpref);
                    }
                    else
                    {
                        this.AccessPers = new AccessPermission();
                        this.AccessPers.FillEmbedded(tmpref, noid, tmpinfo);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Each link is protected only in its embedded form; reference objects are never passed to
        /// the data protector here. The import map decides when it holds the link's key, and the
        /// export map is consulted only when it does not. Example: if import maps Users to null and
        /// export maps it to an ExportInfo, Users is skipped because the import entry takes
        /// precedence.
        /// </summary>
        protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            if (true == this.ImportReferenceHandling.ContainsKey(TC.AdmissionEntry.MemberSchema.AdmissionList))
            {
                if (null != this.ImportReferenceHandling[TC.AdmissionEntry.MemberSchema.AdmissionList])
                {
                    // The null-conditional skips a link whose embedded object was never filled,
                    // such as one whose stored value was null.
                    this.AdmissionList?.Protect(dataProtector);
                }
            }
            else
            {
                // Reached only when the import map has no key for this link; the export map's
                // entry then decides in the same way.
                if (true == this.ExportReferenceHandling.ContainsKey(TC.AdmissionEntry.MemberSchema.AdmissionList)) {
                    if (null != this.ExportReferenceHandling[TC.AdmissionEntry.MemberSchema.AdmissionList])
                    {
                        this.AdmissionList?.Protect(dataProtector);
                    }
                }
            }
            if (true == this.ImportReferenceHandling.ContainsKey(TC.AdmissionEntry.MemberSchema.Users))
            {
                if (null != this.ImportReferenceHandling[TC.AdmissionEntry.MemberSchema.Users])
                {
                    this.Users?.Protect(dataProtector);
                }
            }
            else
            {
                if (true == this.ExportReferenceHandling.ContainsKey(TC.AdmissionEntry.MemberSchema.Users)) {
                    if (null != this.ExportReferenceHandling[TC.AdmissionEntry.MemberSchema.Users])
                    {
                        this.Users?.Protect(dataProtector);
                    }
                }
            }
            if (true == this.ImportReferenceHandling.ContainsKey(TC.AdmissionEntry.MemberSchema.AccessAdmin))
            {
                if (null != this.ImportReferenceHandling[TC.AdmissionEntry.MemberSchema.AccessAdmin])
                {
                    this.AccessAdmin?.Protect(dataProtector);
                }
            }
            else
            {
                if (true == this.ExportReferenceHandling.ContainsKey(TC.AdmissionEntry.MemberSchema.AccessAdmin)) {
                    if (null != this.ExportReferenceHandling[TC.AdmissionEntry.MemberSchema.AccessAdmin])
                    {
                        this.AccessAdmin?.Protect(dataProtector);
                    }
                }
            }
            if (true == this.ImportReferenceHandling.ContainsKey(TC.AdmissionEntry.MemberSchema.AccessPers))
            {
                if (null != this.ImportReferenceHandling[TC.AdmissionEntry.MemberSchema.AccessPers])
                {
                    this.AccessPers?.Protect(dataProtector);
                }
            }
            else
            {
                if (true == this.ExportReferenceHandling.ContainsKey(TC.AdmissionEntry.MemberSchema.AccessPers)) {
                    if (null != this.ExportReferenceHandling[TC.AdmissionEntry.MemberSchema.AccessPers])
                    {
                        this.AccessPers?.Protect(dataProtector);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Mirrors ProtectAutomatically link for link, with the same import-first choice. As long
        /// as the two maps are unchanged between the calls, exactly the links that were protected
        /// are unprotected.
        /// </summary>
        protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            if (true == this.ImportReferenceHandling.ContainsKey(TC.AdmissionEntry.MemberSchema.AdmissionList))
            {
                if (null != this.ImportReferenceHandling[TC.AdmissionEntry.MemberSchema.AdmissionList])
                {
                    this.AdmissionList?.Unprotect(dataProtector);
                }
            }
            else
            {
                if (true == this.ExportReferenceHandling.ContainsKey(TC.AdmissionEntry.MemberSchema.AdmissionList)) {
                    if (null != this.ExportReferenceHandling[TC.AdmissionEntry.MemberSchema.AdmissionList])
                    {
                        this.AdmissionList?.Unprotect(dataProtector);
                    }
                }
            }
            if (true == this.ImportReferenceHandling.ContainsKey(TC.AdmissionEntry.MemberSchema.Users))
            {
                if (null != this.ImportReferenceHandling[TC.AdmissionEntry.MemberSchema.Users])
                {
                    this.Users?.Unprotect(dataProtector);
                }
            }
            else
            {
                if (true == this.ExportReferenceHandling.ContainsKey(TC.AdmissionEntry.MemberSchema.Users)) {
                    if (null != this.ExportReferenceHandling[TC.AdmissionEntry.MemberSchema.Users])
                    {
                        this.Users?.Unprotect(dataProtector);
                    }
                }
            }
            if (true == this.ImportReferenceHandling.ContainsKey(TC.AdmissionEntry.MemberSchema.AccessAdmin))
            {
                if (null != this.ImportReferenceHandling[TC.AdmissionEntry.MemberSchema.AccessAdmin])
                {
                    this.AccessAdmin?.Unprotect(dataProtector);
                }
            }
            else
            {
                if (true == this.ExportReferenceHandling.ContainsKey(TC.AdmissionEntry.MemberSchema.AccessAdmin)) {
                    if (null != this.ExportReferenceHandling[TC.AdmissionEntry.MemberSchema.AccessAdmin])
                    {
                        this.AccessAdmin?.Unprotect(dataProtector);
                    }
                }
            }
            if (true == this.ImportReferenceHandling.ContainsKey(TC.AdmissionEntry.MemberSchema.AccessPers))
            {
                if (null != this.ImportReferenceHandling[TC.AdmissionEntry.MemberSchema.AccessPers])
                {
                    this.AccessPers?.Unprotect(dataProtector);
                }
            }
            else
            {
                if (true == this.ExportReferenceHandling.ContainsKey(TC.AdmissionEntry.MemberSchema.AccessPers)) {
                    if (null != this.ExportReferenceHandling[TC.AdmissionEntry.MemberSchema.AccessPers])
                    {
                        this.AccessPers?.Unprotect(dataProtector);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// AdmissionEntry has no plain data fields, only links, so there are no per-field flags to
        /// set and the method returns at once. The links are steered by the two handling maps
        /// instead.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            return;
        }

        /// <summary>
        /// Empty for the same reason as DeactivateAllGemini2Poco.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            return;
        }

        /// <summary>
        /// Only base fields are written here. The links need a SellenorDBContext and are written by
        /// ExportReferencedObjects.
        /// </summary>
        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
        {
            // The cast fails for any record that is not a TC.AdmissionEntry, before the base
            // fields are written.
            TC.AdmissionEntry o = (TC.AdmissionEntry)entity;
            base.ExportToGeminiObject(o);
            return;
        }

        /// <summary>
        /// Writes the four links onto the stored entry after the base call, each under its
        /// MemberSchema key. A link is written only when the export map holds its key and the
        /// matching transfer field is not null; otherwise this method leaves the stored link as it
        /// was. Import and export choose the form separately. A link imported in embedded form but
        /// exported with a null info reads only the _Ref field, which that import left null, so
        /// nothing is written for it.
        /// </summary>
        public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
        {
            TC.AdmissionEntry o = (TC.AdmissionEntry)entity;
            base.ExportReferencedObjects(ctx, o);
            // The same steps repeat for Users, AccessAdmin and AccessPers, in that order. Each
            // link is handled on its own, so a skipped link does not stop the others.
            if (true == this.ExportReferenceHandling.ContainsKey(TC.AdmissionEntry.MemberSchema.AdmissionList))
            {
                MelvoRa.Gemini.Poco.ExportInfo tmpinfo = ExportReferenceHandling[TC.AdmissionEntry.MemberSchema.AdmissionList];
                // A non-null ExportInfo selects the embedded object. The same info is handed on to
                // SetSingleObject together with the result of IsCreating for the target entry.
                if (null != tmpinfo)
                {
                    if (null != this.AdmissionList)
                    {
                        // The change log entry is recorded before the link itself is set, and the
                        // LogAsReference value from the same info is passed along to it.
                        Services.SetChangeLogObject<AdmissionEntry, AdmissionList>(this, TC.AdmissionEntry.MemberSchema.AdmissionList, this.AdmissionList, tmpinfo.LogAsReference);
                        Services.SetSingleObject<AdmissionList, TC.AdmissionList>(ctx, this.AdmissionList, o, TC.AdmissionEntry.MemberSchema.AdmissionList, this.IsCreating(o), tmpinfo);
                    }
                }
                else
                {
                    // With a null info only the reference form is used, even if the embedded field
                    // also holds an object.
                    if (null != this.AdmissionList_Ref)
                    {
                        Services.SetChangeLogReference<AdmissionEntry, AdmissionList.ReferenceObject>(this, TC.AdmissionEntry.MemberSchema.AdmissionList, this.AdmissionList_Ref);
                        Services.SetSingleReference<AdmissionList.ReferenceObject, TC.AdmissionList>(ctx, this.AdmissionList_Ref, o, TC.AdmissionEntry.MemberSchema.AdmissionList);
                    }
                }
            }
            if (true == this.ExportReferenceHandling.ContainsKey(TC.AdmissionEntry.MemberSchema.Users))
            {
                MelvoRa.Gemini.Poco.ExportInfo tmpinfo = ExportReferenceHandling[TC.AdmissionEntry.MemberSchema.Users];
                if (null != tmpinfo)
                {
                    if (null != this.Users)
                    {
                        Services.SetChangeLogObject<AdmissionEntry, AddressListBase>(this, TC.AdmissionEntry.MemberSchema.Users, this.Users, tmpinfo.LogAsReference);
                        // The AddressListBase transfer type maps to the stored TC.AddressList
                        // here, as it does in FillAutomatically.
                        Services.SetSingleObject<AddressListBase, TC.AddressList>(ctx, this.Users, o, TC.AdmissionEntry.MemberSchema.Users, this.IsCreating(o), tmpinfo);
                    }
                }
                else
                {
                    if (null != this.Users_Ref)
                    {
                        Services.SetChangeLogReference<AdmissionEntry, AddressListBase.ReferenceObject>(this, TC.AdmissionEntry.MemberSchema.Users, this.Users_Ref);
                        Services.SetSingleReference<AddressListBase.ReferenceObject, TC.AddressList>(ctx, this.Users_Ref, o, TC.AdmissionEntry.MemberSchema.Users);
                    }
                }
            }
            if (true == this.ExportReferenceHandling.ContainsKey(TC.AdmissionEntry.MemberSchema.AccessAdmin))
            {
                MelvoRa.Gemini.Poco.ExportInfo tmpinfo = ExportReferenceHandling[TC.AdmissionEntry.MemberSchema.AccessAdmin];
                if (null != tmpinfo)
                {
                    if (null != this.AccessAdmin)
                    {
                        Services.SetChangeLogObject<AdmissionEntry, AccessPermission>(this, TC.AdmissionEntry.MemberSchema.AccessAdmin, this.AccessAdmin, tmpinfo.LogAsReference);
                        Services.SetSingleObject<AccessPermission, TC.AccessAdministrator>(ctx, this.AccessAdmin, o, TC.AdmissionEntry.MemberSchema.AccessAdmin, this.IsCreating(o), tmpinfo);
                    }
                }
                else
                {
                    if (null != this.AccessAdmin_Ref)
                    {
                        Services.SetChangeLogReference<AdmissionEntry, AccessPermission.ReferenceObject>(this, TC.AdmissionEntry.MemberSchema.AccessAdmin, this.AccessAdmin_Ref);
                        Services.SetSingleReference<AccessPermission.ReferenceObject, TC.AccessAdministrator>(ctx, this.AccessAdmin_Ref, o, TC.AdmissionEntry.MemberSchema.AccessAdmin);
                    }
                }
            }
            if (true == this.ExportReferenceHandling.ContainsKey(TC.AdmissionEntry.MemberSchema.AccessPers))
            {
                MelvoRa.Gemini.Poco.ExportInfo tmpinfo = ExportReferenceHandling[TC.AdmissionEntry.MemberSchema.AccessPers];
                if (null != tmpinfo)
                {
                    if (null != this.AccessPers)
                    {
                        Services.SetChangeLogObject<AdmissionEntry, AccessPermission>(this, TC.AdmissionEntry.MemberSchema.AccessPers, this.AccessPers, tmpinfo.LogAsReference);
                        Services.SetSingleObject<AccessPermission, TC.AccessPersonal>(ctx, this.AccessPers, o, TC.AdmissionEntry.MemberSchema.AccessPers, this.IsCreating(o), tmpinfo);
                    }
                }
                else
                {
                    if (null != this.AccessPers_Ref)
                    {
                        Services.SetChangeLogReference<AdmissionEntry, AccessPermission.ReferenceObject>(this, TC.AdmissionEntry.MemberSchema.AccessPers, this.AccessPers_Ref);
                        Services.SetSingleReference<AccessPermission.ReferenceObject, TC.AccessPersonal>(ctx, this.AccessPers_Ref, o, TC.AdmissionEntry.MemberSchema.AccessPers);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Reference form of an admission entry; it adds no link data, so a reference carries only
        /// the base reference fields.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                TC.AdmissionEntry o = (TC.AdmissionEntry)e;
                base.FillAutomatically(o);
                return;
            }
        }
    }
}
