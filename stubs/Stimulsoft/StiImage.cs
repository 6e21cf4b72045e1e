// Plain stand-in for the commercial Stimulsoft report engine (not the real product);
// it holds only the members the program calls.
using System.Drawing;

namespace Stimulsoft.Report.Components
{
    /// <summary>A holder for a picture; the program passes its Image on as a report variable.</summary>
    public class StiImage
    {
        public Image Image { get; set; }
    }
}
