using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace AutomationWeb.DataModelLayer.Migrations
{
    /// <inheritdoc />
    public partial class mig94 : Migration
    {
    }
}
