using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace AutomationWeb.DataModelLayer.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20221027185843_mig80")]
    public partial class mig80 : Migration
    {
    }
}
