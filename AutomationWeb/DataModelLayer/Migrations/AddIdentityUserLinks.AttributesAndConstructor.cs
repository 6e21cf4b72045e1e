/*
 * Marks this class as an Entity Framework Core migration, tying it through attributes to
 * ApplicationDbContex and to the migration identifier shown.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
namespace AutomationWeb.DataModelLayer.Migrations
{
  [DbContext(typeof(ApplicationDbContex))]
  [Migration("20220727115823_mig1")]
  public partial class AddIdentityUserLinks : Migration
  {
    public AddIdentityUserLinks()
    {
    }
  }
}
