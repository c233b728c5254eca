/*
 * Tests the public catalogue pages (home, menu categories, category and product pages) and the
 * error view for bad ids.
 */
namespace ShoppingCart.Tests;

public class CatalogueTests
{
    private readonly Site site = new();

    [Fact]
    public void HomePageShowsThisMonthsProductsAndTheCategories()
    {
        string page = site.Text("/");
        Assert.Contains("Cookbook", page);
        // Old Almanac is expected to predate this month, so GetRecentProduct's month filter keeps
        // it off the home page.
        Assert.DoesNotContain("Old Almanac", page);
        // The home page links every category, even one like 3 that holds no products.
        Assert.Contains("/Category/Index/3\"", page);
    }

    [Fact]
    public void MenuCategoriesComeAsJson()
    {
        Assert.Contains("\"CategoryName\":\"Garden\"", site.Text("POST Home/GetCategory"));
    }

    [Fact]
    public void CategoryPageListsItsProducts()
    {
        string page = site.Text("Category/Index/2");
        Assert.Contains("Guitar Strings", page);
        Assert.DoesNotContain("Cookbook", page);
    }

    [Fact]
    public void EmptyCategoryShowsItsNameAndMessage()
    {
        string page = site.Text("Category/Index/3");
        Assert.Contains("Garden</h2>", page);
        Assert.Contains("No product Available.", page);
    }

    [Theory]
    [InlineData("Category/Index/x")]
    [InlineData("Category/Index/999")]
    [InlineData("Product/Index/x")]
    [InlineData("Product/Index/999")]
    public void BadIdRendersError(string url)
    {
        // A non-numeric id and an id with no row both render the error view.
        Assert.Contains("<h2>Error</h2>", site.Text(url));
    }

    [Fact]
    public void ProductPageShowsTheProduct()
    {
        string page = site.Text("Product/Index/1");
        Assert.Contains("<h2>Cookbook</h2>", page);
        // 12.50 is the Cookbook's price, which the cart tests also rely on.
        Assert.Contains("12.50", page);
    }

    [Fact]
    public void ReviewIsThanked()
    {
        Assert.Contains("Thank you for your review", site.Text("Product/ProductReview", "Name=Ann", "Review=Good"));
    }
}
