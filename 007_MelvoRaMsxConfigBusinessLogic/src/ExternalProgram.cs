/*
 * Business logic for external program entities, reached through one lazily created shared
 * instance. Deletion removes a program's dependent entities (return code maps, update info, web
 * service) before handing the program to the base class. The antivirus helpers find the engine by
 * fixed IDs, move settings and update or web service links from one engine to another, and repoint
 * virus jobs from an old engine to a new one. The remaining methods store a non-template copy of a
 * TNEF converter and create a URL scan program bound to a given engine.
 */
using MelvoRa.Gemini;
using System;
using System.Linq;

namespace MelvoRa.Msx.Config.BusinessLogic
{
    public class ExternalProgram : BusinessLogicBase<TC.ExternalProgram>
    {
        private static readonly object InstanceFactoryLock = new object();
        private static ExternalProgram _instance;

        private ExternalProgram()
        { }

        /// <summary>
        /// Every read takes the lock, so the instance is built at most once even when several
        /// threads ask at the same time; every later read returns that same object.
        /// </summary>
        public static ExternalProgram Instance
        {
            get
            {
                lock (InstanceFactoryLock)
                {
                    if (_instance == null)
                    {
                        _instance = new ExternalProgram();
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// A null entity is ignored. Dependents go first: each return code map through its own
        /// business logic, the updater through UpdateInfo and the web service entity directly, so
        /// none of them is left behind when the base delete runs.
        /// </summary>
        public override void Delete(SellenorDBContext context, TC.ExternalProgram entity)
        {
            if (entity != null)
            {
                foreach (TC.ReturnCodeMap returnCodeMap in entity.ReturnCodeMaps)
                {
                    ReturnCodeMap.Instance.Delete(context, returnCodeMap);
                }

                if (entity.Updater != null)
                {
                    UpdateInfo.Instance.Delete(context, entity.Updater);
                }

                if (entity.WebService != null)
                {
                    context.DeleteEntity(entity.WebService);
                }

                if (entity is TC.EPAntivirus ep)
                {
                    // erase direct relation to JobWDVirus (in order to avoid cyclic dependency)
                    ep.Jobs = null;
                }
                
                // delete External Program (base)
                base.Delete(context, entity);
            }
        }

        /// <summary>
        /// Check if Aviracommandline scanner is configured
        /// </summary>
        /// <param name="context"></param>
        /// <returns>true if configured</returns>
        public bool IsAviraConfig(SellenorDBContext context)
        {
            TC.EPAntivirus ep = GetAVAPIEngine(context);

            // True only when an engine was found and its ID is -6; an engine found under ID -9 and
            // a missing engine both give false.
            return (ep != null) && (ep.ID == -6L);
        }

        /// <summary>
        /// Returns the EPAntivirus with ID -9. If there is none, it falls back to the only stored
        /// EPAntivirus, but only when exactly one exists and its ID is -6; with zero engines, two
        /// or more engines, or a single engine with another ID, the result is null.
        /// </summary>
        public TC.EPAntivirus GetAVAPIEngine(SellenorDBContext context)
        {
            TC.EPAntivirus ep;

            context.LoadEntityByID(out ep, -9L);
            if (ep == null)
            {
                SellenorDBCollection<TC.EPAntivirus> corrupt_eps = context.LoadEntities<TC.EPAntivirus>();

                if ((1 == corrupt_eps.Count) && (corrupt_eps[0].ID == -6L))
                {
                    ep = corrupt_eps[0];
                }
            }
            return ep;
        }

        /// <summary>
        /// Copies the settings of origEP to targetEP and moves its update and web service definitions to targetEP
        /// </summary>
        /// <param name="context"></param>
        /// <param name="targetEP">engine that receives the settings</param>
        /// <param name="origEP">engine whose settings are copied</param>
        public void CloneEPAntivirusOptions(SellenorDBContext context, TC.EPAntivirus targetEP, TC.EPAntivirus origEP)
        {
            // origEP must not be null. The updater and the web service are moved, not shared:
            // origEP loses each link and is stored at once. targetEP only receives the references
            // and the copied settings, and it is not stored here, so the caller has to update
            // targetEP.
            if (origEP.Updater != null)
            {
                // cut UpdateInfo from source and put it into our new engine
                TC.UpdateInfo newUInfo;

                newUInfo = origEP.Updater;
                origEP.Updater = null;
                targetEP.Updater = newUInfo;
                context.UpdateEntity(origEP);
            }

            if (origEP.WebService != null)
            {
                // cut WebServiceDefinition from source and put it into our new engine
                TC.WebServiceDefinition newWsInfo;

                newWsInfo = origEP.WebService;
                origEP.WebService = null;
                targetEP.WebService = newWsInfo;
                context.UpdateEntity(origEP);
            }

            targetEP.PathFilename = origEP.PathFilename;
            targetEP.DisplayName = origEP.DisplayName;
            targetEP.Enabled = origEP.Enabled;
            targetEP.Verbose = origEP.Verbose;
            targetEP.TimeOut = origEP.TimeOut;
            targetEP.Parameters = origEP.Parameters;
            targetEP.Comment = origEP.Comment;
            targetEP.DomainUser = origEP.DomainUser;
            targetEP.DomainPassword = origEP.DomainPassword;
            targetEP.DenyMultipleInstances = origEP.DenyMultipleInstances;
            targetEP.RequireInitialUpdate = origEP.RequireInitialUpdate;
            // Is32Bit is set to true whatever origEP holds, unlike the fields around it, which are
            // copied from origEP.
            targetEP.Is32Bit = true; // currently only this possibility
            targetEP.ParametersClean = origEP.ParametersClean;
            targetEP.PathFilenameClean = origEP.PathFilenameClean;
            targetEP.DifferentCleanParameters = origEP.DifferentCleanParameters;
            targetEP.MaxConcurrentCalls = origEP.MaxConcurrentCalls;
        }

        /// <summary>
        /// Scans every JobWDVirus. Where UsedScanners holds origAntiVirus (compared with ==), it
        /// removes that engine and adds newAntiVirus through one-element collections, reusing a
        /// single collection object by clearing it between the two calls. The jobs are not stored
        /// with UpdateEntity here.
        /// </summary>
        public void ChangeJobReferences(SellenorDBContext ctx, TC.EPAntivirus origAntiVirus, TC.EPAntivirus newAntiVirus)
        {
            SellenorDBEntityCollection entities;

            entities = ctx.LoadEntitiesBySchema(TC.JobWDVirus.ClassSchema);
            foreach (SellenorDBEntity entity in entities)
            {
                TC.JobWDVirus jobWDVirus;

                jobWDVirus = (TC.JobWDVirus)entity;

                foreach (TC.EPAntivirus childAV in jobWDVirus.UsedScanners)
                {
                    if (childAV == origAntiVirus)
                    {
                        SellenorDBCollection<TC.EPAntivirus> newCollectionAV;

                        newCollectionAV = new SellenorDBCollection<TC.EPAntivirus>();
                        newCollectionAV.Add(origAntiVirus);
                        jobWDVirus.UsedScannersRemove(newCollectionAV);
                        newCollectionAV.Clear();
                        newCollectionAV.Add(newAntiVirus);
                        jobWDVirus.UsedScannersAdd(newCollectionAV);
                    }
                }
            }
        }

        public TC.EPTnef2Mime CloneEPTnef2Mime(SellenorDBContext context, TC.EPTnef2Mime EPTnef2MimeSrc)
        {
            TC.EPTnef2Mime result;

            // Only IsTemplate is changed on the copy, so the result is a stored, non-template twin
            // of the source.
            result = EPTnef2MimeSrc.Clone();
            result.IsTemplate = false;

            context.UpdateEntity(result);
            return result;
        }

        public void CreateEPURLScan(SellenorDBContext context, TC.EPAVKaspersky epKAV)
        {
            TC.EPUrlScan epUrlScan = null;

            epUrlScan = context.CreateInstanceBySchema(TC.EPUrlScan.ClassSchema) as TC.EPUrlScan;

            epUrlScan.AVEngine = epKAV;
            epUrlScan.Enabled = true;
            // The name is derived from the engine's name; for example, an engine named Scanner A
            // gives Scanner A (URL-Scan).
            epUrlScan.DisplayName = epKAV.DisplayName + " (URL-Scan)";
            epUrlScan.HiddenScanParams = "--scan-url-mode";
            epUrlScan.TestUrl = "http://www.kaspersky.com/test/wmuf";
            context.UpdateEntity(epUrlScan);
        }
    }
}
