namespace AutomationWeb.DataModelLayer.ViewModels
{
    /// <summary>
    /// A letter to print; no member is read yet.
    /// </summary>
    public class PrintLetter
    {
    }
}
