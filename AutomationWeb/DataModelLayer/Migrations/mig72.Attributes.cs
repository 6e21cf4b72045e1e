using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace AutomationWeb.DataModelLayer.Migrations {

    [DbContext(typeof(ApplicationDbContex))]
    [Migration("20221008101933_mig72")]
    public partial class mig72 : Migration {

        #region Public Methods

        #endregion Public Methods
    }
}
