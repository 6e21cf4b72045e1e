using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
    /// <inheritdoc />
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(ApplicationDbContex))]
    [Migration("20220912090845_mig66")]
    public partial class mig66 : Migration
    {
    }
}
