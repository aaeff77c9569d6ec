/*
 * Filter for listing work logs by optional dates and an employee name that must match exactly,
 * plus a row that pairs a log with one detail.
 */
using System;
using ProjectManageApp.Domain;

namespace ProjectManageApp.Model
{
    public class WorkLogQuery
    {
        public DateTime? CreateDateStart { get; set; }
        public DateTime? CreateDateEnd { get; set; }
        public string NametBaseEmployee { get; set; }
    }

    public class WorkLogListModel
    {
        public tWorkLog workLog { get; set; }
        /// <summary>
        /// Null when the log has no details, because the listing uses a left join.
        /// </summary>
        public tWorkLogDetail workLogDetails { get; set; }
    }
}
