// Stand-in for System.Windows.Controls.DataVisualization.Charting.Chart of the WPF Toolkit
// (System.Windows.Controls.DataVisualization.Toolkit.dll). It keeps the series it is given and
// draws nothing: it is a Control with no template.
using System.Collections.ObjectModel;

namespace System.Windows.Controls.DataVisualization.Charting
{
    public class Chart : Control
    {
        private readonly Collection<Series> series = new Collection<Series>();

        public Chart()
        {
        }

        public Collection<Series> Series
        {
            get { return series; }
        }
    }
}
