/*
 * Declares five service interfaces, each with a class that implements it, and none of them has any
 * members.
 */
namespace ProjectManageApp.Service
{
    public interface IWorkOrderDetailService
    {
    }

    public class WorkOrderDetailService : IWorkOrderDetailService
    {
    }

    public interface IInfoMenuService
    {
    }

    public class InfoMenuService : IInfoMenuService
    {
    }

    public interface IBaseDepartmentSubService
    {
    }

    public class BaseDepartmentSubService : IBaseDepartmentSubService
    {
    }

    public interface IBaseRoleMenuService
    {
    }

    public class BaseRoleMenuService : IBaseRoleMenuService
    {
    }

    public interface IBaseOperatorService
    {
    }

    public class BaseOperatorService : IBaseOperatorService
    {
    }
}
