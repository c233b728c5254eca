/*
 * Lists the states of one country by CountryId, unsorted because the query has no ORDER BY.
 */
using System.Collections.Generic;
using ShoppingCart.Entity;

namespace ShoppingCart.BAL
{
    public class StateBAL
    {
        public List<StateModel> GetState(int countryId)
        {
            return Db.Query<StateModel>("SELECT * FROM State WHERE CountryId = @p0", countryId);
        }
    }
}
