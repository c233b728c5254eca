using System.Net;

namespace ShoppingCart.Tests;

/// <summary>A browser-like client of the site that ./start.sh runs at http://127.0.0.1:8080/.</summary>
public class Site
{
    private readonly HttpClient client;

    public Site()
    {
        var handler = new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false };
        client = new HttpClient(handler) { BaseAddress = new Uri("http://127.0.0.1:8080/") };
    }

    public HttpResponseMessage Send(string url, params string[] form)
    {
        var request = new HttpRequestMessage(form.Length == 0 ? HttpMethod.Get : HttpMethod.Post, url);
        if (form.Length > 0)
        {
            request.Content = new FormUrlEncodedContent(form.Select(f => f.Split('=', 2)).Select(p => KeyValuePair.Create(p[0], p[1])));
        }
        return client.Send(request);
    }

    /// <summary>The page's text; a POST when form fields (name=value) are given, or when url starts with "POST ".</summary>
    public string Text(string url, params string[] form)
    {
        var response = url.StartsWith("POST ") ? Send(url[5..], "_=") : Send(url, form);
        return response.Content.ReadAsStringAsync().Result;
    }

    /// <summary>Where the answer redirects to.</summary>
    public string Redirect(string url, params string[] form) => Send(url, form).Headers.Location?.OriginalString;

    public Site LogIn(string email, string password)
    {
        Assert.Equal("/Account", Redirect("Login/Index", "Email=" + email, "Password=" + password));
        return this;
    }

    public static string NewEmail() => Guid.NewGuid().ToString("N") + "@shop.test";
}
