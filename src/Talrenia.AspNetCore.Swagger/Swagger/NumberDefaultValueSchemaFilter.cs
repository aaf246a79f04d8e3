using System;
using System.ComponentModel;
using System.Reflection;
using Microsoft.OpenApi.Any;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace Talrenia.AspNetCore.Swagger;

/// <summary>
/// This schema filter checks to see if the property has the DefaultValueAttribute.
/// If it does, it will set the schema default value according to DefaultValueAttribute.
/// Otherwise non-nullable number types get a default value of zero.
/// </summary>
public class NumberDefaultValueSchemaFilter : ISchemaFilter
{
    public void Apply(OpenApiSchema schema, SchemaFilterContext context)
    {
        // Types other than the ones handled below, and this null-type case, keep any default
        // already on the schema. If another filter also sets Default, whichever runs later wins.
        if (context.Type == null)
        {
            return;
        }

        // set default value for number types
        if (context.MemberInfo != null)
        {
            var attribute = context.MemberInfo.GetCustomAttribute<DefaultValueAttribute>();
            // DefaultValue(null) falls through to the zero default for the type.
            if (attribute != null && attribute.Value != null)
            {
                SetOpenApiDefaultValue(schema, attribute.Value);
            }
            else
            {
                SetDefaultValueForNumberType(schema, context.Type);
            }
        }
        else if (context.ParameterInfo != null)
        {
            var attribute = context.ParameterInfo.GetCustomAttribute<DefaultValueAttribute>();
            if (attribute != null && attribute.Value != null)
            {
                SetOpenApiDefaultValue(schema, attribute.Value);
            }
            else
            {
                SetDefaultValueForNumberType(schema, context.Type);
            }
        }
        else
        {
            // Try to set defaults for number types based on the type
            SetDefaultValueForNumberType(schema, context.Type);
        }
    }

    private void SetDefaultValueForNumberType(OpenApiSchema schema, Type type)
    {
        // Check if it's a nullable number type
        var nullableType = Nullable.GetUnderlyingType(type);
        // For int? the underlying type is int, so nothing is set and the default stays null.
        if (nullableType != null)
        {
            // Don't set default for nullable types - leave as null
            return;
        }

        // Set defaults for non-nullable number types
        if (type == typeof(int))
        {
            schema.Default = new OpenApiInteger(0);
        }
        else if (type == typeof(long))
        {
            schema.Default = new OpenApiLong(0);
        }
        else if (type == typeof(float))
        {
            schema.Default = new OpenApiFloat(0.0f);
        }
        else if (type == typeof(double))
        {
            schema.Default = new OpenApiDouble(0.0);
        }
        else if (type == typeof(decimal))
        {
            // Decimal is written as a double, because there is no decimal OpenApi value type here.
            schema.Default = new OpenApiDouble(0.0);
        }
    }

    private void SetOpenApiDefaultValue(OpenApiSchema schema, object value)
    {
        // Values of other types, such as enums or DateTime, leave the schema default untouched.
        switch (value)
        {
            case int intValue:
                schema.Default = new OpenApiInteger(intValue);
                break;
            case long longValue:
                schema.Default = new OpenApiLong(longValue);
                break;
            case float floatValue:
                schema.Default = new OpenApiFloat(floatValue);
                break;
            case double doubleValue:
                schema.Default = new OpenApiDouble(doubleValue);
                break;
            case decimal decimalValue:
                // The cast can lose digits beyond double precision, e.g. 0.1234567890123456789m.
                schema.Default = new OpenApiDouble((double)decimalValue);
                break;
            case bool boolValue:
                schema.Default = new OpenApiBoolean(boolValue);
                break;
            case string stringValue:
                schema.Default = new OpenApiString(stringValue);
                break;
        }
    }
}
