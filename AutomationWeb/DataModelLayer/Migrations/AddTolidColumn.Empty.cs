using Microsoft.EntityFrameworkCore.Migrations;


namespace AutomationWeb.DataModelLayer.Migrations
{
    public partial class AddTolidColumn : Migration
    {
    }
}
