/*
 * Holds an order for InsertOrder and, with one product line joined in, each row of TrackOrder.
 */
using System;

namespace ShoppingCart.Entity
{
    public class OrderModel
    {
        public int OrderId { get; set; }
        public int UserId { get; set; }
        /// <summary>
        /// Not inserted by InsertOrder; these have values only when read back from Orders.
        /// </summary>
        public DateTime OrderDate { get; set; }
        public string Status { get; set; }
        public decimal TotalPayment { get; set; }
        public string ShippingAddress { get; set; }
        public int ShippingCountryId { get; set; }
        public int ShippingStateId { get; set; }
        public int ShippingCityId { get; set; }
        public string ShippingPostCode { get; set; }
        public string NameOnCard { get; set; }
        public string CardNumber { get; set; }
        /// <summary>
        /// Not written by InsertOrder, which stores Month and Year instead.
        /// </summary>
        public string ExpiryDetails { get; set; }
        public int Month { get; set; }
        public int Year { get; set; }
        /// <summary>
        /// Filled only by TrackOrder's join with ProductOrder and Product.
        /// </summary>
        public string ProductName { get; set; }
        public int Quantity { get; set; }
        public decimal Price { get; set; }
    }
}
