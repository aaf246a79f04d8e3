using System.Reflection;
using Microsoft.OpenApi.Any;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace Talrenia.AspNetCore.Swagger;

/// <summary>  
/// This schema filter sets the schema default value of a property  
/// with a primitive type to that type's default value.  
/// Strings get an empty default only when they are not nullable.  
/// </summary>
public class NullableSchemaFilter : ISchemaFilter
{
    private readonly NullabilityInfoContext _nullabilityContext = new NullabilityInfoContext();

    public void Apply(OpenApiSchema schema, SchemaFilterContext context)
    {
        var type = context.Type;

        // set defaults on primitive data types  
        if (context.MemberInfo is PropertyInfo propInfo)
        {
            var nullabilityInfo = _nullabilityContext.Create(propInfo);

            if (type == typeof(bool))
            {
                schema.Default = new OpenApiBoolean(false);
            }

            // Exact type checks, so int?, long? and the other Nullable<T> types never get a
            // default.
            if (type == typeof(int))
            {
                schema.Default = new OpenApiInteger(0);
            }

            if (type == typeof(long))
            {
                schema.Default = new OpenApiLong(0);
            }

            if (type == typeof(float))
            {
                schema.Default = new OpenApiFloat(0);
            }

            if (type == typeof(double))
            {
                schema.Default = new OpenApiDouble(0);
            }

            if (type == typeof(string))
            {
                // Only strings declared non-null get an empty default; string? or an unannotated
                // context leaves it unset.
                if (nullabilityInfo.WriteState == NullabilityState.NotNull)
                {
                    schema.Default = new OpenApiString("");
                }
            }
        }
    }
}
