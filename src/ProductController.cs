/*
 * Shows one product's page by id, and accepts a posted review form.
 */
using System.Web.Mvc;
using ShoppingCart.BAL;
using ShoppingCart.Entity;

namespace ShoppingCartClientSide.Controllers
{
    public class ProductController : Controller
    {
        /// <summary>
        /// Getting ProductModel by productId
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Product index view with Product model</returns>
        public ActionResult Index(string id)
        {
            int productId;
            if (int.TryParse(id, out productId))
            {
                ProductModel obj = new ProductBAL().GetProductById(productId);
                // A ProductId of 0 from the lookup is treated as no such product and shows the
                // Error view, as does an id that is not an integer.
                if (obj.ProductId != 0)
                {
                    return View(obj);
                }
                else
                {
                    return View("Error");
                }
            }
            else
            {
                return View("Error");
            }
        }
        [HttpPost]
        public ActionResult ProductReview()
        {
            // Reads the posted Name field and returns the review view.
            string temp=Request.Form["Name"];
            return View();
        } 
    }
}
