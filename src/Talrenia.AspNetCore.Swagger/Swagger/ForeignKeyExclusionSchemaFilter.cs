/*
 * Schema filter that removes properties from a type's generated schema when they are JSON-ignored,
 * foreign keys or inverse navigations. Each schema key is matched to a reflected property name
 * without regard to case.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Reflection;
using System.Text.Json.Serialization;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace Talrenia.AspNetCore.Swagger;

public class ForeignKeyExclusionSchemaFilter : ISchemaFilter
{
    public void Apply(OpenApiSchema schema, SchemaFilterContext context)
    {
        if (schema.Properties == null || schema.Properties.Count == 0)
        {
            return;
        }

        var excludedProperties = context.Type.GetProperties().Where(prop => IsExcluded(prop));

        foreach (var excludedProperty in excludedProperties)
        {
            // Schema keys may differ in case from the property names, so matching ignores case;
            // SingleOrDefault throws if two keys differ only by case.
            var excludedKey =
                schema.Properties.Keys.SingleOrDefault(x => string.Equals(x, excludedProperty.Name, StringComparison.OrdinalIgnoreCase));
            if (excludedKey != null)
            {
                schema.Properties.Remove(excludedKey);
            }
        }
    }

    /// <summary>
    /// The name-based check also catches a JsonIgnoreAttribute type from a namespace other than
    /// System.Text.Json.
    /// </summary>
    private bool IsExcluded(PropertyInfo propInfo) =>
        propInfo.GetCustomAttributes<JsonIgnoreAttribute>().Any() ||
        propInfo.GetCustomAttributes().Any(a => a.GetType().Name == "JsonIgnoreAttribute") ||
        propInfo.GetCustomAttributes<ForeignKeyAttribute>().Any() ||
        propInfo.GetCustomAttributes<InversePropertyAttribute>().Any();
}
