using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data.SqlServerCe;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows;
using System.Collections.ObjectModel;
using System.Windows.Media;
using System.Windows.Input;
using System.Data;
using System.Timers;
using System.Windows.Media.Animation;
namespace Program01.Szczegoly
{
    partial class Repository: Program01.Produkt.Repository
    {
        //temp_5
        public List<Wykres> selectTemp_5(string tabela, string param, string param2, DateTime Tstrat, DateTime Tend)
        {
            // Same flow as selectTemp_2 for Temp_5, Liniowy5 and Min_5/Max_5: read the window, set
            // the labels, compute the range and count alarms. Errors go to a message box, and the
            // points read so far are returned.
            Liniowy5.Series.Clear();
            SqlCeConnection sqlc = new SqlCeConnection("Data Source=" + Plik_Repository.pathProdukt + @"\Emko.sdf");
            DateTime stop = Tend; 
            DateTime start = Tstrat;
            liniowy.Background = Brushes.White;
            liniowy.BorderThickness = new Thickness(0);
            wykres.DataContext = null;
            Min_5 = "-";
            Max_5 = "-";                            
            // Rekordy is shared with every other selectTemp_N, so this resets the count left by
            // any earlier call.
            Rekordy = 0;
            List<Wykres> lista = new List<Wykres>();
            try
            {
                sqlc.Open();
                // Start exclusive and end inclusive, with no ORDER BY. First, middle and last
                // follow the returned row order.
                SqlCeCommand sqlCmd = new SqlCeCommand("SELECT Temp_5, Data, Alarm FROM Parametry WHERE (Data > @start) AND (Data <= @stop) AND (IdProd = @IdProd)", sqlc);
                sqlCmd.Parameters.Add("@start", SqlDbType.DateTime).Value = start;
                sqlCmd.Parameters.Add("@stop", SqlDbType.DateTime).Value = stop;
                // Unlike selectTemp_2 to selectTemp_4, param2 is passed as is, without the DBNull
                // substitution.
                sqlCmd.Parameters.AddWithValue("@IdProd", param2);
                SqlCeDataAdapter da = new SqlCeDataAdapter(sqlCmd);
                DataTable myDataTable = new DataTable(tabela);                
                da.Fill(myDataTable);                
                // One alarm slot per row. j keeps it aligned with lista.
                int[] czyAlarm = new int[myDataTable.Rows.Count];
                int j = 0;
                foreach (DataRow myDataRow in myDataTable.Rows)
                {
                    // Key goes back to a date below as minutes after 1970-01-01. A NULL reading
                    // makes float.Parse throw and ends the call.
                    lista.Add(new Wykres() { Key = UnixSystemTime(Convert.ToDateTime(myDataRow[1])), Value = float.Parse(myDataRow[0].ToString()) });
                    // Alarm must unbox to Int32, otherwise InvalidCastException.
                    czyAlarm[j] = (int)myDataRow[2];
                    j++;
                }
                ObservableCollection<KeyValuePair<String, int>> collection;
                // No rows: three placeholder labels covering the last hour, each with value 0.
                if (lista.Count == 0)
                {
                    collection = new ObservableCollection<KeyValuePair<String, int>>();
                    collection.Add(new KeyValuePair<String, int>((DateTime.Now.AddHours(-1)).ToShortTimeString(), 0));
                    collection.Add(new KeyValuePair<String, int>((DateTime.Now.AddMinutes(-30)).ToShortTimeString(), 0));
                    collection.Add(new KeyValuePair<String, int>((DateTime.Now).ToShortTimeString(), 0));
                    liniowy.DataContext = collection;
                }
                else if (lista.Count > 0)
                {
                    // Middle index. 1 point gives 0, 2 points give 1, 7 points give 3.
                    int dl_0 = lista.Count / 2;
                    ObservableCollection<KeyValuePair<String, int>> collection2 = new ObservableCollection<KeyValuePair<String, int>>();
                    DateTime start_data = new DateTime(1970, 1, 1, 0, 0, 0).AddMinutes(lista[0].Key);
                    DateTime mid_data = new DateTime(1970, 1, 1, 0, 0, 0).AddMinutes(lista[dl_0].Key);
                    DateTime end_data = new DateTime(1970, 1, 1, 0, 0, 0).AddMinutes(lista[lista.Count - 1].Key);
                    collection2.Add(new KeyValuePair<String, int>(start_data.ToString(), 0));
                    collection2.Add(new KeyValuePair<String, int>(mid_data.ToString(), 0));
                    collection2.Add(new KeyValuePair<String, int>(end_data.ToString(), 0));
                    liniowy.DataContext = collection2;
                    // Default culture format with seconds, the same as selectTemp_2.
                    StaticTimeStart = start_data.ToString();
                    StaticTimeMiddle = mid_data.ToString();
                    StaticTimeEnd = end_data.ToString();
                    int Max = 0;
                    int Min = 0;
                    for (int i = 0; i < lista.Count; i++)
                    {
                        // The i == 0 test seeds from the first point, so negative-only data is
                        // handled. The int cast truncates toward zero, so -3.7 is stored as -3.
                        if (i == 0 || lista[i].Value > Max)
                            Max = (int)lista[i].Value;
                        if (i == 0 || lista[i].Value < Min)
                            Min = (int)lista[i].Value;
                    }//for        
                    // Written through the base type name, so these are static. Every Repository
                    // instance sees the last call's result.
                    Program01.Produkt.Repository.Max_5 = Max.ToString();
                    Program01.Produkt.Repository.Min_5 = Min.ToString();
                    // The finally block closes it again. A second Close on a closed connection
                    // does nothing.
                    sqlc.Close();
                }                
                // Counts rows with Alarm == 2. For an empty result the array is empty and the
                // count stays 0.
                for (int i = 0; i < czyAlarm.Length; i++)
                {
                    if (czyAlarm[i] == 2)
                    {
                        Rekordy++;                        
                    }//if
                }//for
            }//try
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }//catch
            finally
            {
                sqlc.Close();
            }
            return lista;
        }

        //temp_6
        public List<Wykres> selectTemp_6(string tabela, string param, string param2, DateTime Tstrat, DateTime Tend)
        {
            // Same flow as selectTemp_5, but for Temp_6, Liniowy6 and Min_6/Max_6.
            Liniowy6.Series.Clear();
            SqlCeConnection sqlc = new SqlCeConnection("Data Source=" + Plik_Repository.pathProdukt + @"\Emko.sdf");
            DateTime stop = Tend;
            DateTime start = Tstrat;
            liniowy.Background = Brushes.White;
            liniowy.BorderThickness = new Thickness(0);
            wykres.DataContext = null;
            Min_6 = "-";
            Max_6 = "-";
            Rekordy = 0;
            List<Wykres> lista = new List<Wykres>();
            try
            {
                sqlc.Open();
                // Start exclusive and end inclusive, so adjacent windows do not return a row
                // twice.
                SqlCeCommand sqlCmd = new SqlCeCommand("SELECT Temp_6, Data, Alarm FROM Parametry WHERE (Data > @start) AND (Data <= @stop) AND (IdProd = @IdProd)", sqlc);
                sqlCmd.Parameters.Add("@start", SqlDbType.DateTime).Value = start;
                sqlCmd.Parameters.Add("@stop", SqlDbType.DateTime).Value = stop;
                // param2 is passed without the DBNull substitution used in selectTemp_2 to
                // selectTemp_4.
                sqlCmd.Parameters.AddWithValue("@IdProd", param2);
                SqlCeDataAdapter da = new SqlCeDataAdapter(sqlCmd);
                DataTable myDataTable = new DataTable(tabela);
                da.Fill(myDataTable);
                int[] czyAlarm = new int[myDataTable.Rows.Count];
                int j = 0;
                foreach (DataRow myDataRow in myDataTable.Rows)
                {
                    lista.Add(new Wykres() { Key = UnixSystemTime(Convert.ToDateTime(myDataRow[1])), Value = float.Parse(myDataRow[0].ToString()) });
                    // Alarm must unbox to Int32.
                    czyAlarm[j] = (int)myDataRow[2];
                    j++;
                }
                ObservableCollection<KeyValuePair<String, int>> collection;
                if (lista.Count == 0)
                {
                    collection = new ObservableCollection<KeyValuePair<String, int>>();
                    collection.Add(new KeyValuePair<String, int>((DateTime.Now.AddHours(-1)).ToShortTimeString(), 0));
                    collection.Add(new KeyValuePair<String, int>((DateTime.Now.AddMinutes(-30)).ToShortTimeString(), 0));
                    collection.Add(new KeyValuePair<String, int>((DateTime.Now).ToShortTimeString(), 0));
                    liniowy.DataContext = collection;
                }
                else if (lista.Count > 0)
                {
                    // For 4 points this gives 2, the upper middle.
                    int dl_0 = lista.Count / 2;
                    ObservableCollection<KeyValuePair<String, int>> collection2 = new ObservableCollection<KeyValuePair<String, int>>();
                    DateTime start_data = new DateTime(1970, 1, 1, 0, 0, 0).AddMinutes(lista[0].Key);
                    DateTime mid_data = new DateTime(1970, 1, 1, 0, 0, 0).AddMinutes(lista[dl_0].Key);
                    DateTime end_data = new DateTime(1970, 1, 1, 0, 0, 0).AddMinutes(lista[lista.Count - 1].Key);
                    collection2.Add(new KeyValuePair<String, int>(start_data.ToString(), 0));
                    collection2.Add(new KeyValuePair<String, int>(mid_data.ToString(), 0));
                    collection2.Add(new KeyValuePair<String, int>(end_data.ToString(), 0));
                    liniowy.DataContext = collection2;
                    StaticTimeStart = start_data.ToString();
                    StaticTimeMiddle = mid_data.ToString();
                    StaticTimeEnd = end_data.ToString();
                    int Max = 0;
                    int Min = 0;
                    // Seeded from the first point. Stored values are truncated toward zero, so
                    // 21.9 becomes 21.
                    for (int i = 0; i < lista.Count; i++)
                    {
                        if (i == 0 || lista[i].Value > Max)
                        {
                            Max = (int)lista[i].Value;
                        }
                        if (i == 0 || lista[i].Value < Min)
                        {
                            Min = (int)lista[i].Value;
                        }
                    }//for        
                    // Static on the base class, so the value is shared by all instances.
                    Program01.Produkt.Repository.Max_6 = Max.ToString();
                    Program01.Produkt.Repository.Min_6 = Min.ToString();
                    sqlc.Close();
                }
                // Counts only Alarm == 2.
                for (int i = 0; i < czyAlarm.Length; i++)
                {
                    if (czyAlarm[i] == 2)
                    {
                        Rekordy++;
                    }//if
                }//for
            }//try
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                sqlc.Close();
            }
            return lista;
        }

        //temp_7
        public List<Wykres> selectTemp_7(string tabela, string param, string param2, DateTime Tstrat, DateTime Tend)
        {
            // Same flow as selectTemp_5, but for Temp_7, Liniowy7 and Min_7/Max_7.
            Liniowy7.Series.Clear();
            SqlCeConnection sqlc = new SqlCeConnection("Data Source=" + Plik_Repository.pathProdukt + @"\Emko.sdf");
            DateTime stop = Tend;
            DateTime start = Tstrat;
            liniowy.Background = Brushes.White;
            liniowy.BorderThickness = new Thickness(0);
            wykres.DataContext = null;
            Min_7 = "-";
            Max_7 = "-";
            Rekordy = 0;
            List<Wykres> lista = new List<Wykres>();
            try
            {
                sqlc.Open();
                // Start exclusive and end inclusive, with no ORDER BY.
                SqlCeCommand sqlCmd = new SqlCeCommand("SELECT Temp_7, Data, Alarm FROM Parametry WHERE (Data > @start) AND (Data <= @stop) AND (IdProd = @IdProd)", sqlc);
                sqlCmd.Parameters.Add("@start", SqlDbType.DateTime).Value = start;
                sqlCmd.Parameters.Add("@stop", SqlDbType.DateTime).Value = stop;
                // param2 is passed as is, with no DBNull substitution.
                sqlCmd.Parameters.AddWithValue("@IdProd", param2);
                SqlCeDataAdapter da = new SqlCeDataAdapter(sqlCmd);
                DataTable myDataTable = new DataTable(tabela);
                da.Fill(myDataTable);
                int[] czyAlarm = new int[myDataTable.Rows.Count];
                int j = 0;
                foreach (DataRow myDataRow in myDataTable.Rows)
                {
                    lista.Add(new Wykres() { Key = UnixSystemTime(Convert.ToDateTime(myDataRow[1])), Value = float.Parse(myDataRow[0].ToString()) });
                    // Alarm must unbox to Int32.
                    czyAlarm[j] = (int)myDataRow[2];
                    j++;
                }
                ObservableCollection<KeyValuePair<String, int>> collection;
                if (lista.Count == 0)
                {
                    collection = new ObservableCollection<KeyValuePair<String, int>>();
                    collection.Add(new KeyValuePair<String, int>((DateTime.Now.AddHours(-1)).ToShortTimeString(), 0));
                    collection.Add(new KeyValuePair<String, int>((DateTime.Now.AddMinutes(-30)).ToShortTimeString(), 0));
                    collection.Add(new KeyValuePair<String, int>((DateTime.Now).ToShortTimeString(), 0));
                    liniowy.DataContext = collection;
                }
                else if (lista.Count > 0)
                {
                    // A single point makes start, middle and end the same time.
                    int dl_0 = lista.Count / 2;
                    ObservableCollection<KeyValuePair<String, int>> collection2 = new ObservableCollection<KeyValuePair<String, int>>();
                    DateTime start_data = new DateTime(1970, 1, 1, 0, 0, 0).AddMinutes(lista[0].Key);
                    DateTime mid_data = new DateTime(1970, 1, 1, 0, 0, 0).AddMinutes(lista[dl_0].Key);
                    DateTime end_data = new DateTime(1970, 1, 1, 0, 0, 0).AddMinutes(lista[lista.Count - 1].Key);
                    collection2.Add(new KeyValuePair<String, int>(start_data.ToString(), 0));
                    collection2.Add(new KeyValuePair<String, int>(mid_data.ToString(), 0));
                    collection2.Add(new KeyValuePair<String, int>(end_data.ToString(), 0));
                    liniowy.DataContext = collection2;
                    StaticTimeStart = start_data.ToString();
                    StaticTimeMiddle = mid_data.ToString();
                    StaticTimeEnd = end_data.ToString();

                    int Max = 0;
                    int Min = 0;
                    // The first point seeds Max and Min. The int cast truncates toward zero.
                    for (int i = 0; i < lista.Count; i++)
                    {
                        if (i == 0 || lista[i].Value > Max)
                        {
                            Max = (int)lista[i].Value;
                        }
                        if (i == 0 || lista[i].Value < Min)
                        {
                            Min = (int)lista[i].Value;
                        }
                    }//for        
                    // Static on the base class, so every instance sees the last result.
                    Program01.Produkt.Repository.Max_7 = Max.ToString();
                    Program01.Produkt.Repository.Min_7 = Min.ToString();
                    sqlc.Close();
                }
                // Counts only Alarm == 2 and runs for empty results too.
                for (int i = 0; i < czyAlarm.Length; i++)
                {
                    if (czyAlarm[i] == 2)
                    {
                        Rekordy++;
                    }//if
                }//for
            }//try
            catch (Exception e)
            {
                // Failures are reported here and not rethrown. Rekordy stays 0 and Min_7/Max_7
                // stay "-".
                MessageBox.Show(e.Message);
            }
            finally
            {
                sqlc.Close();
            }
            return lista;
        }
    }
}
