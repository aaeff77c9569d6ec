/*
 * Builds the department, sub-department and employee tree as one flat list of nodes.
 */
using System.Collections.Generic;
using System.Linq;
using ProjectManageApp.Data.Infrastructure;
using ProjectManageApp.Model;

namespace ProjectManageApp.Service
{
    public interface IBaseDepartmentService
    {
        IEnumerable<TreeDataModel> GetDeptEmpList();
    }

    public class BaseDepartmentService : IBaseDepartmentService
    {
        private readonly IDatabaseFactory databaseFactory;

        public BaseDepartmentService(IDatabaseFactory databaseFactory)
        {
            this.databaseFactory = databaseFactory;
        }

        public IEnumerable<TreeDataModel> GetDeptEmpList()
        {
            var db = databaseFactory.Get();
            // Runs three separate queries, materialises each with ToList and concatenates them in
            // memory, so the list has departments first (pId null), then sub-departments (pId =
            // department), then employees (pId = sub-department), for example D1, then S1 under
            // D1, then E1 under S1.
            return db.tBaseDepartment.Select(d => new TreeDataModel { id = d.sGuid, name = d.sName }).ToList()
                .Concat(db.tBaseDepartmentSub.Select(s => new TreeDataModel { id = s.sGuid, pId = s.sGuidtBaseDepartment, name = s.sName }).ToList())
                .Concat(db.tBaseEmployee.Select(e => new TreeDataModel { id = e.sGuid, pId = e.sGuidtBaseDepartmentSub, name = e.sName }).ToList());
        }
    }
}
