using AutomationWeb.DataModelLayer;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace AutomationWeb.DataModelLayer.Migrations
{
    partial class ApplicationDbContexModelSnapshot : ModelSnapshot
    {
    }
}
