// Stand-in for Telerik Reporting (commercial, not served here): just the two kinds of
// Telerik controller that the filters act on, one trivial action each, nothing of Telerik's logic.
using Microsoft.AspNetCore.Mvc;

namespace Telerik.Reporting.Services;

[ApiController]
[Route("api/[controller]")]
public class ReportsController : ControllerBase
{
    [HttpGet("version")]
    public string Version() => "stand-in";
}

[ApiController]
[Route("api/[controller]")]
public class ReportDesignerControllerBase : ControllerBase
{
    [HttpGet("definition")]
    public string Definition() => "stand-in";
}
