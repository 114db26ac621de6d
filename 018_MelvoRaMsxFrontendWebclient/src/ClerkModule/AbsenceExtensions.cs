/*
 * Orders absences by one string key, the class name followed by the priority padded to six digits,
 * so class "A" with priority 42 sorts as "A000042".
 */
using Clerk;
using System.Collections.Generic;
using System.Linq;

namespace MelvoRa.Msx.Frontend.Webclient.ClerkModule
{
    internal static class AbsenceExtensions
    {
        public static IEnumerable<Absence> OrderByClassNameAndPriority(this IEnumerable<Absence> absences)
        {
            return absences.OrderBy(absence => absence.ClassName + absence.Priority.ToString("000000"));
        }
    }
}
