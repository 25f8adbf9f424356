/*
 * Turns a product's logged readings over a chosen period into a PDF report and, when an email is
 * set and license_vers is 1, queues and posts it. genrePdf builds the file name and POST fields
 * from the requested times, widens the query start by one day and loads rows through
 * getLogsFromDb. It then fills HTML templates from Raporty\modules with header data, min/max
 * values, a chart bitmap and one row per entry. The ordered HTML pieces go to genre_pdf, then
 * send_Autoreport builds the form string, adds a Raport to the shared queue and calls
 * sendArrayPOST. refreshListControler resets the details state and reloads messages.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Program01.Plik;
using Program01.Szczegoly;
using Program01.Wiadomosci;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Windows.Media;

namespace Program01.Produkt
{
     partial class Controler : Repository
    {
         /// <summary>
         /// Each Controler instance creates its own repository and helper objects here.
         /// </summary>
         Plik.Repository Plik_Repo = new Plik.Repository();
         Baza.Repository Baza_Repo = new Baza.Repository();
         Szczegoly.Repository Szczegoly_Repository = new Szczegoly.Repository();
         Program01.Conf.Model Conf_model = new Program01.Conf.Model();
         Communication.Repository Communication_Repository = new Program01.Communication.Repository();
         public float Nastawa = 0;
         public int OptionDetails = 0;
         Wiadomosci.Repository Wiadomosci_Repository = new Program01.Wiadomosci.Repository();
         public int marginMessage = 0;
         /// <summary>
         /// Holds the moment this Controler was constructed.
         /// </summary>
         public DateTime czas = DateTime.Now; 
       
        PieSeries pieSerie = new PieSeries();
       /// <summary>
       /// Both start as a dash placeholder string.
       /// </summary>
       public  String Min = "-", Max = "-";

        //robocze tresci po dodaniu filrowania po czasie

    
        long TimeStatusNow = 0;
        long NextTime = 0;
        long TimeNow = 0;
        long NextCheckTime = 0;

        
        long MinutesNow = 0;
        long MinutesNext= 0;

        long MsgMinNext = 0;
        long MsgMinNow = 0;

        public JsonCommunication JsonComm = new Program01.JsonCommunication();

        public ImageBrush brushdiodaBuzzerOff = new ImageBrush();
        public ImageBrush brushdiodaBuzzerOn = new ImageBrush();
        public System.Windows.Controls.StackPanel panel = new System.Windows.Controls.StackPanel();

      
        int counterOnLine = 0;
        /// <summary>
        /// Static, so its value is shared by every Controler instance.
        /// </summary>
        public static int sendMac =0;
        /// <summary>
        /// Three separate timers; dispatcherTimer and DisPatcherTimer differ only in letter case
        /// and are distinct fields.
        /// </summary>
        public System.Windows.Threading.DispatcherTimer dispatcherTimer = new System.Windows.Threading.DispatcherTimer();
        public System.Windows.Threading.DispatcherTimer DisPatcherTimer = new System.Windows.Threading.DispatcherTimer();
        public System.Windows.Threading.DispatcherTimer DisPatcherToList = new System.Windows.Threading.DispatcherTimer();
 
        /// <summary>
        /// Static, so one Style object is shared by all instances.
        /// </summary>
        public static System.Windows.Style mouseover = new System.Windows.Style();

        public List<ProduktParams> ListaParametrow = new List<ProduktParams> { };


     
        public Controler() 
        {
            
        }

       public void refreshListControler()
       {
         
           // The grid is collapsed and option set to 0, then to 11 after a 100 ms Thread.Sleep;
           // the sleep blocks the calling thread, so on the UI thread the window is frozen for
           // that time.
           Repository.SzczegolyGrid.Height = 0;
           Repository.option = 0;

           System.Threading.Thread.Sleep(100);

           Repository.option = 11;
           clearArrayMessage();
           // BackFromDetails is 1 only while getMessageFromDb runs and goes back to 0 right after,
           // together with inDetails.
           BackFromDetails = 1;

           Wiadomosci_Repository.getMessageFromDb();
           BackFromDetails = 0;
           inDetails = 0;
       }

      
        public void genrePdf(Program01.Szczegoly.Model details)
        {


            // The product found by the details ID supplies ReportMaxTemp, ReportMinTemp, Widok and
            // the product type used below.
            Model produkt = findById(details.ID);

            // Both times use the ddMMyy HHmm format, so the base name is the ID, start and end
            // joined by underscores, each time part holding a space between date and time.
            string data = details.ReportStartTime.ToString("ddMMyy HHmm");
            string dataend = details.ReportEndTime.ToString("ddMMyy HHmm");

            string filename = details.ID + "_" + data + "_" + dataend;
            
            Wiadomosci_Repository.getFileName(filename);

            // The POST fields use Unix seconds of the requested start and end, taken before the
            // start is moved back a day.
            string Data = UnixSysTimeSec(details.ReportStartTime).ToString();
            string Dataend = UnixSysTimeSec(details.ReportEndTime).ToString();


            string[] PostMsg = new string[] { get_Email(), Data, Dataend };

            // The name from findUniqueName, checked against the Raporty folder, replaces the base
            // name; the PDF path and details.RaportName use this result.
            filename = Szczegoly_Repository.findUniqueName(Plik_Repo.pathProdukt+"\\Raporty", data, dataend, details.ID );

            string plik = Plik_Repo.pathProdukt + "\\Raporty\\" + filename + ".pdf";
            details.RaportName = plik;

            // The start moves one day earlier only after the name and POST fields exist, so the
            // query, list padding and header dates use the widened start while the name keeps the
            // requested one.
            details.ReportStartTime = details.ReportStartTime.AddDays(-1);
            Szczegoly_Repository.getList(UnixSystemTime(details.ReportStartTime), UnixSystemTime(details.ReportEndTime), details.ID, produkt, details.ReportStartTime, details.ReportEndTime);
            DataTable allRap = getLogsFromDb(details);

            List<ReportValue> list = new List<ReportValue>();
            List<ReportValue> listAll = new List<ReportValue>();
            List<KeyValuePair<string, string>> PlotListAL = new List<KeyValuePair<string, string>>();
            List<KeyValuePair<string, string>> PlotAlarm = new List<KeyValuePair<string, string>>();

          
                // Rows are read by position: column 0 is the timestamp, columns 1 to 4 the
                // temperatures and column 5 the alarm value, where "0" means no alarm.
                foreach (DataRow item in allRap.Rows)
                {
                    list.Add(new ReportValue
                    {
                        data = Convert.ToDateTime(item[0].ToString()).ToString("yyyy-MM-dd HH:mm"),
                        Temp_1 = item[1].ToString(),
                        Temp_2 = item[2].ToString(),
                        Temp_3 = item[3].ToString(),
                        Temp_4 = item[4].ToString(),
                        Alarm = item[5].ToString()
                    });
                    // Only rows with a non-zero alarm go into PlotAlarm; its count fills
                    // $alarm_count.
                    if (item[5].ToString() != "0")
                        PlotAlarm.Add(new KeyValuePair<string, string>(System.DateTime.Parse(item[0].ToString()).ToString("yyyy-MM-dd HH:mm"), item[5].ToString()));
                }
                // The result of listParams sets how many table rows are written.
                listAll = listParams(details.ReportStartTime, details.ReportEndTime, list);
                foreach (DataRow row in allRap.Rows)
                {

                    if (row[5].ToString() != "0")
                        PlotListAL.Add(new KeyValuePair<string, string>(System.DateTime.Parse(row[0].ToString()).ToString("yyyy-MM-dd HH:mm"), row[5].ToString()));
                }
                // The filtered alarm list goes through listParamsReport with argument 2; its count
                // fills $count_date and it is indexed in step with listAll in the row loop.
                PlotListAL = listParamsReport(details.ReportStartTime, details.ReportEndTime, PlotListAL, 2);
            

            long time_all = UnixTimeNowHours(details.ReportStartTime, details.ReportEndTime);

            // stworzenie arraya stringów z html
            string top = Plik_Repo.PathExe + @"\Raporty\modules\top.html";
            string top_r = Plik_Repo.readFile(top);

            // Each placeholder is replaced in turn and the returned string reassigned, so every
            // call builds on the previous result.
            top_r = replace_in_file(top_r, "$data_create", Convert.ToString(DateTime.Now));
            top_r = replace_in_file(top_r, "$Logo", Plik_Repo.pathProdukt + @"\images\ReportLogo.png");
            top_r = replace_in_file(top_r, "$nazwa", details.Name);
            top_r = replace_in_file(top_r, "$count_date", PlotListAL.Count.ToString());
            top_r = replace_in_file(top_r, "$start", details.ReportStartTime.ToShortDateString());
            top_r = replace_in_file(top_r, "$stop", details.ReportEndTime.ToShortDateString());
            top_r = replace_in_file(top_r, "$alarm_count", PlotAlarm.Count.ToString());
            top_r = replace_in_file(top_r, "$time_all", time_all.ToString());

            string stats = Plik_Repo.PathExe + @"\Raporty\modules\max_min_T1.html";
            string stats_r = Plik_Repo.readFile(stats);
            // Temperature 1 limits come from the product with " - " when null; limits 2 to 4 are
            // taken from the static Repository fields as they are.
            if (produkt.ReportMaxTemp != null)
                stats_r = replace_in_file(stats_r, "$max_t1", produkt.ReportMaxTemp.ToString());
            else stats_r = replace_in_file(stats_r, "$max_t1", " - ");
            stats_r = replace_in_file(stats_r, "$max_t2", Repository.Max_2);
            stats_r = replace_in_file(stats_r, "$max_t3", Repository.Max_3);
            stats_r = replace_in_file(stats_r, "$max_t4", Repository.Max_4);
          
            if (produkt.ReportMinTemp != null)
                stats_r = replace_in_file(stats_r, "$min_t1", produkt.ReportMinTemp.ToString());
            else stats_r = replace_in_file(stats_r, "$min_t1", " - ");
            stats_r = replace_in_file(stats_r, "$min_t2", Repository.Min_2);
            stats_r = replace_in_file(stats_r, "$min_t3", Repository.Min_3);
            stats_r = replace_in_file(stats_r, "$min_t4", Repository.Min_4);  
            
            
            //pirzeda na zrzut chart
            Repository.AutoClosingMessageBox.Show(".", "Caption", 400);

            // The bitmap is regenerated only when Widok is 1; the wykres template always points at
            // images\Temp_1.bmp under pathProdukt.
            if (produkt.Widok == 1)
            {
                Chart chart = Szczegoly_Repository.selectChart(1);
                CreateSaveBitmap(Repository.chartLiniowy, "Temp_1.bmp");
            }

            
            string wykres = Plik_Repo.PathExe + @"\Raporty\modules\wykres.html";
            string wykres_r = Plik_Repo.readFile(wykres);
            wykres_r = replace_in_file(wykres_r, "$wykres", Plik_Repo.pathProdukt + @"\images\Temp_1.bmp");


            string log_top = Plik_Repo.PathExe + @"\Raporty\modules\top_log_row_T1.html";
            string log_top_r = Plik_Repo.readFile(log_top);


            string rowFile = Plik_Repo.PathExe + @"\Raporty\modules\log_row.html";
            string row_r = Plik_Repo.readFile(rowFile);
           

            // Slot 0 holds header, statistics, chart and log-header HTML, slots 1 to listAll.Count
            // one row each, and the last slot the closing tags; with 3 rows the array has 5
            // entries.
            string[] tab = new string[listAll.Count + 2];
           

            for (int i = 0; i < listAll.Count; i++)
            {
 
            string new_row = replace_in_file(row_r, "$data", listAll[i].data.ToString());
            new_row = replace_in_file(new_row, "$temp1", listAll[i].Temp_1.ToString());
            // Columns filled by type: type 2 fills temperatures 1 to 4, type 3 fills 1, 3 and 4,
            // type 4 fills 1 and 4, any other type only temperature 1.
            if (produkt.getTypProduktu() == 2)
                new_row = replace_in_file(new_row, "$temp2", listAll[i].Temp_2.ToString());
            if (produkt.getTypProduktu() == 2 || produkt.getTypProduktu() == 3)
                new_row = replace_in_file(new_row, "$temp3", listAll[i].Temp_3.ToString());
            if (!(produkt.getTypProduktu() != 2 && produkt.getTypProduktu() != 3) || produkt.getTypProduktu() == 4)
                new_row = replace_in_file(new_row, "$temp4", listAll[i].Temp_4.ToString());
            // PlotListAL is read at the same index, so it must hold at least listAll.Count entries
            // or this throws.
            new_row = replace_in_file(new_row, "$alarm", PlotListAL[i].Value.ToString());
            tab[i + 1] = new_row;
            
            }

        
            string down = "</table></body></html>";
            tab[0] = top_r + stats_r + wykres_r + log_top_r;
            tab[tab.Length - 1] = down;

            // The PDF is written from the ordered pieces, then sent with the requested end time in
            // Unix seconds.
            genre_pdf(tab, plik, filename);
            send_Autoreport(plik, PostMsg, Dataend);


        }


        public void send_Autoreport(string nazwa, string[] PostMsg, string dateend)
        {
            // Sending happens only with a non-empty email and license_vers equal to 1; otherwise
            // the method does nothing.
            if (Repository.Email != "" && Repository.license_vers == 1)
            {
                try
                {
                    using (var client = new WebClient())
                    {

                    }

                    string[] fileData = null;
                    byte[] encodedfile;
                    encodedfile = System.IO.File.ReadAllBytes(nazwa);
                    FileInfo fi = new FileInfo(nazwa);

                    // fileData carries the report path, its byte size as text and the type "PDF"
                    // into commendGen.
                    fileData = new[] { nazwa, fi.Length.ToString(), "PDF" };

                    String scom = commendGen(arr, PostMsg, fileData, Repository.mcom, dateend);

                    string[] daneWysylki = new string[2];

                    // Convert.ToInt32 throws for non-numeric or out-of-range text, which the empty
                    // catch swallows. The size is file[1] plus the end time plus 203, e.g. 1000 +
                    // 2000 + 203 = 3203.
                    long dateEndValue = Convert.ToInt32(dateend);
                    long fileLen = Convert.ToInt32(file[1]) + dateEndValue + 203;

                    // The body joins email, start, end, size, mcom and scom as key=value pairs
                    // separated by ampersands.
                    string sendData = "email=" + PostMsg[0] + "&datestart=" + PostMsg[1] + "&dateend=" + PostMsg[2] + "&size=" + fileLen.ToString() + "&mcom=" + Repository.mcom + "&scom=" + scom;
                    daneWysylki[0] = sendData;
                    daneWysylki[1] = nazwa;


                    // The report takes the pre-incremented Id_Report, starts with send at 0 and
                    // enters the shared GlobalElements.Kolejka_Raportow before the POST is issued.
                    Raport send = new Raport();
                    send.sgetArray = daneWysylki;
                    send.id = ++Repository.Id_Report;
                    send.send = 0;
                    GlobalElements.Kolejka_Raportow.Add(send);

                    Baza_Repo.sendArrayPOST(GlobalElements.URL, null, send);

                }
                catch (Exception) { }
                // clearArrayString runs after the try block whether or not sending failed, but
                // only inside the email and licence branch.
                clearArrayString(file);
            }


        }

















    }
}
