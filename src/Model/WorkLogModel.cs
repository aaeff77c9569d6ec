/*
 * Flat form data for saving one work log together with one of its details. An empty sGuidWorkLog
 * or sGuidWorkLogDetail makes WorkLogService create a new row; otherwise it loads the existing
 * one.
 */
namespace ProjectManageApp.Model
{
    public class WorkLogModel
    {
        public string sGuidWorkLog { get; set; }
        public string sGuidWorkLogDetail { get; set; }
        /// <summary>
        /// Text that WorkLogService turns into a date with DateTime.Parse, so it must be in a form
        /// the current culture accepts.
        /// </summary>
        public string CreateDate { get; set; }
        public string sGuidtBaseDepartment { get; set; }
        public string sNametBaseDepartment { get; set; }
        public string sGuidtBaseDepartmentSub { get; set; }
        public string sNametBaseDepartmentSub { get; set; }
        public string sGuidtBaseEmployee { get; set; }
        public string sNametBaseEmployee { get; set; }
        public string sGuidtBaseOperator { get; set; }
        public string sNametBaseOperator { get; set; }
        public string sGuidtWorkOrder { get; set; }
        public string sNametWorkOrder { get; set; }
        /// <summary>
        /// Held as double here and cast to decimal on save, for example 3.5 becomes 3.5m.
        /// </summary>
        public double nHoursCount { get; set; }
        public bool bOvertime { get; set; }
        public string sLogText { get; set; }
    }
}
