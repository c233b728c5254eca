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
            int systemtype;
            if (int.TryParse(id, out systemtype))
            {
                ProductModel obj = new ProductBAL().GetProductById(systemtype);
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
            string temp=Request.Form["Name"];
            return View();
        } 
    }
}
