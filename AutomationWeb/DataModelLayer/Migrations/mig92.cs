/*
 * Declares an Entity Framework Core migration type whose parameterless constructor adds nothing
 * beyond the base Migration construction.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations
{
    public partial class mig92 : Migration
    {
        public mig92()
        {
        }
    }
}
