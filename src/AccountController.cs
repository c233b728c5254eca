using System.Web.Mvc;

namespace ShoppingCartClientSide.Controllers
{
    public class AccountController : Controller
    {
        /// <summary>
        /// Account page of the logged-in user
        /// </summary>
        /// <returns>Account view, or the login page when nobody is logged in</returns>
        public ActionResult Index()
        {
            if (Session["UserId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Index", "Login");
            }
        }
    }
}
