//* **********************************************************************
//*
//* THIS IS GENERATED SOURCE CODE.
//*
//* changes to this file may be lost. all necessary modifications should
//* done using the GEMINI enviroment
//*
//* **********************************************************************

//* tabify = 4
#pragma warning disable 105

using System.Collections.Generic;

using MelvoRa.Gemini;


namespace TC
{
    /// <summary>
    /// The FPSlama class ....
    /// </summary>
    public class FPSlama
        : SellenorDBEntityTC
    {
        // RFL
        // member var schema
        private static SellenorRFLSchema _schema = null;

        /// <summary>
        /// Initializes the schema
        /// </summary>
        /// <param name="ignoreInitialization">a value indicating whether the initialization should be ignored</param>
        static void InitSchema(bool ignoreInitialization)
        {
            // The schema object is created on the first call whichever flag is passed, so even
            // GetRFLClassSchema(true) returns a non-null schema. Only the filling of parent, tags
            // and elements below depends on the flag.
            if (_schema == null)
            {
                // CreateRFL is handed over as the factory, so the schema can build blank FPSlama
                // instances. The short key slfp given here is repeated as the classkey tag below.
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), @"slfp", @"FPSlama", @"urn:schemas:group-ag:content-classes:fpslama", @"FPSlama", typeof(FPSlama).Namespace);
            }

            // This block runs only when a full schema is asked for and has not been completed yet.
            // Complete is set only after the last element is added, so until a call with false has
            // run, the MemberSchema properties of this class stay null.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // Passing false makes the base class schema complete before this class links to it
                // as its parent.
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = @"slfp";

                // The tag holds, as text, a check over ten counters: JobWD, JobCW, EPCrypt, EPPGP,
                // EPPGPSync, JobCWArchive, JobConvert, WDFPArch, JobCWCCArchive and JobCWCCSelect.
                // Their sum must be exactly 1. Otherwise the check writes an Illegal Buddy Count
                // line and then one line per counter. For example, one JobWD plus one JobCW gives
                // 2 and fails, and no partner at all gives 0 and fails too. JobRegEx and the two
                // CryptImportConf relations are not part of this sum. The doubled quotes inside
                // the verbatim string are stored as single quote marks.
                _schema.Tags["oclcheckclass"] = @"int Cnt = _CountJobWD() + _CountJobCW() + _CountEPCrypt() + _CountEPPGP() + _CountEPPGPSync() 
            + _CountJobCWArchive() + _CountJobConvert() + _CountWDFPArch() 
            + _CountJobCWCCArchive() + _CountJobCWCCSelect();
    if( Cnt!= 1)
    {
        super::ValidatePrintHeader( os, res );
        os << "" #Illegal Buddy Count"" << grpendl;
        os << "" - FPSlama::JobWD       "" << _CountJobWD() << grpendl;
        os << "" - FPSlama::JobCW       "" << _CountJobCW() << grpendl;
        os << "" - FPSlama::EPCrypt     "" << _CountEPCrypt() << grpendl;
        os << "" - FPSlama::EPPGP       "" << _CountEPPGP() << grpendl;
        os << "" - FPSlama::EPPGPSync   "" << _CountEPPGPSync() << grpendl;
        os << "" - FPSlama::JobCWArchive"" << _CountJobCWArchive() << grpendl;
        os << "" - FPSlama::JobConvert  "" << _CountJobConvert() << grpendl;
        os << "" - FPSlama::WDFPArch    "" << _CountWDFPArch() << grpendl;
        os << "" - FPSlama::JobCWCCArchive  "" << _CountJobCWCCArchive() << grpendl;
        os << "" - FPSlama::JobCWCCSelect   "" << _CountJobCWCCSelect() << grpendl;
    }";
                _schema.Tags["language"] = @"lss";

                //*** Elements
                MemberSchema.CryptImportConfCert = _schema.AddPureRelationElement(@"CryptImportConfCert", CryptProImportConf.GetRFLClassSchema(true), @"CertFPs", string.Empty);
                // The third argument given to AddPureRelationElement, CertFPs, names the member on
                // CryptProImportConf that points back to this object. The CryptImportConfCert
                // property getter queries exactly that member, so the link is stored on the
                // CryptProImportConf side and not in FPSlama.
                MemberSchema.CryptImportConfCert.Tags["gemini::generated"] = @"true";
                // single in both directions matches the CryptImportConfCert property, which reads
                // and writes one partner object rather than a collection.
                MemberSchema.CryptImportConfCert.Tags["gemini::reftype"] = @"single";
                MemberSchema.CryptImportConfCert.Tags["gemini::reversereftype"] = @"single";

                //***
                MemberSchema.CryptImportConfPGP = _schema.AddPureRelationElement(@"CryptImportConfPGP", CryptProImportConf.GetRFLClassSchema(true), @"PGPFPs", string.Empty);
                // This relation has the same target class as CryptImportConfCert but goes through
                // the PGPFPs member, so one CryptProImportConf can point at two different FPSlama
                // objects, one per role.
                MemberSchema.CryptImportConfPGP.Tags["gemini::generated"] = @"true";
                MemberSchema.CryptImportConfPGP.Tags["gemini::reftype"] = @"single";
                MemberSchema.CryptImportConfPGP.Tags["gemini::reversereftype"] = @"single";

                //***
                MemberSchema.EPCrypt = _schema.AddPureRelationElement(@"EPCrypt", TC.EPCrypt.GetRFLClassSchema(true), @"CertKeySlama", string.Empty);
                // Unlike the two relations above, this element carries no gemini::generated tag.
                // Among all relations here, only CryptImportConfCert, CryptImportConfPGP,
                // EPPGPSync and WDFPArch have that tag.
                MemberSchema.EPCrypt.Tags["gemini::reftype"] = @"single";
                MemberSchema.EPCrypt.Tags["gemini::reversereftype"] = @"single";

                //***
                MemberSchema.EPPGP = _schema.AddPureRelationElement(@"EPPGP", TC.EPPGP.GetRFLClassSchema(true), @"PGPProcessedSlama", string.Empty);
                // EPPGP and EPPGPSync both use a back-reference member named PGPProcessedSlama,
                // but on different classes, EPPGP and EPPGP2, so they are two separate relations.
                MemberSchema.EPPGP.Tags["gemini::reftype"] = @"single";
                MemberSchema.EPPGP.Tags["gemini::reversereftype"] = @"single";

                //***
                MemberSchema.EPPGPSync = _schema.AddPureRelationElement(@"EPPGPSync", EPPGP2.GetRFLClassSchema(true), @"PGPProcessedSlama", string.Empty);
                MemberSchema.EPPGPSync.Tags["gemini::generated"] = @"true";
                MemberSchema.EPPGPSync.Tags["gemini::reftype"] = @"single";
                MemberSchema.EPPGPSync.Tags["gemini::reversereftype"] = @"single";

                //***
                MemberSchema.FingerprintsNeg = _schema.AddPureRelationElement(@"FingerprintsNeg", MNFP_FPSLEXC.GetRFLClassSchema(true), @"Slama", @"Fingerprint");
                // For this many-to-many relation the fourth argument is used. The link class
                // MNFP_FPSLEXC has Slama pointing at this object and Fingerprint at a FingerPrint.
                // The tags below name that link table and its referring member.
                MemberSchema.FingerprintsNeg.Tags["classkey"] = @"fpfpslex";
                MemberSchema.FingerprintsNeg.Tags["mntablename"] = @"MNFP_FPSLEXC";
                MemberSchema.FingerprintsNeg.Tags["mnreferencename"] = @"Slama";
                // multi here and mn on the reverse side match the FingerprintsNeg property, which
                // returns a collection read through the link table.
                MemberSchema.FingerprintsNeg.Tags["gemini::reftype"] = @"multi";
                MemberSchema.FingerprintsNeg.Tags["gemini::reversereftype"] = @"mn";

                //***
                MemberSchema.FingerprintsPos = _schema.AddPureRelationElement(@"FingerprintsPos", MNFP_FPSL.GetRFLClassSchema(true), @"Slama", @"Fingerprint");
                // This has the same layout as FingerprintsNeg but its own link class, MNFP_FPSL,
                // so the positive and negative lists are held in different link tables.
                MemberSchema.FingerprintsPos.Tags["classkey"] = @"fpfpsl";
                MemberSchema.FingerprintsPos.Tags["mntablename"] = @"MNFP_FPSL";
                MemberSchema.FingerprintsPos.Tags["mnreferencename"] = @"Slama";
                MemberSchema.FingerprintsPos.Tags["gemini::reftype"] = @"multi";
                MemberSchema.FingerprintsPos.Tags["gemini::reversereftype"] = @"mn";

                //***
                MemberSchema.JobCW = _schema.AddPureRelationElement(@"JobCW", JobCWContent.GetRFLClassSchema(true), @"FPSlama", string.Empty);
                // JobCW and JobCWArchive both point at JobCWContent, through its FPSlama and
                // ArchiveSlama members respectively.
                MemberSchema.JobCW.Tags["gemini::reftype"] = @"single";
                MemberSchema.JobCW.Tags["gemini::reversereftype"] = @"single";

                //***
                MemberSchema.JobCWArchive = _schema.AddPureRelationElement(@"JobCWArchive", JobCWContent.GetRFLClassSchema(true), @"ArchiveSlama", string.Empty);
                MemberSchema.JobCWArchive.Tags["gemini::reftype"] = @"single";
                MemberSchema.JobCWArchive.Tags["gemini::reversereftype"] = @"single";

                //***
                MemberSchema.JobCWCCArchive = _schema.AddPureRelationElement(@"JobCWCCArchive", JobCWCreditCard.GetRFLClassSchema(true), @"ArchiveExclusion", string.Empty);
                // JobCWCCArchive and JobCWCCSelect likewise share JobCWCreditCard, through
                // ArchiveExclusion and AttachmentSelection.
                MemberSchema.JobCWCCArchive.Tags["gemini::reftype"] = @"single";
                MemberSchema.JobCWCCArchive.Tags["gemini::reversereftype"] = @"single";

                //***
                MemberSchema.JobCWCCSelect = _schema.AddPureRelationElement(@"JobCWCCSelect", JobCWCreditCard.GetRFLClassSchema(true), @"AttachmentSelection", string.Empty);
                MemberSchema.JobCWCCSelect.Tags["gemini::reftype"] = @"single";
                MemberSchema.JobCWCCSelect.Tags["gemini::reversereftype"] = @"single";

                //***
                MemberSchema.JobConvert = _schema.AddPureRelationElement(@"JobConvert", JobConvertBase.GetRFLClassSchema(true), @"FileType", string.Empty);
                // The back-reference for JobConvert lives in the FileType member of
                // JobConvertBase.
                MemberSchema.JobConvert.Tags["gemini::reftype"] = @"single";
                MemberSchema.JobConvert.Tags["gemini::reversereftype"] = @"single";

                //***
                MemberSchema.JobRegEx = _schema.AddPureRelationElement(@"JobRegEx", JobSimpleAction.GetRFLClassSchema(true), @"AttaSelector", string.Empty);
                // JobRegEx is held in the AttaSelector member of JobSimpleAction. It is left out
                // of the counter sum in the oclcheckclass tag, as are the two CryptImportConf
                // relations.
                MemberSchema.JobRegEx.Tags["gemini::reftype"] = @"single";
                MemberSchema.JobRegEx.Tags["gemini::reversereftype"] = @"single";

                //***
                MemberSchema.JobWD = _schema.AddPureRelationElement(@"JobWD", JobWDFP.GetRFLClassSchema(true), @"FPSlama", string.Empty);
                // JobWD and WDFPArch below share JobWDFP through its FPSlama and ArchiveSlama
                // members, mirroring the JobCW and JobCWArchive pair.
                MemberSchema.JobWD.Tags["gemini::reftype"] = @"single";
                MemberSchema.JobWD.Tags["gemini::reversereftype"] = @"single";

                //***
                MemberSchema.WDFPArch = _schema.AddPureRelationElement(@"WDFPArch", JobWDFP.GetRFLClassSchema(true), @"ArchiveSlama", string.Empty);
                MemberSchema.WDFPArch.Tags["gemini::generated"] = @"true";
                MemberSchema.WDFPArch.Tags["gemini::reftype"] = @"single";
                MemberSchema.WDFPArch.Tags["gemini::reversereftype"] = @"single";

                //***
                _schema.Complete = true;
            }
        }

        /// <summary>
        /// Get the scheme definition for this class
        /// Schemes are ment to carry more meta information, such as Aspects, behaviour and other assertions
        /// </summary>
        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                // This getter asks for the complete schema, so reading ClassSchema also fills this
                // class's MemberSchema properties and requests the base class schema with false.
                return GetRFLClassSchema(false);
            }
        }

        /// <summary>
        /// Get the scheme definition for this class
        /// Schemes are ment to carry more meta information, such as Aspects, behaviour and other assertions
        /// </summary>
        public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            // Passing true leaves the schema without parent, tags and elements if nothing has
            // completed it yet; passing false completes it. For example, a first call of
            // GetRFLClassSchema(true) returns a schema whose Complete is still false.
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Get the scheme definition for this instance
        /// Schemes are ment to carry more meta information, such as Aspects, behaviour and other assertions
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                // This returns the static field directly, without calling InitSchema. It is null
                // until a class-level call has created the schema, and it has no elements until a
                // call with false has completed it.
                return _schema;
            }
        }
        // members
        /// <summary>
        /// The CryptImportConfCert ...
        ///    Reference to single 
        /// </summary>
        public CryptProImportConf CryptImportConfCert
        {
            get
            {
                // This looks up, through DBContext, the CryptProImportConf whose CertFPs member
                // refers to this ObjectID. Nothing is cached, so each read queries again, and the
                // setter treats a null result as no current partner.
                return Contexts.GetInstanceFrom<CryptProImportConf>(DBContext, CryptProImportConf.MemberSchema.CertFPs, ObjectID);
            }

            set
            {
                // The current partner is read first so its back-reference can be cleared before
                // the new one is set.
                CryptProImportConf old = CryptImportConfCert;
                // When old and value compare equal, nothing is cleared and the assignment below
                // writes the same back-reference again.
                if (old != value)
                {
                    if (null != old)
                    {
                        // Clearing the old partner's CertFPs is what removes the link, since
                        // FPSlama itself stores nothing for this relation.
                        old.CertFPs = null;
                    }
                }

                // Assigning null stops here: the old partner was unlinked above and no new one is
                // set. For example, with current partner A and value B, A.CertFPs becomes null and
                // then B.CertFPs becomes this.
                if (null != value)
                {
                    value.CertFPs = this;
                }
            }
        }

        /// <summary>
        /// The CryptImportConfPGP ...
        ///    Reference to single 
        /// </summary>
        public CryptProImportConf CryptImportConfPGP
        {
            get
            {
                // This uses the same lookup as CryptImportConfCert but through PGPFPs, so the two
                // getters can return different CryptProImportConf objects, or the same one in both
                // roles.
                return Contexts.GetInstanceFrom<CryptProImportConf>(DBContext, CryptProImportConf.MemberSchema.PGPFPs, ObjectID);
            }

            set
            {
                // This setter follows the same steps as CryptImportConfCert: read the old partner,
                // clear its PGPFPs if it differs, then point value at this.
                CryptProImportConf old = CryptImportConfPGP;
                if (old != value)
                {
                    if (null != old)
                    {
                        old.PGPFPs = null;
                    }
                }

                if (null != value)
                {
                    value.PGPFPs = this;
                }
            }
        }

        /// <summary>
        /// The EPCrypt ...
        ///    Reference to single 
        /// </summary>
        public EPCrypt EPCrypt
        {
            get
            {
                // The class is qualified as TC.EPCrypt here because EPCrypt is also the name of
                // this property.
                return Contexts.GetInstanceFrom<EPCrypt>(DBContext, TC.EPCrypt.MemberSchema.CertKeySlama, ObjectID);
            }

            set
            {
                EPCrypt old = EPCrypt;
                if (old != value)
                {
                    if (null != old)
                    {
                        // Only the old partner's CertKeySlama is cleared; the new EPCrypt gets its
                        // reference in the step below.
                        old.CertKeySlama = null;
                    }
                }

                if (null != value)
                {
                    value.CertKeySlama = this;
                }
            }
        }

        /// <summary>
        /// The EPPGP ...
        ///    Reference to single 
        /// </summary>
        public EPPGP EPPGP
        {
            get
            {
                // The partner is found through the PGPProcessedSlama member of EPPGP that refers
                // to this ObjectID.
                return Contexts.GetInstanceFrom<EPPGP>(DBContext, TC.EPPGP.MemberSchema.PGPProcessedSlama, ObjectID);
            }

            set
            {
                EPPGP old = EPPGP;
                if (old != value)
                {
                    if (null != old)
                    {
                        // Unlinking the old EPPGP happens before linking the new one, so during
                        // the set the old and new partners never both point here.
                        old.PGPProcessedSlama = null;
                    }
                }

                if (null != value)
                {
                    value.PGPProcessedSlama = this;
                }
            }
        }

        /// <summary>
        /// The EPPGPSync ...
        ///    Reference to single 
        /// </summary>
        public EPPGP2 EPPGPSync
        {
            get
            {
                // This reads EPPGP2's own PGPProcessedSlama, not the member of the same name on
                // EPPGP, so EPPGP and EPPGPSync can hold different partners.
                return Contexts.GetInstanceFrom<EPPGP2>(DBContext, EPPGP2.MemberSchema.PGPProcessedSlama, ObjectID);
            }

            set
            {
                // EPPGP2 partners are compared and unlinked the same way as EPPGP partners.
                EPPGP2 old = EPPGPSync;
                if (old != value)
                {
                    if (null != old)
                    {
                        old.PGPProcessedSlama = null;
                    }
                }

                if (null != value)
                {
                    value.PGPProcessedSlama = this;
                }
            }
        }

        /// <summary>
        /// The FingerprintsNeg ...
        /// </summary>
        public SellenorDBCollection<FingerPrint> FingerprintsNeg
        {
            get
            {
                // This reads the FingerPrint objects linked through rows of MNFP_FPSLEXC whose
                // Slama refers to this ObjectID, taking each FingerPrint from the row's
                // Fingerprint member.
                return Contexts.GetInstancesMN<FingerPrint, MNFP_FPSLEXC>(DBContext, MNFP_FPSLEXC.GetRFLClassSchema(true), MNFP_FPSLEXC.MemberSchema.Slama, ObjectID, MNFP_FPSLEXC.MemberSchema.Fingerprint);
            }
            set
            {
                // In Set mode the whole exclusion list is replaced by the given collection. Use
                // the Add and Remove methods for incremental changes.
                Contexts.MaintainInstancesMN<FingerPrint>(DBContext, value, MNFP_FPSLEXC.GetRFLClassSchema(true), MNFP_FPSLEXC.MemberSchema.Slama, ObjectID, MNFP_FPSLEXC.MemberSchema.Fingerprint, Contexts.MaintenanceMode.Set);
            }
        }

        /// <summary>
        /// Adds to the FingerprintsNeg-collection
        /// </summary>
        public void FingerprintsNegAdd(SellenorDBCollection<FingerPrint> others)
        {
            // This passes MaintenanceMode.Add with the same link class and members as the getter,
            // so the change applies to the exact list the getter reads.
            Contexts.MaintainInstancesMN<FingerPrint>(DBContext, others, MNFP_FPSLEXC.GetRFLClassSchema(true), MNFP_FPSLEXC.MemberSchema.Slama, ObjectID, MNFP_FPSLEXC.MemberSchema.Fingerprint, Contexts.MaintenanceMode.Add);
        }

        /// <summary>
        /// Removes from the FingerprintsNeg-collection
        /// </summary>
        public void FingerprintsNegRemove(SellenorDBCollection<FingerPrint> others)
        {
            // This uses Remove mode with the same link class and members as the getter and the Add
            // method.
            Contexts.MaintainInstancesMN<FingerPrint>(DBContext, others, MNFP_FPSLEXC.GetRFLClassSchema(true), MNFP_FPSLEXC.MemberSchema.Slama, ObjectID, MNFP_FPSLEXC.MemberSchema.Fingerprint, Contexts.MaintenanceMode.Remove);
        }

        /// <summary>
        /// The FingerprintsPos ...
        /// </summary>
        public SellenorDBCollection<FingerPrint> FingerprintsPos
        {
            get
            {
                // This works like FingerprintsNeg but reads through MNFP_FPSL, so the result comes
                // from a different link table.
                return Contexts.GetInstancesMN<FingerPrint, MNFP_FPSL>(DBContext, MNFP_FPSL.GetRFLClassSchema(true), MNFP_FPSL.MemberSchema.Slama, ObjectID, MNFP_FPSL.MemberSchema.Fingerprint);
            }
            set
            {
                // In Set mode the full inclusion list is replaced.
                Contexts.MaintainInstancesMN<FingerPrint>(DBContext, value, MNFP_FPSL.GetRFLClassSchema(true), MNFP_FPSL.MemberSchema.Slama, ObjectID, MNFP_FPSL.MemberSchema.Fingerprint, Contexts.MaintenanceMode.Set);
            }
        }

        /// <summary>
        /// Adds to the FingerprintsPos-collection
        /// </summary>
        public void FingerprintsPosAdd(SellenorDBCollection<FingerPrint> others)
        {
            // This uses Add mode on MNFP_FPSL, the inclusion list, not the exclusion list handled
            // by FingerprintsNegAdd.
            Contexts.MaintainInstancesMN<FingerPrint>(DBContext, others, MNFP_FPSL.GetRFLClassSchema(true), MNFP_FPSL.MemberSchema.Slama, ObjectID, MNFP_FPSL.MemberSchema.Fingerprint, Contexts.MaintenanceMode.Add);
        }

        /// <summary>
        /// Removes from the FingerprintsPos-collection
        /// </summary>
        public void FingerprintsPosRemove(SellenorDBCollection<FingerPrint> others)
        {
            // This uses Remove mode on MNFP_FPSL, paired with FingerprintsPosAdd.
            Contexts.MaintainInstancesMN<FingerPrint>(DBContext, others, MNFP_FPSL.GetRFLClassSchema(true), MNFP_FPSL.MemberSchema.Slama, ObjectID, MNFP_FPSL.MemberSchema.Fingerprint, Contexts.MaintenanceMode.Remove);
        }

        /// <summary>
        /// The JobCW ...
        ///    Reference to single 
        /// </summary>
        public JobCWContent JobCW
        {
            get
            {
                // The partner is the JobCWContent whose FPSlama member refers to this object. A
                // JobCWContent pointing here through ArchiveSlama is returned by JobCWArchive
                // instead.
                return Contexts.GetInstanceFrom<JobCWContent>(DBContext, JobCWContent.MemberSchema.FPSlama, ObjectID);
            }

            set
            {
                JobCWContent old = JobCW;
                if (old != value)
                {
                    if (null != old)
                    {
                        // Clearing FPSlama on the old JobCWContent leaves its ArchiveSlama
                        // untouched.
                        old.FPSlama = null;
                    }
                }

                if (null != value)
                {
                    value.FPSlama = this;
                }
            }
        }

        /// <summary>
        /// The JobCWArchive ...
        ///    Reference to single 
        /// </summary>
        public JobCWContent JobCWArchive
        {
            get
            {
                // This is the same target class as JobCW but found through ArchiveSlama.
                return Contexts.GetInstanceFrom<JobCWContent>(DBContext, JobCWContent.MemberSchema.ArchiveSlama, ObjectID);
            }

            set
            {
                JobCWContent old = JobCWArchive;
                if (old != value)
                {
                    if (null != old)
                    {
                        // Only the ArchiveSlama role of the old JobCWContent is cleared.
                        old.ArchiveSlama = null;
                    }
                }

                if (null != value)
                {
                    value.ArchiveSlama = this;
                }
            }
        }

        /// <summary>
        /// The JobCWCCArchive ...
        ///    Reference to single 
        /// </summary>
        public JobCWCreditCard JobCWCCArchive
        {
            get
            {
                // The JobCWCreditCard partner is found through ArchiveExclusion; the same class in
                // the AttachmentSelection role is read by JobCWCCSelect.
                return Contexts.GetInstanceFrom<JobCWCreditCard>(DBContext, JobCWCreditCard.MemberSchema.ArchiveExclusion, ObjectID);
            }

            set
            {
                JobCWCreditCard old = JobCWCCArchive;
                if (old != value)
                {
                    if (null != old)
                    {
                        old.ArchiveExclusion = null;
                    }
                }

                if (null != value)
                {
                    // For example, with no current partner and value C, nothing is cleared and
                    // C.ArchiveExclusion becomes this.
                    value.ArchiveExclusion = this;
                }
            }
        }

        /// <summary>
        /// The JobCWCCSelect ...
        ///    Reference to single 
        /// </summary>
        public JobCWCreditCard JobCWCCSelect
        {
            get
            {
                // The partner is found through the AttachmentSelection member of JobCWCreditCard.
                return Contexts.GetInstanceFrom<JobCWCreditCard>(DBContext, JobCWCreditCard.MemberSchema.AttachmentSelection, ObjectID);
            }

            set
            {
                JobCWCreditCard old = JobCWCCSelect;
                if (old != value)
                {
                    if (null != old)
                    {
                        // Clearing AttachmentSelection on the old partner leaves its
                        // ArchiveExclusion as it was.
                        old.AttachmentSelection = null;
                    }
                }

                if (null != value)
                {
                    value.AttachmentSelection = this;
                }
            }
        }

        /// <summary>
        /// The JobConvert ...
        ///    Reference to single 
        /// </summary>
        public JobConvertBase JobConvert
        {
            get
            {
                // The partner is the JobConvertBase whose FileType member refers to this ObjectID.
                return Contexts.GetInstanceFrom<JobConvertBase>(DBContext, JobConvertBase.MemberSchema.FileType, ObjectID);
            }

            set
            {
                JobConvertBase old = JobConvert;
                if (old != value)
                {
                    if (null != old)
                    {
                        old.FileType = null;
                    }
                }

                if (null != value)
                {
                    // The new partner's FileType is pointed at this object, which is what the
                    // getter reads back.
                    value.FileType = this;
                }
            }
        }

        /// <summary>
        /// The JobRegEx ...
        ///    Reference to single 
        /// </summary>
        public JobSimpleAction JobRegEx
        {
            get
            {
                // The partner is the JobSimpleAction whose AttaSelector member refers to this
                // ObjectID.
                return Contexts.GetInstanceFrom<JobSimpleAction>(DBContext, JobSimpleAction.MemberSchema.AttaSelector, ObjectID);
            }

            set
            {
                JobSimpleAction old = JobRegEx;
                if (old != value)
                {
                    if (null != old)
                    {
                        // Clearing AttaSelector on the old JobSimpleAction removes the link.
                        old.AttaSelector = null;
                    }
                }

                if (null != value)
                {
                    value.AttaSelector = this;
                }
            }
        }

        /// <summary>
        /// The JobWD ...
        ///    Reference to single 
        /// </summary>
        public JobWDFP JobWD
        {
            get
            {
                // The partner is found through JobWDFP's FPSlama member; WDFPArch reads the same
                // class through ArchiveSlama.
                return Contexts.GetInstanceFrom<JobWDFP>(DBContext, JobWDFP.MemberSchema.FPSlama, ObjectID);
            }

            set
            {
                JobWDFP old = JobWD;
                if (old != value)
                {
                    if (null != old)
                    {
                        old.FPSlama = null;
                    }
                }

                if (null != value)
                {
                    // As in the other single relations, the link is written only on the JobWDFP
                    // side.
                    value.FPSlama = this;
                }
            }
        }

        /// <summary>
        /// The WDFPArch ...
        ///    Reference to single 
        /// </summary>
        public JobWDFP WDFPArch
        {
            get
            {
                // The partner is the JobWDFP whose ArchiveSlama member refers to this object.
                return Contexts.GetInstanceFrom<JobWDFP>(DBContext, JobWDFP.MemberSchema.ArchiveSlama, ObjectID);
            }

            set
            {
                JobWDFP old = WDFPArch;
                if (old != value)
                {
                    if (null != old)
                    {
                        // Clearing ArchiveSlama on the old JobWDFP leaves its FPSlama role
                        // unchanged.
                        old.ArchiveSlama = null;
                    }
                }

                if (null != value)
                {
                    value.ArchiveSlama = this;
                }
            }
        }

        // constructors
        #region CTor/CCtor
        /// <summary>
        /// Initializes a new instance of the <see cref="FPSlama"/> class.
        /// </summary>
        public FPSlama()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FPSlama"/> class.
        /// Copy constructor
        /// </summary>
        public FPSlama(FPSlama other)
            : base(other)
        {
        }

        /// <summary>
        /// reflective clone-method
        /// </summary>
        public new FPSlama Clone()
        {
            // The cast holds here because CloneRFL returns a new FPSlama. On FPSlamaAtta, which
            // overrides CloneRFL, the result is an FPSlamaAtta and so still an FPSlama.
            return (FPSlama)this.CloneRFL();
        }

        /// <summary>
        /// reflective clone-method
        /// </summary>
        public override SellenorReflection CloneRFL()
        {
            // The copy constructor adds nothing to the base copy, since FPSlama keeps no fields of
            // its own. The partner objects holding the relations are not touched by the copy.
            return new FPSlama(this);
        }

        static SellenorReflection CreateRFL()
        {
            // This is the factory passed to SellenorRFLSchema.Create in InitSchema; it gives the
            // schema a way to make blank FPSlama instances.
            return new FPSlama();
        }
        #endregion

        /// <summary>
        /// a collection of esielement definitions, which are used in gemini
        /// </summary>
        public new class MemberSchema
                    : SellenorDBEntityTC.MemberSchema
        {
            /// <summary>
            /// The schema of the 'CryptImportConfCert'
            /// </summary>
            public static SellenorRFLSchemaElement CryptImportConfCert
            {
                // The value is set only inside InitSchema's completion block, so it is null until
                // ClassSchema or GetRFLClassSchema(false) has run.
                get;
                internal set;
            }

            /// <summary>
            /// The schema of the 'CryptImportConfPGP'
            /// </summary>
            public static SellenorRFLSchemaElement CryptImportConfPGP
            {
                // This holds the element added for the PGPFPs role of CryptProImportConf.
                get;
                internal set;
            }

            /// <summary>
            /// The schema of the 'EPCrypt'
            /// </summary>
            public static SellenorRFLSchemaElement EPCrypt
            {
                // It is named like the EPCrypt class, which is why code here qualifies the class
                // as TC.EPCrypt.
                get;
                internal set;
            }

            /// <summary>
            /// The schema of the 'EPPGP'
            /// </summary>
            public static SellenorRFLSchemaElement EPPGP
            {
                get;
                internal set;
            }

            /// <summary>
            /// The schema of the 'EPPGPSync'
            /// </summary>
            public static SellenorRFLSchemaElement EPPGPSync
            {
                // This element targets EPPGP2, not EPPGP, even though the name is close to EPPGP.
                get;
                internal set;
            }

            /// <summary>
            /// The schema of the 'FingerprintsNeg'
            /// </summary>
            public static SellenorRFLSchemaElement FingerprintsNeg
            {
                // This holds the many-to-many element tagged with the MNFP_FPSLEXC link table.
                get;
                internal set;
            }

            /// <summary>
            /// The schema of the 'FingerprintsPos'
            /// </summary>
            public static SellenorRFLSchemaElement FingerprintsPos
            {
                // This holds the many-to-many element tagged with the MNFP_FPSL link table.
                get;
                internal set;
            }

            /// <summary>
            /// The schema of the 'JobCW'
            /// </summary>
            public static SellenorRFLSchemaElement JobCW
            {
                get;
                internal set;
            }

            /// <summary>
            /// The schema of the 'JobCWArchive'
            /// </summary>
            public static SellenorRFLSchemaElement JobCWArchive
            {
                // It refers to the ArchiveSlama role of JobCWContent, while JobCW refers to the
                // FPSlama role.
                get;
                internal set;
            }

            /// <summary>
            /// The schema of the 'JobCWCCArchive'
            /// </summary>
            public static SellenorRFLSchemaElement JobCWCCArchive
            {
                get;
                internal set;
            }

            /// <summary>
            /// The schema of the 'JobCWCCSelect'
            /// </summary>
            public static SellenorRFLSchemaElement JobCWCCSelect
            {
                // It refers to the AttachmentSelection role of JobCWCreditCard.
                get;
                internal set;
            }

            /// <summary>
            /// The schema of the 'JobConvert'
            /// </summary>
            public static SellenorRFLSchemaElement JobConvert
            {
                get;
                internal set;
            }

            /// <summary>
            /// The schema of the 'JobRegEx'
            /// </summary>
            public static SellenorRFLSchemaElement JobRegEx
            {
                // It is not among the ten relations counted by the oclcheckclass text.
                get;
                internal set;
            }

            /// <summary>
            /// The schema of the 'JobWD'
            /// </summary>
            public static SellenorRFLSchemaElement JobWD
            {
                get;
                internal set;
            }

            /// <summary>
            /// The schema of the 'WDFPArch'
            /// </summary>
            public static SellenorRFLSchemaElement WDFPArch
            {
                // It is internal set, like the others, so only code in the same assembly can
                // assign it, as InitSchema does.
                get;
                internal set;
            }
        }
    }
}
