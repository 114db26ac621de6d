/*
 * Business logic for jobs, reached through one lazily created shared instance. Template jobs have
 * IsTemplate set and a Priority of -1, sample jobs are templates with any other priority, and
 * working jobs are non-templates whose chain is a transport chain; the query methods build
 * selectors on those rules, and the refresh methods renumber priorities from 1 in query order.
 * Delete tears down a job's owned parts before the base delete. Clone stores a copy, gives it the
 * next free priority and clones its owned parts, with extra steps for AVAPI and decompression
 * jobs.
 */
using MelvoRa.Gemini;
using System;
using System.Linq;

namespace MelvoRa.Msx.Config.BusinessLogic
{
    public class Job : BusinessLogicBase<TC.JobBase>
    {
        private static readonly object InstanceFactoryLock = new object();
        private static Job _instance;
        private Job()
        { }

        /// <summary>
        /// Every read takes the lock, so the instance is created at most once even when several
        /// threads ask first; later reads return that same object.
        /// </summary>
        public static Job Instance
        {
            get
            {
                lock (InstanceFactoryLock)
                {
                    if (_instance == null)
                    {
                        _instance = new Job();
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Returns the first entity of the given schema that is a template with priority -1, or
        /// null when none matches. No sort is set, so when several match, which one comes first
        /// depends on the load order.
        /// </summary>
        public SellenorDBEntity QueryTemplateJob(SellenorDBContext context, SellenorRFLSchema schema)
        {
            SellenorDBEntity defaultScanner = null;
            SellenorDBSelector selector;
            SellenorDBEntityCollection templates;

            selector = new SellenorDBSelector(true);
            selector.Filter.AddFilterNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.IsTemplate, true));
            selector.Filter.AddFilterNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.Priority, -1));

            templates = context.LoadEntitiesBySchema(schema, selector, false);
            if (templates.Count > 0)
            {
                defaultScanner = templates[0];
            }

            return defaultScanner;
        }

        public SellenorDBCollection<TC.JobBase> QuerySampleJobs(SellenorDBContext context)
        {
            SellenorDBSelector selector;

            selector = new SellenorDBSelector(true);
            selector.Filter.AddFilterNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.IsTemplate, true));
            // Sample jobs are templates whose priority is anything but -1, so this query and
            // QueryTemplateJobs split the templates into two disjoint sets.
            selector.Filter.AddFilterNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.Priority, -1, SellenorDBFilter.Compare.NE));
            // The priority sort fixes the order in which RefreshSampleJobPriorities numbers the
            // sample jobs.
            selector.Sorter.AddSortNode(SellenorDBSort.S(TC.JobBase.MemberSchema.Priority, true));
            return Query(context, selector);
        }

        /// <summary>
        /// Query template jobs from DB, templates have priority -1 and IsTemplate is true
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public SellenorDBCollection<TC.JobBase> QueryTemplateJobs(SellenorDBContext context)
        {
            SellenorDBSelector selector;

            selector = new SellenorDBSelector(true);
            // Same filter as QueryTemplateJob, but this returns every match as JobBase instead of
            // the first entity of a given schema.
            selector.Filter.AddFilterNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.IsTemplate, true));
            selector.Filter.AddFilterNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.Priority, -1));
            return Query(context, selector);
        }

        /// <summary>
        /// Query jobs from DB where IsTemplate is false and the chain is a transport chain, sorted by priority
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public SellenorDBCollection<T> QueryJobs<T>(SellenorDBContext context) where T : TC.JobBase, new()
        {
            SellenorDBSelector selector;

            selector = new SellenorDBSelector(true);
            selector.Filter.AddFilterNode(SellenorDBFilter.F(TC.JobBase.MemberSchema.IsTemplate, false));
            selector.Sorter.AddSortNode(SellenorDBSort.S(TC.JobBase.MemberSchema.Priority, true));
            SellenorDBCollection<T> qj = new SellenorDBCollection <T>();

            // Every non-template job is cast to T before its chain is checked, so a T narrower
            // than the stored jobs throws InvalidCastException. Only jobs whose Chain is a
            // ChainTransport are kept, still in priority order.
            foreach (TC.JobBase j in Query(context, selector))
            {
                T job = (T)j;
                if (job.Chain is TC.ChainTransport)
                {
                    qj.Add(job);
                }
            }
            return qj;
        }

        /// <summary>
        /// Refresh Priorities in Sample Jobs
        /// </summary>
        /// <param name="context"></param>
        public void RefreshSampleJobPriorities(SellenorDBContext context)
        {
            SellenorDBCollection<TC.JobBase> jobs;
            long newPriority;

            jobs = QuerySampleJobs(context);

            // Numbering restarts at 1 and follows the sorted order, with each job stored; sample
            // priorities 4, 9, 12 become 1, 2, 3, which closes gaps but keeps the order.
            newPriority = 0L;
            foreach (TC.JobBase job in jobs)
            {
                newPriority++;
                job.Priority = newPriority;
                context.UpdateEntity(job);
            }
        }

        public void RefreshJobPriorities(SellenorDBContext context)
        {
            SellenorDBCollection<TC.JobBase> jobs;
            long newPriority;

            // Only transport-chain, non-template jobs are renumbered; this is the same set that
            // GetMaxPriority reads. For example, 2, 5, 8 become 1, 2, 3, while jobs on other
            // chains keep their priority.
            jobs = QueryJobs<TC.JobBase>(context);

            newPriority = 0L;
            foreach (TC.JobBase job in jobs)
            {
                newPriority++;
                job.Priority = newPriority;
                context.UpdateEntity(job);
            }
        }

        /// <summary>
        /// A null job is a no-op. Shared parts are only unlinked: the excluded servers here and,
        /// for AVAPI jobs, the used scanners. Owned parts are deleted: both address lists, the
        /// success action sequence and the condition for every job, then the action sequences, file
        /// selectors, regexes and callback of the job's type. Only the first matching type check
        /// runs, and the job itself is deleted last through the base class.
        /// </summary>
        public override void Delete(SellenorDBContext context, TC.JobBase entity)
        {
            if (entity == null)
            {
                return;
            }

            //ExcludedServers delete relation only
            if (entity.ExcludedServers != null)
            {
                entity.ExcludedServersRemove(entity.ExcludedServers);
            }

            // SLAMAs - delete
            if (entity.ECSLAMASen != null)
            {
                AddressList.DeleteSlama(context, entity.ECSLAMASen);
            }
            if (entity.ECSLAMARec != null)
            {
                AddressList.DeleteSlama(context, entity.ECSLAMARec);
            }

            // ActionSequenceJobSuccess - delete
            Action.DeleteActionSequence(context, entity.ASJobSuccessful);

            // Job Condition - delete
            Condition.Instance.Delete(context, entity.Condition);

            // check all Job types and cleanup inner entities
            if (entity is TC.JobAVAPI)
            {
                TC.JobAVAPI jobAvApi = entity as TC.JobAVAPI;

                // UsedScanners - delete relation (Scanners are templates)
                (jobAvApi as TC.JobWDVirus).UsedScannersRemove((jobAvApi as TC.JobWDVirus).UsedScanners);

                // ActionSequenceClean - delete
                Action.DeleteActionSequence(context, (jobAvApi as TC.JobWDVirus).ASClean);

                // ActionSequenceVirusFound - delete
                Action.DeleteActionSequence(context, (jobAvApi as TC.JobWDVirus).ASVirus);

                // ActionSequenceAccessDenied - delete
                Action.DeleteActionSequence(context, (jobAvApi as TC.JobWDVirus).ASDenied);
            }
            else if (entity is TC.JobSimpleAction)
            {
                TC.JobSimpleAction jobSa = entity as TC.JobSimpleAction;

                // ActionSequenceDone - delete
                Action.DeleteActionSequence(context, jobSa.ASDone);

                // fingerprints - delete
                FPSlama.Instance.Delete(context, jobSa.AttaSelector);

                // regular expressions - delete regex objects of the job conditions
                Regex.Instance.DeleteJobRegexes(context, jobSa);

                // callback - delete
                if (jobSa.Callback != null)
                {
                    // The callback is an external program, so its return code maps, updater and
                    // web service are removed along with it.
                    ExternalProgram.Instance.Delete(context, jobSa.Callback);
                }
            }
            else if (entity is TC.JobRPost)
            {
                TC.JobRPost jobRPost = entity as TC.JobRPost;

                // ActionSequenceCletePost - delete
                Action.DeleteActionSequence(context, jobRPost.ASRPostSuccess);
            }
            else if (entity is TC.JobCWXBlock)
            {
                TC.JobCWXBlock jobCWXBlock = entity as TC.JobCWXBlock;

                // ActionSequenceImageRestriction - delete
                Action.DeleteActionSequence(context, jobCWXBlock.ASImageRestriction);
            }
            else if (entity is TC.JobDCC)
            {
                TC.JobDCC jobDCC = entity as TC.JobDCC;

                // ActionSequenceDCC - delete
                Action.DeleteActionSequence(context, jobDCC.ASDCCRestriction);
            }
            else if (entity is TC.JobIDGard)
            {
                TC.JobIDGard jobIDG = entity as TC.JobIDGard;

                // ActionSequences - delete
                Action.DeleteActionSequence(context, jobIDG.ASIDGSuccess);
                Action.DeleteActionSequence(context, jobIDG.ASIDGFailure);

                // file selector - delete
                FPSlama.Instance.Delete(context, jobIDG.AttachmentFilter);

            }
            else if (entity is TC.JobPDFCrypt)
            {
                TC.JobPDFCrypt jobPDF = entity as TC.JobPDFCrypt;

                // ActionSequences - delete
                Action.DeleteActionSequence(context, jobPDF.ASDone);
                Action.DeleteActionSequence(context, jobPDF.ASError);
            }

            // delete Job (base)
            base.Delete(context, entity);
        }

        /// <summary>
        /// The copy is taken with the most specific Clone available (AVAPI, decompression or base)
        /// and stored once. It then receives the source's chain, IsTemplate false and a priority
        /// one above the current maximum. Excluded servers are shared, while the address lists, the
        /// condition and the error and success action sequences are cloned as new entities. The job
        /// is stored again before the type-specific configuration runs.
        /// </summary>
        public override TC.JobBase Clone(SellenorDBContext context, TC.JobBase entitySrc)
        {
            TC.JobBase job;

            // at first we need special source job
            if (entitySrc is TC.JobAVAPI)
            {
                // cast is save because we just checked is

                job = (entitySrc as TC.JobAVAPI).Clone();
            }
            else if (entitySrc is TC.JobDecompression)
            {
                // cast is save because we just checked is

                job = (entitySrc as TC.JobDecompression).Clone();
            }
            else
            {
                job = entitySrc.Clone();
            }

            // finally store our clone
            context.UpdateEntity(job);

            // base data
            job.Chain = entitySrc.Chain;
            job.IsTemplate = false;
            // With transport jobs at priorities 1, 2 and 5, GetMaxPriority returns 5 and the clone
            // gets 6; with no such jobs, the clone gets 1.
            job.Priority = GetMaxPriority(context) + 1;

            // secondary relations:
            if (entitySrc.ExcludedServers != null)
            {
                job.ExcludedServers = entitySrc.ExcludedServers;
            }

            // SLAMA - clone
            if (entitySrc.ECSLAMARec != null)
            {
                job.ECSLAMARec = AddressList.CloneSLAMA(context, entitySrc.ECSLAMARec);
            }

            // SLAMA - clone
            if (entitySrc.ECSLAMASen != null)
            {
                job.ECSLAMASen = AddressList.CloneSLAMA(context, entitySrc.ECSLAMASen);
            }

            // Condition - clone
            if (entitySrc.Condition != null)
            {
                job.Condition = Condition.Instance.Clone(context, entitySrc.Condition) as TC.CndLogical;
            }

            // ASJobError - clone
            if (entitySrc.ASJobError != null)
            {
                job.ASJobError = BusinessLogic.Action.CopyActionSequence(context, entitySrc.ASJobError);
            }

            // ASJobSuccessful - clone
            if (entitySrc.ASJobSuccessful != null)
            {
                job.ASJobSuccessful = BusinessLogic.Action.CopyActionSequence(context, entitySrc.ASJobSuccessful);
            }

            // store our partly cloned object
            context.UpdateEntity(job);

            // final clone of derived parts (configuration)
            if (job is TC.JobAVAPI)
            {
                ConfigureJobAVAPI(context, entitySrc, job);
            }
            else if (job is TC.JobDecompression)
            {
                ConfigureJobDecompression(context, entitySrc, job);
            }

            return job;
        }

        /// <summary>
        /// Runs the full Clone, then overwrites JobType with the enum's numeric value and
        /// DisplayName with name, and stores the job again.
        /// </summary>
        public TC.JobBase Clone(SellenorDBContext context, TC.JobBase jobSource, string name, TC.Root.JobTypes eJobType)
        {
            TC.JobBase job;

            job = Clone(context, jobSource);
            job.JobType = (long)eJobType;
            job.DisplayName = name;

            context.UpdateEntity(job);

            return job;
        }

        /// <summary>
        /// Finishes an AVAPI clone. The clone is left inactive with priority -1, replacing the
        /// value Clone gave it, and shares the source's scanners rather than copying them. It
        /// receives fresh copies of the clean, virus and denied action sequences and a newly
        /// created EWS scan configuration that scans all items.
        /// </summary>
        private void ConfigureJobAVAPI(SellenorDBContext context, TC.JobBase jobSource, TC.JobBase jobClone)
        {
            TC.JobAVAPI jobSrc;
            TC.JobAVAPI jobDst;

            jobSrc = jobSource as TC.JobAVAPI;
            jobDst = jobClone as TC.JobAVAPI;

            // jobSource's FPs are from other and irrelevant here

            jobDst.Priority = -1;
            jobDst.Active = false;
            jobDst.UsedScanners = jobSrc.UsedScanners;

            // now clone the action sequences
            if (jobSrc.ASClean != null)
            {
                jobDst.ASClean = BusinessLogic.Action.CopyActionSequence(context, jobSrc.ASClean);
            }

            if (jobSrc.ASVirus != null)
            {
                jobDst.ASVirus = BusinessLogic.Action.CopyActionSequence(context, jobSrc.ASVirus);
            }

            if (jobSrc.ASDenied != null)
            {
                jobDst.ASDenied = BusinessLogic.Action.CopyActionSequence(context, jobSrc.ASDenied);
            }

            // actuall create Scanconfiguration
            EWS.CreateEWSScanConfig(context, jobDst);

            // store our final clone
            context.UpdateEntity(jobDst);
        }

        /// <summary>
        /// Finishes a decompression clone. The options are cloned and stored, and the file selector
        /// is cloned through FPSlama so that its fingerprint links come along. Both new entities
        /// are attached to the clone before it is stored.
        /// </summary>
        private void ConfigureJobDecompression(SellenorDBContext context, TC.JobBase jobSource, TC.JobBase jobClone)
        {
            TC.JobDecompression jobSrc;
            TC.JobDecompression jobDst;

            jobSrc = jobSource as TC.JobDecompression;
            jobDst = jobClone as TC.JobDecompression;

            // clone Options
            TC.DecompressionOptions newOptions;

            newOptions = jobSrc.Options.Clone();
            context.UpdateEntity(newOptions);

            // clone FPSlamaAttaDecomp
            TC.FPSlamaAttaDecomp newFileSelector;

            newFileSelector = FPSlama.Instance.Clone(context, jobSrc.FileSelector) as TC.FPSlamaAttaDecomp;
            context.UpdateEntity(newFileSelector);

            // add references to new job
            jobDst.FileSelector = newFileSelector;
            jobDst.Options = newOptions;

            // store our final clone
            context.UpdateEntity(jobDst);
        }

        /// <summary>
        /// Reads the priority of the last job in QueryJobs order, which is the highest when that
        /// order ascends; it returns 0 when no transport-chain, non-template job exists.
        /// </summary>
        private long GetMaxPriority(SellenorDBContext context)
        {
            long max = 0;

            SellenorDBCollection<TC.JobBase> jobList;

            jobList = QueryJobs<TC.JobBase>(context);
            if (jobList != null && jobList.Count > 0)
            {
                max = jobList[jobList.Count - 1].Priority;
            }

            return max;
        }
    }
}
