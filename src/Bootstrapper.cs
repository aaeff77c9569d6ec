/*
 * Builds a Unity container that maps each data, service and cache interface to its concrete class,
 * and installs it as the Web API dependency resolver so that controllers such as AccountController
 * and WorkLogController receive their constructor parameters from it. Initialise must run before
 * the first API request is dispatched, because it builds the container once and hands it to the
 * global configuration.
 */
using System.Web.Http;
using Unity.WebApi;
using Unity;

using ProjectManageApp.Data.Infrastructure;
using ProjectManageApp.Service;
using ProjectManageApp.Core.Caching;


namespace ProjectManageMobile
{
    public static class Bootstrapper
    {
        public static void Initialise()
        {
            var container = BuildUnityContainer();

            // Replacing the global resolver makes Web API ask Unity for each controller; without
            // it, controllers that have only parameterised constructors could not be created.
            GlobalConfiguration.Configuration.DependencyResolver = new UnityDependencyResolver(container);

        }

        private static IUnityContainer BuildUnityContainer()
        {
            var container = new UnityContainer();

            // Every registration passes its own new HttpContextLifetimeManager typed to that
            // interface, so each mapping has a separate lifetime manager instead of sharing one.
            container.RegisterType<IDatabaseFactory, DatabaseFactory>(new HttpContextLifetimeManager<IDatabaseFactory>());
            container.RegisterType<IUnitOfWork, UnitOfWork>(new HttpContextLifetimeManager<IUnitOfWork>());

            container.RegisterType<IWorkOrderService, WorkOrderService>(new HttpContextLifetimeManager<IWorkOrderService>());
            container.RegisterType<IWorkOrderDetailService, WorkOrderDetailService>(new HttpContextLifetimeManager<IWorkOrderDetailService>());
            container.RegisterType<IUserInfoManageService, UserInfoManageService>(new HttpContextLifetimeManager<IUserInfoManageService>());
            container.RegisterType<IInfoMenuService, InfoMenuService>(new HttpContextLifetimeManager<IInfoMenuService>());
            container.RegisterType<IWorkLogService, WorkLogService>(new HttpContextLifetimeManager<IWorkLogService>());
            container.RegisterType<IWorkLogDetailService, WorkLogDetailService>(new HttpContextLifetimeManager<IWorkLogDetailService>());
            container.RegisterType<IBaseEmployeeService, BaseEmployeeService>(new HttpContextLifetimeManager<IBaseEmployeeService>());

            container.RegisterType<IBaseDepartmentService, BaseDepartmentService>(new HttpContextLifetimeManager<IBaseDepartmentService>());
            container.RegisterType<IBaseDepartmentSubService, BaseDepartmentSubService>(new HttpContextLifetimeManager<IBaseDepartmentSubService>());
            container.RegisterType<IBaseRoleMenuService, BaseRoleMenuService>(new HttpContextLifetimeManager<IBaseRoleMenuService>());
            container.RegisterType<ICacheManager, CacheManager>(new HttpContextLifetimeManager<ICacheManager>());

            container.RegisterType<IBaseOperatorService, BaseOperatorService>(new HttpContextLifetimeManager<IBaseOperatorService>());
          

            return container;
        }
    }
}
