/*
 * Keeps the shopping cart as a DataTable in Session["cart"], one row per product with its id,
 * name, quantity, line total price and image. Index adds a quantity to the cart, building the
 * table on first use or merging into an existing row, and replies with Json. RemoveProduct deletes
 * a row and then hands off to GetTotal, which sums all rows into a ProductModel. _ProductList maps
 * the rows back to models for a partial view.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Mvc;
using ShoppingCart.BAL;
using ShoppingCart.Entity;

namespace ShoppingCartClientSide.Controllers
{
    public class AddToCartController : Controller
    {
        /// <summary>
        /// Add prodect on sopping cart when user clickon buy now button
        /// </summary>
        /// <param name="id"></param>
        /// <param name="quantity"></param>
        /// <returns></returns>
        public ActionResult Index(int id,string quantity)
        {
            int i;
            // Only a quantity that parses as a positive integer changes the cart; text such as
            // "abc" or "0" falls through to a redirect.
            if (Int32.TryParse(quantity, out i))
            {
                if (i > 0)
                {
                    DataTable cartProduct = new DataTable();
                    // On the first add the table and its five columns are built here; later adds
                    // reuse the table already in the session, so the column order must match the
                    // Rows.Add calls below.
                    if (Session["cart"] == null)
                    {
                        ProductModel product = new ProductBAL().GetProductById(id);
                        product.Quantity = i;
                        cartProduct.Columns.Add("ProductId", typeof(int));
                        cartProduct.Columns.Add("ProductName", typeof(string));
                        cartProduct.Columns.Add("Quantity", typeof(int));
                        cartProduct.Columns.Add("Price", typeof(decimal));
                        cartProduct.Columns.Add("ProductImage", typeof(string));
                        // Price holds the line total, not the unit price: quantity 3 of a product
                        // costing 10 stores 30. The returned product then equals the cart totals,
                        // because it is the only row.
                        if (i > 1)
                        {
                            product.Price = i * product.Price;
                        }
                        cartProduct.Rows.Add(product.ProductId, product.ProductName, i, product.Price, product.ProductImage);
                        Session["cart"] = cartProduct;
                        return Json(product);
                    }
                    else
                    {
                        int totalQunatity = 0;
                        decimal totalPrice = 0;
                        bool avalaible = false;
                        cartProduct = (DataTable)Session["cart"];
                        ProductModel product = new ProductBAL().GetProductById(id);
                        // Walks every row both to merge into this product's row and to total the
                        // whole cart. For a row with quantity 2 and unit price 10, adding 3 gives
                        // quantity 5 and price 50, recomputed from the current catalogue price.
                        foreach (DataRow dr in cartProduct.Rows)
                        {
                            if (Convert.ToInt32(dr["ProductId"]) == id)
                            {
                                avalaible = true;
                                dr["Quantity"] = Convert.ToInt32(dr["Quantity"]) + i;
                                dr["Price"] = product.Price * Convert.ToInt32(dr["Quantity"]);
                            }
                            totalQunatity += Convert.ToInt32(dr["Quantity"]);
                            totalPrice += Convert.ToDecimal(dr["Price"]);
                        }
                        // A product not yet in the cart gets a new row, and its quantity and line
                        // price are added to the totals, since the loop did not see them.
                        if (!avalaible)
                        {
                            totalQunatity += i;
                            totalPrice += i * product.Price;
                            product.Quantity = totalQunatity;
                            product.Price = i * product.Price;
                            cartProduct.Rows.Add(product.ProductId, product.ProductName, i, product.Price, product.ProductImage);
                        }
                        // In this branch the Json reply carries cart-wide totals in Quantity and
                        // Price rather than this product's line.
                        product.Quantity = totalQunatity;
                        product.Price = totalPrice;
                        Session["cart"] = cartProduct;
                        return Json(product);
                    }
                }
                else
                {
                    return RedirectToAction("Index", "AddTocart");
                }
            }
            else
            {
                return RedirectToAction("Index", "AddTocart");
            }
        }
        /// <summary>
        /// Providing Parcial View of product list
        /// </summary>
        /// <returns></returns>
        public ActionResult _ProductList()
        {
            // A null session value casts to null here; the null check below guards the row access,
            // and an empty table also yields the empty partial view.
            DataTable dt = (DataTable)Session["cart"];
            List<ProductModel> cartProduct = new List<ProductModel>();
            if (Session["cart"] != null && dt.Rows.Count != 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    ProductModel product = new ProductModel();
                    product.ProductId = Convert.ToInt32(row["ProductId"]);
                    product.ProductImage = row["ProductImage"].ToString();
                    product.Price = Convert.ToDecimal(row["Price"]);
                    product.ProductName = row["ProductName"].ToString();
                    product.Quantity = Convert.ToInt32(row["Quantity"]);
                    cartProduct.Add(product);
                }
                return PartialView("_ProductList", cartProduct);
            }
            else
            {
                return PartialView("_ProductListEmpty");
            }
        }
        /// <summary>
        /// Removing product from cart
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult RemoveProduct(int id)
        {
            if (Session["cart"] == null)
            {
                return GetTotal();
            }
            DataTable cartProduct = (DataTable)Session["cart"];
            // Stops at the first matching row, because Delete changes the row collection the
            // foreach is enumerating.
            foreach (DataRow product in cartProduct.Rows)
            {
                if (Convert.ToInt32(product["ProductId"]) == id)
                {
                    product.Delete();
                    Session["cart"] = cartProduct;
                    break;
                }
            }
            return GetTotal();
        }
        /// <summary>
        /// Calculating Total of Prodect which having in cart 
        /// </summary>
        /// <returns>Total Value</returns>
        public ActionResult GetTotal()
        {
            // With no cart both totals stay zero, so the reply is Quantity 0 and Price 0.
            int TotalQuantity = 0;
            decimal TotalPrice = 0;
            DataTable cartProduct = (DataTable)Session["cart"];
            ProductModel product = new ProductModel();
            if (Session["cart"] != null)
            {
                foreach (DataRow row in cartProduct.Rows)
                {
                    TotalQuantity += Convert.ToInt32(row["Quantity"]);
                    TotalPrice += Convert.ToDecimal(row["Price"]);
                }
            }
            product.Quantity = TotalQuantity;
            product.Price = TotalPrice;
            return Json(product);
        }
    }
}
