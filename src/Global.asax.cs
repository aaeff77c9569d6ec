/*
 * Runs once when the application starts: it calls Bootstrapper.Initialise first, then registers
 * the global MVC filters and the routes.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace ProjectManageMobile
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            Bootstrapper.Initialise();
            FilterConfig.RegisterGlobalFilters(GlobalFilters.Filters);
            RouteConfig.RegisterRoutes(RouteTable.Routes);
        }
    }
}
