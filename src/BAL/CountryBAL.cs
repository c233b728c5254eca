/*
 * Lists every country in whatever order the database returns, as there is no ORDER BY.
 */
using System.Collections.Generic;
using ShoppingCart.Entity;

namespace ShoppingCart.BAL
{
    public class CountryBAL
    {
        public List<CountryModel> GetCountry()
        {
            return Db.Query<CountryModel>("SELECT * FROM Country");
        }
    }
}
