/*
 * Hosts the sample API and serves its Swagger document after the filters registered below have
 * run; the tests start this program in memory and read that document.
 */
using Talrenia.AspNetCore.Swagger;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddControllers();
builder.Services.AddSwaggerGen(options =>
{
    options.OperationFilter<ExcludeTelerikFromSwaggerOperationFilter>();
    options.SchemaFilter<ForeignKeyExclusionSchemaFilter>();
    options.SchemaFilter<NullableSchemaFilter>();
    options.SchemaFilter<NumberDefaultValueSchemaFilter>();
    options.DocumentFilter<ShowInSwaggerAttributeFilter>();
});

var app = builder.Build();

app.UseSwagger();
app.UseSwaggerUI();
app.MapControllers();
app.Run();
