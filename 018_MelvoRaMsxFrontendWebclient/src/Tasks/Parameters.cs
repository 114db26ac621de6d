/*
 * Carries a task's settings: display name, type, base URI and the user it runs as, plus defaults
 * for verbosity, waiting and update period.
 */
using MelvoRa.Cymerel;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using System.Collections.Generic;
using static DBSchema.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Tasks
{
    public class Parameters
    {
        public Parameters(string displayName, TaskType type, string redirectUri, User runAsUser)
        {
            DisplayName = displayName;
            TaskType = type;
            // The redirectUri argument is kept as BaseUri.
            BaseUri = redirectUri;
            User = runAsUser;
        }

        public string DisplayName { get; }

        /// <summary>
        /// Read from User on each access, so a null runAsUser makes this throw.
        /// </summary>
        public string Username => User.DisplayName;

        public User User { get; }

        public TaskType TaskType { get; }

        public IEnumerable<string> InitialRelatedObjects { get; set; }

        public string BaseUri { get; }

        public bool Verbose { get; set; } = false;

        public int WaitTimeSeconds { get; set; } = -1;

        /// <summary>
        /// Defaults to seven seconds unless a caller sets another period.
        /// </summary>
        public SellenorDuration UpdatePeriod { get; set; } = SellenorDuration.FromSeconds(7);
    }
}
