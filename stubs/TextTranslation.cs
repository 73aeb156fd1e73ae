// Stand-in for the host program (CamBam): text translation, which leaves all text as it is.
using System.Windows.Forms;

namespace CamBam.Util
{
    public static class TextTranslation
    {
        public static string Translate(string text)
        {
            return text;
        }

        public static void Translate(Control control)
        {
        }
    }
}
