/*
 * Reads products by id, by category sorted by name, or by creation in the current month.
 */
using System.Collections.Generic;
using ShoppingCart.Entity;

namespace ShoppingCart.BAL
{
    public class ProductBAL
    {
        public ProductModel GetProductById(int productId)
        {
            // A missing id yields a model with ProductId 0.
            return Db.Single<ProductModel>("SELECT * FROM Product WHERE ProductId = @p0", productId);
        }

        public List<ProductModel> GetProduct(int categoryId)
        {
            return Db.Query<ProductModel>("SELECT * FROM Product WHERE CategoryId = @p0 ORDER BY ProductName", categoryId);
        }

        /// <returns>The products added in the current month, newest first.</returns>
        public List<ProductModel> GetRecentProduct()
        {
            // date_trunc('month', now()) is midnight on the first day of the current month in the
            // session's time zone, so only rows created since then match.
            return Db.Query<ProductModel>(
                "SELECT * FROM Product WHERE CreatedDate >= date_trunc('month', now()) ORDER BY CreatedDate DESC");
        }
    }
}
