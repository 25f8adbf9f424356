// Stand-in for Pechkin (wkhtmltopdf): no HTML layout engine is served; it writes the page's text into a PDF
// through PDFsharp 6.2.4. GlobalConfig / ObjectConfig: the settings objects the program passes, with defaults only.
namespace Pechkin
{
    public class GlobalConfig
    {
        public GlobalConfig()
        {
        }
    }

    public class ObjectConfig
    {
        public ObjectConfig()
        {
        }
    }
}
