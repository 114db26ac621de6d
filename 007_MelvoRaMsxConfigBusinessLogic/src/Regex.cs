/*
 * Business logic for RegEx entities behind one lazily created shared instance; its one added
 * operation deletes the regular expressions that a job owns.
 */
using MelvoRa.Gemini;
using System.Linq;

namespace MelvoRa.Msx.Config.BusinessLogic
{
    public class Regex : BusinessLogicBase<TC.RegEx>
    {
        private static readonly object InstanceFactoryLock = new object();
        private static Regex _instance;
        private Regex()
        { }

        public static Regex Instance
        {
            get
            {
                lock (InstanceFactoryLock)
                {
                    if (_instance == null)
                    {
                        _instance = new Regex();
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Collects the regex relations of a JobCWAddress (bodies, headers, recipients, sender) or
        /// of a JobSimpleAction (those four plus attachment name and content) into one collection,
        /// then deletes each through the base class. Returns true when at least one regex was
        /// deleted; other job types collect nothing and give false.
        /// </summary>
        public bool DeleteJobRegexes(SellenorDBContext context, TC.JobBase job)
        {
            bool result = false;
            SellenorDBCollection<TC.RegEx> regExCollection = new SellenorDBCollection<TC.RegEx>();

            // first collect all regular expressions from entity
            if (job is TC.JobCWAddress)
            {
                TC.JobCWAddress cwa = job as TC.JobCWAddress;

                regExCollection.Add(cwa.RegExBodies);
                regExCollection.Add(cwa.RegExHeaders);
                regExCollection.Add(cwa.RegExRecipients);
                regExCollection.Add(cwa.RegExSender);
            }
            else if (job is TC.JobSimpleAction)
            {
                TC.JobSimpleAction sj = job as TC.JobSimpleAction;

                regExCollection.Add(sj.RegExBodies);
                regExCollection.Add(sj.RegExHeaders);
                regExCollection.Add(sj.RegExRecipients);
                regExCollection.Add(sj.RegExSender);
                regExCollection.Add(sj.RegExAttaName);
                regExCollection.Add(sj.RegExAttaContent);
            }

            // second delete all regular expressions from db
            foreach (TC.RegEx rc in regExCollection)
            {
                // The flag only records that the loop ran at least once; it does not depend on
                // what Delete did.
                base.Delete(context, rc);
                result = true;
            }

            return result;
        }
    }
}
