/*
 * A city's id and name, filled from City rows by Db.
 */
namespace ShoppingCart.Entity
{
    public class CityModel
    {
        public int CityId { get; set; }
        public string CityName { get; set; }
    }
}
