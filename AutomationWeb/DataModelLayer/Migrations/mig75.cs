using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace AutomationWeb.DataModelLayer.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20221024091716_mig75")]
    public partial class mig75 : Migration
    {
    }
}
