/*
 * Registration and profile data for UserAdminBAL; it has no RoleId or IsActive because
 * InsertUserAdmin fixes both.
 */
namespace ShoppingCart.Entity
{
    public class UserAdminModel
    {
        public int UserId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Written on registration but never read back by GetUserAdminById.
        /// </summary>
        public string Password { get; set; }
        public string Address1 { get; set; }
        public int CountryId { get; set; }
        public int StateId { get; set; }
        public int CityId { get; set; }
        public string Zip { get; set; }
    }
}
