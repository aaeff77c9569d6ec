/*
 * Serves the mobile work-log screens: a paged list, loading an entry for editing or a blank one
 * for a new entry, saving, deleting, and lists of work orders and of departments with employees.
 * Every action that reads session["UserName"] depends on the login having stored it there. That
 * name also acts as the ownership check: GetDetail and DeleteWorkLogs refuse logs whose employee
 * name differs. A work log is a parent with tWorkLogDetails children; the list flattens each
 * log/detail pair into one row, and deletion removes the parent once its last detail is gone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Http;
using ProjectManageApp.Model;
using ProjectManageApp.Service;
using ProjectManageApp.Domain;
using ProjectManageApp.Utility;
using ProjectManageMobile.Models;


namespace ProjectManageMobile.Controllers
{
    public class WorkLogController : ApiController
    {
        private readonly IWorkLogDetailService workLogDetailService;
        private readonly IWorkLogService workLogService;

        private readonly IBaseEmployeeService baseEmployeeService;
        private readonly IBaseDepartmentService baseDepartmentService;
        private readonly IBaseDepartmentSubService baseDepartmentSubService;

        private readonly IWorkOrderService workOrderService;

        public WorkLogController(IWorkLogDetailService workLogDetailService,
            IWorkLogService workLogService,  IBaseEmployeeService baseEmployeeService,
            IBaseDepartmentService baseDepartmentService,
            IBaseDepartmentSubService baseDepartmentSubService, IWorkOrderService workOrderService)
        {
            this.workLogDetailService = workLogDetailService;
            this.workLogService = workLogService;
            this.baseEmployeeService = baseEmployeeService;
            this.baseDepartmentService = baseDepartmentService;
            this.baseDepartmentSubService = baseDepartmentSubService;
            this.workOrderService = workOrderService;
        }
        [HttpPost]
        public WorkLogDetailResult GetWorkLogs(WorkLogQueryParamet workLogQueryParamet)
        {
            // Session is available here only because the API routes use a handler that requires
            // session state.
            var session = HttpContext.Current.Session;
            long total = 0;
            var condition = new WorkLogQuery();
            condition.CreateDateStart = workLogQueryParamet.CreateDateStart;
            condition.CreateDateEnd = workLogQueryParamet.CreateDateEnd;
            // The filter always uses the logged-in user's name, so callers list only their own
            // logs; ToString throws if the session holds no user name.
            condition.NametBaseEmployee = session["UserName"].ToString();
            int pageIndex = workLogQueryParamet.page;
            int pageSize = 10;
            // total receives the match count across all pages, and it is used below for the page
            // count; the page size is fixed at 10, and the sort arguments are fixed.
            var list = this.workLogService.GetWorkLogListsTest(pageIndex, pageSize, out total, "asc", "workLog_dCreateDate", true, condition);

            WorkLogDetailResult result;
            if (list != null)
            {
                // Decimal division keeps the fraction so that Ceiling rounds a partial last page
                // up: 25 matches give 2.5 and then 3 pages, and 0 matches give 0 pages.
                decimal pg = (decimal)total / pageSize;
                // Each list item pairs a work log with at most one detail. When the detail is null
                // the row still appears, with empty text, 0 hours and false flags.
                result = new WorkLogDetailResult
                {
                    pages = (int)Math.Ceiling(pg),
                    workLogDetails = list.Select(a => new WorkLogDetail
                    {
                        sGuid = a.workLogDetails == null ? string.Empty : a.workLogDetails.sGuid,
                        sGuidWorkLog = a.workLog.sGuid,
                        sNametBaseEmployee = a.workLog.sNametBaseEmployee,
                        dCreateDate = a.workLog.dCreateDate.ToString("yyyy-MM-dd"),
                        sNametBaseOperator = a.workLog.sNametBaseOperator,
                        sNametBaseDepartment = a.workLog.sNametBaseDepartment,
                        sNametBaseDepartmentSub = a.workLog.sNametBaseDepartmentSub,
                        sNametWorkOrder = a.workLogDetails == null ? string.Empty : a.workLogDetails.sNametWorkOrder,
                        nHoursCount = a.workLogDetails == null ? 0 : a.workLogDetails.nHoursCount,
                        bOvertime = a.workLogDetails == null ? false : a.workLogDetails.bOvertime,
                        bApproval = a.workLogDetails == null ? false : a.workLogDetails.bApproval,
                        sLogText = a.workLogDetails == null ? string.Empty : a.workLogDetails.sLogText
                    }).ToList()
                };
            }
            else
            {
                // A null list yields zero pages and a null collection, not an empty one.
                result = new WorkLogDetailResult
                {
                    pages = 0,
                    workLogDetails = null
                };
            }

            return result;
        }
        [HttpPost]
        public WorkLogModel GetDetail(WorkLogDetailQueryParamet workLogDetailQueryParamet)
        {
            WorkLogModel result = new WorkLogModel();

            // An empty id means a new entry: the fields are prefilled from the current employee's
            // department and sub-department, with 8 hours, no overtime and today's date.
            if (string.IsNullOrEmpty(workLogDetailQueryParamet.id))
            {
                var session = HttpContext.Current.Session;
                // The employee is matched by name against the session user; First throws if no
                // employee has that name.
                var employee = baseEmployeeService.GetBaseEmployees().
                    Where(o => o.sName == session["UserName"].ToString())
                    .Select(a => new
                    {
                        DepartmentGuid = a.tBaseDepartmentSub.tBaseDepartment.sGuid,
                        DepartmentName = a.tBaseDepartmentSub.tBaseDepartment.sName,
                        DepartmentSubGuid = a.tBaseDepartmentSub.sGuid,
                        DepartmentSubName = a.tBaseDepartmentSub.sName,
                        GuidtBaseEmployee = a.sGuid,
                        NametBaseEmployee = a.sName
                    }).First();
                result.sGuidtBaseDepartment = employee.DepartmentGuid;
                result.sNametBaseDepartment = employee.DepartmentName;
                result.sGuidtBaseDepartmentSub = employee.DepartmentSubGuid;
                result.sNametBaseDepartmentSub = employee.DepartmentSubName;
                result.sGuidtBaseEmployee = employee.GuidtBaseEmployee;
                result.sNametBaseEmployee = employee.NametBaseEmployee;
                result.nHoursCount = 8;
                result.bOvertime = false;
                result.sGuidtWorkOrder = string.Empty ;
                result.sNametWorkOrder = string.Empty;
                result.sLogText = string.Empty;
                result.CreateDate = DateTime.Now.ToString("yyyy-MM-dd");
                result.sGuidWorkLog = string.Empty ;
                result.sGuidWorkLogDetail = string.Empty ;
            }
            else
            {
                // For an existing log, ownership is checked by comparing the stored employee name
                // with the session name, and a mismatch ends the request with 403 Forbidden.
                var worklog = workLogService.GetWorkLogById(workLogDetailQueryParamet.id);
                if (worklog.sNametBaseEmployee != (string)HttpContext.Current.Session["UserName"])
                {
                    throw new HttpResponseException(System.Net.HttpStatusCode.Forbidden);
                }
                result.sGuidtBaseDepartment = worklog.sGuidtBaseDepartment;
                result.sNametBaseDepartment = worklog.sNametBaseDepartment;
                result.sGuidtBaseDepartmentSub = worklog.sGuidtBaseDepartmentSub;
                result.sNametBaseDepartmentSub = worklog.sNametBaseDepartmentSub;
                result.sGuidtBaseEmployee = worklog.sGuidtBaseEmployee;
                result.sNametBaseEmployee = worklog.sNametBaseEmployee;
                result.CreateDate = worklog.dCreateDate.ToString("yyyy-MM-dd");
                result.sGuidWorkLog = worklog.sGuid;
                
                // If detailId is missing or is not one of this log's details, the header fields
                // from the log are kept, but the detail fields get the same defaults as a new
                // entry.
                if (!worklog.tWorkLogDetails.Any(o => o.sGuid == workLogDetailQueryParamet.detailId))
                {
                    result.nHoursCount = 8;
                    result.bOvertime = false;
                    result.sGuidtWorkOrder = string.Empty;
                    result.sNametWorkOrder = string.Empty;
                    result.sLogText = string.Empty;
                    result.sGuidWorkLogDetail = string.Empty;
                }
                else
                {

                    // The Any check above guarantees that this finds a match, so detail is not
                    // null here.
                    var detail = worklog.tWorkLogDetails.Where(o => o.sGuid == workLogDetailQueryParamet.detailId).FirstOrDefault();
                    result.nHoursCount = (double)detail.nHoursCount;
                    result.bOvertime = detail.bOvertime;
                    result.sGuidtWorkOrder = detail.sGuidtWorkOrder;
                    result.sNametWorkOrder = detail.sNametWorkOrder;
                    result.sLogText = detail.sLogText;
                    result.sGuidWorkLogDetail = detail.sGuid;
                }
            }

            return result;
        }
        /// <summary>
        ///  获取工作令
        /// </summary>
        [HttpPost]
        public IEnumerable<object> GetWorkOrderByEmployee()
        {
            var session = HttpContext.Current.Session;
            // Work orders are looked up by the session user name and materialised with ToList
            // before they are returned.
            return workOrderService.GetWorkOrderByEmployee(session["UserName"].ToString()).ToList();
        }
        /// <summary>
        ///  保存
        /// </summary>
        [HttpPost]
        public Result SaveWorkLogs(WorkLogModel entity)
        {
            entity.sLogText = RequestHelper.GetInputString(entity.sLogText);
            // The operator id comes from the forms-auth identity, which the login set to the
            // operator's sGuid, while the operator name comes from session.
            entity.sGuidtBaseOperator = base.User.Identity.Name;
            var session = HttpContext.Current.Session;
            entity.sNametBaseOperator = session["UserName"].ToString();
            // WorkLogSaveMobile returns the saved ids: index 0 is the work log id and index 1 is
            // the detail id, and both are echoed back in the Result.
            var result = workLogService.WorkLogSaveMobile(entity);
             return new Result { IsSuccess = true, Message = "保存成功", WorkLogId = result[0], WorkLogDetailId = result[1] };
        }
        /// <summary>
        ///  删除
        /// </summary>
        [HttpPost]
        public Result DeleteWorkLogs(WorkLogDetailQueryParamet workLogDetailQueryParamet)
        {
            var worklog = workLogService.GetWorkLogById(workLogDetailQueryParamet.id);
            // Deletion is refused unless the log belongs to the session user and the given detail
            // is one of its children, so a detail id cannot be deleted under another log's id.
            if (worklog.sNametBaseEmployee != (string)HttpContext.Current.Session["UserName"] || !worklog.tWorkLogDetails.Any(o => o.sGuid == workLogDetailQueryParamet.detailId))
            {
                return new Result { IsSuccess = false, Message = "无权删除" };
            }
            this.workLogDetailService.DeleteDetailById(workLogDetailQueryParamet.detailId);
            //判断是否为空
            var count = workLogService.GetWorkLogById(workLogDetailQueryParamet.id).tWorkLogDetails.Count();
            if (count == 0)
            {
                workLogService.DeleteWorkLogById(workLogDetailQueryParamet.id);
            }
            return new Result { IsSuccess = true, Message = "删除成功" };
        }
        [HttpPost]
        public List<TreeDataModel> GetEmpList()
        {
            // Returns department and employee tree nodes as a list.
            return this.baseDepartmentService.GetDeptEmpList().ToList();
        }
    }
}
