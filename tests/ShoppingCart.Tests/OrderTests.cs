/*
 * Tests checkout end to end: a newly registered user buys the cart, and the order then shows in
 * the history, on the tracking page and in the PDF. Other users and requests without a session are
 * kept out. Each new Site is a separate visitor with its own cookies.
 */
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace ShoppingCart.Tests;

public class OrderTests
{
    private readonly Site site = new();
    /// <summary>
    /// The checkout form's fields; ExpiryDetails is sent as a single text value.
    /// </summary>
    private static readonly string[] Order = { "ShippingAddress=7 Hill Road", "ShippingCountryId=1", "ShippingStateId=2",
        "ShippingCityId=3", "ShippingPostCode=682001", "NameOnCard=Nina New", "CardNumber=4111111111111111", "ExpiryDetails=09/30" };

    /// <summary>
    /// Fetches the order PDF for this client's session and checks its media type and %PDF header.
    /// It then returns the text that pdftotext extracts.
    /// </summary>
    private static string PdfText(Site site)
    {
        var pdf = site.Send("Order/DownloadActionAsPDF");
        Assert.Equal("application/pdf", pdf.Content.Headers.ContentType.MediaType);
        string file = Path.GetTempFileName();
        File.WriteAllBytes(file, pdf.Content.ReadAsByteArrayAsync().Result);
        Assert.StartsWith("%PDF", File.ReadAllText(file));
        var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", new[] { file, "-" }) { RedirectStandardOutput = true });
        return pdftotext.StandardOutput.ReadToEnd();
    }

    [Fact]
    public void CheckoutStoresTheOrderForHistoryTrackingAndPdf()
    {
        site.Text("AddToCart/Index", "id=1", "quantity=2");
        site.Text("AddToCart/Index", "id=4", "quantity=1");
        // Registering with items in the cart redirects straight to checkout.
        Assert.Equal("/ShoppingCart/Checkout", site.Redirect("Register/RegisterUser", AccountTests.NewUser(Site.NewEmail())));
        string form = site.Text("ShoppingCart/Checkout");
        Assert.Contains("value=\"7 Hill Road\"", form);
        // The form is prefilled from the registration, so city 3 is selected.
        Assert.Contains("<option selected=\"selected\" value=\"3\">Kochi</option>", form);

        string orderPage = site.Redirect("ShoppingCart/Checkout", Order);
        Assert.StartsWith("/Order/Index/", orderPage);
        // "/Order/Index/" is 13 characters, so the rest of the path is the order id.
        string id = orderPage.Substring(13);
        string page = site.Text(orderPage);
        Assert.Contains("<td>Cookbook</td><td>2</td><td>12.50</td>", page);
        Assert.Contains("<td>Guitar Strings</td><td>1</td><td>8.25</td>", page);
        // 2 × 12.50 + 8.25 = 33.25.
        Assert.Contains("Total: 33.25", page);
        Assert.Contains("7 Hill Road, Kochi, Kerala, India 682001", page);
        Assert.Contains("<h2>Your cart is empty.</h2>", site.Text("ShoppingCart/Index"));

        Assert.Contains($"<a href=\"/Order/TrackOrder/{id}\">{id}</a>", site.Text("Order/OrderHistory"));
        Assert.Contains($"Order {id}: Placed", site.Text("Order/TrackOrder/" + id));
        Assert.Contains("Cookbook", PdfText(site));

        // A second, existing customer must not see this order when tracking it or in the PDF.
        var other = new Site().LogIn("customer@shop.test", "customer123");
        Assert.Contains("No order found", other.Text("Order/TrackOrder/" + id));
        Assert.DoesNotContain("Cookbook", PdfText(other));
        // The owner's UserId is read from the billing address JSON so the sessionless requests
        // below can pass it.
        string userId = Regex.Match(site.Text("POST ShoppingCart/BillingAddress"), "\"UserId\":(\\d+)").Groups[1].Value;
        // A request with that UserId in the query, but no login, still gets the error view.
        Assert.Contains("<h2>Error</h2>", new Site().Text($"Order/OrderInformation/{id}?UserId={userId}"));
        Assert.Contains("<h2>Error</h2>", new Site().Text("Order/UserAddress?UserId=" + userId));
    }

    [Fact]
    public void OrderPagesNeedALogin()
    {
        site.Text("AddToCart/Index", "id=1", "quantity=1");
        // Without a login, checkout by GET and by POST, and the order history, all redirect to
        // /Login.
        Assert.Equal("/Login", site.Redirect("ShoppingCart/Checkout"));
        Assert.Equal("/Login", site.Redirect("ShoppingCart/Checkout", Order));
        Assert.Equal("/Login", site.Redirect("Order/OrderHistory"));
        // Logging in while the cart holds items goes to checkout instead of /Account.
        Assert.Equal("/ShoppingCart/Checkout", site.Redirect("Login/Index", "Email=customer@shop.test", "Password=customer123"));
        // An expiry written as 0930, with no slash, also places an order.
        Assert.StartsWith("/Order/Index/", site.Redirect("ShoppingCart/Checkout", Order.Select(f => f.Replace("09/30", "0930")).ToArray()));
        // The order just placed emptied the cart, so another checkout is sent back to the cart
        // page.
        Assert.Equal("/ShoppingCart", site.Redirect("ShoppingCart/Checkout", Order));
        Assert.Contains("<h2>Error</h2>", site.Text("Order/TrackOrder/x"));
    }
}
