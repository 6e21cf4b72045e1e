using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace AutomationWeb.DataModelLayer.Migrations
{
    public partial class mig65 : Migration
    {
    }
}
