/*
 * Base class for the directory collectors. GetSearcherBySearchRoot builds a searcher for one root,
 * with a filter made from the subclass's object classes, its configured filter, an optional mail
 * clause and the caller's search string. CollectEntriesBySearchString walks the searchers that
 * DirectorySearcherEnumerator yields for this collector and passes every result to the subclass's
 * Add. It keeps only the results of the first searcher that finds anything. Subclass constructors
 * must set ObjectClasses, SearchingFor, DirectorySearchFilter and the search roots before a search
 * runs, because the searcher is built from them.
 */
using System.Collections.Generic;
using System.DirectoryServices;
using MelvoRa.Gemini;
using MelvoRa.Gemini.ObjectAccess;
using Services = MelvoRa.Gemini.ObjectAccess.Services;

namespace MelvoRa.Msx.Directory.AD.Collectors
{
    abstract class AbstractCollector
    {
        /// <summary>
        /// Set once in the constructor. When true, the filter gains (mail=*) so that only entries
        /// with a mail value match, and the debug text says "mail enabled".
        /// </summary>
        private readonly bool _mailEnabledOnly;

        /// <summary>
        /// Called once per search result, in the order FindAll returns them. Each subclass decides
        /// here what to build and keep.
        /// </summary>
        protected abstract void Add(SearchResult searchResult);

        /// <summary>
        /// A separate in-memory context for each collector instance. Subclasses build their items
        /// from search results through its CreateDirectoryItem.
        /// </summary>
        protected SellenorDBContext Context { get; } = Services.CreateMemoryContext();

        /// <summary>
        /// These classes are OR-ed into the filter. Each subclass constructor adds at least one.
        /// </summary>
        protected List<string> ObjectClasses { get; } = new List<string>();

        protected AbstractCollector(Configuration configuration, bool mailEnabledOnly)
        {
            _mailEnabledOnly = mailEnabledOnly;
            Configuration = configuration;
        }
        
        public List<string> DirectorySearchRoot { get; protected set; }

        public bool DirectorySearchRootExplicitlySet { get; protected set; }

        protected string SearchingFor { get; set; }

        /// <summary>
        /// Appended verbatim inside the AND clause, so it has to be null, empty or a complete
        /// parenthesised LDAP expression.
        /// </summary>
        protected string DirectorySearchFilter { get; set; }

        protected Configuration Configuration { get; }

        #region Preparation

        private DirectorySearcherEnumerator GetSearchers(
            string searchString, AdditionalParameters additionalParameters)
        {
            return new DirectorySearcherEnumerator(
                this, searchString, additionalParameters);
        }
        #endregion

        #region Searching

        /// <summary>
        /// Stops at the first searcher that returns at least one entry. A searcher that returns
        /// nothing, or that fails with a COMException, lets the loop move on to the next one.
        /// </summary>
        internal void CollectEntriesBySearchString(
            string searchString, AdditionalParameters p)
        {
            long startingTimeStamp = System.Diagnostics.Stopwatch.GetTimestamp();
            try
            {
                using (DirectorySearcherEnumerator directorySearcherEnumerator = GetSearchers(searchString, p))
                {
                    while (directorySearcherEnumerator.MoveNext())
                    {
                        try
                        {
                            using (DirectorySearcher directorySearcher = directorySearcherEnumerator.Current)
                            {
                                // A null Current is skipped. The using statement accepts null, so
                                // nothing is disposed in that case.
                                if (directorySearcher == null)
                                {
                                    continue;
                                }

                                Logging.Debug(StatusDomains.ActiveDirectory,
                                    "Searching in '" + directorySearcher.SearchRoot.Path + "' for '" + searchString +
                                    "'");

                                int count = 0;


                                using (SearchResultCollection searchResultCollection = directorySearcher.FindAll())
                                {
                                    foreach (SearchResult searchResult in searchResultCollection)
                                    {
                                        count++;
                                        Add(searchResult);
                                    }
                                }

                                Logging.Debug(StatusDomains.ActiveDirectory,
                                    $"Search in '{directorySearcher.SearchRoot.Path}' found {count} entry/entries.");

                                // Results already handed to Add stay in the subclass, and any
                                // searchers after this one are never run.
                                if (count != 0)
                                {
                                    break;
                                }
                            }
                        }
                        catch (System.Runtime.InteropServices.COMException ex)
                        {
                            // A COMException is handled per searcher, so one failing root does not
                            // end the search. Any other exception leaves the method, but only
                            // after the timing in the finally block is logged.
                            Logging.Warn(StatusDomains.ActiveDirectory,
                                "Encountered an error with directory searcher: " + ex.Message + ".");
                        }
                    }
                }
            }
            finally
            {
                long endingTimeStamp = System.Diagnostics.Stopwatch.GetTimestamp();
                
                long elapsedTimeStamp = endingTimeStamp - startingTimeStamp;
                // Converts Stopwatch units to TimeSpan ticks. With a 3,000,000 Hz counter,
                // TimestampToTicks is 10,000,000 / 3,000,000 ≈ 3.33, so 300,000 units become
                // 1,000,000 ticks, which is logged as 100 ms.
                System.TimeSpan elapsed = new System.TimeSpan(
                    (long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTimeStamp));
                // The method is looked up by name, as a non-public instance method with these
                // exact parameter types. Renaming it or changing its parameters changes what
                // GetMethod returns.
                MethodTimeLogger.Log(
                    typeof(AbstractCollector).GetMethod("CollectEntriesBySearchString", 
                        System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, 
                        null, 
                        new System.Type[]{
                            typeof(string), 
                            typeof(AdditionalParameters)
                        }, 
                        null), 
                    (long)elapsed.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Creates an unfiltered searcher for one root using the configured credentials, then sets
        /// the combined filter. The debug line only describes the search.
        /// </summary>
        internal DirectorySearcher GetSearcherBySearchRoot(string searchString,
            string searchRoot)
        {
            string mailEnabledAddition = _mailEnabledOnly ? "mail enabled " : string.Empty;
            string filterAddition = !string.IsNullOrWhiteSpace(DirectorySearchFilter) ?
                $", showing '{DirectorySearchFilter}' only" : string.Empty;

            Logging.Debug(StatusDomains.ActiveDirectory,
                "Searching for " + mailEnabledAddition + SearchingFor + "s" + filterAddition + "...");

            DirectorySearcher directorySearcher = DirectorySearcherFactory.CreateDirectorySearcherWithoutFilter(
                searchRoot, Configuration.ADUser, Configuration.ADPassword);

            string enabledMailEnabledFilter = _mailEnabledOnly ? "(mail=*)" : string.Empty;
            
            // With the classes group and msExchDynamicDistributionList, this gives
            // (|(objectClass=group)(objectClass=msExchDynamicDistributionList)).
            string objectClassFilter = "(|(objectClass=" + string.Join(")(objectClass=", ObjectClasses) + "))";

            // don't retrieve computers
            directorySearcher.Filter =
                "(&((!objectClass=computer))" + objectClassFilter + DirectorySearchFilter + enabledMailEnabledFilter + searchString + ")";

            // Example: a mail-only user search with no configured filter and the search string
            // (cn=x) gets the filter
            // (&((!objectClass=computer))(|(objectClass=user))(mail=*)(cn=x)).
            return directorySearcher;
        }
        #endregion
    }
}
