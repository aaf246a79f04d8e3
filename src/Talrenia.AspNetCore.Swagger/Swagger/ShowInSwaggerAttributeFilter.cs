/*
 * Document filter that deletes every path whose route text contains "ReportDesignerControllerBase"
 * from the finished OpenAPI document.
 */
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace Talrenia.AspNetCore.Swagger;

public class ShowInSwaggerAttributeFilter : IDocumentFilter
{
    public void Apply(OpenApiDocument swaggerDoc, DocumentFilterContext context)
    {
        // Matching keys are collected first, because removing from Paths while enumerating its
        // keys would invalidate the enumerator.
        var keysToRemove = new List<string>();
        foreach (var path in swaggerDoc.Paths.Keys)
        {
            if (path.Contains("ReportDesignerControllerBase"))
            {
                keysToRemove.Add(path);
            }
        }

        foreach (var key in keysToRemove)
        {
            swaggerDoc.Paths.Remove(key);
        }
    }
}
