/*
 * Builds the detail panel for a product's fourth sensor and returns the same DetailsModel it was
 * given, with its controls restyled and placed. It reads the product's current reading and its max
 * and min limits to compute a gauge fill fraction. It sizes the shared grids and places a gauge,
 * the temperature text, the Max/Min/alarm labels, a report button, a status label and three time
 * labels. Most containers are fields of Repository, so each call re-parents existing controls.
 * View4 is detached from SzczegolyGrid first and re-attached at the end.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;

namespace Program01.Szczegoly
{
    partial class Repository : Produkt.Repository
    {
        /// <summary>
        /// Only prod, DetailsModel, typTemp, status and margin are read. The Max/Min text comes
        /// from the fields Max_4 and Min_4, and the alarm text from Rekordy. The method also
        /// overwrites the fields produkt, id, GridKolowy, TopRow and Params, and zeroes the
        /// product's fourth reading when it is offline.
        /// </summary>
        public Model detailsView4(Produkt.Model prod, Model DetailsModel, int max, int min, int LiczbaAlarmow, int typTemp, string status, int margin)
        {
            // Each of the four blocks below loads a packaged image by relative URI and wraps it in
            // an ImageBrush. Only brush3 is used later, as the report button background.
            Uri resourceUri3 = new Uri("images/top_Static_Btn_Help.png", UriKind.Relative);
            System.Windows.Resources.StreamResourceInfo streamInfo3 = System.Windows.Application.GetResourceStream(resourceUri3);
            BitmapFrame temp3 = BitmapFrame.Create(streamInfo3.Stream);
            ImageBrush brush3 = new ImageBrush();
            brush3.ImageSource = temp3;

            Uri resourceUri5 = new Uri("images/List_top_btn_Edytuj.gif", UriKind.Relative);
            System.Windows.Resources.StreamResourceInfo streamInfo5 = System.Windows.Application.GetResourceStream(resourceUri5);
            BitmapFrame temp5 = BitmapFrame.Create(streamInfo5.Stream);
            ImageBrush brush5 = new ImageBrush();
            brush5.ImageSource = temp5;

            Uri resourceUri7 = new Uri("images/btn_Wroc_ListEdit.png", UriKind.Relative);
            System.Windows.Resources.StreamResourceInfo streamInfo7 = System.Windows.Application.GetResourceStream(resourceUri7);
            BitmapFrame temp7 = BitmapFrame.Create(streamInfo7.Stream);
            ImageBrush brush7 = new ImageBrush();
            brush7.ImageSource = temp7;

            Uri resourceUri9 = new Uri("images/TopList.png", UriKind.Relative);
            System.Windows.Resources.StreamResourceInfo streamInfo9 = System.Windows.Application.GetResourceStream(resourceUri9);
            BitmapFrame temp9 = BitmapFrame.Create(streamInfo9.Stream);
            ImageBrush brush9 = new ImageBrush();
            brush9.ImageSource = temp9;

            // This one RotateTransform instance is shared by both gauges. The PieChart gets it
            // inside a group and ChartSing gets it directly, so its angle of -90, set later,
            // applies to both.
            RotateTransform transform = new RotateTransform(-50, 110, 80);
            ScaleTransform mirror = new ScaleTransform();
            TransformGroup transformGroup = new TransformGroup();

            wykres.BorderThickness = new Thickness(0);
            chartLiniowy.BorderThickness = new Thickness(0);
            liniowy.BorderThickness = new Thickness(0);

            // The line-chart area sits 20 px below the top of View4, because both take the
            // caller's margin as their top offset.
            GridLiniowy4.Height = 250;
            GridLiniowy4.Width = 540;
            GridLiniowy4.Margin = new Thickness(90, margin + 20, 0, 0);
            GridLiniowy4.VerticalAlignment = VerticalAlignment.Top;
            GridLiniowy4.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            GridLiniowy4.Background = System.Windows.Media.Brushes.White;

            Liniowy4.Height = 280;
            Liniowy4.Width = 540;
            Liniowy4.Margin = new Thickness(5, 5, 0, 0);
            Liniowy4.VerticalAlignment = VerticalAlignment.Top;
            Liniowy4.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            // The 1024 x 330 container that holds every control placed below. The margin argument
            // moves it down the detail grid as a whole.
            View4.Height = 330;
            View4.Width = 1024;
            View4.Background = System.Windows.Media.Brushes.White;
            View4.Margin = new Thickness(0, margin, 0, 0);
            View4.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            View4.VerticalAlignment = VerticalAlignment.Top;

            int temp4;
            // When the product is offline, the fourth reading is forced to zero on the product
            // itself, both gauges are reset, and only PieChart is left visible. The later sign
            // check then also chooses PieChart.
            if (!prod.isOnLine)
            {
                prod.setTempValue_4(0);
                temp4 = 0;
                DetailsModel.PieChart.Value = 0;
                DetailsModel.ChartSing.Value = 0;
                DetailsModel.ChartSing.Visibility = System.Windows.Visibility.Hidden;
                DetailsModel.PieChart.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // Only the magnitude drives the gauge fill. The sign only chooses which gauge is
                // shown.
                temp4 = (Math.Abs(prod.getTempValue_4()));
            }

            int TempAbsMax = Math.Abs(prod.getMaxTemp());
            int TempAbsMin = Math.Abs(prod.getMintemp());
            // The span adds the magnitudes of both limits. For max 50 and min -30 it is 50 + 30 =
            // 80.
            int range = TempAbsMin + TempAbsMax;
            // The fill as a percentage of the span. A reading of 20 with span 80 gives 20 * 100 /
            // 80 = 25. A zero span yields 0 instead of NaN or infinity.
            double valueToPie = range != 0 ? (temp4 * 100.0) / range : 0;
            // When this parameter is 1, readings are held in tenths of a degree, so the percentage
            // is divided by ten. A stored 200 (20.0 degrees) with span 80 gives 250 / 10 = 25.
            if (prod.getSepEnabParam() == 1)
            {
                valueToPie = valueToPie / 10;
            }

            // A fresh Model that records the name and ID from DetailsModel. It receives the Max,
            // Min and alarm labels below, and its PieChart background is used as the hole colour
            // of both gauges.
            produkt = new Model();
            produkt.Name = DetailsModel.Name;
            id = DetailsModel.ID;
            produkt.ID = DetailsModel.ID;

            string symb_temp = " °C";
            // 0 selects Celsius and 1 Fahrenheit. Any other value keeps the Celsius default.
            if (typTemp == 0)
            {
                symb_temp = " °C";
            }
            else if (typTemp == 1)
            {
                symb_temp = " °F";
            }

            // New instances replace the previous field values on every call. As a result, the
            // removals from SzczegolyGrid just below act on the new objects, except for View4.
            GridKolowy = new Grid();
            TopRow = new Grid();
            Params = new Grid();

            GridKolowy.Height = 250;
            GridKolowy.Width = 250;
            GridKolowy.ShowGridLines = false;
            GridKolowy.Background = System.Windows.Media.Brushes.Red;
            GridKolowy.Margin = new Thickness(0, 40, 0, 0);
            GridKolowy.VerticalAlignment = VerticalAlignment.Top;
            GridKolowy.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            // Detaching View4 before it is re-added at the end keeps it from being added to
            // SzczegolyGrid twice.
            SzczegolyGrid.Children.Remove(View4);
            SzczegolyGrid.Children.Remove(TopRow);
            SzczegolyGrid.Children.Remove(Params);
            GridKolowy.Children.Clear();
            Params.Children.Clear();
            TopRow.Children.Clear();

            // A 200 x 200 panel at the right of the view that holds the Max, Min and alarm labels
            // and the report button.
            Params.Height = 200;
            Params.Width = 200;
            Params.Margin = new Thickness(720, 100, 0, 0);
            Params.VerticalAlignment = VerticalAlignment.Top;

            // A one-pixel, full-width strip in the border colour. The high Z-index draws it over
            // the other children of View4 as a separator along the top.
            TopRow.Height = 1;
            TopRow.Width = 1024;
            TopRow.Background = new SolidColorBrush(ColorBorder);
            TopRow.Margin = new Thickness(0, 0, 0, 0);
            TopRow.VerticalAlignment = VerticalAlignment.Top;
            TopRow.ShowGridLines = true;
            Panel.SetZIndex(TopRow, 990);

            DetailsModel.Czujnik_4.Height = 33;
            DetailsModel.Czujnik_4.Width = 120;
            DetailsModel.Czujnik_4.Content = prod.getCzujnik_4();
            DetailsModel.Czujnik_4.FontSize = 17;
            DetailsModel.Czujnik_4.Margin = new Thickness(90, 30, 0, 0);
            DetailsModel.Czujnik_4.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.Czujnik_4.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            DetailsModel.Czujnik_4.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            // Records which sensor this model now shows.
            DetailsModel.NrCzujnika = 4;

            // WPF lets an element have only one parent. The time labels are removed from the
            // line-chart grid here, otherwise adding them to View4 at the end would throw.
            GridLiniowy4.Children.Remove(DetailsModel.TimeStart);
            GridLiniowy4.Children.Remove(DetailsModel.TimeMiddle);
            GridLiniowy4.Children.Remove(DetailsModel.TimeEnd);

            // The three time labels share row 270 and sit 200 px apart horizontally. Their text
            // comes from the shared StaticTime fields.
            DetailsModel.TimeStart.Content = StaticTimeStart;
            DetailsModel.TimeStart.Height = 30;
            DetailsModel.TimeStart.FontSize = 12;
            DetailsModel.TimeStart.Width = 120;
            DetailsModel.TimeStart.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.TimeStart.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            DetailsModel.TimeStart.Margin = new Thickness(300, 270, 0, 0);
            DetailsModel.TimeMiddle.Content = StaticTimeMiddle;
            DetailsModel.TimeMiddle.Height = 30;
            DetailsModel.TimeMiddle.FontSize = 12;
            DetailsModel.TimeMiddle.Width = 120;
            DetailsModel.TimeMiddle.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.TimeMiddle.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            DetailsModel.TimeMiddle.Margin = new Thickness(500, 270, 0, 0);
            DetailsModel.TimeEnd.Content = StaticTimeEnd;
            DetailsModel.TimeEnd.Height = 30;
            DetailsModel.TimeEnd.FontSize = 12;
            DetailsModel.TimeEnd.Width = 120;
            DetailsModel.TimeEnd.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.TimeEnd.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            DetailsModel.TimeEnd.Margin = new Thickness(700, 270, 0, 0);

            View4.Children.Add(TopRow);

            DetailsModel.Max.Height = 30;
            DetailsModel.Max.Width = 100;
            // The text comes from the Repository field Max_4, not from the max argument, and gets
            // the unit chosen above.
            DetailsModel.Max.Content = "Max: " + Max_4 + symb_temp;
            DetailsModel.Max.FontSize = 14;
            DetailsModel.Max.Margin = new Thickness(20, 20, 0, 0);
            // The label is registered on the model through its setter and also stored on produkt.
            // The Min and alarm labels below follow the same pattern.
            DetailsModel.setMax(DetailsModel.Max);
            DetailsModel.Max.VerticalAlignment = VerticalAlignment.Top;
            Params.Children.Add(DetailsModel.Max);
            produkt.Max = DetailsModel.Max;

            DetailsModel.Min.Height = 30;
            DetailsModel.Min.Width = 100;
            DetailsModel.Min.Content = "Min: " + Min_4 + symb_temp;
            DetailsModel.Min.FontSize = 14;
            DetailsModel.Min.Margin = new Thickness(20, 50, 0, 0);
            DetailsModel.setMin(DetailsModel.Min);
            DetailsModel.Min.VerticalAlignment = VerticalAlignment.Top;
            Params.Children.Add(DetailsModel.Min);
            produkt.Min = DetailsModel.Min;

            DetailsModel.Alarmy.Height = 30;
            DetailsModel.Alarmy.Width = 150;
            // The count shown comes from the field Rekordy, prefixed with the translated caption.
            DetailsModel.Alarmy.Content = gettranslate_desc("liczba_alarmow") + ": " + Rekordy;
            DetailsModel.Alarmy.FontSize = 14;
            DetailsModel.Alarmy.Margin = new Thickness(60, 80, 0, 0);
            DetailsModel.setAlarmLab(DetailsModel.Alarmy);
            DetailsModel.Alarmy.VerticalAlignment = VerticalAlignment.Top;
            Params.Children.Add(DetailsModel.Alarmy);
            produkt.Alarmy = DetailsModel.Alarmy;

            DetailsModel.Raport.Height = 40;
            DetailsModel.Raport.Width = 96;
            // The leading spaces push the translated caption to the right, clear of the image
            // drawn from brush3.
            DetailsModel.Raport.Content = "   " + gettranslate_desc("raport");
            DetailsModel.Raport.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            DetailsModel.Raport.VerticalContentAlignment = VerticalAlignment.Center;
            DetailsModel.Raport.Background = brush3;
            DetailsModel.Raport.BorderThickness = new Thickness(0);
            DetailsModel.Raport.FontSize = 12;
            DetailsModel.Raport.Margin = new Thickness(60, 130, 0, 0);
            DetailsModel.setRaport(DetailsModel.Raport);
            // The handler is added on every call. If the same DetailsModel is passed again, the
            // button gains another subscription.
            DetailsModel.Raport.Click += new RoutedEventHandler(showDialogReport);
            // Stores the model on the button, so the click handler can reach it through the
            // sender's Tag.
            DetailsModel.Raport.Tag = new Model[] { DetailsModel };
            DetailsModel.Raport.VerticalAlignment = VerticalAlignment.Top;
            Params.Children.Add(DetailsModel.Raport);

            DetailsModel.Status1.Height = 30;
            DetailsModel.Status1.Width = 205;
            DetailsModel.Status1.Content = status;
            DetailsModel.Status1.FontSize = 15;
            // The status colour is taken from the product's own status control, while the text
            // comes from the status argument.
            DetailsModel.Status1.Background = prod.StatusParam.Background;
            DetailsModel.Status1.BorderBrush = new SolidColorBrush(Colors.Violet);
            DetailsModel.Status1.Margin = new Thickness(40, 285, 0, 0);
            DetailsModel.setStatus(DetailsModel.Status1);
            DetailsModel.Status1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            DetailsModel.Status1.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.Status1.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            DetailsModel.Status1.VerticalContentAlignment = VerticalAlignment.Center;

            GridKolowy.Background = System.Windows.Media.Brushes.White;
            GridKolowy.Children.Remove(DetailsModel.ChartSing);
            GridKolowy.Children.Remove(DetailsModel.PieChart);

            // The gauges take a fraction rather than a percentage, so the 25 from the example
            // above becomes 0.25.
            DetailsModel.PieChart.Value = valueToPie / 100;
            DetailsModel.PieChart.Height = 168;
            DetailsModel.PieChart.Width = 188;
            DetailsModel.PieChart.BorderThickness = new Thickness(0);
            DetailsModel.PieChart.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            DetailsModel.PieChart.VerticalAlignment = VerticalAlignment.Center;
            DetailsModel.PieChart.FgBrush = new SolidColorBrush(ColorSignedChart);
            DetailsModel.PieChart.FontBrush = new SolidColorBrush(ColorSignedChart);
            DetailsModel.PieChart.BgBrush = new SolidColorBrush(ColorBorder);
            DetailsModel.PieChart.HoleBrush = produkt.PieChart.Background;
            // The negative left margin and the origin at (1, 0.1) position the mirrored gauge. Its
            // ScaleX of -1 flips it horizontally, so the same fraction fills in the opposite
            // direction from ChartSing. The mirror is applied before the rotation in the group.
            DetailsModel.PieChart.Margin = new Thickness(-144, 0, 0, 0);
            DetailsModel.PieChart.RenderTransformOrigin = new Point(1, 0.1);
            transform.Angle = -90;
            mirror.ScaleX = -1;
            mirror.ScaleY = 1;
            transformGroup.Children.Add(mirror);
            transformGroup.Children.Add(transform);
            DetailsModel.PieChart.RenderTransform = transformGroup;

            // A reading of zero or below shows the mirrored PieChart, and a positive reading shows
            // ChartSing. Offline products were zeroed above, so they fall into the first branch.
            if (!(prod.getTempValue_4() > 0))
            {
                DetailsModel.ChartSing.Visibility = System.Windows.Visibility.Hidden;
                DetailsModel.PieChart.Visibility = System.Windows.Visibility.Visible;
            }
            else if (prod.getTempValue_4() > 0)
            {
                DetailsModel.PieChart.Visibility = System.Windows.Visibility.Hidden;
                DetailsModel.ChartSing.Visibility = System.Windows.Visibility.Visible;
            }

            // It gets the same fraction as PieChart, so switching between them on sign changes
            // only the direction and colours, not the amount filled.
            DetailsModel.ChartSing.Value = valueToPie / 100;
            DetailsModel.ChartSing.Height = 168;
            DetailsModel.ChartSing.Width = 188;
            DetailsModel.ChartSing.BorderThickness = new Thickness(0);
            DetailsModel.ChartSing.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            DetailsModel.ChartSing.VerticalAlignment = VerticalAlignment.Center;
            DetailsModel.ChartSing.FgBrush = new SolidColorBrush(Colors.Red);
            DetailsModel.ChartSing.FontBrush = new SolidColorBrush(Colors.Blue);
            DetailsModel.ChartSing.BgBrush = new SolidColorBrush(ColorBorder);
            DetailsModel.ChartSing.HoleBrush = produkt.PieChart.Background;
            DetailsModel.ChartSing.Margin = new Thickness(25, 35, 0, 0);
            transform.Angle = -90;
            DetailsModel.ChartSing.RenderTransform = transform;
            // Both gauges are always added, and visibility alone decides which one appears.
            GridKolowy.Children.Add(DetailsModel.PieChart);
            GridKolowy.Children.Add(DetailsModel.ChartSing);

            // A white 155 px disc placed over the centre of the gauge as a backdrop for the
            // temperature text. It is added after GridKolowy so it draws on top.
            DetailsModel.EllipseImg.Height = 155;
            DetailsModel.EllipseImg.Width = 155;
            DetailsModel.EllipseImg.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            DetailsModel.EllipseImg.VerticalAlignment = VerticalAlignment.Top;
            SolidColorBrush fillBrush = new System.Windows.Media.SolidColorBrush();
            fillBrush.Color = System.Windows.Media.Colors.White;
            SolidColorBrush frameBrush = new System.Windows.Media.SolidColorBrush();
            frameBrush.Color = System.Windows.Media.Colors.Black;
            DetailsModel.EllipseImg.StrokeThickness = 0;
            DetailsModel.EllipseImg.Stroke = frameBrush;
            DetailsModel.EllipseImg.Fill = fillBrush;
            DetailsModel.EllipseImg.Margin = new Thickness(71, 108, 0, 0);
            View4.Children.Add(GridKolowy);
            View4.Children.Add(DetailsModel.EllipseImg);

            DetailsModel.Temp.FontSize = 28;
            DetailsModel.Temp.Foreground = new SolidColorBrush(ColorTempValue);
            DetailsModel.Temp.Background = new SolidColorBrush(Colors.White);
            DetailsModel.Temp.BorderBrush = new SolidColorBrush(Colors.Violet);
            DetailsModel.Temp.Margin = new Thickness(115, 160, 0, 0);
            DetailsModel.Temp.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            DetailsModel.Temp.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.Temp.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;

            // Offline products show a dash instead of a number. Tenths-based readings are scaled
            // and shown with one decimal, so 235 becomes "23.5 °C". Otherwise the raw integer is
            // shown with the unit.
            if (!prod.isOnLine)
            {
                DetailsModel.Temp.Content = "   -    ";
            }

            else if (prod.getSepEnabParam() == 1)
            {
                // The gauges were already given their values above, so this second division does
                // not change what they show.
                valueToPie = valueToPie / 10;
                DetailsModel.Temp.Content = (prod.getTempValue_4() / 10f).ToString("#0.0") + symb_temp;
            }
            else DetailsModel.Temp.Content = prod.getTempValue_4() + symb_temp;

            View4.Children.Add(DetailsModel.Status1);
            View4.Children.Add(DetailsModel.Temp);
            View4.Children.Add(Params);

            // A 5 px strip at the same margin as Status1. It is added later, so it draws over the
            // status label's left edge.
            DetailsModel.ListStatus.Height = 30;
            DetailsModel.ListStatus.Width = 5;
            DetailsModel.ListStatus.Background = System.Windows.Media.Brushes.SandyBrown;
            DetailsModel.ListStatus.BorderThickness = new Thickness(0);
            DetailsModel.ListStatus.IsReadOnly = true;
            DetailsModel.ListStatus.Margin = new Thickness(40, 285, 0, 0);
            DetailsModel.ListStatus.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.ListStatus.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            View4.Children.Add(DetailsModel.ListStatus);

            View4.Children.Add(DetailsModel.Czujnik_4);

            View4.Children.Add(DetailsModel.TimeStart);

            View4.Children.Add(DetailsModel.TimeMiddle);

            View4.Children.Add(DetailsModel.TimeEnd);

            // Re-attaching the finished view makes it visible in the detail grid. The returned
            // model is the same instance the caller passed in.
            SzczegolyGrid.Children.Add(View4);
            SzczegolyGrid.Background = System.Windows.Media.Brushes.White;
            return DetailsModel;
        }
    }
}
