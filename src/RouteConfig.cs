/*
 * Registers two Web API routes followed by the MVC default route. One API route selects the action
 * by name under api/{controller}/{action}/post, and the other selects by optional id under
 * api/{controller}/{id}. Both API routes swap in MyHttpControllerRouteHandler, whose handler
 * implements IRequiresSessionState so that ASP.NET loads session state for API requests. The
 * controllers' reads of HttpContext.Current.Session depend on this, because Web API requests do
 * not get session state otherwise.
 */
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.SessionState;

namespace ProjectManageMobile
{
    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // The action name comes from the URL, and the last segment must be the literal word
            // post, for example api/WorkLog/GetWorkLogs/post.
            var route = routes.MapHttpRoute(
                    name: "DefaultApi1",
                    routeTemplate: "api/{controller}/{action}/post"
                );
            route.RouteHandler = new MyHttpControllerRouteHandler();//使用自定义的HttpHandler替换默认的  

            var route1 = routes.MapHttpRoute(
               name: "DefaultApi",
               routeTemplate: "api/{controller}/{id}",
               defaults: new { id = RouteParameter.Optional }
           );
            route1.RouteHandler = new MyHttpControllerRouteHandler();//使用自定义的HttpHandler替换默认的  

            routes.MapRoute(
                name: "Default",
                url: "{controller}/{action}/{id}",
                defaults: new { controller = "Home", action = "Index", id = UrlParameter.Optional }
            );
        }
    }
    /// <summary>
    /// IRequiresSessionState is a marker interface with no members; implementing it gives
    /// read-write session access, while all request processing stays in the base
    /// HttpControllerHandler.
    /// </summary>
    public class MyHttpControllerHandler : System.Web.Http.WebHost.HttpControllerHandler, IRequiresSessionState
    {
        public MyHttpControllerHandler(RouteData routeData)
            : base(routeData)
        {

        }
        //继承父类的基础实现（关键点）  
    }
    public class MyHttpControllerRouteHandler : System.Web.Http.WebHost.HttpControllerRouteHandler   //WebAPI的路由系统  
    {
        /// <summary>
        /// Called for each request matched by the Web API routes above; it returns the
        /// session-enabled handler in place of the base one.
        /// </summary>
        protected override System.Web.IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return new MyHttpControllerHandler(requestContext.RouteData);
        }

    }
}
