/*
 * Defines a tree node linked to its parent through the parent id string.
 */
namespace AutomationWeb.DataModelLayer.ViewModels
{
  public  class TreeOperaationViewModel
    {
        public string id { get; set; }
        public string parent { get; set; }
        public string text { get; set; }
    }
}
