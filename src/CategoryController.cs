/*
 * Shows the products of one category, and the list of all categories as a partial view.
 */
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
            int categoryId;
            if (Int32.TryParse(id, out categoryId))
            {
                CategoryBAL categoryBAL = new CategoryBAL();
                List<ProductModel> products = new ProductBAL().GetProduct(categoryId);
                // An empty product list is not an error by itself. The category is looked up so
                // its name, id and image can head the page with a no-products message. A category
                // id of 0 from that lookup means there is no such category and leads to the Error
                // view.
                if (products.Count == 0)
                {
                    CategoryModel category = categoryBAL.GetCategoryById(categoryId);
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
                // An id that is not an integer goes straight to Error without any lookup.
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
