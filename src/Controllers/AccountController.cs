/*
 * Handles mobile sign-in. It looks up the operator by user name and password and rejects unknown
 * or disabled accounts. On success it sets the forms-authentication cookie and stores the
 * operator's name in session, which WorkLogController later reads as the current user.
 */
using System.Web.Mvc;
using System.Web.Security;
using ProjectManageMobile.Models;
using System.Web.Http;
using System.Web;
using ProjectManageApp.Service;
using ProjectManageApp.Domain;

namespace ProjectManageMobile.Controllers
{
    public class AccountController : ApiController
    {
        private readonly IUserInfoManageService userInfoManageService; 

        public AccountController(IUserInfoManageService userInfoManageService)
        {
            this.userInfoManageService = userInfoManageService;
        }
        public Result LogOnByAndPassword(AccountQueryParamet accountQueryParamet)
        {
            try
            { 
                tBaseOperator baseOperator = userInfoManageService.GetBaseOperatorByNamePassWord(accountQueryParamet.username, accountQueryParamet.password);
                if (baseOperator == null)
                {
                    return new Result { IsSuccess = false, Message = "用户名或密码错误" };
                }
                if (!baseOperator.bValid)
                {
                    return new Result { IsSuccess = false, Message = "您的账号已被禁用，请联系管理员" };
                }
                // The cookie identity is the operator's sGuid, so User.Identity.Name later yields
                // that id; false makes the cookie non-persistent.
                FormsAuthentication.SetAuthCookie(baseOperator.sGuid, false);
                var session = HttpContext.Current.Session;
                session["UserName"] = baseOperator.sName;
                return new Result { IsSuccess = true, Message = "登陆成功" };

            }
            catch (System.Exception ex)
            {
                // Any exception is returned as a failed Result carrying the exception message, not
                // as an HTTP error status.
                return new Result { IsSuccess = false, Message = ex.Message };
            }


        }
      
    }
}
