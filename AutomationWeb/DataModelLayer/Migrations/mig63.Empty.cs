#nullable disable

using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
    /// <inheritdoc />
    public partial class mig63 : Migration
    {
    }
}
