using ShoppingCart.BAL;
using ShoppingCart.Entity;
using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace ShoppingCartClientSide.Controllers
{
    public class CategoryController : Controller
    {
        // GET: Category
        /// <summary>
        /// Getting product by categoryID.
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Category view with information</returns>
        public ActionResult Index(string id)
        {
            int systemtype;
            if (Int32.TryParse(id, out systemtype))
            {
                CategoryBAL categoryBAL = new CategoryBAL();
                List<ProductModel> products = new ProductBAL().GetProduct(systemtype);
                if (products.Count == 0)
                {
                    CategoryModel category = categoryBAL.GetCategoryById(systemtype);
                    if (category.CategoryId != 0)
                    {
                        ViewData["categoryName"] = category.CategoryName;
                        ViewData["categoryId"] = category.CategoryId;
                        ViewData["categoryImage"] = category.CategoryImage;
                        ViewBag.Massege = "No product Available.";
                    }
                    else
                    {
                        return View("Error");
                    }
                }
                return View(products);
            }
            else
            {
                return View("Error");
            }
        }
        /// <summary>
        /// Getting Rendring category patial view
        /// </summary>
        /// <returns>Partial View</returns>
        public ActionResult _CategoryPagePartial()
        {
            List<CategoryModel> category = new CategoryBAL().GetCategory();
            return PartialView("_CategoryPagePartial", category);
        }
    }
}
