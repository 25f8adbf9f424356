/*
 * Reads one product's logged temperature rows from the local SQL Server Compact database and
 * supplies the pieces of a PDF report: key replacement in HTML, HTML-to-PDF conversion through
 * Pechkin, saving a chart as a BMP image, and iTextSharp paragraphs. The static fields are shared
 * by every Repository instance, including the Szczegoly subclass that draws on wykres.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO;
using Pechkin;
using Pechkin.Synchronized;
using ESCO4.Produkt;

namespace Program01.Produkt
{
    partial class Repository : GlobalElements
    {
        /// <summary>
        /// Static, so one chart serves all Repository instances; the Szczegoly series methods add
        /// to it, so it must be set before they run.
        /// </summary>
        public static Chart wykres;
        public static string Min_2, Min_3, Min_4, Min_5, Min_6, Min_7, Min_8;
        public static string Max_2, Max_3, Max_4, Max_5, Max_6, Max_7, Max_8;
        public static int BackFromDetails;
        /// <summary>
        /// Read by showGridAfterKonfig: 1 widens the details grid, any other value the wrap grid.
        /// </summary>
        public static int inDetails;
        public static int IdDetails;
        public static int formMode;
        public static int raprot_is_genered;
        /// <summary>
        /// Returns the product's Parametry rows whose Data lies between ReportStartTime and
        /// ReportEndTime, both ends included; the DataTable stays usable after the connection
        /// closes.
        /// </summary>
        public DataTable getLogsFromDb(Szczegoly.Model details)
        {
            using (SqlCeConnection sqlCeConnection = new SqlCeConnection("Data Source=" + Plik_Repository.pathProdukt + "\\Emko.sdf"))
            {
                sqlCeConnection.Open();

                SqlCeCommand sqlCeCommand = new SqlCeCommand("SELECT Data, Temp, Temp_2, Temp_3, Temp_4, Alarm FROM Parametry WHERE (Data >= @TimeStart) AND (Data <= @TimeEnd) AND (IdProd = @IdProd)", sqlCeConnection);
                sqlCeCommand.Parameters.Add("@TimeStart", SqlDbType.DateTime).Value = details.ReportStartTime;
                sqlCeCommand.Parameters.Add("@TimeEnd", SqlDbType.DateTime).Value = details.ReportEndTime;
                sqlCeCommand.Parameters.AddWithValue("@IdProd", details.ID);
                SqlCeDataAdapter sqlCeDataAdapter = new SqlCeDataAdapter(sqlCeCommand);
                DataTable dt = new DataTable("Parametry");
                sqlCeDataAdapter.Fill(dt);
                // Added after the fill, so every returned row holds DBNull in Value and Key until
                // a caller sets them.
                dt.Columns.Add("Value", typeof(System.String));
                dt.Columns.Add("Key", typeof(int));

                return dt;
            }
        }

        //podmiana klucza $... w szablonie html na wartosc
        public string replace_in_file(string html, string klucz, string wartosc)
        {
            return html.Replace(klucz, wartosc);
        }

        //sklejenie czesci html raportu i zapis pdf do pliku source
        public void genre_pdf(string[] html, string source, string file_name)
        {
            // Parts are joined with no separator, and an existing file at source is overwritten.
            string dokument = string.Join("", html);
            byte[] pdf = new SynchronizedPechkin(new GlobalConfig()).Convert(new ObjectConfig(), dokument);
            File.WriteAllBytes(source, pdf);
        }

        //zrzut wykresu do pliku bmp w folderze images
        public void CreateSaveBitmap(Chart chart, string file_name)
        {
            // The folder is created when missing, and a file of the same name is replaced.
            string path = Plik_Repository.pathProdukt + "\\images\\" + file_name;
            // Layout is updated first so ActualWidth and ActualHeight are current; at 96 dpi an
            // 800 by 400 chart becomes an 800 by 400 pixel image.
            chart.UpdateLayout();
            RenderTargetBitmap bitmap = new RenderTargetBitmap((int)chart.ActualWidth, (int)chart.ActualHeight, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(chart);
            // Bgr24 drops the alpha channel before BMP encoding.
            FormatConvertedBitmap bitmap24 = new FormatConvertedBitmap(bitmap, PixelFormats.Bgr24, null, 0);
            BmpBitmapEncoder encoder = new BmpBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap24));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (FileStream stream = new FileStream(path, FileMode.Create))
            {
                encoder.Save(stream);
            }
        }

        //tekst do paragrafu pdf: align 0 lewo, 1 srodek, 2 prawo
        public iTextSharp.text.Paragraph text_convert_DPF(string text, int align, int size)
        {
            // align goes straight to iTextSharp's Alignment, and size sets the paragraph font's
            // size.
            iTextSharp.text.Paragraph paragraph = new iTextSharp.text.Paragraph(text);
            paragraph.Font.Size = size;
            paragraph.Alignment = align;
            return paragraph;
        }
    }
}
