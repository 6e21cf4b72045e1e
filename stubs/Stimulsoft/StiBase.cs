// Plain stand-in for the commercial Stimulsoft report engine (not the real product);
// it holds only the members the program calls.

namespace Stimulsoft.Base
{
    /// <summary>Accepts the program's license call and does nothing: the stand-in has no license to unlock.</summary>
    public static class StiLicense
    {
        public static void LoadFromFile(string path) { }
    }

    /// <summary>Accepts font registrations and ignores them; the font file need not exist.</summary>
    public static class StiFontCollection
    {
        public static void AddFontFile(string path) { }
    }
}
