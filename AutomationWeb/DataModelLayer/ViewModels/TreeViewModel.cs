/*
 * Defines a generic tree node; parent holds the id of another node.
 */
namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class TreeViewModel
    {
        public string id { get; set; }
        public string parent { get; set; }
        public string text { get; set; }
    }
}
