/*
 * Gives the services one lazily created database context and a way to save its changes.
 * DatabaseFactory.Get builds the context on the first call and returns that same instance on later
 * calls. UnitOfWork.Commit saves through its factory, so it persists what the services did only
 * when they share that factory.
 */
namespace ProjectManageApp.Data.Infrastructure
{
    public interface IDatabaseFactory
    {
        ProjectManageEntities Get();
    }

    public class DatabaseFactory : IDatabaseFactory
    {
        private ProjectManageEntities dataContext;

        public ProjectManageEntities Get()
        {
            // The first call creates and stores the context; every later call on this factory
            // returns the stored one.
            return dataContext ?? (dataContext = new ProjectManageEntities());
        }
    }

    public interface IUnitOfWork
    {
        void Commit();
    }

    public class UnitOfWork : IUnitOfWork
    {
        private readonly IDatabaseFactory databaseFactory;

        public UnitOfWork(IDatabaseFactory databaseFactory)
        {
            this.databaseFactory = databaseFactory;
        }

        public void Commit()
        {
            databaseFactory.Get().SaveChanges();
        }
    }
}
