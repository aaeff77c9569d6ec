/*
 * Finds the work orders assigned to an employee, matched by employee name, through the shared
 * context.
 */
using System.Linq;
using ProjectManageApp.Data.Infrastructure;
using ProjectManageApp.Domain;

namespace ProjectManageApp.Service
{
    public interface IWorkOrderService
    {
        IQueryable<tWorkOrder> GetWorkOrderByEmployee(string name);
    }

    public class WorkOrderService : IWorkOrderService
    {
        private readonly IDatabaseFactory databaseFactory;

        public WorkOrderService(IDatabaseFactory databaseFactory)
        {
            this.databaseFactory = databaseFactory;
        }

        public IQueryable<tWorkOrder> GetWorkOrderByEmployee(string name)
        {
            var db = databaseFactory.Get();
            // Joins assignment rows to employees and to orders and keeps those whose employee name
            // matches. Distinct returns an order assigned twice, or assigned to two employees with
            // that name, only once. The query is deferred until enumerated.
            return (from d in db.tWorkOrderDetail
                    join e in db.tBaseEmployee on d.sGuidtBaseEmployee equals e.sGuid
                    join o in db.tWorkOrder on d.sGuidtWorkOrder equals o.sGuid
                    where e.sName == name
                    select o).Distinct();
        }
    }
}
