/*
 * Checks login credentials against UserAdmin by an exact Email and Password match.
 */
using System;
using ShoppingCart.Entity;

namespace ShoppingCart.BAL
{
    public class LoginBAL
    {
        /// <returns>The number of users with this email and password.</returns>
        public int IsEmailPasswordPresent(LoginModel login)
        {
            // count(*) comes back as a 64-bit integer, hence Convert.ToInt32 rather than an
            // unboxing cast.
            return Convert.ToInt32(Db.Scalar("SELECT count(*) FROM UserAdmin WHERE Email = @p0 AND Password = @p1",
                login.Email, login.Password));
        }

        public LoginModel GetUserId(LoginModel login)
        {
            // Only UserId, RoleId and IsActive are read; when nothing matches, the result has
            // UserId 0.
            return Db.Single<LoginModel>("SELECT UserId, RoleId, IsActive FROM UserAdmin WHERE Email = @p0 AND Password = @p1",
                login.Email, login.Password);
        }
    }
}
