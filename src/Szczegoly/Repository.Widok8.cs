/*
 * Builds the detail panel for sensor 8 of one product and returns the same model object it was
 * given, now filled in. It sizes the chart and layout grids, works out a fill fraction from the
 * product's reading against the span of its minimum and maximum, and writes that fraction into the
 * model's two ring charts. It also fills the model's labels, button and status controls, then
 * assembles them into View8. The method relies on class fields (View8, GridLiniowy8, GridKolowy,
 * TopRow, Params, produkt, id) and on the static SzczegolyGrid. View8 is detached from
 * SzczegolyGrid before the rebuild and added back as the very last step.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Program01.Produkt;
using System.Security.Principal;

namespace Program01.Szczegoly
{
    partial class Repository : Program01.Produkt.Repository
    {

        /// <summary>
        /// Lays out sensor 8 using the product's live values and the margin offset, then returns
        /// DetailsModel itself (mutated, not copied). The typTemp parameter picks the unit suffix
        /// and status becomes the status label text.
        /// </summary>
        public Model detailsView8(Program01.Produkt.Model prod, Model DetailsModel, int max, int min, int LiczbaAlarmow,
            int typTemp, String status, int margin)
        {
            // Each image is read from the application's resources into a BitmapFrame and wrapped
            // in an ImageBrush. Only the help brush is assigned below, to the report button.
            Uri uriSourceHelp = new Uri(@"images/top_Static_Btn_Help.png", UriKind.Relative);
            System.Windows.Resources.StreamResourceInfo streamInfohelp = System.Windows.Application.GetResourceStream(uriSourceHelp);
            BitmapFrame temp2Help = BitmapFrame.Create(streamInfohelp.Stream);
            ImageBrush brsuhHelp = new ImageBrush();
            brsuhHelp.ImageSource = temp2Help;

            Uri uriSource = new Uri(@"images/List_top_btn_Edytuj.gif", UriKind.Relative);
            System.Windows.Resources.StreamResourceInfo streamInfo = System.Windows.Application.GetResourceStream(uriSource);
            BitmapFrame temp2 = BitmapFrame.Create(streamInfo.Stream);
            ImageBrush brsuhEdytuj = new ImageBrush();
            brsuhEdytuj.ImageSource = temp2;

            Uri uriSource4 = new Uri(@"images/btn_Wroc_ListEdit.png", UriKind.Relative);
            System.Windows.Resources.StreamResourceInfo streamInfo4 = System.Windows.Application.GetResourceStream(uriSource4);
            BitmapFrame temp4 = BitmapFrame.Create(streamInfo4.Stream);
            ImageBrush brsuhWroc = new ImageBrush();
            brsuhWroc.ImageSource = temp4;
            Uri uriSource2 = new Uri(@"images/TopList.png", UriKind.Relative);
            System.Windows.Resources.StreamResourceInfo streamInfo2 = System.Windows.Application.GetResourceStream(uriSource2);
            BitmapFrame temp22 = BitmapFrame.Create(streamInfo2.Stream);
            ImageBrush brsuh2 = new ImageBrush();
            brsuh2.ImageSource = temp22;





            // This rotation's angle is overwritten with -90 further down. The same instance ends
            // up in the pie chart's transform group and is also the ring chart's own
            // RenderTransform, so both charts share it.
            RotateTransform rotateTransform3 = new RotateTransform(-50, 110, 80);
            ScaleTransform scaleTransform1 = new ScaleTransform();
            TransformGroup myTransformGroup1 = new TransformGroup();

            wykres.BorderThickness = new Thickness(0);
            chartLiniowy.BorderThickness = new Thickness(0);
            liniowy.BorderThickness = new Thickness(0);
            GridLiniowy8.Height = 250;
            GridLiniowy8.Width = 540;
            // The caller's margin shifts the whole panel vertically; the line chart grid sits 20
            // units below the panel's top edge.
            GridLiniowy8.Margin = new Thickness(90, margin + 20, 0, 0);
            GridLiniowy8.VerticalAlignment = VerticalAlignment.Top;
            GridLiniowy8.HorizontalAlignment = HorizontalAlignment.Center;
            GridLiniowy8.Background = Brushes.White;

            Liniowy8.Height = 280;
            Liniowy8.Width = 540;
            Liniowy8.Margin = new Thickness(5, 5, 0, 0);
            Liniowy8.VerticalAlignment = VerticalAlignment.Top;
            Liniowy8.HorizontalAlignment = HorizontalAlignment.Left;

            View8.Height = 330;
            View8.Width = 1024;
            View8.Background = Brushes.White;
            View8.Margin = new Thickness(0, margin, 0, 0);
            View8.HorizontalAlignment = HorizontalAlignment.Left;
            View8.VerticalAlignment = VerticalAlignment.Top;

            int temp8;
            // An offline product has its stored reading zeroed, shows 0 on both charts and
            // displays only the pie chart. The visibility choice is made again further down from
            // the reading's sign.
            if (prod.isOnLine == false)
            {
                prod.setTempValue_8(0);
                temp8 = 0;
                DetailsModel.PieChart.Value = 0;
                DetailsModel.ChartSing.Value = 0;

                DetailsModel.ChartSing.Visibility = Visibility.Hidden;
                DetailsModel.PieChart.Visibility = Visibility.Visible;
            }
            else
            {
                // Only the magnitude feeds the fill fraction, so -25 and 25 fill the ring equally;
                // the sign instead decides which chart is visible further down.
                temp8 = Math.Abs(prod.getTempValue_8());
            }
            // The span is the sum of the absolute limits. For example, min -20 and max 80 give
            // min2 20, max2 80 and abs 100.
            int max2 = Math.Abs(prod.getMaxTemp());
            int min2 = Math.Abs(prod.getMintemp());
            int abs = min2 + max2;
            // This is the reading as a percentage of the span, e.g. 25 * 100.0 / 100 = 25. A zero
            // span yields 0 rather than the NaN or Infinity that double division by zero would
            // give.
            double val = abs != 0 ? temp8 * 100.0 / abs : 0;
            // When this parameter is 1 the display below treats readings as tenths of a degree,
            // and the percentage is scaled by the same factor: 25 becomes 2.5.
            if (prod.getSepEnabParam() == 1) { val /= 10; }
            // A fresh Model goes into the produkt field on every call and receives the name and
            // ID. The id field takes the same ID.
            produkt = new Model();
            produkt.Name = DetailsModel.Name;
            id = DetailsModel.ID;
            produkt.ID = DetailsModel.ID;
            // Celsius is the default, so any typTemp other than 0 or 1 still shows °C.
            String jednostka = " °C";
            if (typTemp == 0)
            {
                jednostka = " °C";
            }
            if (typTemp == 1)
            {
                jednostka = " °F";
            }


            // New grid instances are created on each call and then cleared and sized before they
            // are filled.
            GridKolowy = new Grid();

            TopRow = new Grid();
            Params = new Grid();
            GridKolowy.Height = 250;
            GridKolowy.Width = 250;
            GridKolowy.ShowGridLines = false;
            GridKolowy.Background = Brushes.Red;
            GridKolowy.Margin = new Thickness(0, 40, 0, 0);
            GridKolowy.VerticalAlignment = VerticalAlignment.Top;
            GridKolowy.HorizontalAlignment = HorizontalAlignment.Left;
            // Detaching View8 first means the add at the end of the method does not put a second
            // copy of it into SzczegolyGrid.
            Program01.Produkt.Repository.SzczegolyGrid.Children.Remove(View8);
            Program01.Produkt.Repository.SzczegolyGrid.Children.Remove(TopRow);
            Program01.Produkt.Repository.SzczegolyGrid.Children.Remove(Params);
            GridKolowy.Children.Clear();
            Params.Children.Clear();
            TopRow.Children.Clear();
            Params.Height = 200;
            Params.Width = 200;
            Params.Margin = new Thickness(720, 100, 0, 0);
            Params.VerticalAlignment = VerticalAlignment.Top;

            // A one-unit-high, full-width strip in the border colour that draws a line along the
            // top of the panel.
            TopRow.Height = 1;
            TopRow.Width = 1024;
            TopRow.Background = new SolidColorBrush(ColorBorder);
            TopRow.Margin = new Thickness(0, 0, 0, 0);
            TopRow.VerticalAlignment = VerticalAlignment.Top;
            TopRow.ShowGridLines = true;

            // A z-index of 990 draws the top strip above any sibling in View8 that has a lower
            // z-index.
            Panel.SetZIndex(TopRow, 990);


            DetailsModel.Czujnik_8.Height = 33;
            DetailsModel.Czujnik_8.Width = 120;
            DetailsModel.Czujnik_8.Content = prod.getCzujnik_8();
            DetailsModel.Czujnik_8.FontSize = 17;
            DetailsModel.Czujnik_8.Margin = new Thickness(90, 30, 0, 0);
            DetailsModel.Czujnik_8.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.Czujnik_8.HorizontalContentAlignment = HorizontalAlignment.Center;
            DetailsModel.Czujnik_8.HorizontalAlignment = HorizontalAlignment.Left;

            // Records in the model which sensor this panel shows.
            DetailsModel.NrCzujnika = 8;

            // The time labels are removed from the line chart grid because they are added to View8
            // below. A WPF element can have only one parent panel, and adding it to a second one
            // throws.
            GridLiniowy8.Children.Remove(DetailsModel.TimeStart);
            GridLiniowy8.Children.Remove(DetailsModel.TimeMiddle);
            GridLiniowy8.Children.Remove(DetailsModel.TimeEnd);

            // The three time labels sit at the same height, 200 units apart horizontally, with
            // their text taken from the static start, middle and end values.
            DetailsModel.TimeStart.Content = StaticTimeStart;
            DetailsModel.TimeStart.Height = 30;
            DetailsModel.TimeStart.FontSize = 12;
            DetailsModel.TimeStart.Width = 120;
            DetailsModel.TimeStart.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.TimeStart.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.TimeStart.Margin = new Thickness(300, 270, 0, 0);
            DetailsModel.TimeMiddle.Content = StaticTimeMiddle;
            DetailsModel.TimeMiddle.Height = 30;
            DetailsModel.TimeMiddle.FontSize = 12;
            DetailsModel.TimeMiddle.Width = 120;
            DetailsModel.TimeMiddle.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.TimeMiddle.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.TimeMiddle.Margin = new Thickness(500, 270, 0, 0);
            DetailsModel.TimeEnd.Content = StaticTimeEnd;
            DetailsModel.TimeEnd.Height = 30;
            DetailsModel.TimeEnd.FontSize = 12;
            DetailsModel.TimeEnd.Width = 120;
            DetailsModel.TimeEnd.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.TimeEnd.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.TimeEnd.Margin = new Thickness(700, 270, 0, 0);

            View8.Children.Add(TopRow);

            DetailsModel.Max.Height = 30;
            DetailsModel.Max.Width = 100;
            // The text joins the stored sensor-8 maximum with the unit suffix chosen above, e.g.
            // "Max: 80 °C". The label is then passed to the model and also kept on produkt.
            DetailsModel.Max.Content = "Max: " + Max_8 + jednostka;
            DetailsModel.Max.FontSize = 14;
            DetailsModel.Max.Margin = new Thickness(20, 20, 0, 0);
            DetailsModel.setMax(DetailsModel.Max);
            DetailsModel.Max.VerticalAlignment = VerticalAlignment.Top;

            Params.Children.Add(DetailsModel.Max);

            produkt.Max = DetailsModel.Max;


            DetailsModel.Min.Height = 30;
            DetailsModel.Min.Width = 100;
            DetailsModel.Min.Content = "Min: " + Min_8 + jednostka;
            DetailsModel.Min.FontSize = 14;
            DetailsModel.Min.Margin = new Thickness(20, 50, 0, 0);
            DetailsModel.setMin(DetailsModel.Min);
            DetailsModel.Min.VerticalAlignment = VerticalAlignment.Top;
            Params.Children.Add(DetailsModel.Min);
            produkt.Min = DetailsModel.Min;

            DetailsModel.Alarmy.Height = 30;
            DetailsModel.Alarmy.Width = 150;
            // The translated caption comes from gettranslate_desc using the given key and is
            // followed by the Rekordy count.
            DetailsModel.Alarmy.Content = gettranslate_desc("liczba_alarmow") + ": " + Rekordy;
            DetailsModel.Alarmy.FontSize = 14;
            DetailsModel.Alarmy.Margin = new Thickness(60, 80, 0, 0);
            DetailsModel.setAlarmLab(DetailsModel.Alarmy);
            DetailsModel.Alarmy.VerticalAlignment = VerticalAlignment.Top;
            Params.Children.Add(DetailsModel.Alarmy);
            produkt.Alarmy = DetailsModel.Alarmy;

            DetailsModel.Raport.Height = 40;
            DetailsModel.Raport.Width = 96;
            DetailsModel.Raport.Content = "   " + gettranslate_desc("raport");
            DetailsModel.Raport.HorizontalContentAlignment = HorizontalAlignment.Center;
            DetailsModel.Raport.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;

            DetailsModel.Raport.Background = brsuhHelp;
            DetailsModel.Raport.BorderThickness = new Thickness(0);

            DetailsModel.Raport.FontSize = 12;
            DetailsModel.Raport.Margin = new Thickness(60, 130, 0, 0);
            DetailsModel.setRaport(DetailsModel.Raport);
            // The report button shows the help image as its background. Its Tag holds a
            // one-element array with this model, and the click handler receives the button as its
            // sender.
            DetailsModel.Raport.Click += new RoutedEventHandler(showDialogReport);
            DetailsModel.Raport.Tag = new Model[] { DetailsModel };
            DetailsModel.Raport.VerticalAlignment = VerticalAlignment.Top;
            Params.Children.Add(DetailsModel.Raport);

            DetailsModel.Status1.Height = 30;
            DetailsModel.Status1.Width = 205;
            DetailsModel.Status1.Content = status;
            DetailsModel.Status1.FontSize = 15;
            // The status label reuses the background brush of the product's own status control, so
            // both show the same colour.
            DetailsModel.Status1.Background = prod.StatusParam.Background;
            DetailsModel.Status1.BorderBrush = new SolidColorBrush(Colors.Violet);
            DetailsModel.Status1.Margin = new Thickness(40, 285, 0, 0);
            DetailsModel.setStatus(DetailsModel.Status1);
            DetailsModel.Status1.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.Status1.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.Status1.HorizontalContentAlignment = HorizontalAlignment.Center;
            DetailsModel.Status1.VerticalContentAlignment = VerticalAlignment.Center;
            GridKolowy.Background = Brushes.White;
            GridKolowy.Children.Remove(DetailsModel.ChartSing);
            GridKolowy.Children.Remove(DetailsModel.PieChart);

            // Chart values are fractions, so the percentage is divided by 100. In the example, 25
            // gives 0.25, or 0.025 after the tenths scaling.
            DetailsModel.PieChart.Value = val / 100;
            DetailsModel.PieChart.Height = 168;
            DetailsModel.PieChart.Width = 188;
            DetailsModel.PieChart.BorderThickness = new Thickness(0);
            DetailsModel.PieChart.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.PieChart.VerticalAlignment = VerticalAlignment.Center;
            DetailsModel.PieChart.FgBrush = new SolidColorBrush(ColorSignedChart);
            DetailsModel.PieChart.FontBrush = new SolidColorBrush(ColorSignedChart);
            DetailsModel.PieChart.BgBrush = new SolidColorBrush(ColorBorder);
            DetailsModel.PieChart.HoleBrush = produkt.PieChart.Background;
            // The negative left margin and the relative origin (1, 0.1) position the pie chart,
            // and the transform is applied around that origin.
            DetailsModel.PieChart.Margin = new Thickness(-144, 0, 0, 0);
            DetailsModel.PieChart.RenderTransformOrigin = new System.Windows.Point(1, 0.1);
            rotateTransform3.Angle = -90;
            // ScaleX -1 mirrors the pie chart horizontally. Transforms in a group apply in the
            // order added, so the mirror comes before the -90 degree rotation.
            scaleTransform1.ScaleX = -1;
            scaleTransform1.ScaleY = 1;
            myTransformGroup1.Children.Add(scaleTransform1);
            myTransformGroup1.Children.Add(rotateTransform3);


            DetailsModel.PieChart.RenderTransform = myTransformGroup1;

            // A zero or negative reading shows the mirrored pie chart and a positive one shows the
            // ring chart. Both charts are added to the grid, but only one of them is visible.
            if (prod.getTempValue_8() <= 0)
            {
                DetailsModel.ChartSing.Visibility = Visibility.Hidden;
                DetailsModel.PieChart.Visibility = Visibility.Visible;

            }
            else if (prod.getTempValue_8() > 0)
            {
                DetailsModel.PieChart.Visibility = Visibility.Hidden;
                DetailsModel.ChartSing.Visibility = Visibility.Visible;
            }
            // The ring chart gets the same fraction as the pie chart but with fixed red and blue
            // brushes. It is rotated only, not mirrored.
            DetailsModel.ChartSing.Value = val / 100;
            DetailsModel.ChartSing.Height = 168;
            DetailsModel.ChartSing.Width = 188;
            DetailsModel.ChartSing.BorderThickness = new Thickness(0);
            DetailsModel.ChartSing.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.ChartSing.VerticalAlignment = VerticalAlignment.Center;
            DetailsModel.ChartSing.FgBrush = new SolidColorBrush(Colors.Red);
            DetailsModel.ChartSing.FontBrush = new SolidColorBrush(Colors.Blue);
            DetailsModel.ChartSing.BgBrush = new SolidColorBrush(ColorBorder);
            DetailsModel.ChartSing.HoleBrush = produkt.PieChart.Background;
            DetailsModel.ChartSing.Margin = new Thickness(25, 35, 0, 0);
            rotateTransform3.Angle = -90;
            DetailsModel.ChartSing.RenderTransform = rotateTransform3;


            // The pie chart is added first and the ring chart second, so where they overlap the
            // ring chart renders on top.
            GridKolowy.Children.Add(DetailsModel.PieChart);
            GridKolowy.Children.Add(DetailsModel.ChartSing);

            // A borderless white circle, added after the chart grid so it draws over the chart's
            // centre; the temperature text is placed on top of it.
            DetailsModel.EllipseImg.Height = 155;
            DetailsModel.EllipseImg.Width = 155;
            DetailsModel.EllipseImg.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.EllipseImg.VerticalAlignment = VerticalAlignment.Top;
            SolidColorBrush brush2 = new SolidColorBrush();
            brush2.Color = Colors.White;
            SolidColorBrush brush3 = new SolidColorBrush();
            brush3.Color = Colors.Black;

            DetailsModel.EllipseImg.StrokeThickness = 0;
            DetailsModel.EllipseImg.Stroke = brush3;
            DetailsModel.EllipseImg.Fill = brush2;
            DetailsModel.EllipseImg.Margin = new Thickness(71, 108, 0, 0);

            View8.Children.Add(GridKolowy);
            View8.Children.Add(DetailsModel.EllipseImg);

            DetailsModel.Temp.FontSize = 28;
            DetailsModel.Temp.Foreground = new SolidColorBrush(ColorTempValue);
            DetailsModel.Temp.Background = new SolidColorBrush(Colors.White);
            DetailsModel.Temp.BorderBrush = new SolidColorBrush(Colors.Violet);
            DetailsModel.Temp.Margin = new Thickness(115, 160, 0, 0);
            DetailsModel.Temp.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.Temp.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            DetailsModel.Temp.HorizontalContentAlignment = HorizontalAlignment.Center;
            // Offline products show a dash instead of a number. With the tenths setting, float
            // division keeps the fraction and "#0.0" formats it, e.g. 253 becomes "25.3 °C" and 5
            // becomes "0.5 °C". Otherwise the raw integer reading is shown.
            if (prod.isOnLine == false)
            {
                DetailsModel.Temp.Content = "   -    ";
            }

            else if (prod.getSepEnabParam() == 1)
            {
                val /= 10;
                DetailsModel.Temp.Content = (prod.getTempValue_8() / 10f).ToString("#0.0") + jednostka;
            }


            else DetailsModel.Temp.Content = prod.getTempValue_8() + jednostka;
            // Children added later draw over earlier ones that share the same z-index. This sets
            // the stacking order for the status label, the temperature text and the parameter
            // grid.
            View8.Children.Add(DetailsModel.Status1);
            View8.Children.Add(DetailsModel.Temp);
            View8.Children.Add(Params);
            // A 5-unit read-only strip placed at the status label's own margin, added after it so
            // it covers the label's left edge.
            DetailsModel.ListStatus.Height = 30;
            DetailsModel.ListStatus.Width = 5;
            DetailsModel.ListStatus.Background = Brushes.SandyBrown;

            DetailsModel.ListStatus.BorderThickness = new Thickness(0);
            DetailsModel.ListStatus.IsReadOnly = true;
            DetailsModel.ListStatus.Margin = new Thickness(40, 285, 0, 0);
            DetailsModel.ListStatus.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.ListStatus.HorizontalAlignment = HorizontalAlignment.Left;
            View8.Children.Add(DetailsModel.ListStatus);
            View8.Children.Add(DetailsModel.Czujnik_8);
            View8.Children.Add(DetailsModel.TimeStart);
            View8.Children.Add(DetailsModel.TimeMiddle);
            View8.Children.Add(DetailsModel.TimeEnd);
            // Reinserting View8 is the final step; the backing grid is also set to white.
            Program01.Produkt.Repository.SzczegolyGrid.Children.Add(View8);
            Program01.Produkt.Repository.SzczegolyGrid.Background = Brushes.White;
            return DetailsModel;
        }
    }
}
