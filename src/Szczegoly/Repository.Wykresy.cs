/*
 * Sets up the product detail panel and its charts, and loads temperature and alarm readings for
 * one product from the Emko.sdf SQL Server CE database. The get* setters must run first, because
 * they store the view's Chart, Grid and Pie controls in fields shared through the
 * Produkt.Repository base. getList then loads series 1 with selectParametrsDbEmko, which also
 * resets the shared chart fields and the Min, Max and Rekordy values. It loads series 2 up to
 * Widok through the selectTemp_n methods and builds a one-point-per-minute placeholder series for
 * drawIfOff. wykresRaportu does the same for a single report list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Controls.DataVisualization.Charting;

namespace Program01.Szczegoly
{
    partial class Repository : Produkt.Repository
    {
        /// <summary>
        /// Instance grids that clearGrid takes out of the shared SzczegolyGrid together with the
        /// eight views.
        /// </summary>
        public Grid Params;
        public Grid TopRow;
        public static Grid LightBoxWrap;
        public static Grid LightBoxBody;
        private int id; //id produktu pobierany w metodzie
        public static int LastTemp; //ostatnia temperatura produktu
        /// <summary>
        /// Parameters named produkt in setPieChartColor and getList hide this static field inside
        /// those methods.
        /// </summary>
        public static Model produkt; //objekt globalny repository

        /// <summary>
        /// Detaches every detail view from the shared SzczegolyGrid so the next product can be laid
        /// out again, then collapses the line-chart grids.
        /// </summary>
        public void clearGrid()
        {
            Produkt.Repository.SzczegolyGrid.Children.Remove(View1);
            Produkt.Repository.SzczegolyGrid.Children.Remove(View2);
            Produkt.Repository.SzczegolyGrid.Children.Remove(View3);
            Produkt.Repository.SzczegolyGrid.Children.Remove(View4);
            Produkt.Repository.SzczegolyGrid.Children.Remove(View5);
            Produkt.Repository.SzczegolyGrid.Children.Remove(View6);
            Produkt.Repository.SzczegolyGrid.Children.Remove(View7);
            Produkt.Repository.SzczegolyGrid.Children.Remove(View8);
            Produkt.Repository.SzczegolyGrid.Children.Remove(Params);
            Produkt.Repository.SzczegolyGrid.Children.Remove(TopRow);
            // GridLiniowy2 to GridLiniowy8 are collapsed to zero height; the first line chart's
            // grid is not touched here.
            GridLiniowy2.Height = 0;
            GridLiniowy3.Height = 0;
            GridLiniowy4.Height = 0;
            GridLiniowy5.Height = 0;
            GridLiniowy6.Height = 0;
            GridLiniowy7.Height = 0;
            GridLiniowy8.Height = 0;
        }

        //dodanie grida szczegolowego do grida produktow
        public void rysujWykres()  
        {
            // Opens the detail panel at a fixed 1024 x 730 size, 100 units below the top;
            // closeSzczegoly undoes this by setting both sizes to 0.
            Produkt.Repository.SzczegolyGrid.Height = 730;
            Produkt.Repository.SzczegolyGrid.Width = 1024;
            Produkt.Repository.SzczegolyGrid.Margin = new Thickness(0, 100, 0, 0);
        }


        //zamykanie grida szczegolowego
        public void closeSzczegoly()
        {
            Produkt.Repository.SzczegolyGrid.Height = 0;
            Produkt.Repository.SzczegolyGrid.Width = 0;
        }

        /// <summary>
        /// Each getChart variant stores the passed control in a shared field, gives it a light blue
        /// border and returns that same instance, so later drawing code reaches it through the
        /// field.
        /// </summary>
        public Chart getChart(Chart chart)
        {
            Produkt.Repository.wykres = chart;
            Produkt.Repository.wykres.BorderBrush = new SolidColorBrush(Colors.LightBlue);
            return Produkt.Repository.wykres;
        }

        public Chart getChart2(Chart chart2)
        {
            wykres2 = chart2;
            wykres2.BorderBrush = new SolidColorBrush(Colors.LightBlue);
            return wykres2;
        }

        public Chart getChartReport(Chart chartreport)
        {
            WykresRaportu = chartreport;
            WykresRaportu.BorderBrush = new SolidColorBrush(Colors.LightBlue);
            return WykresRaportu;
        }

        public Chart getLiniowy(Chart Liniowy)
        {
            liniowy = Liniowy;
            liniowy.BorderBrush = new SolidColorBrush(Colors.LightBlue);
            return liniowy;
        }

        /// <summary>
        /// These grid setters only store the grid in a shared field, with no styling.
        /// </summary>
        public Grid getGridChart1(Grid chart)
        {
            Chart1 = chart;
            return Chart1;
        }

        public Grid getGridChart2(Grid chart)
        {
            GridKolowy = chart;
            return GridKolowy;
        }       

        //metoda pobierania ilości rekordów alarmu z bazy Emko
        public void connectDbEmko(string param)
        {
            // Counts alarm rows for the product over the hour ending now.
            DateTime end = DateTime.Now;
            DateTime start = DateTime.Now.AddHours(-1);
            // Cleared first, so a failed query leaves Rekordy at 0 rather than an older count.
            Rekordy = 0;
            try
            {
                SqlCeConnection conn = new SqlCeConnection("Data Source=|DataDirectory|\\Emko.sdf");
                conn.Open();
                // Only rows with Alarm = 2 are counted, and the start of the hour is excluded
                // (Data > start) while its end is included.
                var cmdString = "SELECT count(Alarm) FROM Parametry WHERE (Data > @DataStart) AND (Data <= @DataEnd) AND IdProd = @IdProd AND Alarm = 2";
                SqlCeCommand cmd = new SqlCeCommand(cmdString, conn);
                cmd.Parameters.Add("@DataStart", SqlDbType.DateTime, 8).Value = start;
                cmd.Parameters.Add("@DataEnd", SqlDbType.DateTime, 8).Value = end;
                cmd.Parameters.Add("@IdProd", SqlDbType.Int).Value = param;
                // COUNT returns a single Int32 scalar, which is unboxed straight into Rekordy.
                Rekordy = (int)cmd.ExecuteScalar();
                conn.Close();
            }
            catch (Exception ex)
            {
                // Errors are only shown to the user; the method does not rethrow, and Rekordy
                // stays 0.
                MessageBox.Show(ex.Message);
            }
        }

        //metoda wypelniajaca wykres kolowy
        public void setPieChartColor(Produkt.Model produkt, int id)
        {
            // Adding max to the negated min gives the width of the range, e.g. min -10 and max 40
            // give 50.
            var ile = produkt.getMintemp() * -1 + produkt.getMaxTemp(); //odleglosc miedzy min a max wskazan
            // The first temperature as a percentage of that width, e.g. 15 * 100 / 50 = 30; the
            // minimum is not subtracted from the temperature first.
            var proc = (produkt.getTempValue_1() * 100f) / ile; //procent miedzy min a max
            string temperatura = "   -   ";
        }

        /// <summary>
        /// The line-chart setters for charts 2 to 8 store the passed grid or chart in its shared
        /// field without styling; clearGrid later collapses the stored grids by setting their
        /// height to 0.
        /// </summary>
        public Grid getGridLiniowy2(Grid chart)
        {
            GridLiniowy2 = chart;
            return GridLiniowy2;
        }

        public Chart getLiniowy2(Chart liniowy)
        {
            Liniowy2 = liniowy;
            return Liniowy2;
        }

        public Grid getGridLiniowy3(Grid chart)
        {
            GridLiniowy3 = chart;
            return GridLiniowy3;
        }

        public Chart getLiniowy3(Chart liniowy)
        {

            Liniowy3 = liniowy;
            return Liniowy3;
        }

        public Grid getGridLiniowy4(Grid chart)
        {
            GridLiniowy4 = chart;
            return GridLiniowy4;
        }

        public Chart getLiniowy4(Chart liniowy)
        {

            Liniowy4 = liniowy;
            return Liniowy4;
        }

        public Grid getGridLiniowy5(Grid chart)
        {
            GridLiniowy5 = chart;
            return GridLiniowy5;
        }

        public Chart getLiniowy5(Chart liniowy)
        {

            Liniowy5 = liniowy;
            return Liniowy5;
        }

        public Grid getGridLiniowy6(Grid chart)
        {
            GridLiniowy6 = chart;
            return GridLiniowy6;
        }

        public Chart getLiniowy6(Chart liniowy)
        {

            Liniowy6 = liniowy;
            return Liniowy6;
        }

        public Grid getGridLiniowy7(Grid chart)
        {
            GridLiniowy7 = chart;
            return GridLiniowy7;
        }

        public Chart getLiniowy7(Chart liniowy)
        {

            Liniowy7 = liniowy;
            return Liniowy7;
        }

        public Grid getGridLiniowy8(Grid chart)
        {
            GridLiniowy8 = chart;
            return GridLiniowy8;
        }

        public Chart getLiniowy8(Chart liniowy)
        {

            Liniowy8 = liniowy;
            return Liniowy8;
        }

        public Pie getPieChart(Pie pie)
        {
            PieChart = pie;
            return PieChart;
        }
        /// <summary>
        /// Orders pairs by their integer value, smallest first.
        /// </summary>
        static int Compare1(KeyValuePair<string, int> a,KeyValuePair<string, int> b)
        {
            return a.Value.CompareTo(b.Value);
        }

        /// <summary>
        /// Ascending by Value, so after a Sort element 0 holds the lowest reading and the last
        /// element holds the highest.
        /// </summary>
        private static int SortList(Wykres a, Wykres b)
        {
            return a.Value.CompareTo(b.Value);
        }

        public List<Wykres> getList(long startTime, long endTime, int id, Produkt.Model produkt, DateTime StartTime, DateTime EndTime)
        {
            // Series 1 is always loaded, and the selectParametrsDbEmko call also resets the shared
            // chart, Min, Max and Rekordy state before the other series are read.
            List<Wykres> dataer1 = selectParametrsDbEmko("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime); //1 wykres pobieranie
            List<Wykres> dataer2 = new List<Wykres>();
            List<Wykres> dataer3 = new List<Wykres>();
            List<Wykres> dataer4 = new List<Wykres>();
            List<Wykres> dataer5 = new List<Wykres>();
            List<Wykres> dataer6 = new List<Wykres>();
            List<Wykres> dataer7 = new List<Wykres>();
            List<Wykres> dataer8 = new List<Wykres>();

            // Widok gives the number of series to load: each case loads series 2 up to Widok, and
            // lists above Widok stay empty. With Widok 1, or any value outside 2 to 8, only series
            // 1 is loaded.
            if (produkt.Widok == 2)
                dataer2 = selectTemp_2("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime); //2 wykres pobieranie

            if (produkt.Widok == 3)
            {
                dataer2 = selectTemp_2("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime); //2 wykres pobieranie
                dataer3 = selectTemp_3("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime);
            }

            if (produkt.Widok == 4)
            {
                dataer2 = selectTemp_2("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime); //2 wykres pobieranie
                dataer3 = selectTemp_3("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime);
                dataer4 = selectTemp_4("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime);
            }

            if (produkt.Widok == 5)
            {
                dataer2 = selectTemp_2("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime); //2 wykres pobieranie
                dataer3 = selectTemp_3("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime);
                dataer4 = selectTemp_4("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime);
                dataer5 = selectTemp_5("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime);
            }

            if (produkt.Widok == 6)
            {
                dataer2 = selectTemp_2("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime); //2 wykres pobieranie
                dataer3 = selectTemp_3("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime);
                dataer4 = selectTemp_4("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime);
                dataer5 = selectTemp_5("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime);
                dataer6 = selectTemp_6("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime);
            }

            if (produkt.Widok == 7)
            {
                dataer2 = selectTemp_2("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime); //2 wykres pobieranie
                dataer3 = selectTemp_3("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime);
                dataer4 = selectTemp_4("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime);
                dataer5 = selectTemp_5("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime);
                dataer6 = selectTemp_6("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime);
                dataer7 = selectTemp_7("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime);
            }

            if (produkt.Widok == 8)
            {
                dataer2 = selectTemp_2("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime); //2 wykres pobieranie
                dataer3 = selectTemp_3("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime);
                dataer4 = selectTemp_4("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime);
                dataer5 = selectTemp_5("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime);
                dataer6 = selectTemp_6("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime);
                dataer7 = selectTemp_7("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime);
                dataer8 = selectTemp_8("Parametry", "Temp, Data", id.ToString(), StartTime, EndTime);
            }

            List<Wykres> minmax = new List<Wykres>();
            // startTime and endTime are in seconds, so the span is turned into whole minutes, e.g.
            // 3600 s gives 60.
            long sekundy = endTime - startTime;
            sekundy = sekundy / 60;
            int rekordy = Convert.ToInt32(sekundy);

            long key = startTime;
            int valueMax1 = 0;
            int valueMin1 = 0;

            // The loop builds rekordy + 1 placeholder points one minute apart, each with value 1,
            // so a 60-minute span gives 61 points from startTime to endTime.
            for (int i = 0; i < rekordy + 1; i++)//generuj wykres.count sztuk minut do wykresu na podstawie globalnych danych z bazy danych.
            {
                minmax.Add(new Wykres { Key = key, Value = 1f });
                key += 60; //dodaj 60 sekund bo powinna to byc liczba unixowa
            }

            // The extremes of series 1 are truncated to int, e.g. readings 19.8, 23.4 and 21.0
            // give max 23 and min 19, and -1.5 becomes -1.
            for (int i = 0; i < dataer1.Count; i++) //dodanie pierwszych dwóch elementów tabeli pomocniczej val min i val max wykresu 1
            {
                if (i == 0 || dataer1[i].Value > valueMax1) valueMax1 = (int)dataer1[i].Value;
                if (i == 0 || dataer1[i].Value < valueMin1) valueMin1 = (int)dataer1[i].Value;
            }
            // Needs at least three placeholders, so a span of 120 s or more. The first two then
            // carry series 1's max and min instead of 1.
            if (minmax.Count > 2)
            {
                minmax[0].Value = valueMax1;
                minmax[1].Value = valueMin1;
            }

            // Calls drawIfOff once for each series from 1 to Widok, passing the series' number.
            // For Widok values above 8 the extra passes match no case.
            for (int i = 1; i <= produkt.Widok; i++) //sprawdzenie czy sa wykresy do rysowania jesli nie powstaje dobry wykres
            {
                if (i == 1) drawIfOff(dataer1, minmax, 1);
                if (i == 2) drawIfOff(dataer2, minmax, 2);
                if (i == 3) drawIfOff(dataer3, minmax, 3);
                if (i == 4) drawIfOff(dataer4, minmax, 4);
                if (i == 5) drawIfOff(dataer5, minmax, 5);
                if (i == 6) drawIfOff(dataer6, minmax, 6);
                if (i == 7) drawIfOff(dataer7, minmax, 7);
                if (i == 8) drawIfOff(dataer8, minmax, 8);
            }

            // After the ascending sort, the first and last readings give series 1's minimum and
            // maximum text, which is also copied into the product's report values. An empty list
            // leaves them unchanged.
            dataer1.Sort(SortList);
            if (dataer1.Count > 0)
            {
                Min = dataer1[0].Value.ToString();
                produkt.ReportMinTemp = dataer1[0].Value.ToString();
                Max = dataer1[dataer1.Count - 1].Value.ToString();
                produkt.ReportMaxTemp = dataer1[dataer1.Count - 1].Value.ToString();
            }

            // The text minima and maxima of series 2 to 4 are set here only when Widok is 2, 3 or
            // 4, and each list is sorted in place.
            if (produkt.Widok == 2)
            {
                dataer2.Sort(SortList);
                if (dataer2.Count > 0)
                {
                    Min_2 = dataer2[0].Value.ToString();
                    Max_2 = dataer2[dataer2.Count - 1].Value.ToString();
                }
            }

            if (produkt.Widok == 3)
            {
                dataer2.Sort(SortList);
                if (dataer2.Count > 0)
                {
                    Min_2 = dataer2[0].Value.ToString();
                    Max_2 = dataer2[dataer2.Count - 1].Value.ToString();
                }
                dataer3.Sort(SortList);
                if (dataer3.Count > 0)
                {
                    Min_3 = dataer3[0].Value.ToString();
                    Max_3 = dataer3[dataer3.Count - 1].Value.ToString();
                }
            }
            if (produkt.Widok == 4)
            {

                dataer2.Sort(SortList);
                if (dataer2.Count > 0)
                {
                    Min_2 = dataer2[0].Value.ToString();
                    Max_2 = dataer2[dataer2.Count - 1].Value.ToString();
                }

                dataer3.Sort(SortList);
                if (dataer3.Count > 0)
                {
                    Min_3 = dataer3[0].Value.ToString();
                    Max_3 = dataer3[dataer3.Count - 1].Value.ToString();
                }

                dataer4.Sort(SortList);
                if (dataer4.Count > 0)
                {
                    Min_4 = dataer4[0].Value.ToString();
                    Max_4 = dataer4[dataer4.Count - 1].Value.ToString();
                }
            }
            // The caller gets the placeholder series, whose first two points may hold series 1's
            // extremes; the data lists themselves end up sorted by value.
            return minmax;
        }

        public void wykresRaportu(long startTime, long endTime, List<Wykres> list)
        {
            try
            {
                List<Wykres> minmax = new List<Wykres>();
                // Same minute count as getList, e.g. a 1800 s span gives 30, but this loop makes
                // exactly rekordy points, with no extra one at the end.
                long sekundy = endTime - startTime;
                sekundy = sekundy / 60;
                int rekordy = Convert.ToInt32(sekundy);

                long key = startTime;
                float valueMax1 = 0;
                float valueMin1 = 0;

                for (int i = 0; i < rekordy; i++)//generuj wykres.count sztuk minut do wykresu na podstawie globalnych danych z bazy danych.
                {
                    minmax.Add(new Wykres { Key = key, Value = 1f });
                    key += 60; //dodaj 60 sekund bo powinna to byc liczba unixowa
                }

                for (int i = 0; i < list.Count; i++) //dodanie pierwszych dwóch elementów tabeli pomocniczej val min i val max wykresu 1
                {
                    // Extremes are kept as float here, with no truncation, e.g. 19.8 stays 19.8.
                    if (i == 0 || list[i].Value > valueMax1) valueMax1 = list[i].Value;
                    if (i == 0 || list[i].Value < valueMin1) valueMin1 = list[i].Value;
                }

                // If the span is under 60 s there is no placeholder, so this indexer throws. The
                // catch then shows the message and skips drawIfOff and the Min/Max update.
                minmax[0].Value = valueMax1;
                if (minmax.Count >= 2)
                {
                    minmax[1].Value = valueMin1;
                }
                else
                {
                    minmax[0].Value = valueMax1;
                }


                drawIfOff(list, minmax, 1);

                // Sorting the caller's list in place gives Min from the first element and Max from
                // the last. An empty list throws at list[0], and the catch shows the message.
                list.Sort(SortList);
                Program01.Produkt.Repository.Min = list[0].Value.ToString();
                Program01.Produkt.Repository.Max = list[list.Count - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show("wykresRaportu: " + ex.Message);
            }
        }

        //funkcja bazy danych
        public List<Wykres> selectParametrsDbEmko(string tabela, string param, string param2, DateTime Tstrat, DateTime Tend)
        {
            // This connection takes its folder from Plik_Repository.pathProdukt, while
            // connectDbEmko uses |DataDirectory|.
            SqlCeConnection conn = new SqlCeConnection("Data Source=" + Plik_Repository.pathProdukt + "\\Emko.sdf"); //inicjalizacja połączenia do emko.sdf

            // Clears the shared chart state before loading: Min and Max show "-", Rekordy returns
            // to 0, and the series of wykres and Liniowy2 are emptied.
            liniowy.Background = System.Windows.Media.Brushes.White; //clean the chart
            liniowy.BorderThickness = new Thickness(0d);
            Program01.Produkt.Repository.wykres.DataContext = null;
            Program01.Produkt.Repository.Min = "-";
            Program01.Produkt.Repository.Max = "-";

            Rekordy = 0;
            Program01.Produkt.Repository.wykres.Series.Clear();
            Liniowy2.Series.Clear();
            List<Wykres> dataer1 = new List<Wykres>(); //list of Lines on chart1

            try //wyjatek metoda select
            {
                conn.Open();
                // Both ends of the range are inclusive here, unlike the alarm count in
                // connectDbEmko.
                SqlCeCommand cmd = new SqlCeCommand("SELECT Temp, Data, Alarm FROM Parametry WHERE (Data >= @DataStart) AND (Data <= @DataEnd) AND (IdProd = @IdProd)", conn);
                cmd.Parameters.Add("@DataStart", SqlDbType.DateTime, 8).Value = Tstrat; //lista parametrow potrzebana dla mojej medody
                cmd.Parameters.Add("@DataEnd", SqlDbType.DateTime, 8).Value = Tend;
                cmd.Parameters.Add("@IdProd", SqlDbType.Int).Value = param2;
                SqlCeDataAdapter adapter = new SqlCeDataAdapter(cmd); //adapter accessu do bazy
                System.Data.DataTable dataTable = new System.Data.DataTable(tabela);

                adapter.Fill(dataTable); //wypelnia tablice danymi bazy verified!

                List<KeyValuePair<string, int>> listOnExstra = new List<KeyValuePair<string, int>>();

                // The array has one slot per returned row. Slots of skipped rows stay 0, so they
                // never count as alarms.
                int[] tabelaAlarm = new int[dataTable.Rows.Count];
                int z = 0;
                foreach (System.Data.DataRow row in dataTable.Rows) //uzupelnia tablice list 1,2
                {
                    // Rows with a null Temp or Data are skipped; Alarm is not checked here.
                    if (!row.IsNull("Temp") && !row.IsNull("Data")) //nie sprawdzam null dla alarmu bo mam przypadek dla wykuresu wszystkie wartosci zero dzieki temu nie bd zadnych linii w wykresie
                    {
                        // Both values go through ToString and back using the current culture, and
                        // the time becomes the point's Key through UnixSystemTime.
                        dataer1.Add(new Wykres { Key = UnixSystemTime(Convert.ToDateTime(row[1].ToString())), Value = float.Parse(row[0].ToString()) }); //temp_data
                        // A null Alarm on a kept row makes this cast throw; the catch then shows
                        // the message, and the readings read so far are returned.
                        tabelaAlarm[z] = (int)row[2]; // alarm
                        z++;
                    }
                }

                //moje zmienne select max min color i trend
                ObservableCollection<KeyValuePair<string, int>> ob_2;
                // With fewer than four readings, the three axis labels fall back to now minus one
                // hour, now minus 30 minutes and now, formatted as "yyyy-MM-dd HH:mm".
                if (dataer1.Count < 4)
                {
                    ob_2 = new ObservableCollection<KeyValuePair<string, int>>();
                    DateTime end = DateTime.Now;
                    end = end.AddHours(-1);
                    StaticTimeStart = end.ToString("yyyy-MM-dd HH:mm");
                    end = DateTime.Now;
                    end = end.AddMinutes(-30);
                    StaticTimeMiddle = end.ToString("yyyy-MM-dd HH:mm");
                    end = DateTime.Now;
                    StaticTimeEnd = end.ToString("yyyy-MM-dd HH:mm");
                }
                if (dataer1.Count > 3)
                {
                    // Integer halving picks the middle label, e.g. 5 readings give k = 2, so the
                    // third reading.
                    int k = dataer1.Count / 2;
                    DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0);
                    // Each Key is read back as a count of minutes after midnight on 1 January
                    // 1970.
                    DateTime fs = epoch.AddMinutes(dataer1[0].Key);
                    DateTime fm = epoch.AddMinutes(dataer1[k].Key);
                    DateTime fe = epoch.AddMinutes(dataer1[dataer1.Count - 1].Key);

                    StaticTimeStart = fs.ToString("yyyy-MM-dd HH:mm");
                    StaticTimeMiddle = fm.ToString("yyyy-MM-dd HH:mm");
                    StaticTimeEnd = fe.ToString("yyyy-MM-dd HH:mm");


                    Style dataPointStyleHidden = new Style(typeof(LineDataPoint));
                    SolidColorBrush mySolidColorBrush1 = new SolidColorBrush();
                    mySolidColorBrush1.Color = Colors.Black;
                    dataPointStyleHidden.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Green));
                    LineSeries myLineSeries1 = new LineSeries();
                    myLineSeries1.DependentValuePath = "Value";
                    myLineSeries1.IndependentValuePath = "Key";
                    myLineSeries1.ItemsSource = listOnExstra;
                    myLineSeries1.Title = "emptyVal";
                    myLineSeries1.DataPointStyle = dataPointStyleHidden;
                    myLineSeries1.Background = mySolidColorBrush1;

                    int valueMax = 0;
                    int valueMin = 0;
                    Style estetyka;
                    // z equals dataer1.Count, because each added reading also increments z. The
                    // extremes are truncated to int, e.g. 23.9 becomes 23.
                    for (int i = 0; i < z; i++)
                    {
                        if (i == 0 || dataer1[i].Value > valueMax) valueMax = (int)dataer1[i].Value;
                        if (i == 0 || dataer1[i].Value < valueMin) valueMin = (int)dataer1[i].Value;
                    }
                    Program01.Produkt.Repository.Max = valueMax.ToString();
                    Program01.Produkt.Repository.Min = valueMin.ToString();
                    estetyka = new Style();
                    estetyka.Setters.Add(new Setter(Control.BackgroundProperty, Brushes.Aqua));
                    estetyka.Setters.Add(new Setter(FrameworkElement.WidthProperty, 0.0));
                    estetyka.Setters.Add(new Setter(FrameworkElement.HeightProperty, 0.0));
                    conn.Close();
                }

                // Counts the kept rows whose Alarm is 2, e.g. rows with alarms 2 and 1 plus one
                // skipped row give [2, 1, 0] and Rekordy 1.
                for (int i = 0; i < tabelaAlarm.Length; i++)
                {
                    if (tabelaAlarm[i] == 2) Rekordy++;
                }
            }
            #region try_emko
            catch (Exception ex)
            {
                // The error is only displayed, and the method still returns whatever readings were
                // collected.
                MessageBox.Show("wyjatek select z bazy: " + ex.Message);
            }
            finally
            {
                // Runs on both the success and the error path, so the connection is closed either
                // way.
                conn.Close();
            }
            #endregion
            // Readings come back in query order, with Key as produced by UnixSystemTime and Value
            // as the temperature.
            return dataer1; //wynik metody to lista wartosci temrpertur[_]
        }
    }
}
