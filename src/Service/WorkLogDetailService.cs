/*
 * Deletes one work log detail by GUID through the shared context and saves at once.
 */
using ProjectManageApp.Data.Infrastructure;

namespace ProjectManageApp.Service
{
    public interface IWorkLogDetailService
    {
        void DeleteDetailById(string id);
    }

    public class WorkLogDetailService : IWorkLogDetailService
    {
        private readonly IDatabaseFactory databaseFactory;
        private readonly IUnitOfWork unitOfWork;

        public WorkLogDetailService(IDatabaseFactory databaseFactory, IUnitOfWork unitOfWork)
        {
            this.databaseFactory = databaseFactory;
            this.unitOfWork = unitOfWork;
        }

        public void DeleteDetailById(string id)
        {
            var db = databaseFactory.Get();
            // Find looks in the tracked entities first and then in the database; an unknown id
            // gives null, and Remove then throws ArgumentNullException.
            db.tWorkLogDetail.Remove(db.tWorkLogDetail.Find(id));
            // The removal is saved only if the unit of work's factory returns this same context.
            unitOfWork.Commit();
        }
    }
}
