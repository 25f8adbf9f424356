/*
 * Builds the details panel for sensor 6 of a product inside SzczegolyGrid. It sizes the shared
 * containers and turns the sensor reading into a share of the range between the product's limits.
 * It then places a circular chart, the reading, Max/Min/alarm labels, a report button, a status
 * label and time labels into View6. The DetailsModel passed in supplies these controls and is
 * returned after being filled. Each call creates a new produkt model and new GridKolowy, TopRow
 * and Params grids, which hold references to the same label controls. View6 is removed from
 * SzczegolyGrid early and added back as the last step, so a repeated call replaces the previous
 * view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO;
using System.Xml.Linq;
using Program01.Szczegoly;
using System.Windows.Threading;
using System.Windows.Controls.DataVisualization.Charting;

namespace Program01.Szczegoly
{
    partial class Repository:Program01.Produkt.Repository
    {

        /// <summary>
        /// Fills DetailsModel with sensor 6 controls, attaches them to View6 and returns the same
        /// DetailsModel instance. The margin parameter moves the view down: View6 starts at margin
        /// and GridLiniowy6 at margin + 20. The Max, Min and alarm label texts come from the Max_6,
        /// Min_6 and Rekordy fields, not from the max, min and LiczbaAlarmow parameters.
        /// </summary>
        public Model detailsView6(Produkt.Model prod,Model DetailsModel,int max,int min ,int LiczbaAlarmow,int typTemp,string status,int margin)
        {

          
            // Each of the next blocks reads a packaged image through Application.GetResourceStream
            // and wraps it in an ImageBrush. Of these brushes, only bgr_9 is used later, as the
            // Raport button background.
            Uri resource_9_1 = new Uri("images/top_Static_Btn_Help.png", UriKind.Relative);
            System.Windows.Resources.StreamResourceInfo sr8_9 = Application.GetResourceStream(resource_9_1);
            BitmapFrame source_9 = BitmapFrame.Create(sr8_9.Stream);
            ImageBrush bgr_9 = new ImageBrush();
            bgr_9.ImageSource = source_9;

            Uri resource_8_1 = new Uri("images/List_top_btn_Edytuj.gif", UriKind.Relative);
            System.Windows.Resources.StreamResourceInfo sr8_8 = Application.GetResourceStream(resource_8_1);
            BitmapFrame source_8 = BitmapFrame.Create(sr8_8.Stream);
            ImageBrush bgr_8 = new ImageBrush();
            bgr_8.ImageSource = source_8;

            Uri resource_8_2 = new Uri("images/btn_Wroc_ListEdit.png", UriKind.Relative);
            System.Windows.Resources.StreamResourceInfo sr8_8_2 = Application.GetResourceStream(resource_8_2);
            BitmapFrame source_8_2 = BitmapFrame.Create(sr8_8_2.Stream);
            ImageBrush bgr_8_2 = new ImageBrush();
            bgr_8_2.ImageSource = source_8_2;

            Uri resource_8_1_TopList = new Uri("images/TopList.png", UriKind.Relative);
            System.Windows.Resources.StreamResourceInfo sr8_8_TopList = Application.GetResourceStream(resource_8_1_TopList);
            BitmapFrame source_8_TopList = BitmapFrame.Create(sr8_8_TopList.Stream);
            ImageBrush bgr_8_TopList = new ImageBrush();
            bgr_8_TopList.ImageSource = source_8_TopList;
            // The transforms start empty or with a -50 degree angle. The angle is set to -90
            // further down, while the rotation centre (110, 80) given here stays in place.
            System.Windows.Media.RotateTransform rotateTranform = new System.Windows.Media.RotateTransform(-50, 110, 80);
            System.Windows.Media.ScaleTransform scaleTransform1 = new System.Windows.Media.ScaleTransform();
            System.Windows.Media.TransformGroup myTransformGroup = new System.Windows.Media.TransformGroup();

            wykres.BorderThickness = new Thickness(0);
            chartLiniowy.BorderThickness = new Thickness(0);
            liniowy.BorderThickness = new Thickness(0);

            // GridLiniowy6 sits 90 px in from the left and 20 px below the top of View6.
            GridLiniowy6.Height = 250;
            GridLiniowy6.Width = 540;
            GridLiniowy6.Margin = new Thickness(90, margin+20, 0, 0);
            GridLiniowy6.VerticalAlignment = VerticalAlignment.Top;
            GridLiniowy6.HorizontalAlignment = HorizontalAlignment.Center;
            GridLiniowy6.Background = System.Windows.Media.Brushes.White;

            Liniowy6.Height = 280;
            Liniowy6.Width = 540;
            Liniowy6.Margin = new Thickness(5, 5, 0, 0);
            Liniowy6.VerticalAlignment = VerticalAlignment.Top;
            Liniowy6.HorizontalAlignment = HorizontalAlignment.Left;



            // View6 is the 1024 px wide container that receives every control built in this
            // method.
            View6.Height = 330;
            View6.Width = 1024;
            View6.Background = System.Windows.Media.Brushes.White;
            View6.Margin = new Thickness(0, margin, 0, 0);
            View6.HorizontalAlignment = HorizontalAlignment.Left;
            View6.VerticalAlignment = VerticalAlignment.Top;

            int Temperatura;
            // When the product is offline, the stored sensor 6 value is reset to 0 and both chart
            // values are zeroed. The unsigned chart is shown and the signed one is hidden.
            if(!prod.isOnLine)
            {
                prod.setTempValue_6(0);
                Temperatura = 0;
                DetailsModel.PieChart.Value = 0;
                DetailsModel.ChartSing.Value = 0;
                DetailsModel.ChartSing.Visibility = Visibility.Hidden;
                DetailsModel.PieChart.Visibility = Visibility.Visible;
            }
            else Temperatura = Math.Abs(prod.getTempValue_6());

            int LimitMax = Math.Abs(prod.getMaxTemp());
            int LimitMin = Math.Abs(prod.getMintemp());
            // The range is the sum of the absolute limits. For example, max 80 and min -20 give 80
            // + 20 = 100.
            int LimitRange = LimitMin + LimitMax;
            double units;

            // This gives the reading as a percentage of the range: 25 * 100.0 / 100 = 25. A zero
            // range yields 0 instead of dividing by zero.
            units = LimitRange != 0 ? Temperatura * 100.0 / LimitRange : 0;                 
                            
            // With this parameter equal to 1, the raw value is in tenths, so the percentage is
            // scaled down by 10. For example, 25 becomes 2.5.
            if (prod.getSepEnabParam() == 1) units = units/10.00;

            // A new model is made on each call and takes the name and ID from DetailsModel. The id
            // field also records that ID.
            produkt = new Model();
            produkt.Name = DetailsModel.Name;
            id = DetailsModel.ID;
            produkt.ID = DetailsModel.ID;

            string type = " °C";
            // 0 selects Celsius and 1 selects Fahrenheit. Any other value keeps the Celsius suffix
            // set just above.
            if (typTemp == 0) type = " °C"; else if (typTemp == 1) type = " °F";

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

            // View6 is detached here because it is added back to SzczegolyGrid at the end. Adding
            // an element that is still a child of that panel would throw in WPF.
            SzczegolyGrid.Children.Remove(View6);
            SzczegolyGrid.Children.Remove(TopRow);
            SzczegolyGrid.Children.Remove(Params);

            GridKolowy.Children.Clear();
            Params.Children.Clear();
            TopRow.Children.Clear();

            // Params holds the Max, Min and alarm labels and the report button in the right-hand
            // part of the view, at x = 720.
            Params.Height = 200;
            Params.Width = 200;
            Params.Margin = new Thickness(720, 100, 0, 0);
            Params.VerticalAlignment = VerticalAlignment.Top;
          
            // TopRow is a 1 px high, full-width line in the border colour. It acts as a top
            // separator, and its z-index of 990 draws it over overlapping siblings.
            TopRow.Height = 1;
            TopRow.Width = 1024;
            TopRow.Background = new SolidColorBrush(ColorBorder);
            TopRow.Margin = new Thickness(0, 0, 0,0);
            TopRow.VerticalAlignment = VerticalAlignment.Top;
            TopRow.ShowGridLines = true;
            Panel.SetZIndex(TopRow, 990);

            DetailsModel.Czujnik_6.Height = 33;
            DetailsModel.Czujnik_6.Width = 120;
            DetailsModel.Czujnik_6.Content = prod.getCzujnik_6();
            DetailsModel.Czujnik_6.FontSize = 17;
            DetailsModel.Czujnik_6.Margin = new Thickness(90, 30, 0, 0);
            DetailsModel.Czujnik_6.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.Czujnik_6.HorizontalContentAlignment = HorizontalAlignment.Center;
            DetailsModel.Czujnik_6.HorizontalAlignment = HorizontalAlignment.Left;
            // Records which sensor this model now shows.
            DetailsModel.NrCzujnika = 6;
          
            // The time labels are detached from GridLiniowy6 before being added to View6. A WPF
            // element can belong to only one panel's children, so skipping this would make the
            // later Add throw if they were still attached there.
            GridLiniowy6.Children.Remove(DetailsModel.TimeStart);
            GridLiniowy6.Children.Remove(DetailsModel.TimeMiddle);
            GridLiniowy6.Children.Remove(DetailsModel.TimeEnd);

            // The three time labels are spaced 200 px apart along y = 270 and show the
            // StaticTimeStart, StaticTimeMiddle and StaticTimeEnd values.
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

            View6.Children.Add(TopRow);

            DetailsModel.Max.Height = 30;
            DetailsModel.Max.Width = 100;
            // setMax registers the label with DetailsModel. The same label object is then shared
            // with the new produkt model.
            DetailsModel.Max.Content = "Max: " + Max_6 + type;
            DetailsModel.Max.FontSize = 14;
            DetailsModel.Max.Margin = new Thickness(20, 20, 0, 0);
            DetailsModel.setMax(DetailsModel.Max);
            DetailsModel.Max.VerticalAlignment = VerticalAlignment.Top;
            Params.Children.Add(DetailsModel.Max);
            produkt.Max = DetailsModel.Max;

            DetailsModel.Min.Content = "Min: " + Min_6 + type;
            DetailsModel.Min.Height = 30;
            DetailsModel.Min.Width = 100;
            DetailsModel.Min.FontSize = 14;
            DetailsModel.Min.Margin = new Thickness(20, 50, 0, 0);

            DetailsModel.setMin(DetailsModel.Min);
            DetailsModel.Min.VerticalAlignment = VerticalAlignment.Top;
            Params.Children.Add(DetailsModel.Min);
            produkt.Min = DetailsModel.Min;

            
            DetailsModel.Alarmy.Height = 30;
            DetailsModel.Alarmy.Width = 150;
            // The caption is the translated "liczba_alarmow" text followed by the Rekordy count.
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
            DetailsModel.Raport.VerticalContentAlignment = VerticalAlignment.Center;
            DetailsModel.Raport.Background = bgr_9;
            DetailsModel.Raport.BorderThickness = new Thickness(0);
            DetailsModel.Raport.FontSize = 12;
            DetailsModel.Raport.Margin = new Thickness(60, 130, 0, 0);
            DetailsModel.setRaport(DetailsModel.Raport);
            // The Tag carries a one-element array holding this DetailsModel, so showDialogReport
            // can reach the model behind the clicked button.
            DetailsModel.Raport.Click += showDialogReport;

            DetailsModel.Raport.Tag = new Model[] { DetailsModel };
            DetailsModel.Raport.VerticalAlignment = VerticalAlignment.Top;
            Params.Children.Add(DetailsModel.Raport);

            DetailsModel.Status1.Height = 30;
            DetailsModel.Status1.Width = 205;
            DetailsModel.Status1.Content = status;
            DetailsModel.Status1.FontSize = 15;
            // The status label copies its background from the product's StatusParam control, so it
            // shows the same colour as the product status.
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

            // The chart value is the percentage as a fraction. The earlier example gives 25 / 100
            // = 0.25, or 0.025 when the tenths scaling applied.
            DetailsModel.PieChart.Value = units / 100;
            DetailsModel.PieChart.Height = 168;
            DetailsModel.PieChart.Width = 188;
            DetailsModel.PieChart.BorderThickness = new Thickness(0);
            DetailsModel.PieChart.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.PieChart.VerticalAlignment = VerticalAlignment.Center;

            DetailsModel.PieChart.FgBrush = new System.Windows.Media.SolidColorBrush(ColorSignedChart);
            DetailsModel.PieChart.FontBrush = new System.Windows.Media.SolidColorBrush(ColorSignedChart);
            DetailsModel.PieChart.BgBrush = new SolidColorBrush(ColorBorder);
            DetailsModel.PieChart.HoleBrush = produkt.PieChart.Background;
            // The unsigned chart is mirrored horizontally by ScaleX = -1 and then turned -90
            // degrees, so its arc runs the opposite way from ChartSing. The negative left margin
            // pulls it back into place after the transform.
            DetailsModel.PieChart.Margin = new Thickness(-144, 0, 0, 0);
            DetailsModel.PieChart.RenderTransformOrigin = new Point(1.0, 0.1);
            rotateTranform.Angle = -90.00; 
            scaleTransform1.ScaleX = -1;   
            scaleTransform1.ScaleY = 1;     
            myTransformGroup.Children.Add(scaleTransform1);
            myTransformGroup.Children.Add(rotateTranform);
            DetailsModel.PieChart.RenderTransform = myTransformGroup;
            
            // The sign of the raw reading chooses the chart. Zero or below shows the mirrored
            // PieChart, and above zero shows ChartSing. Both always stay in GridKolowy.
            if (prod.getTempValue_6() <= 0)
            {
                 DetailsModel.ChartSing.Visibility = Visibility.Hidden;
                 DetailsModel.PieChart.Visibility = Visibility.Visible;
            }
            else if(prod.getTempValue_6() > 0)
            {
                DetailsModel.PieChart.Visibility = Visibility.Hidden;
                DetailsModel.ChartSing.Visibility = Visibility.Visible;
            }

            // ChartSing gets the same fraction as PieChart, but with a red arc and blue text
            // instead of the signed-chart colour.
            DetailsModel.ChartSing.Value = units / 100;
            DetailsModel.ChartSing.Height = 168;
            DetailsModel.ChartSing.Width = 188;
            DetailsModel.ChartSing.BorderThickness = new Thickness(0);
            DetailsModel.ChartSing.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.ChartSing.VerticalAlignment = VerticalAlignment.Center;
            DetailsModel.ChartSing.FgBrush = new System.Windows.Media.SolidColorBrush(Colors.Red);
            DetailsModel.ChartSing.FontBrush = new System.Windows.Media.SolidColorBrush(Colors.Blue);
            DetailsModel.ChartSing.BgBrush = new SolidColorBrush(ColorBorder);
            DetailsModel.ChartSing.HoleBrush = produkt.PieChart.Background;
            DetailsModel.ChartSing.Margin = new Thickness(25, 35, 0, 0);          
            rotateTranform.Angle = -90.00; 
            // ChartSing uses the same RotateTransform instance that sits inside PieChart's
            // transform group, so both turn by -90 degrees around (110, 80).
            DetailsModel.ChartSing.RenderTransform = rotateTranform;

            GridKolowy.Children.Add(DetailsModel.PieChart);
            GridKolowy.Children.Add(DetailsModel.ChartSing);

            // The white ellipse, without a visible stroke, is placed over the chart area to form
            // the centre disc behind the temperature text.
            DetailsModel.EllipseImg.Height = 155;
            DetailsModel.EllipseImg.Width = 155;
            DetailsModel.EllipseImg.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.EllipseImg.VerticalAlignment = VerticalAlignment.Top;

            SolidColorBrush bgrCircle = new SolidColorBrush(); bgrCircle.Color = Colors.White;
            SolidColorBrush bgrChart = new SolidColorBrush(); bgrChart.Color = Colors.Black;

            DetailsModel.EllipseImg.StrokeThickness = 0.0;
            DetailsModel.EllipseImg.Stroke = bgrChart;
            DetailsModel.EllipseImg.Fill = bgrCircle;

            DetailsModel.EllipseImg.Margin = new Thickness(71, 108, 0, 0);
        
            // GridKolowy is added before the ellipse, so at equal z-index the ellipse is drawn
            // above the charts.
            View6.Children.Add(GridKolowy);
            View6.Children.Add(DetailsModel.EllipseImg);

            DetailsModel.Temp.FontSize = 28;
           
            DetailsModel.Temp.Foreground = new SolidColorBrush(ColorTempValue);
            DetailsModel.Temp.Background = new SolidColorBrush(Colors.White);
            DetailsModel.Temp.BorderBrush = new SolidColorBrush(Colors.Violet);
            DetailsModel.Temp.Margin = new Thickness(115, 160, 0, 0);
            DetailsModel.Temp.HorizontalAlignment = HorizontalAlignment.Left;
            DetailsModel.Temp.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.Temp.HorizontalContentAlignment = HorizontalAlignment.Center;
            // An offline product shows a dash instead of a number.
            if (!prod.isOnLine) { DetailsModel.Temp.Content = "   -    "; }
         

            else if (prod.getSepEnabParam() == 1)
            {
                // This extra division changes only the local units value. Both chart values were
                // already assigned above.
                units = units / 10.00;
                
                    // The raw value is in tenths here and is formatted with one decimal, so 253
                    // shows as "25.3 °C".
                    DetailsModel.Temp.Content = (prod.getTempValue_6()/10f).ToString("#0.0") + type;
                
                        
            }
            else
                DetailsModel.Temp.Content = prod.getTempValue_6() + type;

            View6.Children.Add(DetailsModel.Status1);
            View6.Children.Add(DetailsModel.Temp);
            View6.Children.Add(Params);

            // ListStatus is a 5 px wide read-only strip at the same position as Status1. It is
            // added after Status1, so it is drawn over the label's left edge.
            DetailsModel.ListStatus.Height = 30;
            DetailsModel.ListStatus.Width = 5;
            DetailsModel.ListStatus.Background = System.Windows.Media.Brushes.SandyBrown;
            DetailsModel.ListStatus.BorderThickness = new Thickness(0);
            DetailsModel.ListStatus.IsReadOnly = true;
            DetailsModel.ListStatus.Margin = new Thickness(40, 285, 0, 0);
            DetailsModel.ListStatus.VerticalAlignment = VerticalAlignment.Top;
            DetailsModel.ListStatus.HorizontalAlignment = HorizontalAlignment.Left;

            View6.Children.Add(DetailsModel.ListStatus);
            View6.Children.Add(DetailsModel.Czujnik_6);
            View6.Children.Add(DetailsModel.TimeStart);
            View6.Children.Add(DetailsModel.TimeMiddle);
            View6.Children.Add(DetailsModel.TimeEnd);

            // Putting View6 back into SzczegolyGrid makes the rebuilt panel visible. The filled
            // DetailsModel is then returned to the caller.
            SzczegolyGrid.Children.Add(View6);
            SzczegolyGrid.Background = System.Windows.Media.Brushes.White;
            return DetailsModel;
        }
    }
}
