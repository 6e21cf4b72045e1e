/*
 * Gives this Entity Framework Core migration an explicit constructor that adds nothing to the base
 * Migration setup.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace AutomationWeb.DataModelLayer.Migrations
{
    public partial class AddStatusErsalToAbyariReferal : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <summary>
        /// Public and parameterless, so EF Core can create the migration by reflection.
        /// </summary>
        public AddStatusErsalToAbyariReferal()
        {
        }
    }
}
