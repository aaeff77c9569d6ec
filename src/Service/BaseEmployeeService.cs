/*
 * Returns the employee table from the shared context as an IQueryable. Filters that callers add
 * run in the database, and the query runs only when enumerated, so that context must still be
 * alive at that point.
 */
using System.Linq;
using ProjectManageApp.Data.Infrastructure;
using ProjectManageApp.Domain;

namespace ProjectManageApp.Service
{
    public interface IBaseEmployeeService
    {
        IQueryable<tBaseEmployee> GetBaseEmployees();
    }

    public class BaseEmployeeService : IBaseEmployeeService
    {
        private readonly IDatabaseFactory databaseFactory;

        public BaseEmployeeService(IDatabaseFactory databaseFactory)
        {
            this.databaseFactory = databaseFactory;
        }

        public IQueryable<tBaseEmployee> GetBaseEmployees()
        {
            return databaseFactory.Get().tBaseEmployee;
        }
    }
}
