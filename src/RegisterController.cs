using System;
using System.Web.Mvc;
using System.Collections.Generic;
using ShoppingCart.BAL;
using ShoppingCart.Entity;
using System.Linq;

namespace ShoppingCartClientSide.Controllers
{
    public class RegisterController : Controller
    {
        // GET: Register
        /// <summary>
        /// Register controlller and rendering register view
        /// </summary>
        /// <returns></returns>
        public ActionResult Index()
        {
            return View();
        }
        /// <summary>
        /// Inserting User model to database and logging the new user in
        /// </summary>
        /// <param name="userModel"></param>
        /// <returns>On the success redirect to success page</returns>
        [HttpPost]
        public ActionResult RegisterUser(UserAdminModel userModel)
        {

            // A result of zero or less counts as failure and sends the user back to the form with
            // a message.
            if (new UserAdminBAL().InsertUserAdmin(userModel) > 0)
            {
                LoginModel objLogin = new LoginModel();
                LoginBAL objLoginBAL = new LoginBAL();
                objLogin.Email = userModel.Email;
                objLogin.Password = userModel.Password;
                // The insert does not give back the new id, so the user is looked up again by
                // email and password to sign them in.
                LoginModel user = objLoginBAL.GetUserId(objLogin);
                Session["UserId"] = user.UserId;
                TempData["UserMassege"] = "User has been inserted Successfully.";
                // A pending cart sends the new user straight to checkout.
                if (Session["cart"] != null)
                {
                    return RedirectToAction("Checkout", "ShoppingCart");
                }
                return View("SuccessPage");
            }
            else
            {
                TempData["UserMassege"] = "User not inserted.";
                return RedirectToAction("Index", "Register");
            }
        }
        /// <summary>
        ///  Checking email availabilty with database
        /// </summary>
        /// <param name="Email"></param>
        /// <returns>Json with status</returns>
        public ActionResult CheckEmailExist(string Email)
        {
            try
            {
                bool flag = new UserAdminBAL().CheckEmailExist(Email);
                // Inverted so that true means the address is free. AllowGet lets the check be
                // called with GET.
                return Json(!flag, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Getting all country from database
        /// </summary>
        /// <returns>Json of all country</returns>
        public JsonResult GetCountry()
        {
            // Lists are sorted by name for display. Without AllowGet these three lookups answer
            // POST only.
            List<CountryModel> country = new CountryBAL().GetCountry();
            return Json(country.OrderBy(x => x.CountryName));
        }
        /// <summary>
        /// Getting all state from database
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Json of all state</returns>
        public JsonResult GetStates(int id)
        {
            List<StateModel> states = new StateBAL().GetState(id);
            return Json(states.OrderBy(x => x.StateName));
        }
        /// <summary>
        /// Getting all cities from database
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Json of all cities</returns>
        public JsonResult GetCity(int id)
        {
            List<CityModel> cities = new CityBAL().GetCity(id);
            return Json(cities.OrderBy(x => x.CityName));
        }
    }
}
