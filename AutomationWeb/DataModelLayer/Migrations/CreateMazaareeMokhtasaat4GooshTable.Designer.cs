using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace AutomationWeb.DataModelLayer.Migrations
{
    public partial class CreateMazaareeMokhtasaat4GooshTable
    {
    }
}
