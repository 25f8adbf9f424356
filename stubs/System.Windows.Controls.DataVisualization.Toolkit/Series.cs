// Stand-in for the series types of the WPF Toolkit's charting library
// (System.Windows.Controls.DataVisualization.Toolkit.dll): Series, LineAreaBaseSeries<T>, LineSeries
// and PieSeries. They hold the data, the value paths, the title and the data point style; nothing
// is drawn.
using System.Collections;

namespace System.Windows.Controls.DataVisualization.Charting
{
    public abstract class Series : Control
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(object), typeof(Series));

        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(Series));

        public static readonly DependencyProperty DataPointStyleProperty =
            DependencyProperty.Register("DataPointStyle", typeof(Style), typeof(Series));

        public object Title
        {
            get { return GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public Style DataPointStyle
        {
            get { return (Style)GetValue(DataPointStyleProperty); }
            set { SetValue(DataPointStyleProperty, value); }
        }

        public string DependentValuePath { get; set; }

        public string IndependentValuePath { get; set; }
    }

    public abstract class LineAreaBaseSeries<T> : Series where T : DataPoint, new()
    {
        // In the toolkit the property holds the series' independent axis (an IAxis); no axis is
        // drawn here, so it holds any value.
        public static readonly DependencyProperty IndependentAxisProperty =
            DependencyProperty.Register("IndependentAxis", typeof(object), typeof(LineAreaBaseSeries<T>));
    }

    public class LineSeries : LineAreaBaseSeries<LineDataPoint>
    {
    }

    public class PieSeries : Series
    {
    }
}
