/*
 * Lists the cities with a given StateId, in the database's order, since the query has no ORDER BY.
 */
using System.Collections.Generic;
using ShoppingCart.Entity;

namespace ShoppingCart.BAL
{
    public class CityBAL
    {
        public List<CityModel> GetCity(int stateId)
        {
            return Db.Query<CityModel>("SELECT * FROM City WHERE StateId = @p0", stateId);
        }
    }
}
