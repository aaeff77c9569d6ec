/*
 * Entity classes for the database tables, each keyed by a string GUID in sGuid. Departments,
 * sub-departments and employees form a three-level chain through foreign-key strings with
 * navigation properties. A work log stores the names of its employee, department, sub-department
 * and operator beside their GUIDs and reaches its details through sGuidtWorkLog. Work orders reach
 * employees only through tWorkOrderDetail rows, which hold plain GUID strings with no navigation
 * properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ProjectManageApp.Domain
{
    public class tBaseOperator
    {
        [Key]
        public string sGuid { get; set; }
        public string sName { get; set; }
        public string sPassword { get; set; }
        public bool bValid { get; set; }
    }

    public class tBaseDepartment
    {
        [Key]
        public string sGuid { get; set; }
        public string sName { get; set; }
    }

    public class tBaseDepartmentSub
    {
        [Key]
        public string sGuid { get; set; }
        public string sName { get; set; }
        public string sGuidtBaseDepartment { get; set; }
        /// <summary>
        /// Ties this navigation to sGuidtBaseDepartment, so EF uses that column as the key instead
        /// of adding one of its own.
        /// </summary>
        [ForeignKey("sGuidtBaseDepartment")]
        public tBaseDepartment tBaseDepartment { get; set; }
    }

    public class tBaseEmployee
    {
        [Key]
        public string sGuid { get; set; }
        public string sName { get; set; }
        public string sGuidtBaseDepartmentSub { get; set; }
        [ForeignKey("sGuidtBaseDepartmentSub")]
        public tBaseDepartmentSub tBaseDepartmentSub { get; set; }
    }

    public class tWorkOrder
    {
        [Key]
        public string sGuid { get; set; }
        public string sName { get; set; }
    }

    public class tWorkOrderDetail
    {
        [Key]
        public string sGuid { get; set; }
        /// <summary>
        /// WorkOrderService joins on these two strings to find the orders assigned to an employee.
        /// </summary>
        public string sGuidtWorkOrder { get; set; }
        public string sGuidtBaseEmployee { get; set; }
    }

    public class tWorkLog
    {
        [Key]
        public string sGuid { get; set; }
        public DateTime dCreateDate { get; set; }
        public string sGuidtBaseEmployee { get; set; }
        /// <summary>
        /// The names are stored beside the GUIDs, so listing and filtering by employee name need no
        /// join to the base tables, and later renames do not change saved logs.
        /// </summary>
        public string sNametBaseEmployee { get; set; }
        public string sGuidtBaseDepartment { get; set; }
        public string sNametBaseDepartment { get; set; }
        public string sGuidtBaseDepartmentSub { get; set; }
        public string sNametBaseDepartmentSub { get; set; }
        public string sGuidtBaseOperator { get; set; }
        public string sNametBaseOperator { get; set; }
        /// <summary>
        /// On a collection, ForeignKey names the property on tWorkLogDetail (sGuidtWorkLog) that
        /// points back to this log.
        /// </summary>
        [ForeignKey("sGuidtWorkLog")]
        public ICollection<tWorkLogDetail> tWorkLogDetails { get; set; }
    }

    public class tWorkLogDetail
    {
        [Key]
        public string sGuid { get; set; }
        public string sGuidtWorkLog { get; set; }
        public string sGuidtWorkOrder { get; set; }
        public string sNametWorkOrder { get; set; }
        /// <summary>
        /// Hours are stored as decimal; WorkLogModel carries them as double, and WorkLogService
        /// casts the value when it saves.
        /// </summary>
        public decimal nHoursCount { get; set; }
        public bool bOvertime { get; set; }
        public bool bApproval { get; set; }
        public string sLogText { get; set; }
    }
}
