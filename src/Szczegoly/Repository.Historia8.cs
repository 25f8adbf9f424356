/*
 * Reads one product's temperature readings for a time window from a SQL Server Compact file and
 * turns each row into a Wykres point. It also fills the line chart's three axis labels and stores
 * the minimum, maximum and alarm count in shared fields that other code reads: Min_8, Max_8,
 * Rekordy and the StaticTime labels. selectView builds one of eight detail layouts by number,
 * passing each an offset that grows by 330 per view.
 */
using Program01.Produkt;
using Program01.Plik;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Controls.DataVisualization;
using System.Collections.ObjectModel;
using System.Windows.Media.Animation;

namespace Program01.Szczegoly
{
    partial class Repository : Program01.Produkt.Repository
    {
        //SQL
        public List<Wykres> selectTemp_8(string tabela, string param, string param2, DateTime Tstrat, DateTime Tend)
        {
            // Chart series and the chart's data context are cleared before querying, so a failed
            // or empty query cannot leave the previous product's line on screen.
            Liniowy8.Series.Clear();
            // The database is the Emko.sdf file inside the folder held in
            // Plik_Repository.pathProdukt.
            SqlCeConnection c = new SqlCeConnection(@"Data Source=" + Plik_Repository.pathProdukt + "\\Emko.sdf");
            DateTime Tstop = Tend;
            DateTime Tstart = Tstrat;
            liniowy.Background = Brushes.White;
            liniowy.BorderThickness = new Thickness(0);
            wykres.DataContext = null;
            // These placeholders stay in place if the query throws or returns no rows, because
            // they are only overwritten in the non-empty branch.
            Program01.Produkt.Repository.Min_8 = "-";
            Program01.Produkt.Repository.Max_8 = "-";
            Rekordy = 0;
            List<Wykres> tab1 = new List<Wykres>();
            try 
            {
                c.Open();
                // Tablica z parametrami
                SqlCeCommand polecenieTemp_8 = new SqlCeCommand("SELECT Temp_8, Data, Alarm FROM Parametry" +
                    " WHERE (Data > @start)" +
                    " AND (Data <= @stop)" +
                    " AND (IdProd = @idProd)", c);
                // The window is half-open: a reading stamped exactly at Tstart is excluded, one
                // stamped exactly at Tend is included.
                polecenieTemp_8.Parameters.Add("@start", SqlDbType.DateTime).Value = Tstart;
                polecenieTemp_8.Parameters.Add("@stop", SqlDbType.DateTime).Value = Tstop;
                polecenieTemp_8.Parameters.AddWithValue("@idProd", param2);

                var adapter = new SqlCeDataAdapter(polecenieTemp_8);
                var tab = new DataTable(tabela); //Create DataTable as schematable
                adapter.Fill(tab);
                tab.Columns.Add("Value", typeof(string));
                tab.Columns.Add("Key", typeof(int));
                
                List<KeyValuePair<string, int>> dummyPoints = new List<KeyValuePair<string, int>>();
                // tabAlarm is sized to the row count and filled by the same index i, so alarm h
                // belongs to point h.
                int[] tabAlarm = new int[tab.Rows.Count];
                int i = 0;
                foreach (DataRow row in tab.Rows)
                {
                    // Key is later added as minutes to 1970-01-01, so UnixSystemTime is read here
                    // as minutes since that epoch. The value is parsed from text with the current
                    // culture. A parse failure or a non-int Alarm value throws and jumps to the
                    // catch, keeping only the points added so far.
                    tab1.Add(new Wykres() { Key = UnixSystemTime(Convert.ToDateTime(row[1])), Value = float.Parse(row[0].ToString()) });
                    tabAlarm[i] = (int)row[2];
                    ++i;
                }
                // With no rows, the chart still gets three zero-valued labels (an hour ago, half
                // an hour ago, now) so the axis is drawn.
                if (tab1.Count == 0)
                {
                    var empty = new ObservableCollection<KeyValuePair<string, int>>();
                    empty.Add(new KeyValuePair<string, int>(DateTime.Now.AddHours(-1).ToShortTimeString(), 0));
                    empty.Add(new KeyValuePair<string, int>(DateTime.Now.AddMinutes(-30).ToShortTimeString(), 0));
                    empty.Add(new KeyValuePair<string, int>(DateTime.Now.ToShortTimeString(), 0));
                    liniowy.DataContext = empty;
                }
                else if (tab1.Count > 0)
                {
                    // Integer division picks the middle index: 5 points give index 2, 4 points
                    // give index 2, 1 point gives 0, so all three labels show the same time.
                    var n2 = tab1.Count / 2;
                    var n = new ObservableCollection<KeyValuePair<string, int>>();
                    DateTime start = new DateTime(1970, 1, 1, 0, 0, 0);
                    DateTime middle = new DateTime(1970, 1, 1, 0, 0, 0);
                    DateTime end = new DateTime(1970, 1, 1, 0, 0, 0);
                    // First, middle and last follow the order in which rows were read, since the
                    // query has no ORDER BY. For example, Key 90 becomes 1970-01-01 01:30,
                    // formatted with the current culture.
                    DateTime dataStart = start.AddMinutes(tab1[0].Key);
                    DateTime dataMiddle = middle.AddMinutes(tab1[n2].Key);
                    DateTime dataEnd = end.AddMinutes(tab1[tab1.Count - 1].Key);

                    n.Add(new KeyValuePair<string, int>(dataStart.ToString(), 0));
                    n.Add(new KeyValuePair<string, int>(dataMiddle.ToString(), 0));
                    n.Add(new KeyValuePair<string, int>(dataEnd.ToString(), 0));
                    liniowy.DataContext = n;
                    // The label texts are also kept in the static time fields so other code can
                    // show the same start, middle and end.
                    StaticTimeStart = dataStart.ToString();
                    StaticTimeMiddle = dataMiddle.ToString();
                    StaticTimeEnd = dataEnd.ToString();
                    Style lineStyle = new Style(typeof(LineDataPoint));
                    SolidColorBrush blakcBrush = new SolidColorBrush(Colors.Black);
                    lineStyle.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Green));
                    LineSeries empty = new LineSeries()
                    {
                        DependentValuePath = "Value",
                        IndependentValuePath = "Key",
                        ItemsSource = dummyPoints,
                        Title = "emptyVal",
                        DataPointStyle = lineStyle,
                        Background = blakcBrush,
                    };
                    // The i == 0 test seeds both limits with the first value, so a starting 0
                    // cannot win when all readings are above or below zero. Values are truncated:
                    // readings 3.7 and -2.2 give max 3 and min -2.
                    int valueMax = 0, valueMin = 0;
                                // Zakres wykresu
                    for (i = 0; i < tab1.Count; ++i)
                    {
                        if (i == 0 || tab1[i].Value > valueMax) valueMax = (int)tab1[i].Value;

                        if (i == 0 || tab1[i].Value < valueMin) valueMin = (int)tab1[i].Value;
                    }
                    Program01.Produkt.Repository.Max_8 = valueMax.ToString();
                    Program01.Produkt.Repository.Min_8 = valueMin.ToString();
                    Style valueStyle;
                    valueStyle = new Style();
                    valueStyle.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Aqua));
                    valueStyle.Setters.Add(new Setter(FrameworkElement.WidthProperty, 0.0));
                    valueStyle.Setters.Add(new Setter(FrameworkElement.HeightProperty, 0.0));
                    c.Close();
                    
                }
                // Rekordy counts rows whose Alarm equals 2. It runs whether or not any rows were
                // found, and it is 0 when there are none.
                for (int h = 0; h < tabAlarm.Length; ++h)
                {
                    if (tabAlarm[h] == 2) ++Rekordy;
                }

            }
            catch(Exception error)
            {
                // Any failure (opening the file, parsing, casting) is only reported in a message
                // box, and the method still returns the list.
                MessageBox.Show(error.Message);
            }
            finally
            {
                // The finally block closes the connection on every path, including after an
                // exception.
                c.Close();
            }

            return tab1;
        }

        /// <summary>
        /// widok selects the layout; a value outside 1 to 8 matches no case and returns a new,
        /// empty Model.
        /// </summary>
        public Model selectView(Program01.Produkt.Model produkt, Model details, int widok)
        {
            Model details2 = new Model();
            switch (widok)
            {
                case 1:
                    // Only view 1 clears the grid and reuses the details object passed in. It sets
                    // the shared details grid to 630 high.
                    clearGrid();
                    details2 = showdetails(produkt, details, produkt.getMaxTemp(), produkt.getMintemp(), 0, produkt.getSelectParam(), produkt.statusProduktu.ToString());
                    Program01.Produkt.Repository.SzczegolyGrid.Height = 630;
                    break;

                case 2:
                    // Views 2 to 8 start from a fresh Model that keeps only the ID and is switched
                    // on, so no other state of the old details is carried over.
                    Model det = new Model();
                    det.On = true;
                    det.ID = details.ID;
                    det.TimeStart.Content = "";
                    det.TimeMiddle.Content = "";
                    det.TimeEnd.Content = "";
                    // The last argument grows by 330 per view (330, 660 … 2310), that is 330 ×
                    // (widok − 1). View 2 also sets the grid height to 960; views 3 to 8 leave the
                    // height as it was.
                    details2 = detailsView2(produkt, det, produkt.getMaxTemp(), produkt.getMintemp(), 0, produkt.getSelectParam(), produkt.statusProduktu.ToString(), 330);
                    Program01.Produkt.Repository.SzczegolyGrid.Height = 960;
                    break;

                case 3:
                    Model det3 = new Model();
                    det3.On = true;
                    det3.ID = details.ID;
                    details2 = detailsView3(produkt, det3, produkt.getMaxTemp(), produkt.getMintemp(), 0, produkt.getSelectParam(), produkt.statusProduktu.ToString(), 660);
                    break;

                case 4:
                    Model det4 = new Model();
                    det4.On = true;
                    det4.ID = details.ID;
                    details2 = detailsView4(produkt, det4, produkt.getMaxTemp(), produkt.getMintemp(), 0, produkt.getSelectParam(), produkt.statusProduktu.ToString(), 990);
                    break;
                case 5:
                    Model det5 = new Model();
                    det5.On = true;
                    det5.ID = details.ID;
                    details2 = detailsView5(produkt, det5, produkt.getMaxTemp(), produkt.getMintemp(), 0, produkt.getSelectParam(), produkt.statusProduktu.ToString(), 1320);
                    break;

                case 6:
                    Model det6 = new Model();
                    det6.On = true;
                    det6.ID = details.ID;
                    details2 = detailsView6(produkt, det6, produkt.getMaxTemp(), produkt.getMintemp(), 0, produkt.getSelectParam(), produkt.statusProduktu.ToString(), 1650);
                    break;

                case 7:
                    Model det7 = new Model();
                    det7.On = true;
                    det7.ID = details.ID;
                    details2 = detailsView7(produkt, det7, produkt.getMaxTemp(), produkt.getMintemp(), 0, produkt.getSelectParam(), produkt.statusProduktu.ToString(), 1980);
                    break;

                case 8:
                    Model det8 = new Model();
                    det8.On = true;
                    det8.ID = details.ID;
                    details2 = detailsView8(produkt, det8, produkt.getMaxTemp(), produkt.getMintemp(), 0, produkt.getSelectParam(), produkt.statusProduktu.ToString(), 2310);
                    break;
            }
            return details2;
        }
    }
}
