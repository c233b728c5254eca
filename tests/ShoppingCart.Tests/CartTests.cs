/*
 * Tests the cart kept in the session: adding, removing and changing quantities, with totals
 * checked as JSON and on the rendered pages.
 */
namespace ShoppingCart.Tests;

public class CartTests
{
    private readonly Site site = new();

    [Fact]
    public void AddingSumsQuantitiesAndPrices()
    {
        site.Text("AddToCart/Index", "id=1", "quantity=2");
        site.Text("AddToCart/Index", "id=1", "quantity=1");
        // Cookbook at 12.50 is added for 2 + 1 = 3 items, or 37.50, then Guitar Strings at 8.25
        // once, giving 45.75 for 4 items.
        Assert.Contains("\"Price\":45.75,\"Quantity\":4", site.Text("AddToCart/Index", "id=4", "quantity=1"));
        Assert.Contains("\"Price\":45.75,\"Quantity\":4", site.Text("POST AddToCart/GetTotal"));
        Assert.Contains("Cookbook x 3: 37.50", site.Text("AddToCart/_ProductList"));
    }

    [Fact]
    public void RemovingFromTheMiniCartLowersTheTotals()
    {
        site.Text("AddToCart/Index", "id=1", "quantity=2");
        site.Text("AddToCart/Index", "id=4", "quantity=1");
        // Removing Guitar Strings leaves 2 × 12.50 = 25.00 for 2 items.
        Assert.Contains("\"Price\":25.00,\"Quantity\":2", site.Text("POST AddToCart/RemoveProduct/4"));
        Assert.DoesNotContain("Guitar Strings", site.Text("AddToCart/_ProductList"));
    }

    [Fact]
    public void QuantityUpdateChangesTheLineTotal()
    {
        site.Text("AddToCart/Index", "id=1", "quantity=1");
        // Setting the quantity to 5 recomputes the line as 5 × 12.50 = 62.50.
        Assert.Contains("\"Quantity\":5,\"TotalPrice\":62.50", site.Text("ShoppingCart/UpdateProductQuantity", "id=1", "quantity=5"));
        Assert.Contains("\"Price\":62.50,\"Quantity\":5", site.Text("POST AddToCart/GetTotal"));
    }

    [Fact]
    public void QuantitiesBelowOneLeaveTheCartAlone()
    {
        site.Text("AddToCart/Index", "id=1", "quantity=2");
        site.Text("AddToCart/Index", "id=1", "quantity=-1");
        site.Text("ShoppingCart/UpdateProductQuantity", "id=1", "quantity=0");
        // Neither the -1 add nor the update to 0 changes anything, so the totals stay at 2 ×
        // 12.50.
        Assert.Contains("\"Price\":25.00,\"Quantity\":2", site.Text("POST AddToCart/GetTotal"));
    }

    [Fact]
    public void CartPageListsTheLinesUntilTheyAreRemoved()
    {
        Assert.Contains("<h2>Your cart is empty.</h2>", site.Text("ShoppingCart/Index"));
        site.Text("AddToCart/Index", "id=1", "quantity=2");
        string page = site.Text("ShoppingCart/Index");
        Assert.Contains("<td>Cookbook</td>", page);
        Assert.Contains("<td class=\"lineTotal\">25.00</td>", page);
        // Removing from the cart page redirects back to that page, and its only line is gone.
        Assert.Equal("/ShoppingCart", site.Redirect("ShoppingCart/RemoveProduct/1"));
        Assert.Contains("<h2>Your cart is empty.</h2>", site.Text("ShoppingCart/Index"));
    }
}
