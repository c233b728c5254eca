/*
 * Stores orders and their product lines, and reads them back for tracking, history and the user's
 * address. InsertOrder returns the new id, the value InsertProductOrder expects in
 * ProductOrderModel.OrderId. IsOrderIdCorrect tests that an order belongs to a user.
 */
using System;
using System.Collections.Generic;
using ShoppingCart.Entity;

namespace ShoppingCart.BAL
{
    public class OrderBAL
    {
        /// <returns>The new order's id.</returns>
        public int InsertOrder(OrderModel order)
        {
            // RETURNING OrderId makes the new id the insert's scalar result, and the argument
            // order must follow @p0 to @p10. OrderDate, Status and ExpiryDetails are not written
            // here.
            return Convert.ToInt32(Db.Scalar(
                "INSERT INTO Orders (UserId, TotalPayment, ShippingAddress, ShippingCountryId, ShippingStateId, ShippingCityId, "
                + "ShippingPostCode, NameOnCard, CardNumber, Month, Year) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10) "
                + "RETURNING OrderId",
                order.UserId, order.TotalPayment, order.ShippingAddress, order.ShippingCountryId, order.ShippingStateId,
                order.ShippingCityId, order.ShippingPostCode, order.NameOnCard, order.CardNumber, order.Month, order.Year));
        }

        public void InsertProductOrder(ProductOrderModel productOrder)
        {
            // Scalar only executes the insert; its null result is ignored.
            Db.Scalar("INSERT INTO ProductOrder (OrderId, ProductId, Quantity, Price) VALUES (@p0, @p1, @p2, @p3)",
                productOrder.OrderId, productOrder.ProductId, productOrder.Quantity, productOrder.Price);
        }

        /// <returns>True when the order is this user's.</returns>
        public bool IsOrderIdCorrect(int userId, int orderId)
        {
            // A missing order and another user's order both count zero rows and give false.
            return Convert.ToInt32(Db.Scalar("SELECT count(*) FROM Orders WHERE UserId = @p0 AND OrderId = @p1", userId, orderId)) > 0;
        }

        /// <returns>One row for each product line of the order.</returns>
        public List<OrderModel> TrackOrder(int orderId)
        {
            // The inner joins repeat the order's columns on every line, so an order with no
            // product lines returns an empty list.
            return Db.Query<OrderModel>("SELECT o.*, p.ProductName, po.Quantity, po.Price FROM Orders o "
                + "JOIN ProductOrder po ON po.OrderId = o.OrderId JOIN Product p ON p.ProductId = po.ProductId "
                + "WHERE o.OrderId = @p0 ORDER BY p.ProductName", orderId);
        }

        public List<OrderHistoryModel> OrderHistory(int userId)
        {
            // Sorted by OrderId from highest to lowest.
            return Db.Query<OrderHistoryModel>("SELECT * FROM Orders WHERE UserId = @p0 ORDER BY OrderId DESC", userId);
        }

        public OrderHistoryModel UserAddress(int userId)
        {
            // The LEFT JOINs keep the user's row when a place id matches nothing and leave that
            // name null. An unknown user gives a blank model.
            return Db.Single<OrderHistoryModel>("SELECT u.Address1, u.Zip, ci.CityName, s.StateName, co.CountryName FROM UserAdmin u "
                + "LEFT JOIN City ci ON ci.CityId = u.CityId LEFT JOIN State s ON s.StateId = u.StateId "
                + "LEFT JOIN Country co ON co.CountryId = u.CountryId WHERE u.UserId = @p0", userId);
        }
    }
}
