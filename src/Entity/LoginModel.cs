/*
 * Carries the login form's credentials into LoginBAL and UserId, RoleId and IsActive back out.
 */
namespace ShoppingCart.Entity
{
    public class LoginModel
    {
        public int UserId { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public int RoleId { get; set; }
        public bool IsActive { get; set; }
    }
}
