/*
 * Lists, loads, saves and deletes work logs together with their details, all through the one
 * context from the factory. Listing left-joins each log to its details, counts the joined rows,
 * sorts them by a property path built at run time and can then page them. Saving creates or
 * updates one log and one detail and commits both with a single Commit call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using ProjectManageApp.Data.Infrastructure;
using ProjectManageApp.Domain;
using ProjectManageApp.Model;

namespace ProjectManageApp.Service
{
    public interface IWorkLogService
    {
        List<WorkLogListModel> GetWorkLogListsTest(int pageIndex, int pageSize, out long total, string order, string sort, bool paging, WorkLogQuery condition);
        tWorkLog GetWorkLogById(string id);
        string[] WorkLogSaveMobile(WorkLogModel entity);
        void DeleteWorkLogById(string id);
    }

    public class WorkLogService : IWorkLogService
    {
        private readonly IDatabaseFactory databaseFactory;
        private readonly IUnitOfWork unitOfWork;

        public WorkLogService(IDatabaseFactory databaseFactory, IUnitOfWork unitOfWork)
        {
            this.databaseFactory = databaseFactory;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Returns log/detail row pairs; total receives the count of all matching rows before
        /// paging.
        /// </summary>
        public List<WorkLogListModel> GetWorkLogListsTest(int pageIndex, int pageSize, out long total, string order, string sort, bool paging, WorkLogQuery condition)
        {
            var db = databaseFactory.Get();
            // The employee-name filter always applies and must match the name stored in the log
            // exactly.
            var logs = db.tWorkLog.Where(w => w.sNametBaseEmployee == condition.NametBaseEmployee);
            if (condition.CreateDateStart.HasValue)
            {
                // Drops the time, so the start day counts from midnight and is included.
                var start = condition.CreateDateStart.Value.Date;
                logs = logs.Where(w => w.dCreateDate >= start);
            }
            if (condition.CreateDateEnd.HasValue)
            {
                // Moves the end to the next midnight and compares with <, so the whole end day is
                // included: an end of 2026-01-05 keeps 2026-01-05 17:00 because it is before
                // 2026-01-06.
                var end = condition.CreateDateEnd.Value.Date.AddDays(1);
                logs = logs.Where(w => w.dCreateDate < end);
            }
            // Left join: a log with three details gives three rows, and a log with none gives one
            // row whose detail is null.
            var rows = from w in logs
                       join d in db.tWorkLogDetail on w.sGuid equals d.sGuidtWorkLog into details
                       from d in details.DefaultIfEmpty()
                       select new WorkLogListModel { workLog = w, workLogDetails = d };
            // Counts the joined rows, not distinct logs, before sorting and paging.
            total = rows.LongCount();

            var row = Expression.Parameter(typeof(WorkLogListModel));
            Expression key = row;
            // Splits sort on underscores into a property path: "workLog_dCreateDate" becomes
            // row.workLog.dCreateDate; a name that is not a property or field makes
            // PropertyOrField throw.
            foreach (var name in sort.Split('_'))
            {
                key = Expression.PropertyOrField(key, name);
            }
            // Calls Queryable.OrderByDescending when order is "desc" and OrderBy for any other
            // value, keeping the sort inside the database query.
            rows = rows.Provider.CreateQuery<WorkLogListModel>(Expression.Call(typeof(Queryable), order == "desc" ? "OrderByDescending" : "OrderBy",
                new[] { row.Type, key.Type }, rows.Expression, Expression.Quote(Expression.Lambda(key, row))));
            if (paging)
            {
                // pageIndex starts at 1: page 2 with pageSize 10 skips 10 rows and takes the next
                // 10.
                rows = rows.Skip((pageIndex - 1) * pageSize).Take(pageSize);
            }
            return rows.ToList();
        }

        public tWorkLog GetWorkLogById(string id)
        {
            // Loads the log with its details, or returns null when no log has that GUID.
            return databaseFactory.Get().tWorkLog.Include(w => w.tWorkLogDetails).FirstOrDefault(w => w.sGuid == id);
        }

        public string[] WorkLogSaveMobile(WorkLogModel entity)
        {
            var db = databaseFactory.Get();
            // An empty id adds a new tracked log with a fresh GUID; otherwise Find loads the
            // existing one, and an unknown id gives null, which makes the next line throw.
            var log = string.IsNullOrEmpty(entity.sGuidWorkLog) ? db.tWorkLog.Add(new tWorkLog { sGuid = Guid.NewGuid().ToString() }).Entity : db.tWorkLog.Find(entity.sGuidWorkLog);
            // Parses with the current culture and throws FormatException on text it cannot read.
            log.dCreateDate = DateTime.Parse(entity.CreateDate);
            log.sGuidtBaseDepartment = entity.sGuidtBaseDepartment;
            log.sNametBaseDepartment = entity.sNametBaseDepartment;
            log.sGuidtBaseDepartmentSub = entity.sGuidtBaseDepartmentSub;
            log.sNametBaseDepartmentSub = entity.sNametBaseDepartmentSub;
            log.sGuidtBaseEmployee = entity.sGuidtBaseEmployee;
            log.sNametBaseEmployee = entity.sNametBaseEmployee;
            log.sGuidtBaseOperator = entity.sGuidtBaseOperator;
            log.sNametBaseOperator = entity.sNametBaseOperator;

            // Follows the same create-or-load rule as the log, using the detail's own GUID.
            var detail = string.IsNullOrEmpty(entity.sGuidWorkLogDetail) ? db.tWorkLogDetail.Add(new tWorkLogDetail { sGuid = Guid.NewGuid().ToString() }).Entity : db.tWorkLogDetail.Find(entity.sGuidWorkLogDetail);
            // Links the detail to this log; an existing detail loaded by GUID is moved to this log
            // if it belonged to another.
            detail.sGuidtWorkLog = log.sGuid;
            detail.sGuidtWorkOrder = entity.sGuidtWorkOrder;
            detail.sNametWorkOrder = entity.sNametWorkOrder;
            detail.nHoursCount = (decimal)entity.nHoursCount;
            detail.bOvertime = entity.bOvertime;
            detail.sLogText = entity.sLogText;
            // One commit saves the log and the detail together.
            unitOfWork.Commit();
            // Returns the two GUIDs in a fixed order: the log's first, then the detail's.
            return new[] { log.sGuid, detail.sGuid };
        }

        public void DeleteWorkLogById(string id)
        {
            var db = databaseFactory.Get();
            // Find returns null for an unknown id, and Remove then throws.
            db.tWorkLog.Remove(db.tWorkLog.Find(id));
            unitOfWork.Commit();
        }
    }
}
