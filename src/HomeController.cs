using System.Collections.Generic;
using System.Web.Mvc;
using ShoppingCart.BAL;
using ShoppingCart.Entity;

namespace ShoppingCartClientSide.Controllers
{
    public class HomeController : Controller
    {
        /// <summary>
        /// Getting data and rendring home page
        /// </summary>
        /// <returns>Home view with information</returns>
        public ActionResult Index()
        {
            List<ProductModel> currentMonthProduct = new ProductBAL().GetRecentProduct();
            return View(currentMonthProduct);
        }
        /// <summary>
        /// Getting Rendring category patial view
        /// </summary>
        /// <returns>Partial View</returns>
        public ActionResult _CategoryPartial()
        {
            // The same category list also feeds the category page partial.
            List<CategoryModel> category = new CategoryBAL().GetCategory();
            return PartialView("_CategoryPartial", category);
        }
        /// <summary>
        /// Getting category of category Model
        /// </summary>
        /// <returns>Json of categories</returns>
        [HttpPost]
        public ActionResult GetCategory()
        {
            // Json without AllowGet would refuse GET anyway, matching the HttpPost restriction.
            List<CategoryModel> category = new CategoryBAL().GetCategory();
            return Json(category);
        }
    }
}
