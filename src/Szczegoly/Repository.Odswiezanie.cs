/*
 * Updates one sensor's detail view from a product's current readings and feeds line series into
 * the charts. setPieChartListDetail scales the chosen sensor's reading against the product's
 * temperature range into a 0 to 1 gauge value and fills the label and status; the list helpers
 * turn per-minute arrays and time labels into key/value pairs, which checkEmptyVal and
 * getListSeries plot on both wykres and Liniowy2.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Media;

namespace Program01.Szczegoly
{
    partial class Repository : Program01.Produkt.Repository
    {
        public void setPieChartListDetail(Program01.Produkt.Model produkt, Model details)
        {
            // Indexes 0 and 1 both hold sensor 1, so NrCzujnika from 1 to 8 picks the matching
            // sensor directly.
            float[] temperatury = { produkt.getTempValue_1(), produkt.getTempValue_1(), produkt.getTempValue_2(), produkt.getTempValue_3(), produkt.getTempValue_4(), produkt.getTempValue_5(), produkt.getTempValue_6(), produkt.getTempValue_7(), produkt.getTempValue_8() };
            float value = Math.Abs(temperatury[details.NrCzujnika]);
            int max2 = Math.Abs(produkt.getMaxTemp());
            int min2 = Math.Abs(produkt.getMintemp());
            // The scale is the sum of the range ends' magnitudes; when it is 0 only isOnLine is
            // copied and nothing else changes.
            int abs = min2 + max2;

            details.isOnLine = produkt.isOnLine;
            if (abs != 0)
            {
                // Status1 becomes the product's own StatusParam control, so the background set
                // here lands on that control.
                details.Status1 = produkt.StatusParam;
                details.Status1.Background = getBackgroundStatus(produkt.getTypStatusu());
                details.ListStatus.Background = getBackgroundStatusElement(produkt.getTypStatusu());
                //off line
                if (produkt.isOnLine == false)
                {

                    details.Temp.Content = "   -    ";
                    details.PieChart.Value = 0;
                    details.ChartSing.Value = 0;
                }
                //online
                else if (produkt.isOnLine == true && produkt.SensorLostStatus == 0)
                {
                    if (produkt.getSepEnabParam() == 1)
                    {
                        // With this parameter at 1 readings are in tenths, so 235 becomes 23.5
                        // before scaling.
                        value /= 10;
                        details.Temp.Content = produkt.TempLabel.Content;
                    }
                    else details.Temp.Content = produkt.getTempValue_1() + " °C";
                    // Gauges get value/abs: with min -20 and max 50 the scale is 70, and a reading
                    // of 35 (or 350 in tenths) gives 0.5.
                    double val = value * 100 / abs;

                    // A negative reading shows PieChart and hides ChartSing, a positive one the
                    // reverse; at exactly 0 visibility stays as it was.
                    if (temperatury[details.NrCzujnika] < 0)
                    {
                        details.ChartSing.Visibility = Visibility.Hidden;
                        details.PieChart.Visibility = Visibility.Visible;

                    }
                    else if (temperatury[details.NrCzujnika] > 0)
                    {
                        details.PieChart.Visibility = Visibility.Hidden;
                        details.ChartSing.Visibility = Visibility.Visible;
                    }
                    details.PieChart.Value = val / 100;
                    details.ChartSing.Value = val / 100;
                    details.Status1.Content = produkt.statusProduktu.ToString();

                    // Sensors 2 to 8 replace the label set above with their own reading, one
                    // decimal when in tenths; sensor 1 keeps the earlier text.
                    if (details.NrCzujnika == 2)
                    {
                        details.Temp.Content = (produkt.getSepEnabParam() == 1 ? (produkt.getTempValue_2() / 10f).ToString("#0.0") : produkt.getTempValue_2().ToString()) + " °C";
                    }
                    if (details.NrCzujnika == 3)
                    {
                        details.Temp.Content = (produkt.getSepEnabParam() == 1 ? (produkt.getTempValue_3() / 10f).ToString("#0.0") : produkt.getTempValue_3().ToString()) + " °C";
                    }
                    if (details.NrCzujnika == 4)
                    {
                        details.Temp.Content = (produkt.getSepEnabParam() == 1 ? (produkt.getTempValue_4() / 10f).ToString("#0.0") : produkt.getTempValue_4().ToString()) + " °C";
                    }
                    if (details.NrCzujnika == 5)
                    {
                        details.Temp.Content = (produkt.getSepEnabParam() == 1 ? (produkt.getTempValue_5() / 10f).ToString("#0.0") : produkt.getTempValue_5().ToString()) + " °C";
                    }
                    if (details.NrCzujnika == 6)
                    {
                        details.Temp.Content = (produkt.getSepEnabParam() == 1 ? (produkt.getTempValue_6() / 10f).ToString("#0.0") : produkt.getTempValue_6().ToString()) + " °C";
                    }
                    if (details.NrCzujnika == 7)
                    {
                        details.Temp.Content = (produkt.getSepEnabParam() == 1 ? (produkt.getTempValue_7() / 10f).ToString("#0.0") : produkt.getTempValue_7().ToString()) + " °C";
                    }
                    if (details.NrCzujnika == 8)
                    {
                        details.Temp.Content = (produkt.getSepEnabParam() == 1 ? (produkt.getTempValue_8() / 10f).ToString("#0.0") : produkt.getTempValue_8().ToString()) + " °C";
                    }
                }
                //brak odczytu
                if (produkt.isOnLine == false || produkt.SensorLostStatus == 1)
                {
                    // Runs after the branches above, so a lost sensor on an online product also
                    // ends with a dash and empty gauges.
                    details.Temp.Content = "   -   ";
                    details.PieChart.Value = 0;
                    details.ChartSing.Value = 0;
                }
            }
        }

        /// <summary>
        /// Collects the first iloscMinut points of row key, skipping columns whose time is null so
        /// gaps are left out rather than drawn as zero; iloscMinut must not exceed the arrays'
        /// second dimension. The points are drawn in red on wykres and, as a separate series over
        /// the same list, on Liniowy2.
        /// </summary>
        public void checkEmptyVal(int[,] arrayValue, string[,] arrayTime, int key, int iloscMinut)
        {

            List<KeyValuePair<string, int>> list1 = new List<KeyValuePair<string, int>>();

            for (int i = 0; i < iloscMinut; i++)
            {
                if (arrayTime[key, i] != null)
                {
                    list1.Add(new KeyValuePair<string, int>(arrayTime[key, i], arrayValue[key, i]));
                }

            }

            Style LineDataPointStyle = new Style(typeof(LineDataPoint));
            // A null template hides the point markers, so only the line is drawn.
            LineDataPointStyle.Setters.Add(new Setter(Control.TemplateProperty, null));
            SolidColorBrush backgroundColor = new SolidColorBrush(Colors.Black);


            LineDataPointStyle.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Red));
            LineSeries lineSeries = new LineSeries
            {
                DependentValuePath = "Value",
                IndependentValuePath = "Key",
                ItemsSource = list1,
                DataPointStyle = LineDataPointStyle,
                Background = backgroundColor,
            };
            wykres.Series.Add(lineSeries);
            Liniowy2.Series.Add(new LineSeries { DependentValuePath = "Value", IndependentValuePath = "Key", ItemsSource = list1, DataPointStyle = LineDataPointStyle, Background = backgroundColor });
        }


        /// <summary>
        /// Same filtering as checkEmptyVal, but returns the list instead of plotting it.
        /// </summary>
        public List<KeyValuePair<string, int>> getListFromArrays(int[,] arrayValue, string[,] arrayTime, int key, int iloscMinut)
        {
            List<KeyValuePair<string, int>> list1 = new List<KeyValuePair<string, int>>();

            for (int i = 0; i < iloscMinut; i++)
            {
                if (arrayTime[key, i] != null)
                {
                    list1.Add(new KeyValuePair<string, int>(arrayTime[key, i], arrayValue[key, i]));
                }

            }
            return list1;
        }
        /// <summary>
        /// Builds 30 short time labels, one per minute, from 29 minutes ago to the current minute:
        /// dt1 starts 30 minutes back and each step adds one before formatting.
        /// </summary>
        public string[] contentArray()
        {
            DateTime dt1 = DateTime.Now.AddMinutes(-30);
            String[] tab_2 = new String[30];
            for (int i = 0; i < tab_2.Length; i++)
            {
                tab_2[i] = dt1.AddMinutes(1).ToShortTimeString();
                dt1 = dt1.AddMinutes(1);
            }
            return tab_2;
        }

        /// <summary>
        /// Pairs label i with value i for every value, so arrayTime must be at least as long as
        /// array, such as contentArray's 30 labels with 30 readings.
        /// </summary>
        public List<KeyValuePair<string, int>> buildList(string[] arrayTime, int[] array)
        {
            List<KeyValuePair<string, int>> list = new List<KeyValuePair<string, int>>();
            for (int i = 0; i < array.Length; i++)
            {
                list.Add(new KeyValuePair<string, int>(arrayTime[i].ToString(), array[i]));
            }
            return list;
        }
        /// <summary>
        /// Plots the list in blue, titled emptyVal, on both wykres and Liniowy2, with the same
        /// hidden markers as checkEmptyVal.
        /// </summary>
        public void getListSeries(List<KeyValuePair<string, int>> lista1)
        {
            Style LineDataPointStyle = new Style(typeof(LineDataPoint));
            LineDataPointStyle.Setters.Add(new Setter(Control.TemplateProperty, null));
            SolidColorBrush backgroundColor = new SolidColorBrush(Colors.Black);


            LineDataPointStyle.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Blue));
            LineSeries lineSeries = new LineSeries
            {
                DependentValuePath = "Value",
                IndependentValuePath = "Key",
                ItemsSource = lista1,
                Title = "emptyVal",
                DataPointStyle = LineDataPointStyle,
                Background = backgroundColor,

            };
            wykres.Series.Add(lineSeries);
            Liniowy2.Series.Add(new LineSeries { DependentValuePath = "Value", IndependentValuePath = "Key", ItemsSource = lista1, Title = "emptyVal", DataPointStyle = LineDataPointStyle, Background = backgroundColor });

        }


    }
}
