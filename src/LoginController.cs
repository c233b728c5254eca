/*
 * Signs users in by checking email and password, then admits only active accounts with role 2 and
 * stores the user id in Session["UserId"]. Logging out clears that id and the cart.
 */
using System;
using System.Web.Mvc;
using ShoppingCart.Entity;
using ShoppingCart.BAL;

namespace ShoppingCartClientSide.Controllers
{
    public class LoginController : Controller
    {
        // GET: Login
        /// <summary>
        /// Login page view
        /// </summary>
        /// <returns>Login View</returns>
        public ActionResult Index()
        {
            return View();
        }
        /// <summary>
        /// Login Page. Getting Login Model and Check credential that matching with database or not.
        /// </summary>
        /// <param name="userInfo"></param>
        /// <returns>Home page if login success</returns>
        [HttpPost]
        public ActionResult Index(LoginModel userInfo)
        {
            int checkId = 0;
            try
            {
                LoginBAL objLoginBAL = new LoginBAL();
                checkId = objLoginBAL.IsEmailPasswordPresent(userInfo);
                // A positive id from the credential check means a match; the value is stored under
                // Session["Massege"] even when it is zero.
                Session["Massege"] = checkId;
                if (checkId > 0)
                {
                    LoginModel user = objLoginBAL.GetUserId(userInfo);
                    // The role test comes before the active test, so an inactive user with another
                    // role sees the authorisation message.
                    if(user.RoleId != 2)
                    {
                        TempData["LoginErrorMassege"] = "You are not authorise user to access this page.";
                        return View();
                    }
                    if (!user.IsActive)
                    {
                        TempData["LoginErrorMassege"] = "This user is not active.";
                        return View();
                    }
                    Session["UserId"] = user.UserId;
                    // A visitor who filled a cart before logging in is sent straight to checkout,
                    // since the cart survives the login within the same session.
                    if (Session["cart"] != null)
                    {
                        return RedirectToAction("Checkout", "ShoppingCart");
                    }
                    return RedirectToAction("Index", "Account");
                }
                else
                {
                    TempData["LoginErrorMassege"] = "Please enter correct credential.";
                    return View();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Logout users and making session null
        /// </summary>
        /// <returns></returns>
        public ActionResult LogoutUser()
        {
            // Only the user id and the cart are cleared; other session keys are left as they are.
            Session["UserId"] = null;
            Session["cart"] = null;
            return RedirectToAction("Index", "Login");
        }
    }
}
