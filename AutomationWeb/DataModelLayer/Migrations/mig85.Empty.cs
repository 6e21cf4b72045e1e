using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace AutomationWeb.DataModelLayer.Migrations
{
    /// <inheritdoc />
    public partial class mig85 : Migration
    {
    }
}
