namespace AutomationWeb.DataModelLayer.ViewModels
{
    /// <summary>
    /// One user as the user searches and the org-chart levels list them.
    /// </summary>
    public class UserViewModel
    {
        public string Id { get; set; }
        public string UserFirstName { get; set; }
        public string UserFamily { get; set; }
        public string fullname { get; set; }
        public string PersonelCode { get; set; }
        public string UserName { get; set; }
        public byte Activity { get; set; }
        public string PhoneNumber { get; set; }
        public string ImagePath { get; set; }
        public string SignatursePath { get; set; }
    }
}
