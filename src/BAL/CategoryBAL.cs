/*
 * Reads categories through Db: all of them sorted by name, or one by its id.
 */
using System.Collections.Generic;
using ShoppingCart.Entity;

namespace ShoppingCart.BAL
{
    public class CategoryBAL
    {
        public List<CategoryModel> GetCategory()
        {
            return Db.Query<CategoryModel>("SELECT * FROM Category ORDER BY CategoryName");
        }

        public CategoryModel GetCategoryById(int categoryId)
        {
            // An unknown id yields a blank model with CategoryId 0, not null.
            return Db.Single<CategoryModel>("SELECT * FROM Category WHERE CategoryId = @p0", categoryId);
        }
    }
}
