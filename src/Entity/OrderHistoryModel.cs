/*
 * Serves two queries: OrderHistory fills the order fields, and UserAddress fills the address and
 * place names.
 */
using System;

namespace ShoppingCart.Entity
{
    public class OrderHistoryModel
    {
        /// <summary>
        /// These stay at their defaults when the model comes from UserAddress.
        /// </summary>
        public int OrderId { get; set; }
        public DateTime OrderDate { get; set; }
        public decimal TotalPayment { get; set; }
        public string Status { get; set; }
        public string Address1 { get; set; }
        public string Zip { get; set; }
        public string CityName { get; set; }
        public string StateName { get; set; }
        public string CountryName { get; set; }
    }
}
