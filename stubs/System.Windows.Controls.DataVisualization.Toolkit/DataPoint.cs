// Stand-in for the data point controls of the WPF Toolkit's charting library
// (System.Windows.Controls.DataVisualization.Toolkit.dll). A data point is a Control, so the
// program's Setters on Background, Foreground and Template (Control's own properties) apply to it.
namespace System.Windows.Controls.DataVisualization.Charting
{
    public abstract class DataPoint : Control
    {
    }

    public class LineDataPoint : DataPoint
    {
    }
}
