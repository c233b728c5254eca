/*
 * A country's id and name, filled from Country rows by Db.
 */
namespace ShoppingCart.Entity
{
    public class CountryModel
    {
        public int CountryId { get; set; }
        public string CountryName { get; set; }
    }
}
