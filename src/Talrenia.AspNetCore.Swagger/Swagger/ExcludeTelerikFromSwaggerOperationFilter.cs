/*
 * Swashbuckle operation filter that clears the documented responses of any action whose display
 * name starts with "Telerik". The operation itself stays in the document.
 */
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace Talrenia.AspNetCore.Swagger;

public class ExcludeTelerikFromSwaggerOperationFilter : IOperationFilter
{
    public void Apply(OpenApiOperation operation, OperationFilterContext context)
    {
        // A missing display name is treated as empty, so the prefix test simply fails instead of
        // throwing.
        var displayName = context.ApiDescription.ActionDescriptor.DisplayName ?? string.Empty;
        if (displayName.StartsWith("Telerik"))
        {
            operation.Responses.Clear();
        }
    }
}
