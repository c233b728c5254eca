/*
 * A product row as read by ProductBAL; Db sets only the properties whose names match a returned
 * column.
 */
namespace ShoppingCart.Entity
{
    public class ProductModel
    {
        public int ProductId { get; set; }
        public string ProductName { get; set; }
        public string ProductImage { get; set; }
        public decimal Price { get; set; }
        public int Quantity { get; set; }
        public decimal TotalPrice { get; set; }
    }
}
