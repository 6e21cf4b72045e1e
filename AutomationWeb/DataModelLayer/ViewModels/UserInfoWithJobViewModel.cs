namespace AutomationWeb.DataModelLayer.ViewModels
{
    /// <summary>
    /// A user with the post of the org chart that they hold.
    /// </summary>
    public class UserInfoWithJobViewModel
    {
        public string UserId { get; set; }
        public string FullName { get; set; }
        public string UserName { get; set; }
        public int JobID { get; set; }
        public string JobName { get; set; }
        public string SignatursePath { get; set; }
    }
}
