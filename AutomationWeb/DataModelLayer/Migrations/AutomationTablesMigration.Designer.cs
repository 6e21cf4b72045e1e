using AutomationWeb.DataModelLayer;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace AutomationWeb.DataModelLayer.Migrations
{
    [DbContext(typeof(ApplicationDbContex))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20220919080520_mig69")]
    public partial class AutomationTablesMigration : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
    }
}
