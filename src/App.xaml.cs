using System.Windows;

namespace Program01
{
    public partial class App : Application
    {
    }
}
