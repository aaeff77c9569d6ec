/*
 * Looks up an operator for log-on through the shared context.
 */
using System.Linq;
using ProjectManageApp.Data.Infrastructure;
using ProjectManageApp.Domain;

namespace ProjectManageApp.Service
{
    public interface IUserInfoManageService
    {
        tBaseOperator GetBaseOperatorByNamePassWord(string name, string password);
    }

    public class UserInfoManageService : IUserInfoManageService
    {
        private readonly IDatabaseFactory databaseFactory;

        public UserInfoManageService(IDatabaseFactory databaseFactory)
        {
            this.databaseFactory = databaseFactory;
        }

        public tBaseOperator GetBaseOperatorByNamePassWord(string name, string password)
        {
            // Returns the first operator whose name and password both equal the arguments exactly,
            // or null when none does; bValid is not examined here, so a disabled operator is still
            // returned.
            return databaseFactory.Get().tBaseOperator.FirstOrDefault(o => o.sName == name && o.sPassword == password);
        }
    }
}
