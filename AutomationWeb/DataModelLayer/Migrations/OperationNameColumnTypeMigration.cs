using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20220828060145_mig41")]
    public partial class OperationNameColumnTypeMigration : Migration
    {
    }
}
