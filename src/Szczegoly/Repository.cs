/*
 * Holds the detail-view state shared by the charts and builds the PDF report for a product. The
 * static Chart and Grid fields are single instances shared by every Repository object, and
 * selectChart maps an option number to one of them. genrePdf reads log rows for the report window
 * and fills HTML templates from the Modules folder with product data, counts and the Min/Max
 * strings left by the selectTemp methods. It renders the main chart to a bitmap for one view type,
 * then passes the header, one piece per table row and the closing tags to genre_pdf.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;

namespace Program01.Szczegoly
{
    partial class Repository : Program01.Produkt.Repository
    {
        private DataSet ds = new DataSet();
        private Program01.Baza.Repository Baza_Repository = new Program01.Baza.Repository();
        private Program01.Produkt.Repository Produkt_Repository = new Program01.Produkt.Repository();
        public Grid View1 = new Grid();
        public Grid View2 = new Grid();
        public Grid View3 = new Grid();
        public Grid View4 = new Grid();
        public Grid View5 = new Grid();
        public Grid View6 = new Grid();
        public Grid View7 = new Grid();
        public Grid View8 = new Grid();
        private Program01.Plik.Repository Plik_Repository = new Program01.Plik.Repository();
        public Grid GridCharts = new Grid();
        public Grid Chart1 = new Grid();
        public Grid GridKolowy = new Grid();

        public Repository() { }

        /// <summary>
        /// Creates one Wiadomosci.Repository when the type is initialized and stores that same
        /// instance in both Wiadomosci_Repository and Wiadomosci_Repository1.
        /// </summary>
        public static Wiadomosci.Repository Wiadomosci_Repository1 = Wiadomosci_Repository = new Program01.Wiadomosci.Repository();
        /// <summary>
        /// The charts and grids below are static, so every Repository instance draws into and reads
        /// from the same objects.
        /// </summary>
        public static Chart wykres2 = new Chart();
        /// <summary>
        /// The selectTemp methods set this chart's DataContext to their three time-label points.
        /// </summary>
        public static Chart liniowy = new Chart();
        public static Chart WykresRaportu = new Chart();
        public static Chart Liniowy2 = new Chart();
        public static Grid GridLiniowy2 = new Grid();
        public static Chart Liniowy3 = new Chart();
        public static Grid GridLiniowy3 = new Grid();
        public static Chart Liniowy4 = new Chart();
        public static Grid GridLiniowy4 = new Grid();
        public static Chart Liniowy5 = new Chart();
        public static Grid GridLiniowy5 = new Grid();
        public static Chart Liniowy6 = new Chart();
        public static Grid GridLiniowy6 = new Grid();
        public static Chart Liniowy7 = new Chart();
        public static Grid GridLiniowy7 = new Grid();
        public static Chart Liniowy8 = new Chart();
        public static Grid GridLiniowy8 = new Grid();

        /// <summary>
        /// Directory holding the entry assembly's file, computed once at type initialization.
        /// </summary>
        public static string pathFromexe = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
        public static Pie PieChart = new Pie();
        /// <summary>
        /// Option 1 gives wykres and options 2 to 8 give Liniowy2 to Liniowy8. Any other value,
        /// such as 0 or 9, returns the new Chart created on the first line, which is none of the
        /// shared charts.
        /// </summary>
        public Chart selectChart(int option)
        {
            Chart ChartType = new Chart();
            switch (option)
            {
                
                case 1:
                    ChartType = wykres;
                    break;
                case 2:
                    ChartType = Liniowy2;
                    break;
                case 3:
                    ChartType = Liniowy3;
                    break;
                case 4:
                    ChartType = Liniowy4;
                    break;
                case 5:
                    ChartType = Liniowy5;
                    break;
                case 6:
                    ChartType = Liniowy6;
                    break;
                case 7:
                    ChartType = Liniowy7;
                    break;
                case 8:
                    ChartType = Liniowy8;
                    break;
                   
            }

            return ChartType;
        }
        /// <summary>
        /// Builds and writes the PDF report for produkt over the report window in details. Any
        /// exception reaches the caller.
        /// </summary>
        public void genrePdf(Model details, Produkt.Model produkt)
        {
            try
            {
                // Moves the start two minutes earlier on the caller's own details object, so a
                // second call with the same object starts two more minutes earlier.
                details.ReportStartTime = details.ReportStartTime.AddMinutes(-2);

                // Product name, an underscore, then the current hour and minute, a space, and day,
                // month and two-digit year. At 14:05, for example, the name ends in _1405 followed
                // by the date digits.
                string file_name = produkt.getName() + "_" + DateTime.Now.ToString("HHmm ddMMyy");

                Console.WriteLine("html to pdf");


                Wiadomosci_Repository.getFileName(file_name);
                Console.WriteLine("pobieranie nazwy");
                string str = null;
                string destinationPath = Plik_Repository.pathProdukt + "\\Raporty\\" + file_name + ".pdf";
                // The PDF goes to a subfolder of the user's Personal folder, created when missing.
                // This path replaces the one built from pathProdukt above.
                string SubPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "TelvovelPC");

                bool isExists = Directory.Exists(SubPath);

                if (!isExists)
                    Directory.CreateDirectory(SubPath);
                destinationPath = SubPath + "\\" + file_name + ".pdf";
                // A non-empty details.source is kept; only a null or empty one takes the computed
                // path.
                if (details.source == null|| details.source == "")
                    details.source = destinationPath;
                DataTable dt = getLogsFromDb(details);
                List<ReportValue> list = new List<ReportValue>();
                List<ReportValue> listt = new List<ReportValue>();
                List<KeyValuePair<string, string>> listX = new List<KeyValuePair<string, string>>();
                List<KeyValuePair<string, string>> logList = new List<KeyValuePair<string, string>>();

                getList(UnixSystemTime(details.ReportStartTime), UnixSystemTime(details.ReportEndTime), details.ID, produkt, details.ReportStartTime, details.ReportEndTime);


                // Columns are read by position: 0 is the date, 1 to 4 are the four temperatures
                // and 5 is the alarm. Temp_1 is reformatted to one decimal, so 21.73 becomes
                // "21.7" and 5 becomes "5.0". Temp_2 to Temp_4 are kept as stored text.
                foreach (DataRow row in dt.Rows)
                {
                    list.Add(new ReportValue
                    {
                        data = Convert.ToDateTime(row[0].ToString()).ToString("yyyy-MM-dd HH:mm"),
                         Temp_1 = float.Parse(row[1].ToString()).ToString("#0.0"),
                        Temp_2 = row[2].ToString(),
                        Temp_3 = row[3].ToString(),
                        Temp_4 = row[4].ToString(),
                        Alarm = row[5].ToString(),
                    });
                    logList.Add(new KeyValuePair<string, string>(DateTime.Parse(row[0].ToString()).ToString("yyyy-MM-dd HH:mm"), row[5].ToString()));

                }
                // listt, not list, supplies the table rows written below.
                listt = listParams(details.ReportStartTime, details.ReportEndTime, list);
                foreach (DataRow row in dt.Rows)
                {

                    // Only rows whose alarm text is not "0" go into listX. Its Count becomes
                    // $alarm_count, and listParamsReport turns it into list3.
                    if (row[5].ToString() != "0")
                        listX.Add(new KeyValuePair<string, string>(DateTime.Parse(row[0].ToString()).ToString("yyyy-MM-dd HH:mm"), row[5].ToString()));

                    logList.Add(new KeyValuePair<string, string>(DateTime.Parse(row[0].ToString()).ToString("yyyy-MM-dd HH:mm"), row[2].ToString()));
                }


                List<KeyValuePair<string, string>> list3 = listParamsReport(details.ReportStartTime, details.ReportEndTime, listX, 2);
                long Hour = UnixTimeNowHours(details.ReportStartTime, details.ReportEndTime);


                // Each template is read from Modules under the application base directory, and its
                // $ placeholders are replaced one by one.
                string path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Modules\", "top.html");
                string html = Plik_Repository.readFile(path);
                html = replace_in_file(html, "$data_create", Convert.ToString(DateTime.Now));
                html = replace_in_file(html, "$Logo", Plik_Repository.pathProdukt + "\\images\\ReportLogo.png");
                html = replace_in_file(html, "$nazwa", produkt.Name);
                html = replace_in_file(html, "$count_date", list3.Count.ToString());
                html = replace_in_file(html, "$start", details.ReportStartTime.ToString("yyyy-MM-dd HH:mm"));
                html = replace_in_file(html, "$stop", details.ReportEndTime.ToString("yyyy-MM-dd HH:mm"));
                html = replace_in_file(html, "$alarm_count", listX.Count.ToString());
                html = replace_in_file(html, "$time_all", Hour.ToString());

                string path2 = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Modules\", "min_max.html");
                string html1 = Plik_Repository.readFile(path2);
                // The temperature 1 limits come from the product's ReportMaxTemp and
                // ReportMinTemp, or " - " when null. Temperatures 2 to 4 use the static Max_N and
                // Min_N strings last set by selectTemp_2 to selectTemp_4, which hold "-" when
                // their window was empty.
                if (produkt.ReportMaxTemp != null)
                    html1 = replace_in_file(html1, "$max_t1", produkt.ReportMaxTemp.ToString());
                else
                    html1 = replace_in_file(html1, "$max_t1", " - ");
                html1 = replace_in_file(html1, "$max_t2", Program01.Produkt.Repository.Max_2);
                html1 = replace_in_file(html1, "$max_t3", Program01.Produkt.Repository.Max_3);
                html1 = replace_in_file(html1, "$max_t4", Program01.Produkt.Repository.Max_4);
                if  (produkt.ReportMinTemp != null)
                    html1 = replace_in_file(html1, "$min_t1", produkt.ReportMinTemp.ToString());
                else
                    html1 = replace_in_file(html1, "$min_t1", " - ");
                html1 = replace_in_file(html1, "$min_t2", Program01.Produkt.Repository.Min_2);
                html1 = replace_in_file(html1, "$min_t3", Program01.Produkt.Repository.Min_3);
                html1 = replace_in_file(html1, "$min_t4", Program01.Produkt.Repository.Min_4);


                Repository.AutoClosingMessageBox.Show(".", "Caption", 400);
                // The wykres bitmap is regenerated only for Widok 1, after deleting an older file
                // of the same name. The $wykres placeholder below gets this bitmap path for every
                // Widok value, whether or not the file exists.
                if (produkt.Widok == 1)
                {
                    if (File.Exists(Plik_Repository.pathProdukt + "\\images\\raport\\" + file_name + ".bmp"))
                    {
                        File.Delete(Plik_Repository.pathProdukt + "\\images\\raport\\" + file_name + ".bmp");
                    }
                    CreateSaveBitmap(wykres, "\\raport\\" + file_name + ".bmp");
                }
                string path3 = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Modules\", "wykres.html");
                string html2 = Plik_Repository.readFile(path3);
                html2 = replace_in_file(html2, "$wykres", Plik_Repository.pathProdukt + "\\images\\raport\\" + file_name + ".bmp");

                //table
                string path4 = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Modules\", "top_log_row.html");
                string html3 = Plik_Repository.readFile(path4);
                string path4_1 = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Modules\", "log_row.html");
                string logs_row = Plik_Repository.readFile(path4_1);

                // One slot per table row, plus a header slot at 0 and a closing slot at the end.
                // For example, a listt.Count of 3 gives length 5, with rows in slots 1 to 3.
                string[] log_row = new string[listt.Count + 2];

                for (int i = 0; i < listt.Count; i++)
                {
                    // list3 is indexed with the same i as listt, so it must have at least
                    // listt.Count entries or the loop throws.
                    string row_replace = replace_in_file(logs_row, "$data", listt[i].data.ToString());
                    row_replace = replace_in_file(row_replace, "$temp1", listt[i].Temp_1.ToString());
                    // The product type decides which temperature columns are filled: $temp2 only
                    // for type 2, $temp3 for types 2 and 3, and $temp4 for types 2, 3 and 4,
                    // because the negated condition reduces to type 2 or 3. For type 1, only
                    // $data, $temp1 and $alarm are replaced.
                    if (produkt.getTypProduktu() == 2) row_replace = replace_in_file(row_replace, "$temp2", listt[i].Temp_2.ToString());
                    if (produkt.getTypProduktu() == 2 || produkt.getTypProduktu() == 3) row_replace = replace_in_file(row_replace, "$temp3", listt[i].Temp_3.ToString());
                    if (!(produkt.getTypProduktu() != 2 && produkt.getTypProduktu() != 3) || produkt.getTypProduktu() == 4) row_replace = replace_in_file(row_replace, "$temp4", listt[i].Temp_4.ToString());
                    row_replace = replace_in_file(row_replace, "$alarm", list3[i].Value.ToString());

                    log_row[i + 1] = row_replace;

                }
                string path5 = "</table></body></html>";

                // Header text: the top, min_max, chart and table-head templates, in that order.
                str = html + html1+ html2 + html3;

                //setup main document
                log_row[0] = str;
                log_row[log_row.Length - 1] = path5;

                // Hands genre_pdf the ordered pieces, the destination path and the file name.
                genre_pdf(log_row, details.source, file_name);
                // Afterwards getList runs once more for the hour ending now, with
                // produkt.SlaveIdParam in place of details.ID.
                getList(UnixSystemTime(System.DateTime.Now.AddHours(-1)), UnixSystemTime(System.DateTime.Now), produkt.SlaveIdParam, produkt, System.DateTime.Now.AddHours(-1), System.DateTime.Now);
                    
            }
            catch (System.Exception )
            {
                // throw; rethrows the same exception with its original stack trace.
                throw;
            }
        }

    }
}
