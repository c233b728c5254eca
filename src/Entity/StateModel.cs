/*
 * A state's id and name, filled from State rows by Db.
 */
namespace ShoppingCart.Entity
{
    public class StateModel
    {
        public int StateId { get; set; }
        public string StateName { get; set; }
    }
}
