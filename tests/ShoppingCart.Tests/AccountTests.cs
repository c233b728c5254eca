/*
 * End-to-end tests of registration, the country, state and city lookups, and login against the
 * running site. Each test drives its own Site client, which keeps its own cookies.
 */
namespace ShoppingCart.Tests;

public class AccountTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test starts with fresh cookies and an
    /// empty session.
    /// </summary>
    private readonly Site site = new();

    public static string[] NewUser(string email) => new[] { "FirstName=Nina", "LastName=New", "Email=" + email, "Password=secret1",
        "Address1=7 Hill Road", "CountryId=1", "StateId=2", "CityId=3", "Zip=682001" };

    [Fact]
    public void PlacesCascade()
    {
        Assert.Contains("\"CountryName\":\"Canada\"", site.Text("POST Register/GetCountry"));
        Assert.Equal("[{\"StateId\":3,\"StateName\":\"Ontario\"},{\"StateId\":4,\"StateName\":\"Quebec\"}]", site.Text("POST Register/GetStates/2"));
        Assert.Equal("[{\"CityId\":5,\"CityName\":\"Ottawa\"},{\"CityId\":4,\"CityName\":\"Toronto\"}]", site.Text("POST Register/GetCity/3"));
    }

    [Fact]
    public void EmailCheckAnswersWhetherTheEmailIsFree()
    {
        // The endpoint answers whether the email is free, so a taken address gives false.
        Assert.Equal("false", site.Text("Register/CheckEmailExist?Email=customer@shop.test"));
        Assert.Equal("true", site.Text("Register/CheckEmailExist?Email=" + Site.NewEmail()));
    }

    [Fact]
    public void RegisteringLogsTheNewUserIn()
    {
        string email = Site.NewEmail();
        Assert.Contains("User has been inserted Successfully.", site.Text("Register/RegisterUser", NewUser(email)));
        Assert.Contains("Track order", site.Text("Account/Index"));
        // A second registration with the same email, from a fresh client, is refused and sent back
        // to /Register.
        Assert.Equal("/Register", new Site().Redirect("Register/RegisterUser", NewUser(email)));
    }

    [Theory]
    [InlineData("customer@shop.test", "wrong", "Please enter correct credential.")]
    [InlineData("admin@shop.test", "admin123", "You are not authorise user to access this page.")]
    [InlineData("inactive@shop.test", "idle123", "This user is not active.")]
    public void LoginIsRefused(string email, string password, string message)
    {
        Assert.Contains(message, site.Text("Login/Index", "Email=" + email, "Password=" + password));
        // A refused login leaves no user in the session, so the account page still redirects.
        Assert.Equal("/Login", site.Redirect("Account/Index"));
    }

    [Fact]
    public void LoginOpensTheAccountUntilLogout()
    {
        site.LogIn("customer@shop.test", "customer123");
        Assert.Contains("/Order/OrderHistory", site.Text("Account/Index"));
        // Logging out ends the session, and the account page redirects to login again.
        Assert.Equal("/Login", site.Redirect("Login/LogoutUser"));
        Assert.Equal("/Login", site.Redirect("Account/Index"));
    }
}
