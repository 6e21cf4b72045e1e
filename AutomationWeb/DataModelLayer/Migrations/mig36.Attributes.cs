using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace AutomationWeb.DataModelLayer.Migrations
{
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20220825095016_mig36")]
    public partial class mig36 : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
    }
}
