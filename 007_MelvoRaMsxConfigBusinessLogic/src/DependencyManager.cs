/*
 * Builds, once per instance, a fixed table that maps configuration class schemas to two kinds of
 * member lists: members to follow as references, and members whose held objects are walked as
 * nested objects. The only input is the options object. Its MaxConditionsNesting value sets
 * Recursions on the CndLogical.Conditions entries under the GlobalRule and JobBase conditions. The
 * constructor stores the options first and then assigns Dependencies_ in a single initializer, so
 * the table is complete when construction returns, and nothing in this class changes it
 * afterwards. Entries nest: a Containment may carry its own reference and object lists, which name
 * members of another class's schema.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.ToolConfiguration;

namespace MelvoRa.Msx.Config.BusinessLogic
{
    /// <summary>
    /// All the work of this subclass of ObjectDependencies happens in its constructor, and it adds
    /// no methods. Dependencies_ is not declared here, so it is the inherited member that other
    /// code reads to walk the table. The table's content depends only on the options passed in. Two
    /// instances built from options with the same MaxConditionsNesting therefore hold the same
    /// entries, though each holds its own separate Reference and Containment instances.
    /// </summary>
    public class DependencyManager : ObjectDependencies
    {
        /// <summary>
        /// Kept so the JobBase entry can read MaxConditionsNesting while the initializer runs. The
        /// GlobalRule entry reads the constructor parameter instead, and both give the same number
        /// because this field is set from that parameter just before. Being readonly, the field
        /// cannot point at another options object after construction.
        /// </summary>
        private readonly DependencyManagerOptions _config;
        /// <summary>
        /// Takes the options and builds the whole table; there is no separate initialisation call
        /// to make afterwards. A null config is not checked here. Reading MaxConditionsNesting from
        /// it in the GlobalRule entry throws NullReferenceException, so construction fails part way
        /// through the initializer and Dependencies_ is never assigned, since C# assigns the new
        /// collection only after every element has been added.
        /// </summary>
        public DependencyManager(DependencyManagerOptions config)
        {
            // Must stay before the assignment below, because the JobBase entry reads
            // _config.MaxConditionsNesting while the initializer runs; with the field still null,
            // that read would throw NullReferenceException. Example: with
            // config.MaxConditionsNesting = 5, the field holds the same options object by the time
            // the JobBase entry is built, so that entry also gets Recursions = 5, matching
            // GlobalRule.
            _config = config;
            // One collection initializer builds the whole table. Each { key, value } pair becomes
            // an Add call on the new collection, in the order written, keyed by a class schema.
            // Each value is an ObjectDependencies.Object with up to two lists. ReferencesToProcess
            // holds only Reference entries, while ObjectsToProcess holds Containment,
            // ActionSequence, SLAMA and AddressList entries. Each class schema is written once as
            // a key. A new member for a class already listed belongs inside that class's existing
            // entry, because a second pair for the same schema would pass a duplicate key to Add.
            Dependencies_ = new() {
            { TC.DBConnection.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.DBConnection.MemberSchema.AdminServer),
                new Reference(TC.DBConnection.MemberSchema.ClerkDomain),
                new Reference(TC.DBConnection.MemberSchema.Collector),
                new Reference(TC.DBConnection.MemberSchema.DLPCollectConfigs),
                new Reference(TC.DBConnection.MemberSchema.DsDatabase),
                new Reference(TC.DBConnection.MemberSchema.LicensingDomain),
                new Reference(TC.DBConnection.MemberSchema.Locations),
                new Reference(TC.DBConnection.MemberSchema.MailDataLocations),
                new Reference(TC.DBConnection.MemberSchema.PasswordManagementConfigs),
                new Reference(TC.DBConnection.MemberSchema.StatisticsDomain),
                new Reference(TC.DBConnection.MemberSchema.Tenant),
                new Reference(TC.DBConnection.MemberSchema.WhitelistDomain)
            }
        } },
        { TC.DLPCollectConfig.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.DLPCollectConfig.MemberSchema.AttaCategories),
                new Reference(TC.DLPCollectConfig.MemberSchema.Database),
                new Reference(TC.DLPCollectConfig.MemberSchema.DLPAnalyseJobs),
                new Reference(TC.DLPCollectConfig.MemberSchema.DLPCollectJobs),
                new Reference(TC.DLPCollectConfig.MemberSchema.DLPComputationServer)
            }
        } },
        { TC.DLPCritBase.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.DLPCritBase.MemberSchema.AnalyseJobs)
            }
        } },
        { TC.DLPCritBaseline.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.DLPCritBaseline.MemberSchema.AbsoluteThreshold),
                new Reference(TC.DLPCritBaseline.MemberSchema.RelativeThreshold)
            }
        } },
        { TC.DLPCritBLMeanAtta.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.DLPCritBLMeanAtta.MemberSchema.Category)
            }
        } },
        { TC.DLPCritBLPerDayAtta.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.DLPCritBLPerDayAtta.MemberSchema.Category)
            }
        } },
        { TC.DLPCritLiveData.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.DLPCritLiveData.MemberSchema.AbsoluteThreshold)
            }
        } },
        { TC.DLPCritLDPerDayAtta.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.DLPCritLDPerDayAtta.MemberSchema.Category)
            }
        } },
        { TC.EPAi.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new Containment(TC.ExternalProgram.MemberSchema.WebService)
            }
        } },
        { TC.EPAiClassifier.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.EPAiClassifier.MemberSchema.JobDlpAi)
            }
        } },
        { TC.EPAiGuardrail.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.EPAiGuardrail.MemberSchema.JobDlpAi)
            }
        } },
        { TC.EPAntivirus.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.EPAntivirus.MemberSchema.Jobs)
            },
            ObjectsToProcess = {
                new Containment(TC.EPAntivirus.MemberSchema.DetectedTypeNum) {
                    // A Containment can carry its own lists in the same form as a top-level entry.
                    // Here the nested Reference is written with the DetectedTypeNum schema, one
                    // level below EPAntivirus. The form ReferencesToProcess = { ... } has no new,
                    // so C# calls Add on the list the Containment already holds. Every nested list
                    // in this table therefore relies on Containment and ObjectDependencies.Object
                    // creating their lists themselves; if either left a list null, the matching
                    // initializer would throw NullReferenceException.
                    ReferencesToProcess = {
                        new Reference(TC.DetectedTypeNum.MemberSchema.FingerPrint)
                    }
                }
            }
        } },
        { TC.EPAVKaspersky.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.EPAVKaspersky.MemberSchema.CloudProxy)
            }
        } },
        { TC.EPAVSavapi2.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.EPAVSavapi2.MemberSchema.CloudProxy)
            }
        } },
        { TC.EPAVSophos3.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new Containment(TC.EPAVSophos3.MemberSchema.CloudCfg)
            }
        } },
        { TC.EPAVSophos4.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new Containment(TC.EPAVSophos4.MemberSchema.CloudCfg)
            }
        } },
        { TC.EPCrypt.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new Containment(TC.EPCrypt.MemberSchema.CertKeySlama) {
                    // The FPSlama pair FingerprintsNeg and FingerprintsPos is nested under many
                    // containments in this table: CertKeySlama here, PGPProcessedSlama,
                    // AttachmentFilter, AttachmentCondition and others. It is written out again
                    // each time. A containment that does not repeat the pair, such as KeyValueMap
                    // just below, gets no such references from this table. EPCrypt also lists
                    // ObjectsToProcess before ReferencesToProcess. The object initializer assigns
                    // both by property name, so the written order of the two lists has no effect
                    // on which list an entry lands in.
                    ReferencesToProcess = {
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsNeg),
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsPos)
                    }
                },
                new Containment(TC.EPCrypt.MemberSchema.KeyValueMap)
            },
            ReferencesToProcess = {
                new Reference(TC.EPCrypt.MemberSchema.Jobs),
                new Reference(TC.EPCrypt.MemberSchema.KMSEngine)
            }
        } },
        { TC.EPKMS.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new Containment(TC.EPKMS.MemberSchema.KeyRing) {
                    // KeyRing's nested Reference is written with the PGPExeOptions schema.
                    // PGPExeOptions also has its own top-level entry further down, where
                    // KeyValueMap appears as a Containment rather than as a Reference. The two
                    // lists are separate objects, so editing one leaves the other unchanged. A
                    // change meant for both has to be made in both places.
                    ReferencesToProcess = {
                        new Reference(TC.PGPExeOptions.MemberSchema.KeyValueMap)
                    }
                },
                new Containment(TC.EPKMS.MemberSchema.WebServicePrivate) {
                    ReferencesToProcess = {
                        new Reference(TC.WebServiceDefinition.MemberSchema.Proxy)
                    }
                }
            },
            ReferencesToProcess = {
                new Reference(TC.EPKMS.MemberSchema.SMIMECache)
            }
        } },
        { TC.EPSMIME.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.EPSMIME.MemberSchema.WinCertEngine)
            }
        } },
        { TC.EPPGP.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new Containment(TC.EPPGP.MemberSchema.PGPProcessedSlama) {
                    // EPPGP and EPPGP2 each carry their own PGPProcessedSlama containment with the
                    // same nested pair. Every new Reference in the initializer is a separate
                    // instance, so the two entries share no objects. Changing the pair under one
                    // class leaves the other class's entry as it was.
                    ReferencesToProcess = {
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsNeg),
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsPos)
                    }
                }
            }
        } },
        { TC.EPPGP2.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new Containment(TC.EPPGP2.MemberSchema.PGPProcessedSlama) {
                    // Unlike EPPGP, EPPGP2 also contains ExeOptions, whose nested references name
                    // the PGPExeOptions members KeyManager and EPPGPs. These two sit only under
                    // EPPGP2.ExeOptions. They are not in the top-level PGPExeOptions entry, which
                    // lists just the KeyValueMap containment, so an object of that class met
                    // elsewhere is not given them by this table.
                    ReferencesToProcess = {
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsNeg),
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsPos)
                    }
                },
                new Containment(TC.EPPGP2.MemberSchema.ExeOptions) {
                    ReferencesToProcess = {
                        new Reference(TC.PGPExeOptions.MemberSchema.KeyManager),
                        new Reference(TC.PGPExeOptions.MemberSchema.EPPGPs)
                    }
                }
            }
        } },
        { TC.EPUrlScan.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.EPUrlScan.MemberSchema.Jobs)
            }
        } },
        { TC.EPWinCert.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.EPWinCert.MemberSchema.KeyManagers),
                new Reference(TC.EPWinCert.MemberSchema.ImportJobs)
            }
        } },
        { TC.ExternalProgram.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new Containment(TC.ExternalProgram.MemberSchema.Updater) {
                    // Nesting goes deeper than one level here. The Updater containment holds a
                    // WebService containment written with the UpdateInfo schema, which in turn
                    // holds a Proxy reference written with the WebServiceDefinition schema. The
                    // path is ExternalProgram, then Updater, then WebService, then Proxy. Updater
                    // also lists UpdateInfo.Proxy directly, so both the updater's own proxy and
                    // the proxy of its web service are listed.
                    ObjectsToProcess = {
                        new Containment(TC.UpdateInfo.MemberSchema.WebService) {
                            // WebServiceDefinition.Proxy is nested the same way in three places:
                            // here, under ExternalProgram.WebService just below, and under
                            // EPKMS.WebServicePrivate. The EPAi entry also lists a WebService
                            // containment, but without any nested list, so no proxy reference is
                            // listed beneath that one.
                            ReferencesToProcess = {
                                new Reference(TC.WebServiceDefinition.MemberSchema.Proxy)
                            }
                        }
                    },
                    ReferencesToProcess = {
                        new Reference(TC.UpdateInfo.MemberSchema.Proxy)
                    }
                },
                new Containment(TC.ExternalProgram.MemberSchema.ReturnCodeMaps),
                new Containment(TC.ExternalProgram.MemberSchema.WebService) {
                    ReferencesToProcess = {
                        new Reference(TC.WebServiceDefinition.MemberSchema.Proxy)
                    }
                }
            }
        } },
        { TC.EPPdfCrypt2.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.EPPdfCrypt2.MemberSchema.KeyManager),
                new Reference(TC.EPPdfCrypt2.MemberSchema.WinCertStore),
                new Reference(TC.EPPdfCrypt2.MemberSchema.Jobs),
                new Reference(TC.EPPdfCrypt2.MemberSchema.JobsSigEnc),
                new Reference(TC.EPPdfCrypt2.MemberSchema.JobsVer)
            }
        } },
        { TC.FileSystemLocation.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.FileSystemLocation.MemberSchema.ExternalDB),
                new Reference(TC.FileSystemLocation.MemberSchema.Server),
                new Reference(TC.FileSystemLocation.MemberSchema.Domain),
                new Reference(TC.FileSystemLocation.MemberSchema.MailDataDB),
                new Reference(TC.FileSystemLocation.MemberSchema.Classificator)
            },
            ObjectsToProcess = {
                new Containment(TC.FileSystemLocation.MemberSchema.BridgeConfiguration) {
                    // BridgeConfiguration's nested list holds a Containment with no lists of its
                    // own. A bare Containment like this one, like MailExportData under JobArchive
                    // and JobBridgeGenericEP, names only the member to walk; this table lists
                    // nothing below it.
                    ObjectsToProcess = {
                        new Containment(TC.BridgeConfiguration.MemberSchema.MailExportData)
                    }
                },
                new Containment(TC.FileSystemLocation.MemberSchema.LocationSummaries) {
                    ReferencesToProcess = {
                        new Reference(TC.LocationSummary.MemberSchema.Template),
                        new Reference(TC.LocationSummary.MemberSchema.Collector)
                    },
                    ObjectsToProcess = {
                        new Containment(TC.LocationSummary.MemberSchema.WhitelistSummary) {
                            // WhitelistSummary and BlacklistSummary each nest a reference written
                            // with the SummaryBase schema rather than a schema of their own.
                            // LocationSummary.Template is listed one level up, so a location
                            // summary and each of its two summaries appear with a Template
                            // reference. AddressList and AddressListE follow as AddressList
                            // entries in the same ObjectsToProcess list as the two containments.
                            ReferencesToProcess = {
                                new Reference(TC.SummaryBase.MemberSchema.Template)
                            }
                        },
                        new Containment(TC.LocationSummary.MemberSchema.BlacklistSummary) {
                            ReferencesToProcess = {
                                new Reference(TC.SummaryBase.MemberSchema.Template)
                            }
                        },
                        new AddressList(TC.LocationSummary.MemberSchema.AddressList),
                        new AddressList(TC.LocationSummary.MemberSchema.AddressListE)
                    }
                }
            }
        } },
        { TC.FingerPrint.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.FingerPrint.MemberSchema.Categories),
                new Reference(TC.FingerPrint.MemberSchema.SlamasPos),
                new Reference(TC.FingerPrint.MemberSchema.SlamasNeg)
            }
        } },
        { TC.FingerPrintCategory.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.FingerPrintCategory.MemberSchema.Fingerprints)
            }
        } },
        { TC.GlobalRule.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new Containment(TC.GlobalRule.MemberSchema.Condition) {
                    // This is one of the two places where the options enter the table. Recursions
                    // on the CndLogical.Conditions containment is set from
                    // config.MaxConditionsNesting, read from the constructor parameter while the
                    // initializer runs. Nothing here reads the options again later. Example: with
                    // MaxConditionsNesting = 3, Recursions is 3 here and also under
                    // JobBase.Condition; with 0, both are 0.
                    ObjectsToProcess = {
                        new Containment(TC.CndLogical.MemberSchema.Conditions) { Recursions = config.MaxConditionsNesting }
                    }
                }
            }
        } },
        { TC.JobArchive.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.JobArchive.MemberSchema.ArchiveEngine)
            },
            ObjectsToProcess = {
                new ActionSequence(TC.JobArchive.MemberSchema.ASSuccess),
                new ActionSequence(TC.JobArchive.MemberSchema.ASError),
                new Containment(TC.JobArchive.MemberSchema.MailExportData),
                new Containment(TC.JobArchive.MemberSchema.ArchiveIndexTable) {
                    ObjectsToProcess = {
                        new Containment(TC.IndexTable.MemberSchema.KeyValues)
                    }
                }
            }
        } },
        { TC.JobBase.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.JobBase.MemberSchema.ExcludedServers),
                new Reference(TC.JobBase.MemberSchema.Chain)
            },
            ObjectsToProcess = {
                new Containment(TC.JobBase.MemberSchema.PasswordManagement) {
                    // JobBase's ObjectsToProcess mixes three of the four entry kinds: this
                    // Containment with its own nested PwdMgmtJob.GlobalConfig reference, three
                    // ActionSequence entries, two SLAMA entries, and the Condition containment.
                    // The CndLogical.Conditions entry under Condition takes Recursions from
                    // _config rather than from the parameter. Both paths lead to the same options
                    // object, so the GlobalRule and JobBase conditions always get the same
                    // Recursions value.
                    ReferencesToProcess = {
                        new Reference(TC.PwdMgmtJob.MemberSchema.GlobalConfig)
                    }
                },
                new ActionSequence(TC.JobBase.MemberSchema.ASJobSuccessful),
                new ActionSequence(TC.JobBase.MemberSchema.ASJobRestricted),
                new ActionSequence(TC.JobBase.MemberSchema.ASJobError),
                new SLAMA(TC.JobBase.MemberSchema.ECSLAMASen),
                new SLAMA(TC.JobBase.MemberSchema.ECSLAMARec),
                new Containment(TC.JobBase.MemberSchema.Condition) {
                    ObjectsToProcess = {
                        new Containment(TC.CndLogical.MemberSchema.Conditions) { Recursions = _config.MaxConditionsNesting }
                    }
                }
            }
        } },
        { TC.JobBridgeGenericEP.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.JobBridgeGenericEP.MemberSchema.BridgeEngine)
            },
            ObjectsToProcess = {
                new ActionSequence(TC.JobBridgeGenericEP.MemberSchema.ASBridgeSuccess),
                new ActionSequence(TC.JobBridgeGenericEP.MemberSchema.ASBridgeRestriction),
                new Containment(TC.JobBridgeGenericEP.MemberSchema.ReplaceURLText),
                new Containment(TC.JobBridgeGenericEP.MemberSchema.ReplaceAttachmentText),
                new Containment(TC.JobBridgeGenericEP.MemberSchema.CustomPropertyData),
                new Containment(TC.JobBridgeGenericEP.MemberSchema.MailExportData)
            }
        } },
        { TC.JobBridgeAzureBlob.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.JobBridgeAzureBlob.MemberSchema.Engine)
            }
        } },
        { TC.JobClerkJournal.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.JobClerkJournal.MemberSchema.RetainDatabase)
            }
        } },
        { TC.JobCompression.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new Containment(TC.JobCompression.MemberSchema.Options)
            }
        } },
        { TC.JobConnections.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.JobConnections.MemberSchema.EP)
            },
            ObjectsToProcess = {
                new ActionSequence(TC.JobConnections.MemberSchema.ASCONSuccess),
                new ActionSequence(TC.JobConnections.MemberSchema.ASCONFailure),
                new Containment(TC.JobConnections.MemberSchema.AttachmentFilter) {
                    ReferencesToProcess = {
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsNeg),
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsPos)
                    }
                }
            }
        } },
        { TC.JobConnectWorkflow.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.JobConnectWorkflow.MemberSchema.EP)
            },
            ObjectsToProcess = {
                new ActionSequence(TC.JobConnectWorkflow.MemberSchema.ASConWFSuccess),
                new ActionSequence(TC.JobConnectWorkflow.MemberSchema.ASConWFFailure),
                new Containment(TC.JobConnectWorkflow.MemberSchema.AttachmentFilter) {
                    ReferencesToProcess = {
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsNeg),
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsPos)
                    }
                },
                new Containment(TC.JobConnectWorkflow.MemberSchema.CustomFieldMappings)
            }
        } },
        { TC.JobConvertBase.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new ActionSequence(TC.JobConvertBase.MemberSchema.ASConvertSuccess),
                new ActionSequence(TC.JobConvertBase.MemberSchema.ASConvertError),
                new Containment(TC.JobConvertBase.MemberSchema.FileType) {
                    ReferencesToProcess = {
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsNeg),
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsPos)
                    }
                }
            }
        } },
        { TC.JobConvertToPDF.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new Containment(TC.JobConvertToPDF.MemberSchema.Options) {
                    // Options is a Containment whose nested ObjectsToProcess names
                    // ConvPDFOptions.Parameters. There is no top-level ConvPDFOptions entry, so
                    // this nested one is the only place Parameters appears in the table.
                    ObjectsToProcess = {
                        new Containment(TC.ConvPDFOptions.MemberSchema.Parameters)
                    }
                }
            }
        } },
        { TC.JobConvertCmdline.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new Containment(TC.JobConvertCmdline.MemberSchema.RunApplication)
            }
        } },
        { TC.JobCoRE.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.JobCoRE.MemberSchema.Classificator)
            },
            ObjectsToProcess = {
                new ActionSequence(TC.JobCoRE.MemberSchema.ASCoReRestriction)
            }
        } },
        { TC.JobCrypt.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.JobCrypt.MemberSchema.Program)
            },
            ObjectsToProcess = {
                new ActionSequence(TC.JobCrypt.MemberSchema.ASCryptSuccess),
                new ActionSequence(TC.JobCrypt.MemberSchema.ASError)
            }
        } },
        { TC.JobCryptImport.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new ActionSequence(TC.JobCryptImport.MemberSchema.ASSuccess)
            }
        } },
        { TC.JobCryptOutgoing.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new Containment(TC.JobCryptOutgoing.MemberSchema.ChannelMap)
            }
        } },
        { TC.JobCWAddress.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new ActionSequence(TC.JobCWAddress.MemberSchema.ASAddressRestriction),
                new Containment(TC.JobCWAddress.MemberSchema.RegExBodies),
                new Containment(TC.JobCWAddress.MemberSchema.RegExHeaders),
                new Containment(TC.JobCWAddress.MemberSchema.RegExRecipients),
                new Containment(TC.JobCWAddress.MemberSchema.RegExSender)
            }
        } },
        { TC.JobCWContent.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.JobCWContent.MemberSchema.StellentExcerpter),
                new Reference(TC.JobCWContent.MemberSchema.ForbiddenWordLists),
                new Reference(TC.JobCWContent.MemberSchema.AllowedWordLists)
            },
            ObjectsToProcess = {
                new ActionSequence(TC.JobCWContent.MemberSchema.ASContentRestriction),
                new Containment(TC.JobCWContent.MemberSchema.FPSlama) {
                    ReferencesToProcess = {
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsNeg),
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsPos)
                    }
                },
                new Containment(TC.JobCWContent.MemberSchema.ArchiveSlama) {
                    ReferencesToProcess = {
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsNeg),
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsPos)
                    }
                }
            }
        } },
        { TC.JobCWCreditCard.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.JobCWCreditCard.MemberSchema.EP),
                new Reference(TC.JobCWCreditCard.MemberSchema.StellentExcerpter)
            },
            ObjectsToProcess = {
                new ActionSequence(TC.JobCWCreditCard.MemberSchema.ASFound),
                new Containment(TC.JobCWCreditCard.MemberSchema.Options),
                new Containment(TC.JobCWCreditCard.MemberSchema.AttachmentSelection) {
                    ReferencesToProcess = {
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsNeg),
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsPos)
                    }
                },
                new Containment(TC.JobCWCreditCard.MemberSchema.ArchiveExclusion) {
                    ReferencesToProcess = {
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsNeg),
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsPos)
                    }
                }
            }
        } },
        { TC.JobCWRecipientCount.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new ActionSequence(TC.JobCWRecipientCount.MemberSchema.ASRecipientRestriction)
            }
        } },
        { TC.JobDecompression.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.JobDecompression.MemberSchema.Options)
            },
            ObjectsToProcess = {
                new Containment(TC.JobDecompression.MemberSchema.FileSelector) {
                    // JobDecompression lists Options as a Reference, while JobCompression above
                    // lists its Options as a Containment. The entry kind is chosen per class, not
                    // by member name, so the two same-named members are handled through different
                    // lists.
                    ReferencesToProcess = {
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsNeg),
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsPos)
                    }
                }
            }
        } },
        { TC.JobDlpAi.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.JobDlpAi.MemberSchema.Classifier),
                new Reference(TC.JobDlpAi.MemberSchema.Guardrail)
            }
        } },
        { TC.JobDLPAnalyse.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.JobDLPAnalyse.MemberSchema.CollectConfig),
                new Reference(TC.JobDLPAnalyse.MemberSchema.AnalyseCriteria)
            },
            ObjectsToProcess = {
                new ActionSequence(TC.JobDLPAnalyse.MemberSchema.ASDLPAUnrestricted),
                new ActionSequence(TC.JobDLPAnalyse.MemberSchema.ASDLPAWarning),
                new Containment(TC.JobDLPAnalyse.MemberSchema.AttachmentCondition) {
                    ReferencesToProcess = {
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsNeg),
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsPos)
                    }
                }
            }
        } },
        { TC.JobDLPCollect.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.JobDLPCollect.MemberSchema.CollectConfig)
            },
            ObjectsToProcess = {
                new Containment(TC.JobDLPCollect.MemberSchema.AttachmentCondition) {
                    // JobDLPCollect, JobDLPAnalyse, JobDLPReview, JobPdfCrypt2 and JobSafe each
                    // have a member named AttachmentCondition, and each gives it the same nested
                    // FPSlama pair. JobDLPCollect and JobDLPAnalyse also both reference
                    // CollectConfig, and the DLPCollectConfig entry at the top of the table
                    // references DLPCollectJobs and DLPAnalyseJobs in return, so these links are
                    // listed from both sides.
                    ReferencesToProcess = {
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsNeg),
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsPos)
                    }
                }
            }
        } },
        { TC.JobDLPReview.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new Containment(TC.JobDLPReview.MemberSchema.AttachmentCondition) {
                    // JobDLPReview has only this containment and no ReferencesToProcess. An entry
                    // may omit either list; an omitted list is left as the
                    // ObjectDependencies.Object constructor made it, and no Add is called on it.
                    ReferencesToProcess = {
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsNeg),
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsPos)
                    }
                }
            }
        } },
        { TC.JobExtractVariable.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new Containment(TC.JobExtractVariable.MemberSchema.Variables)
            }
        } },
        { TC.JobJournaling.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new Containment(TC.JobJournaling.MemberSchema.RecipientList)
            }
        } },
        { TC.JobPdfCrypt2.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.JobPdfCrypt2.MemberSchema.Engine),
                new Reference(TC.JobPdfCrypt2.MemberSchema.Header),
                new Reference(TC.JobPdfCrypt2.MemberSchema.ResultMailBody)
            },
            ObjectsToProcess = {
                new Containment(TC.JobPdfCrypt2.MemberSchema.Restrictions),
                new Containment(TC.JobPdfCrypt2.MemberSchema.AttachmentCondition) {
                    ReferencesToProcess = {
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsNeg),
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsPos)
                    }
                }
            }
        } },
        { TC.JobPdfCryptSigEnc.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.JobPdfCryptSigEnc.MemberSchema.Engine)
            },
            ObjectsToProcess = {
                new Containment(TC.JobPdfCryptSigEnc.MemberSchema.Restrictions)
            }
        } },
        { TC.JobPdfCryptVer.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.JobPdfCryptVer.MemberSchema.Engine)
            }
        } },
        { TC.JobRPost.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new ActionSequence(TC.JobRPost.MemberSchema.ASRPostSuccess)
            }
        } },
        { TC.JobRichtextToMime.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new ActionSequence(TC.JobRichtextToMime.MemberSchema.ASRichTextToMimeError),
                new ActionSequence(TC.JobRichtextToMime.MemberSchema.ASRichTextToMimeSuccess)
            }
        } },
        { TC.JobSafe.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new Containment(TC.JobSafe.MemberSchema.AttachmentCondition) {
                    // JobSafe's SafeDatabase containment nests LocationBase.SafeOptions, which the
                    // LocationBase entry further down also lists as a top-level Containment.
                    // SafeOptions is therefore named in two separate lists, and an edit to one
                    // does not carry over to the other.
                    ReferencesToProcess = {
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsNeg),
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsPos)
                    }
                },
                new Containment(TC.JobSafe.MemberSchema.SafeDatabase) {
                    ObjectsToProcess = {
                        new Containment(TC.LocationBase.MemberSchema.SafeOptions)
                    }
                }
            }
        } },
        { TC.JobSharePoint.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.JobSharePoint.MemberSchema.EP)
            },
            ObjectsToProcess = {
                new ActionSequence(TC.JobSharePoint.MemberSchema.ASSPFailure),
                new ActionSequence(TC.JobSharePoint.MemberSchema.ASSPSuccess),
                new Containment(TC.JobSharePoint.MemberSchema.AttachmentFilter) {
                    ReferencesToProcess = {
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsNeg),
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsPos)
                    }
                },
                new Containment(TC.JobSharePoint.MemberSchema.KeyValueMap)
            }
        } },
        { TC.JobSimpleAction.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.JobSimpleAction.MemberSchema.StellentExcerpter)
            },
            ObjectsToProcess = {
                new ActionSequence(TC.JobSimpleAction.MemberSchema.ASDone),
                new Containment(TC.JobSimpleAction.MemberSchema.RegExAttaContent),
                new Containment(TC.JobSimpleAction.MemberSchema.RegExRecipients),
                new Containment(TC.JobSimpleAction.MemberSchema.RegExHeaders),
                new Containment(TC.JobSimpleAction.MemberSchema.RegExBodies),
                new Containment(TC.JobSimpleAction.MemberSchema.RegExSender),
                new Containment(TC.JobSimpleAction.MemberSchema.RegExAttaContent),
                new Containment(TC.JobSimpleAction.MemberSchema.RegExAttaName),
                new Containment(TC.JobSimpleAction.MemberSchema.AttaSelector) {
                    ReferencesToProcess = {
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsNeg),
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsPos)
                    }
                },
                new Containment(TC.JobSimpleAction.MemberSchema.Callback)
            }
        } },
        { TC.JobSpam.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.JobSimpleAction.MemberSchema.StellentExcerpter)
            },
            ObjectsToProcess = {
                new ActionSequence(TC.JobSpam.MemberSchema.ASSpamHigh),
                new ActionSequence(TC.JobSpam.MemberSchema.ASSpamMedium),
                new ActionSequence(TC.JobSpam.MemberSchema.ASSpamLow),
                new Containment(TC.JobSpam.MemberSchema.CombinedCriteria),
                new Containment(TC.JobSpam.MemberSchema.DefinitiveCriteria)
            }
        } },
        { TC.JobTestBase.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new ActionSequence(TC.JobTestBase.MemberSchema.ASTest)
            }
        } },
        { TC.JobTrailer.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.JobTrailer.MemberSchema.Footers),
                new Reference(TC.JobTrailer.MemberSchema.Attachments)
            },
            ObjectsToProcess = {
                new ActionSequence(TC.JobTrailer.MemberSchema.ASTrailerSuccess),
                new Containment(TC.JobTrailer.MemberSchema.Selectors)
            }
        } },
        { TC.JobWDChecker.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new ActionSequence(TC.JobWDChecker.MemberSchema.ASCheckRestricted)
            }
        } },
        { TC.JobWDCleanMacro.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new Containment(TC.JobWDCleanMacro.MemberSchema.AttachmentFilter) {
                    // Here FingerprintsPos comes before FingerprintsNeg, the reverse of every
                    // other nested FPSlama pair in the table. The pair still names the same two
                    // members as everywhere else.
                    ReferencesToProcess = {
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsPos),
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsNeg)
                    }
                }
            }
        } },
        { TC.JobWDFP.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new ActionSequence(TC.JobWDFP.MemberSchema.ASFPRestriction),
                new Containment(TC.JobWDFP.MemberSchema.FPSlama) {
                    ReferencesToProcess = {
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsNeg),
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsPos)
                    }
                },
                new Containment(TC.JobWDFP.MemberSchema.ArchiveSlama) {
                    ReferencesToProcess = {
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsNeg),
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsPos)
                    }
                }
            }
        } },
        { TC.JobWDFPSize.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new ActionSequence(TC.JobWDFPSize.MemberSchema.ASSizeRestriction),
                new Containment(TC.JobWDFPSize.MemberSchema.FPSlamasSize) {
                    ReferencesToProcess = {
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsNeg),
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsPos)
                    }
                }
            }
        } },
        { TC.JobWDMailSize.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new ActionSequence(TC.JobWDMailSize.MemberSchema.ASSizeRestriction)
            }
        } },
        { TC.JobWDPdfProtect.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.JobWDPdfProtect.MemberSchema.Engine)
            },
            ObjectsToProcess = {
                new ActionSequence(TC.JobWDPdfProtect.MemberSchema.ASPDFLoadError),
                new Containment(TC.JobWDPdfProtect.MemberSchema.AttachmentFilter) {
                    ReferencesToProcess = {
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsNeg),
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsPos)
                    }
                },
                new Containment(TC.JobWDPdfProtect.MemberSchema.ArchiveSlama) {
                    ReferencesToProcess = {
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsNeg),
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsPos)
                    }
                }
            }
        } },
        { TC.JobWDUrlScan.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.JobWDUrlScan.MemberSchema.UsedScanners)
            },
            ObjectsToProcess = {
                new Containment(TC.JobWDUrlScan.MemberSchema.UrlRegEx)
            }
        } },
        { TC.JobWDVirusFP.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new Containment(TC.JobWDVirusFP.MemberSchema.AttachmentFilter) {
                    // JobWDVirusFP and JobWDVirusSandbox list only an attachment filter.
                    // JobWDVirus, the entry after them, has no filter but references UsedScanners
                    // and lists four action sequences. Each class schema gets only the entry
                    // written under its own key; this initializer copies nothing from one key to
                    // another.
                    ReferencesToProcess = {
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsNeg),
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsPos)
                    }
                }
            }
        } },
        { TC.JobWDVirusSandbox.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new Containment(TC.JobWDVirusSandbox.MemberSchema.SandboxAttachmentFilter) {
                    // The member here is SandboxAttachmentFilter rather than AttachmentFilter.
                    // Each Containment takes the exact member schema of its own class, so this
                    // nested pair is attached to this member alone.
                    ReferencesToProcess = {
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsNeg),
                        new Reference(TC.FPSlama.MemberSchema.FingerprintsPos)
                    }
                }
            }
        } },
        { TC.JobWDVirus.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.JobWDVirus.MemberSchema.UsedScanners)
            },
            ObjectsToProcess = {
                new ActionSequence(TC.JobWDVirus.MemberSchema.ASClean),
                new ActionSequence(TC.JobWDVirus.MemberSchema.ASVirus),
                new ActionSequence(TC.JobWDVirus.MemberSchema.ASDenied),
                new ActionSequence(TC.JobWDVirus.MemberSchema.ASCustom)
            }
        } },
        { TC.JobWebCryptSMTP.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new Containment(TC.JobWebCryptSMTP.MemberSchema.SMTPServer)
            }
        } },
        { TC.LocationBase.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.LocationBase.MemberSchema.ACCopyToLocation),
                new Reference(TC.LocationBase.MemberSchema.ClerkJobs)
            },
            ObjectsToProcess = {
                new Containment(TC.LocationBase.MemberSchema.Access) {
                    // Access is the deepest branch under LocationBase. The containment names three
                    // AdmissionList references and an Entries containment. Each entry in turn
                    // holds Users as an AddressList, plus AccessAdmin and AccessPers as
                    // containments. That gives four levels: LocationBase, then Access, then
                    // Entries, then the three members of AdmissionEntry.
                    ReferencesToProcess = {
                        new Reference(TC.AdmissionList.MemberSchema.LocationAccess),
                        new Reference(TC.AdmissionList.MemberSchema.DomainAccess),
                        new Reference(TC.AdmissionList.MemberSchema.ServerAccess)
                    },
                    ObjectsToProcess = {
                        new Containment(TC.AdmissionList.MemberSchema.Entries) {
                            // AddressList entries appear in three places in the table:
                            // LocationSummary.AddressList and AddressListE, AdmissionEntry.Users
                            // here, and ReviewOptions.Reviewers just below. All of them sit in a
                            // nested ObjectsToProcess under a containment; none is at the top
                            // level of a class entry.
                            ObjectsToProcess = {
                                new AddressList(TC.AdmissionEntry.MemberSchema.Users),
                                new Containment(TC.AdmissionEntry.MemberSchema.AccessAdmin),
                                new Containment(TC.AdmissionEntry.MemberSchema.AccessPers)
                            }
                        }
                    }
                },
                new Containment(TC.LocationBase.MemberSchema.ParkOptions),
                new Containment(TC.LocationBase.MemberSchema.ReviewOptions) {
                    ReferencesToProcess = {
                        new Reference(TC.ReviewOptions.MemberSchema.BlockNotification),
                        new Reference(TC.ReviewOptions.MemberSchema.ReleaseNotification),
                        new Reference(TC.ReviewOptions.MemberSchema.InsertNotification)
                    },
                    ObjectsToProcess = {
                        new AddressList(TC.ReviewOptions.MemberSchema.Reviewers)
                    }
                },
                new Containment(TC.LocationBase.MemberSchema.SafeOptions)
            }
        } },
        { TC.NotificationTPL.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.NotificationTPL.MemberSchema.GeneratedImages)
            },
            ObjectsToProcess = {
                new Containment(TC.NotificationTPL.MemberSchema.Actions) {
                    // Actions is followed through ActionBase.Sequence. NotificationTPL also
                    // references GeneratedImages at the top level, as PdfCrypt2Tpl does with
                    // PdfCrypt2TplResultMail.GeneratedImages further down.
                    ObjectsToProcess = {
                        new Containment(TC.ActionBase.MemberSchema.Sequence) {
                            // These eight references are the only members written with the
                            // ActionSequence schema in the table. They sit under the Sequence of
                            // each action of a notification template, so this table reaches them
                            // only through NotificationTPL.Actions. There is no top-level
                            // ActionSequence entry, so another member of that class has to be
                            // added to this nested list.
                            ReferencesToProcess = {
                                new Reference(TC.ActionSequence.MemberSchema.ASLocation),
                                new Reference(TC.ActionSequence.MemberSchema.ArchiveJobError),
                                new Reference(TC.ActionSequence.MemberSchema.ArchiveJobSuccess),
                                new Reference(TC.ActionSequence.MemberSchema.BaseError),
                                new Reference(TC.ActionSequence.MemberSchema.BaseRestricted),
                                new Reference(TC.ActionSequence.MemberSchema.BaseSuccess),
                                new Reference(TC.ActionSequence.MemberSchema.BridgeGenericEP),
                                new Reference(TC.ActionSequence.MemberSchema.CWAddress)
                            }
                        }
                    }
                }
            }
        } },
        { TC.PGPExeOptions.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ObjectsToProcess = {
                new Containment(TC.PGPExeOptions.MemberSchema.KeyValueMap)
            }
        } },
        { TC.TrailerDataSource.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.TrailerDataSource.MemberSchema.Database),
                new Reference(TC.TrailerDataSource.MemberSchema.Documents)
            }
        } },
        { TC.TrailerDocument.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.TrailerDocument.MemberSchema.DataSources),
                new Reference(TC.TrailerDocument.MemberSchema.Images),
                new Reference(TC.TrailerDocument.MemberSchema.FooterJobs)
            }
        } },
        { TC.TrailerImage.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.TrailerImage.MemberSchema.ImageCategory),
                new Reference(TC.TrailerImagePersonal.MemberSchema.DefaultImage),
                new Reference(TC.TrailerImageQRCode.MemberSchema.ImageData),
                new Reference(TC.TrailerImage.MemberSchema.IsDefaultFor),
                new Reference(TC.TrailerImage.MemberSchema.Trailers)
            }
        } },
        { TC.WordList.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.WordList.MemberSchema.Walljobs),
                new Reference(TC.WordList.MemberSchema.CharsetCrits),
                new Reference(TC.WordList.MemberSchema.PassWordCrits),
                new Reference(TC.WordList.MemberSchema.WordCrits)
            }
        } },
        { TC.PdfCrypt2Tpl.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.PdfCrypt2Tpl.MemberSchema.Images),
                new Reference(TC.PdfCrypt2TplResultMail.MemberSchema.GeneratedImages),
                new Reference(TC.PdfCrypt2TplHeader.MemberSchema.Jobs),
                new Reference(TC.PdfCrypt2TplResultMail.MemberSchema.Jobs)
            }
        } },
        { TC.PdfCrypt2Image.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.PdfCrypt2Image.MemberSchema.Templates)
            }
        } },
        { TC.ProxyServer.ClassSchema, new Gemini.ToolConfiguration.ObjectDependencies.Object {
            ReferencesToProcess = {
                new Reference(TC.ProxyServer.MemberSchema.Server),
                new Reference(TC.ProxyServer.MemberSchema.Update)
            }
        } }
    };
        }
    }
}
