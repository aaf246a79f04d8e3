/*
 * Sample API whose generated document the tests inspect: the Order members cover a non-nullable
 * and a nullable string, a bool, plain, nullable and attributed numbers, and a navigation pair.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.AspNetCore.Mvc;

namespace Talrenia.AspNetCore.Swagger.Example;

[ApiController]
[Route("api/[controller]")]
public class OrdersController : ControllerBase
{
    // [DefaultValue] wins over the C# default only through NumberDefaultValueSchemaFilter.
    [HttpGet]
    public IEnumerable<Order> List([DefaultValue(10)] int take = 0) => [];

    [HttpPost]
    public Order Create(Order order) => order;
}

public class Order
{
    public string Name { get; set; } = "";
    public string? Note { get; set; }
    public bool Shipped { get; set; }
    public decimal Price { get; set; }
    public double? Discount { get; set; }
    [DefaultValue(5)]
    public int Priority { get; set; }
    public int CustomerId { get; set; }
    /// <summary>
    /// The tests expect customer and Customer.orders to leave the schema while customerId stays.
    /// </summary>
    [ForeignKey(nameof(CustomerId))]
    public Customer? Customer { get; set; }
}

public class Customer
{
    public int Id { get; set; }
    [InverseProperty(nameof(Order.Customer))]
    public List<Order> Orders { get; set; } = [];
}
