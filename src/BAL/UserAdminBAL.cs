/*
 * Registers customers, checks whether an email is taken, and loads a user's profile without the
 * password.
 */
using System;
using ShoppingCart.Entity;

namespace ShoppingCart.BAL
{
    public class UserAdminBAL
    {
        /// <summary>Inserts an active customer (RoleId 2).</summary>
        /// <returns>1 when inserted, 0 when the email is taken.</returns>
        public int InsertUserAdmin(UserAdminModel user)
        {
            // The duplicate check and the insert are one statement. ON CONFLICT (Email) needs a
            // unique constraint on Email and skips a taken address, so counting the RETURNING rows
            // gives 1 or 0.
            return Convert.ToInt32(Db.Scalar(
                "WITH inserted AS (INSERT INTO UserAdmin (FirstName, LastName, Email, Password, Address1, CountryId, StateId, CityId, Zip, RoleId, IsActive) "
                + "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, 2, true) ON CONFLICT (Email) DO NOTHING RETURNING 1) SELECT count(*) FROM inserted",
                user.FirstName, user.LastName, user.Email, user.Password, user.Address1,
                user.CountryId, user.StateId, user.CityId, user.Zip));
        }

        public bool CheckEmailExist(string email)
        {
            return Convert.ToInt32(Db.Scalar("SELECT count(*) FROM UserAdmin WHERE Email = @p0", email)) > 0;
        }

        public UserAdminModel GetUserAdminById(int userId)
        {
            // Password is not selected, so it stays null in the returned model; an unknown id
            // gives UserId 0.
            return Db.Single<UserAdminModel>("SELECT UserId, FirstName, LastName, Email, Address1, CountryId, StateId, CityId, Zip FROM UserAdmin WHERE UserId = @p0", userId);
        }
    }
}
