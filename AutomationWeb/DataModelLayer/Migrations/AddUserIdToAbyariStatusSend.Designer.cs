using AutomationWeb.DataModelLayer;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace AutomationWeb.DataModelLayer.Migrations
{
    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20221111115102_mig84")]
    public partial class AddUserIdToAbyariStatusSend : Migration
    {
        public AddUserIdToAbyariStatusSend()
        {
        }
    }
}
