/*
 * Tests the filters end to end: each test starts the sample app through the shared factory,
 * fetches the generated Swagger JSON and walks it by key. GetProperty throws on an absent key, so
 * a missing path or schema also fails a test, and TryGetProperty is used where absence is the
 * expected result.
 */
using System.Text.Json;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace Talrenia.AspNetCore.Swagger.Tests;

public class SwaggerDocumentTests(WebApplicationFactory<Program> factory) : IClassFixture<WebApplicationFactory<Program>>
{
    /// <summary>
    /// Blocks on the request with .Result and parses a fresh document with a new client on every
    /// call, so tests share no parsed state.
    /// </summary>
    private JsonElement Document() =>
        JsonDocument.Parse(factory.CreateClient().GetStringAsync("/swagger/v1/swagger.json").Result).RootElement;

    private JsonElement Order() => Document().GetProperty("components").GetProperty("schemas").GetProperty("Order").GetProperty("properties");

    [Fact]
    public void TelerikOperationsKeepNoResponses()
    {
        var paths = Document().GetProperty("paths");
        // The reporting operation must keep a responses object that is empty, while an ordinary
        // action keeps its 200 response.
        Assert.Empty(paths.GetProperty("/api/Reports/version").GetProperty("get").GetProperty("responses").EnumerateObject());
        Assert.True(paths.GetProperty("/api/Orders").GetProperty("get").GetProperty("responses").TryGetProperty("200", out _));
    }

    [Fact]
    public void ForeignKeyAndInversePropertiesLeaveTheSchema()
    {
        var schemas = Document().GetProperty("components").GetProperty("schemas");
        var order = schemas.GetProperty("Order").GetProperty("properties");
        Assert.False(order.TryGetProperty("customer", out _));
        Assert.True(order.TryGetProperty("customerId", out _));
        Assert.False(schemas.GetProperty("Customer").GetProperty("properties").TryGetProperty("orders", out _));
    }

    [Fact]
    public void PrimitivesGetTheirDefaultAndOnlyNotNullableStringsAnEmptyOne()
    {
        var order = Order();
        Assert.Equal("", order.GetProperty("name").GetProperty("default").GetString());
        Assert.False(order.GetProperty("note").TryGetProperty("default", out _));
        Assert.False(order.GetProperty("shipped").GetProperty("default").GetBoolean());
    }

    [Fact]
    public void NumbersDefaultToTheirDefaultValueOrZeroUnlessNullable()
    {
        var order = Order();
        Assert.Equal(5, order.GetProperty("priority").GetProperty("default").GetInt32());
        Assert.Equal(0, order.GetProperty("price").GetProperty("default").GetDecimal());
        Assert.False(order.GetProperty("discount").TryGetProperty("default", out _));
        // take has 0 as its C# default but [DefaultValue(10)], so its parameter schema must carry
        // 10.
        var take = Document().GetProperty("paths").GetProperty("/api/Orders").GetProperty("get").GetProperty("parameters")[0];
        Assert.Equal(10, take.GetProperty("schema").GetProperty("default").GetInt32());
    }

    [Fact]
    public void ReportDesignerPathsLeaveTheDocument()
    {
        var paths = Document().GetProperty("paths").EnumerateObject().Select(p => p.Name).ToList();
        // Designer routes are matched by controller name in the path, so any remaining path
        // containing it fails.
        Assert.DoesNotContain(paths, p => p.Contains("ReportDesignerControllerBase"));
        Assert.Contains("/api/Orders", paths);
    }
}
