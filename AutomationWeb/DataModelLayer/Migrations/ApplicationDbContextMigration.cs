/*
 * Declares an Entity Framework Core migration for the ApplicationDbContex context; the Migration
 * attribute's id sets its place among migrations.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
  [DbContext(typeof(ApplicationDbContex))]
  [Migration("20220910082607_mig56")]
  public partial class ApplicationDbContextMigration : Migration
  {
    /// <summary>
    /// Empty parameterless constructor that only runs the base Migration constructor.
    /// </summary>
    public ApplicationDbContextMigration()
    {
    }
  }
}
