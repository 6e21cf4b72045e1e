using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20221024121019_mig78")]
    public partial class TableSchemaMigration : Migration
    {
    }
}
