using System;
using System.Collections.Generic;
using System.Web.Mvc;
using ShoppingCart.BAL;
using ShoppingCart.Entity;

namespace ShoppingCartClientSide.Controllers
{
    public class OrderController : Controller
    {
        // GET: Order
        /// <summary>
        /// Getting ORderId and rendring order page
        /// </summary>
        /// <param name="id"></param>
        /// <returns>A order view</returns>
        public ActionResult Index(int id)
        {
            // Only a signed-in user is required, and the id is handed to the view unchanged.
            if (Session["UserId"] != null)
            {
                ViewBag.OrderId = id;
                return View();
            }
            else
            {
                return RedirectToAction("index", "Login");
            }
        }
        /// <summary>
        ///  Track order start from here Validate order id and rendring track order page
        /// </summary>
        /// <param name="id"></param>
        /// <returns>A tracking page view</returns>
        public ActionResult TrackOrder(string id)
        {
            if (Session["UserId"] != null)
            {
                int orderId;
                // A missing session goes to login before the id is looked at, and a non-numeric id
                // goes to Error.
                if (Int32.TryParse(id, out orderId))
                {
                    TempData["OrderId"] = orderId;
                    ViewBag.UserID = Convert.ToInt32(Session["UserId"]);
                    int UserId = Convert.ToInt32(Session["UserId"]);
                    OrderBAL objOrderBAL = new OrderBAL();
                    // An order that does not belong to this user renders the page without a model
                    // rather than an error.
                    if (objOrderBAL.IsOrderIdCorrect(UserId, orderId))
                    {
                        // Remembers the last order verified for this user so DownloadActionAsPDF
                        // can render it.
                        Session["OrderIdForPDF"] = orderId;
                        List<OrderModel> order = objOrderBAL.TrackOrder(orderId);
                        return View(order);
                    }
                    else
                    {
                        return View();
                    }
                }
                else
                {
                    return View("Error");
                }
            }
            else
            {
                return RedirectToAction("index", "Login");
            }
        }
        /// <summary>
        /// Rendring order history view
        /// </summary>
        /// <returns>Order History page view</returns>
        public ActionResult OrderHistory()
        {
            if (Session["UserId"] != null)
            {
                int userId = Convert.ToInt32(Session["UserId"]);
                List<OrderHistoryModel> order = new OrderBAL().OrderHistory(userId);
                return View(order);
            }
            else
            {
                return RedirectToAction("Index", "Login");
            }
        }
        /// <summary>
        /// Getting UserAddress of orderId when someone tracking order
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns>Partial View of user address</returns>
        public ActionResult UserAddress(int UserId)
        {
            // Only the signed-in user's own address is returned.
            if (UserId == Convert.ToInt32(Session["UserId"]))
            {
                OrderHistoryModel user = new OrderBAL().UserAddress(UserId);
                return PartialView("_UserAddress", user);
            }
            return View("Error");
        }
        /// <summary>
        ///  Getting ORderDetails of orderId when someone tracking order and rendring partial view of order index page
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Rendring Partial </returns>
        public ActionResult OrderInformationPartial(string id)
        {
            int orderId;
            if (Int32.TryParse(id, out orderId))
            {
                int UserId = Convert.ToInt32(Session["UserId"]);
                ViewBag.UserID = UserId;
                OrderBAL objOrderBAL = new OrderBAL();
                // This is the same ownership check as TrackOrder, done before the details partial
                // is rendered.
                if (objOrderBAL.IsOrderIdCorrect(UserId, orderId))
                {
                    List<OrderModel> order = objOrderBAL.TrackOrder(orderId);
                return PartialView("OrderInformationPartial", order);
                }
            }
            return View("Error");
        }
        /// <summary>
        /// Getting ORderDetails of orderId and rendring partial view of order information
        /// </summary>
        /// <param name="id"></param>
        /// <param name="UserId"></param>
        /// <returns>Partial view of order information</returns>
        public ActionResult OrderInformation(string id,int UserId)
        {
            ViewBag.UserID = UserId;
            int orderId;
            // UserId arrives as a route value from DownloadActionAsPDF. It has to match the
            // session user, and the order has to belong to that user, before anything is rendered.
            if (Int32.TryParse(id, out orderId) && UserId == Convert.ToInt32(Session["UserId"]) && new OrderBAL().IsOrderIdCorrect(UserId, orderId))
            {
                List<OrderModel> order = new OrderBAL().TrackOrder(orderId);
                return PartialView("OrderInformationPartial", order);
            }
            return View("Error");
        }
        /// <summary>
        /// download order information as PDF
        /// </summary>
        /// <returns>a PDF Document</returns>
        public ActionResult DownloadActionAsPDF()
        {
            int UserId = Convert.ToInt32(Session["UserId"]);
            String orderId = Convert.ToString(Session["OrderIdForPDF"]);
            // Rotativa renders OrderInformation as a PDF, passing the last tracked order id and
            // the session user id as route values.
            var report = new Rotativa.ActionAsPdf("OrderInformation", new { id = orderId, UserId = UserId });
            report.FileName = "OrderInformationClient.pdf";
            return report;
        }
    }
}
