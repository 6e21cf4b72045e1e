using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace AutomationWeb.DataModelLayer.Migrations
{
    public partial class mig71 : Migration
    {
    }
}
