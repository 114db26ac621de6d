/*
 * Request shapes for listing absences. RequestAbsenceFilter holds optional nullable criteria, with
 * nested types for absentee and deputy names and for date ranges. RequestAbsencePaged wraps that
 * filter with paging, sorting, schema and search settings.
 */
using System;

namespace MelvoRa.Msx.Frontend.Serializing
{
    public class RequestAbsenceFilter
    {
        public long? Priority { get; set; }
        public string? DisplayName { get; set; }
        public AbsenteeFilter? Absentee { get; set; }
        public DeputyFilter? Deputy { get; set; }
        public DateFilter? StartDate { get; set; }
        public DateFilter? EndDate { get; set; }
        public bool? Active {  get; set; }

        public class AbsenteeFilter
        {
            public string? DisplayName { get; set; }
        }

        public class DeputyFilter
        {
            public string? DisplayName { get; set; }
        }

        /// <summary>
        /// Before and After are each optional, so a date range can be open at either end.
        /// </summary>
        public class DateFilter
        {
            public DateTime? Before { get; set; }
            public DateTime? After { get; set; }
        }
    }

    public class RequestAbsencePaged
    {
        /// <summary>
        /// Limit defaults to int.MaxValue and Skip to 0. An unchanged request therefore asks for
        /// every row from the first one, in ascending order by a SortColumn that is still null.
        /// </summary>
        public int Limit { get; set; } = int.MaxValue;
        public int Skip { get; set; } = 0;
        public string? SortColumn { get; set; }
        public bool SortAscending { get; set; } = true;
        public string? SchemaName { get; set; }
        public string? SearchString { get; set; }
        public RequestAbsenceFilter? Filter { get; set; }
    }
}
