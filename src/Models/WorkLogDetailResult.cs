/*
 * Paged listing response: a page count and flat detail rows that carry names instead of GUIDs.
 */
using System.Collections.Generic;

namespace ProjectManageMobile.Models
{
    public class WorkLogDetailResult
    {
        public int pages { get; set; }
        public List<WorkLogDetail> workLogDetails { get; set; }
    }

    public class WorkLogDetail
    {
        public string sGuid { get; set; }
        public string sGuidWorkLog { get; set; }
        /// <summary>
        /// A date rendered as text; the tests sort these strings and expect them in date order.
        /// </summary>
        public string dCreateDate { get; set; }
        public string sNametBaseEmployee { get; set; }
        public string sNametBaseOperator { get; set; }
        public string sNametBaseDepartment { get; set; }
        public string sNametBaseDepartmentSub { get; set; }
        public string sNametWorkOrder { get; set; }
        public decimal nHoursCount { get; set; }
        public bool bOvertime { get; set; }
        /// <summary>
        /// Present here but absent from WorkLogModel, so the save shown in WorkLogService never
        /// sets it.
        /// </summary>
        public bool bApproval { get; set; }
        public string sLogText { get; set; }
    }
}
