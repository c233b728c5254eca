/*
 * Manages the session cart built by the add-to-cart actions: listing it, changing a line's
 * quantity, removing a line, and turning it into an order at checkout. Every action reads the
 * DataTable in Session["cart"], whose rows hold a product id, name, quantity, line total price and
 * image. Checkout needs a signed-in user in Session["UserId"] and a cart. The GET prefills
 * shipping details from the user's profile, and the POST stores the order and one product order
 * per row, then clears the cart and redirects to the order page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.Mvc;
using ShoppingCart.Entity;
using ShoppingCart.BAL;

namespace ShoppingCartClientSide.Controllers
{
    public class ShoppingCartController : Controller
    {
        public ActionResult Index()
        {
            DataTable dt = (DataTable)Session["cart"];
            List<ProductModel> cartProduct = new List<ProductModel>();
            if (Session["cart"] != null && dt.Rows.Count != 0 )
            {
                foreach (DataRow row in dt.Rows)
                {
                    // Each row triggers a fresh product lookup, so the page shows the current unit
                    // price. TotalPrice is that price times the stored quantity, for example 4 at
                    // 12.50 gives 50, and can differ from the row's stored Price.
                    ProductModel product = new ProductBAL().GetProductById(Convert.ToInt32(row["ProductId"]));
                    product.ProductId = Convert.ToInt32(row["ProductId"]);
                    product.ProductImage = row["ProductImage"].ToString();
                    product.ProductName = row["ProductName"].ToString();
                    product.Quantity = Convert.ToInt32(row["Quantity"]);
                    product.TotalPrice = product.Price * product.Quantity;
                    cartProduct.Add(product);
                }
                return View(cartProduct);
            }
            return View("EmptyProductList");
        }
        public ActionResult UpdateProductQuantity(int id, string quantity)
        {
            int i;
            // Unlike adding, this sets the quantity outright: updating a row of 5 to 2 leaves
            // quantity 2 and a price of 2 times the current unit price.
            if (Int32.TryParse(quantity, out i) && i > 0)
            {
                if (Session["cart"] == null)
                {
                    return View("EmptyProductList");
                }
                DataTable cartProduct = (DataTable)Session["cart"];
                ProductModel product = new ProductBAL().GetProductById(id);
                foreach (DataRow dr in cartProduct.Rows)
                {
                    if (Convert.ToInt32(dr["ProductId"]) == id)
                    {
                        dr["Quantity"] = i;
                        dr["Price"] = i * product.Price;
                        Session["cart"] = cartProduct;
                        break;
                    }
                }
                // The second pass rebuilds the reply for the changed product with the fresh unit
                // price and TotalPrice. If no row has this id, the product fetched above goes back
                // as Json as it came from the lookup.
                cartProduct = (DataTable)Session["cart"];
                // A cart table with no rows left shows the empty cart view instead of Json.
                if (Session["cart"] != null && cartProduct.Rows.Count != 0)
                {
                    foreach (DataRow dr in cartProduct.Rows)
                    {
                        if (Convert.ToInt32(dr["ProductId"]) == id)
                        {
                            product = new ProductBAL().GetProductById(Convert.ToInt32(dr["ProductId"]));
                            product.ProductId = Convert.ToInt32(dr["ProductId"]);
                            product.ProductImage = dr["ProductImage"].ToString();
                            product.ProductName = dr["ProductName"].ToString();
                            product.Quantity = Convert.ToInt32(dr["Quantity"]);
                            product.TotalPrice = product.Price * product.Quantity;
                        }
                    }
                    return Json(product);
                }
                else
                {
                    return View("EmptyProductList");
                }
            }
            else
            {
                return View("Error");
            }
        }
        /// <summary>
        /// To Remove product From cart
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Redirect to index Page</returns>
        public ActionResult RemoveProduct(int id)
        {
            if (Session["cart"] == null)
            {
                return RedirectToAction("Index");
            }
            DataTable cartProduct = (DataTable)Session["cart"];
            // Only the first matching row is deleted, and the loop stops there because Delete
            // changes the row collection being enumerated.
            foreach (DataRow product in cartProduct.Rows)
            {
                if (Convert.ToInt32(product["ProductId"]) == id)
                {
                    product.Delete();
                    Session["cart"] = cartProduct;
                    break;
                }
            }
            return RedirectToAction("Index");
        }
        /// <summary>
        ///  If user login then get details of user and forworded to cart else redirected to login page  
        /// </summary>
        /// <returns> a checkout page view</returns>
        public ActionResult Checkout()
        {
            // Login is checked before the cart, so a guest with a cart is sent to log in; the
            // login action later returns such users to this checkout.
            if (Session["UserId"] != null)
            {
                if (Session["cart"] != null)
                {
                    OrderModel order = new OrderModel();
                    UserAdminBAL userAdmin = new UserAdminBAL();
                    int UserId = Convert.ToInt32(Session["UserId"]);
                    UserAdminModel user = userAdmin.GetUserAdminById(UserId);
                    // Shipping fields start from the user's saved address. The state and city
                    // lists are loaded for that user's country and state so the dropdowns match
                    // the prefilled values.
                    order.ShippingAddress = user.Address1;
                    order.ShippingCountryId = user.CountryId;
                    order.ShippingStateId = user.StateId;
                    order.ShippingCityId = user.CityId;
                    order.ShippingPostCode = user.Zip;
                    CountryBAL country = new CountryBAL();
                    StateBAL state = new StateBAL();
                    CityBAL city = new CityBAL();
                    ViewData["CountryList"] = country.GetCountry();
                    ViewData["StateList"] = state.GetState(user.CountryId);
                    ViewData["CityList"] = city.GetCity(user.StateId);
                    return View(order);
                }
                else
                {
                    return RedirectToAction("Index", "ShoppingCart");
                }
            }
            else
            {
                return RedirectToAction("Index", "Login");
            }
        }
        /// <summary>
        /// when User click on checkout button then detail syncing with databse
        /// </summary>
        /// <param name="orderModel"></param>
        /// <returns>Order information</returns>
        [HttpPost]
        public ActionResult Checkout(OrderModel orderModel)
        {
            if (Session["UserId"] == null)
            {
                return RedirectToAction("Index", "Login");
            }
            if (Session["cart"] == null)
            {
                return RedirectToAction("Index", "ShoppingCart");
            }
            DataTable cartProduct = (DataTable)Session["cart"];
            int totalQunatity = 0;
            decimal totalPrice = 0;
            if (Session["cart"] != null)
            {
                // The order total is the sum of the stored line prices, not a fresh catalogue
                // lookup.
                foreach (DataRow dr in cartProduct.Rows)
                {
                    totalQunatity += Convert.ToInt32(dr["Quantity"]);
                    totalPrice += Convert.ToDecimal(dr["Price"]);
                }
            }
            // Expiry text such as "07/27" splits into month 7 and year 27, and a part that fails
            // to parse, as in "07/", leaves that value at 0. Without a slash, Month and Year keep
            // whatever the posted model holds.
            if (orderModel.ExpiryDetails != null && orderModel.ExpiryDetails.Contains("/"))
            {
                string[] explod = orderModel.ExpiryDetails.Split('/');
                int month;
                Int32.TryParse(explod[0], out month);
                int year;
                Int32.TryParse(explod[1], out year);
                orderModel.Month = month;
                orderModel.Year = year;
            }
            orderModel.UserId = Convert.ToInt32(Session["UserId"]);
            orderModel.TotalPayment = totalPrice;
            OrderBAL objOrderBAL = new OrderBAL();
            int OrderId = objOrderBAL.InsertOrder(orderModel);
            // An order id of 0 means the order was not stored, so no product lines are written and
            // the cart is kept.
            if (OrderId != 0)
            {
                foreach (DataRow dr in cartProduct.Rows)
                {
                    ProductOrderModel productOrder = new ProductOrderModel();
                    productOrder.OrderId = OrderId;
                    productOrder.ProductId = Convert.ToInt32(dr["ProductId"]);
                    // Rows keep line totals, so the unit price is recovered by division: a price
                    // of 50 over quantity 5 stores 10.
                    productOrder.Price = Convert.ToDecimal(dr["Price"]) / Convert.ToInt32(dr["Quantity"]);
                    productOrder.Quantity = Convert.ToInt32(dr["Quantity"]);
                    objOrderBAL.InsertProductOrder(productOrder);
                }
                // The cart is cleared only after every line is inserted, and the redirect passes
                // the new order id to the order page.
                Session["cart"] = null;
                return RedirectToAction("Index", "Order", new { id = OrderId });
            }
            return View("Error");
        }
        /// <summary>
        /// Getting login user's billing address.
        /// </summary>
        /// <returns>Json of login user billing address.</returns>
        public ActionResult BillingAddress()
        {
            UserAdminBAL userAdmin = new UserAdminBAL();
            // The user id comes from the session, so a missing login converts null to 0 for the
            // lookup.
            int UserId = Convert.ToInt32(Session["UserId"]);
            UserAdminModel user = userAdmin.GetUserAdminById(UserId);

            return Json(user);
        }
        /// <summary>
        ///Strating 2nd step of order mangement and geetting cart list and rendring partial view of cart page
        /// </summary>
        /// <returns>A partial view of Cart</returns>
        public ActionResult _CartProductList()
        {
            DataTable dt = (DataTable)Session["cart"];
            List<ProductModel> cartProduct = new List<ProductModel>();
            // Mirrors the add-to-cart partial: Price here is the stored line total, and a missing
            // or empty cart renders the empty partial.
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
                return PartialView("_CartProductList", cartProduct);
            }
            else
            {
                return PartialView("_ProductListEmpty");
            }
        }
    }
}
