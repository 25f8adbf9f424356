/*
 * Builds and manages the on-screen message list. Rows are created as Model objects, laid out into
 * the shared static MessageContent grid, and tracked in the base class's ArrayMessage array with
 * the newest first. Messages arrive through addMessage, which builds a row when the current view
 * wants it. Unless BackFromDetails is 1, addMessage also saves the message through saveAlarmToDb.
 * getMessageFromDb and showMsgForDetails reload the current run's messages from a local SQL Server
 * Compact file, clearing the grid and array first. During those reloads BackFromDetails is 1, set
 * by ToList or by showMsgForDetails, so reloaded rows are not saved again. MessageListView builds
 * the header bar and scroll area around MessageContent, and ToList leaves the message panel and
 * reloads the list.
 */
using ESCO4.Produkt;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using Program01.Baza;
using Program01.Plik;
using Program01.Produkt;



namespace Program01.Wiadomosci
{
    class Repository : Program01.Produkt.Repository
    {
        /// <summary>
        /// Static, so every instance shares one list grid. setMessageContent appends each row to
        /// it, and both reload methods clear it before refilling.
        /// </summary>
        static public Grid MessageContent = new Grid();
        static public Grid MessageDetails = new Grid();

        public Grid MessageGrid;
        public Grid TopRowMsg;

        public Grid WrapMessage = new Grid();

        public ScrollViewer scrollMessage = new ScrollViewer();

        /// <summary>
        /// Static scale value. setMessageContent multiplies it by its count argument, so a call
        /// with count 0, as createMessage makes, sets it to 0.
        /// </summary>
        public  static int margin;

        public Label nazwa;

        public ScrollViewer scroll;

        public int wysokosc;

        Program01.Plik.Repository Plik_Repository = new Program01.Plik.Repository();

        Program01.Baza.Repository Baza_Repository = new Program01.Baza.Repository();

        Program01.Produkt.Repository Produkt_Repository = new Program01.Produkt.Repository();

        /// <summary>
        /// Background for every second row; the other rows are white.
        /// </summary>
        Color BackgroundMessage = Color.FromRgb(227,223,223); // Nieparzyste.Color of odd line 

        /// <summary>
        /// Static alternation flag read by setMessageContent: 1 means the next row is white, and 0
        /// means it takes BackgroundMessage. The reloads do not reset it, so the first row's colour
        /// after a reload depends on how many rows were added before.
        /// </summary>
        public static int number = 1; // Startowa wartość dodająca kolor nieparzyście. Value from which light color is started
        /// <summary>
        /// Static path of the report file. It must be set through getFileName before createMessage
        /// runs, because createMessage copies it into the new message's source.
        /// </summary>
        public static String FileName;
        public Button btnToList;
        public static List<int> CounterMsg = new List<int>();

        /// <summary>
        /// Stores the name in the static FileName and returns it. The reload methods call it for
        /// each database row just before addMessage.
        /// </summary>
        public String getFileName(String name)
        {
            FileName = name;
            return FileName;
        }

        public Grid getMessageGrid(Grid messageGrid)
        {
            MessageGrid = messageGrid;
            return MessageGrid;
        }

        public ScrollViewer getScrollMessage(ScrollViewer scroll)
        {
            scrollMessage = scroll;
            return scrollMessage;
        }

        /// <summary>
        /// Fixes the list at 700 by 1024 and pushes it down by 100, plus 210 per unit of
        /// GlobalElements.MarginLostMessage. For example, a value of 2 gives a top margin of 520.
        /// </summary>
        public void setSizeMessageGrid()
        {
            MessageGrid.Height = 700;
            MessageGrid.Width = 1024;
            int mrg = GlobalElements.MarginLostMessage * 210;
            MessageGrid.Margin = new Thickness(0, 100 + mrg, 0, 0);
        }

        /// <summary>
        /// Builds a fresh outer grid and returns it. The grid holds a 36-pixel header bar, with a
        /// scroll area below whose content is the shared MessageContent. checkNewMessage runs
        /// first, and margines becomes the grid's top margin.
        /// </summary>
        public Grid MessageListView(int margines)
        {
            Uri MessageBackground = new Uri("images/TopList.png", UriKind.Relative);
            StreamResourceInfo sriMessageTopBackground = Application.GetResourceStream(MessageBackground);
            var MessageTopBackground = BitmapFrame.Create(sriMessageTopBackground.Stream);
            var brushBackgroundMessageTopBackground = new ImageBrush();
            brushBackgroundMessageTopBackground.ImageSource = MessageTopBackground;

            checkNewMessage();
            MessageGrid = new Grid();
            MessageGrid.Height = 300;
            MessageGrid.VerticalAlignment = VerticalAlignment.Top;
            MessageGrid.Margin = new Thickness(0, margines, 0, 0);
            Image gridImageMessage = new Image();
            TopRowMsg = new Grid();
            TopRowMsg.Height = 36;
            TopRowMsg.Background = brushBackgroundMessageTopBackground;
            TopRowMsg.Width = 1024;
            TopRowMsg.Margin = new Thickness(0, 00, 0, 0);
            TopRowMsg.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            TopRowMsg.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            TopRowMsg.ShowGridLines = true;
            Panel.SetZIndex(TopRowMsg, 990);
            TopRowMsg.Children.Remove(gridImageMessage);
            gridImageMessage.Height = 36;
            gridImageMessage.Width = 1024;
            gridImageMessage.Source = new BitmapImage(new Uri(Plik_Repository.pathProdukt + "\\images\\TopList.png"));
            gridImageMessage.VerticalAlignment = VerticalAlignment.Top;
            gridImageMessage.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            gridImageMessage.Margin = new Thickness(0, 0, 0, 0);

            // Textbox with name message in top bar
            nazwa = new Label();

            // In message mode (inMessages 1) the header gets a back button wired to ToList, and
            // the grid grows from 300 to 700. The title then starts at 85 so it clears the button;
            // otherwise it starts at 10.
            if (Program01.Produkt.Repository.inMessages == 1)
            {
                nazwa.Margin = new System.Windows.Thickness(85, 0, 0, 0);
                Uri btnOpenUri = new Uri("images/btn_Wroc_ListEdit.png", UriKind.Relative);
                StreamResourceInfo sriBtnOpen = Application.GetResourceStream(btnOpenUri);
                var btnImageOpen = BitmapFrame.Create(sriBtnOpen.Stream);
                var brushBtnOpen = new ImageBrush();
                brushBtnOpen.ImageSource = btnImageOpen;
                // The back button's size and its four margins come from the style entry named
                // btn_backTop.
                View st = setStyle("btn_backTop");
                btnToList = new Button();
                btnToList.Height = st.height;
                btnToList.Width = st.width;
                btnToList.Margin = new Thickness(st.margin[0], st.margin[1], st.margin[2], st.margin[3]);
                btnToList.Content = gettranslate_desc("btn_wroc");
                btnToList.BorderThickness = new Thickness(0);
                btnToList.Background = brushBtnOpen;
                btnToList.FontSize = 12;
                btnToList.Click += new RoutedEventHandler(ToList);
                btnToList.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                btnToList.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                btnToList.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                btnToList.Style = btn_styl;
                TopRowMsg.Children.Add(btnToList);
                MessageGrid.Height = 700;
            }
            else
                nazwa.Margin = new System.Windows.Thickness(10, 0, 0, 0);
            MessageGrid.Children.Add(TopRowMsg);

            MessageContent.Width = 1024;
            MessageContent.Background = new SolidColorBrush(Colors.White);
            MessageContent.Margin = new Thickness(0, 0, 0, 0);
            MessageContent.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            MessageContent.ShowGridLines = true;


            nazwa.Height = 30;
            nazwa.Width = 150;
            nazwa.Content = gettranslate_desc("wiadomosci");
            nazwa.FontSize = 14;
            nazwa.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            nazwa.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            nazwa.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            TopRowMsg.Children.Add(nazwa);
            // The scroll area starts 36 pixels down so it sits below the header bar.
            scroll = new ScrollViewer();
            scroll.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            scroll.Width = 1024;
            scroll.Margin = new Thickness(0, 36, 0, 0);
            scroll.Background = new SolidColorBrush(Colors.White);
            scroll.Content = MessageContent;
            scroll.IsEnabled = true;
            MessageGrid.Children.Add(scroll);

            return MessageGrid;
        }

        /// <summary>
        /// Powrót z panelu wiadomości do listy.
        /// A possobility of return to list/ 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ToList(Object sender, RoutedEventArgs e)
        {
            // Clears the overlay and the message array, sets option to 11 and leaves message mode.
            // It then shows a half-transparent black overlay with a loading label before
            // reloading. The overlay takes MessageGrid's width. Its height is MessageGrid's height
            // unless formMode is 1 (window height plus 300) or 0 (window height).
            Window Mw = Application.Current.MainWindow;
            LightBoxBody.Children.Clear();
            clearArrayMessage();
            Thread.Sleep(10);
            Program01.Produkt.Repository.option = 11;
            Thread.Sleep(10);
            Program01.Produkt.Repository.inMessages = 0;
            setSizeForm();
            Label txtLoading = new Label();
            txtLoading.Height = 40;
            txtLoading.Width = 180;
            txtLoading.Content = gettranslate_desc("ladowanie") + "..."; ;
            txtLoading.FontSize = 20;
            txtLoading.FontStyle = FontStyles.Italic;
            txtLoading.Foreground = Brushes.White;
            txtLoading.Margin = new Thickness(0, 0, 0, 0);
            txtLoading.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            txtLoading.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            txtLoading.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            LightBoxBody.Background = Brushes.Black;
            LightBoxBody.Children.Add(txtLoading);
            LightBoxBody.Width = MessageGrid.Width;
            LightBoxBody.Height = MessageGrid.Height;
            LightBoxBody.Margin = new Thickness(0, 0, 0, 0);
            if (Program01.Produkt.Repository.formMode == 1)
                LightBoxBody.Height = Mw.Height + 300;
            if (Program01.Produkt.Repository.formMode == 0)
                LightBoxBody.Height = Mw.Height;
            LightBoxBody.Opacity = 0.5;
            // BackFromDetails is 1 during the reload, so addMessage shows the rows without saving
            // them to the database again. Afterwards it and the message counter are reset.
            Program01.Produkt.Repository.BackFromDetails = 1;
            getMessageFromDb();
            Program01.Produkt.Repository.BackFromDetails = 0;
            Program01.Produkt.Repository.LicznikWiadomosci = 0;
        }



        /// <summary>
        /// Czyszczenie panelu wiadomości/ Method for cleaning of message grid 
        /// </summary>

        public void clearMessageGrid()
        {
            MessageGrid.Children.Clear();
        }


        /// <summary>
        /// Metoda ustawiająca zawartość panelu wiadomości.
        /// Method sets content into message panel
        /// </summary>
        /// <param name="MessageModel"></param>
        /// <param name="option"></param>
        /// <param name="count"></param>
        public void setMessageContent(Model MessageModel, int option, int count, String textInfo)
        {
            // Lays out one 40-pixel row: a 2-pixel white strip at the top, the badge at left 20,
            // the read-only text at left 80 and the date label at left 800. Report messages also
            // get an open button at left 530. The row is added to the shared MessageContent with
            // top margin 0, so insertMessage must then move the older rows down.
            margin = margin * count;
            Grid Border = new Grid();
            Border.Height = 2;
            Border.Width = 1024;
            Border.Background = new SolidColorBrush(Colors.White);
            Border.Margin = new Thickness(0, 0, 0, 0);
            Border.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            MessageModel.MessageContent.Children.Add(Border);

            MessageModel.MessageContent.Height = 40;
            MessageModel.MessageContent.Width = 1024;
            MessageModel.MessageContent.Background = new SolidColorBrush(Colors.White);
            MessageModel.MessageContent.Margin = new Thickness(0, 0, 0, 0);
            MessageModel.MessageContent.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            MessageModel.MessageContent.ShowGridLines = true;
            // Alternates row colours through the static number flag. The text and date controls
            // copy the row's background so they blend into it.
            if (number == 1)
            {
                    MessageModel.MessageContent.Background = Brushes.White;
                    number = 0;
            }
            else if (number == 0)
            {
                    MessageModel.MessageContent.Background = new SolidColorBrush(BackgroundMessage);
                    number = 1;
            }



            MessageModel.TextContent.Height = 30;
            MessageModel.TextContent.Width = 400;
            MessageModel.TextContent.IsReadOnly = true;
            MessageModel.TextContent.FontSize = 14;
            MessageModel.TextContent.Margin = new Thickness(80, 12, 0, 0);
            MessageModel.TextContent.BorderThickness = new Thickness(0);
            MessageModel.TextContent.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            MessageModel.TextContent.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            MessageModel.TextContent.Background = MessageModel.MessageContent.Background;
            MessageModel.MessageContent.Children.Add(MessageModel.TextContent);


            MessageModel.dataTime.Height = 30;
            MessageModel.dataTime.Width = 150;
            // The date label's text comes from getDateForMessage, applied to the message's
            // datatime.
            MessageModel.dataTime.Content = getDateForMessage(MessageModel.datatime);
            MessageModel.dataTime.FontSize = 14;

            MessageModel.dataTime.Margin = new Thickness(800, 5, 0, 0);

            MessageModel.dataTime.BorderThickness = new Thickness(0);
            MessageModel.dataTime.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            MessageModel.dataTime.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            MessageModel.dataTime.Background = MessageModel.MessageContent.Background;
            MessageModel.MessageContent.Children.Add(MessageModel.dataTime);

            MessageModel.InfoColorArea.Height = 17;
            MessageModel.InfoColorArea.Width = 45;
            MessageModel.InfoColorArea.BorderThickness = new Thickness(0);
            MessageModel.InfoColorArea.IsReadOnly = true;
            MessageModel.InfoColorArea.Margin = new Thickness(20, 5, 0, 0);
            MessageModel.InfoColorArea.BorderBrush = new SolidColorBrush(Colors.WhiteSmoke);
            MessageModel.InfoColorArea.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            MessageModel.InfoColorArea.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            MessageModel.MessageContent.Children.Add(MessageModel.InfoColorArea);

            // Textbox for displaying description messages from array messages
            if (textInfo != null)
            {
                if (textInfo.IndexOf(gettranslate_desc("wygenerowano_raport")) > -1)
                {
                    Uri buttonMessageBackground = new Uri("images/message_btn_Raport.png", UriKind.Relative);
                    StreamResourceInfo sriButtonMessageBackground = Application.GetResourceStream(buttonMessageBackground);
                    var ButtonMessageImageBackground = BitmapFrame.Create(sriButtonMessageBackground.Stream);
                    var buttonMessageBrushBackground = new ImageBrush();
                    buttonMessageBrushBackground.ImageSource = ButtonMessageImageBackground;

                    // Message button open Pdf file
                    MessageModel.btnOpen.Height = 32;
                    MessageModel.btnOpen.Width = 64;
                    MessageModel.btnOpen.Background = buttonMessageBrushBackground;
                    MessageModel.btnOpen.Content = gettranslate_desc("raport"); 
                    MessageModel.btnOpen.BorderThickness = new Thickness(0);
                    MessageModel.btnOpen.Margin = new Thickness(530, 5, 0, 0);
                    MessageModel.btnOpen.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                    MessageModel.btnOpen.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    MessageModel.btnOpen.Click += new RoutedEventHandler(OpenPDF);
                    // The button's Tag carries its message in a one-element array, so OpenPDF can
                    // recover the file path from the sender.
                    MessageModel.btnOpen.Tag = new Model[] { MessageModel };
                    MessageModel.MessageContent.Children.Add(MessageModel.btnOpen);
                }
            }
            MessageContent.Children.Add(MessageModel.MessageContent);
        }

        public void OpenPDF(Object sender, RoutedEventArgs e)
        {
            // Starts a process for the message's stored source path. Any exception from the start
            // shows a translated warning box instead.
            Model[] MessObj = (Model[])((System.Windows.Controls.Button)sender).Tag;
            Model messObj = MessObj[0];
            try
            {

                Process.Start(messObj.getSource());
            }
            catch
            {
                MessageBox.Show(gettranslate_desc("blad_odczytu_pliku"), gettranslate_desc("blad"), System.Windows.MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Builds a Model in this order: badge from option, text, time, product id, and the current
        /// static FileName as source. It then lays out the row through setMessageContent, which
        /// also adds it to the shared grid.
        /// </summary>
        public Model createMessage(DateTime dt, string textInfo, int option, int id)
        {
            Model message = new Model();

            message.setInfoColorArea(option);
            message.setTextContent(textInfo);
            message.setDateTime(dt);
            message.IDProd = id;
            message.setSource(FileName); // settuje ścierzkę plik *.pdf
            setMessageContent(message, option, 0, textInfo);

            return message;
        }

        public void addMessage(DateTime dt, string textInfo, int option, int id, string Raport)
        {

            // Message container
            if (Program01.Produkt.Repository.inDetails == 1 && Program01.Produkt.Repository.IdDetails == id || Program01.Produkt.Repository.inDetails != 1)
            {
                Model message = createMessage(dt, textInfo, option, id);
                checkNewMessage();
                insertMessage(message);
            }

            //Saving data to local database for archive
            if (BackFromDetails != 1)
            {

                saveAlarmToDb(id, dt, textInfo, option, Raport);
            }
        }

        /// <summary>
        /// Insert message in porpers position in container
        /// Wstawianie wiadomości w odpowiednie miejsce w kontenerze
        /// </summary>
        /// <param name="newmessage"></param>
        public void insertMessage(Model newmessage)
        {
            // Once the array has more than 100 slots, it is replaced by an empty two-slot array.
            // findAll then returns nothing, and the new message starts a fresh three-slot array.
            if (ArrayMessage.Length > 100)
            {
                ArrayMessage = new Model[2];
            }

            // Builds a new array one slot longer, with the new message first and the stored
            // messages after it, each moved down 40 pixels per position. Example: with three
            // stored messages, the new one sits at index 0 with margin 0 and the old ones get top
            // margins 40, 80 and 120.
            Model[] NewArrayMessage = new Model[ArrayMessage.Length + 1];
            NewArrayMessage[0] = newmessage;
            Model[] toindex = findAll();
            int i = 1;
            Console.WriteLine(" Licznik: " + toindex.Length);
            foreach (Model message in toindex)
            {
                message.MessageContent.Margin = new Thickness(0, 40 * i, 0, 0);
                NewArrayMessage[i] = message;
                i = i + 1;
            }
            ArrayMessage = NewArrayMessage;

        }

        /// <summary>
        /// Returns a value in [minimum, maximum) by scaling NextDouble. A new Random is created on
        /// every call.
        /// </summary>
        public double GetRandomNumber(double minimum, double maximum)
        {
            Random random = new Random();
            return random.NextDouble() * (maximum - minimum) + minimum;
        }

        /// <summary>
        /// Works like insertMessage but keeps only stored messages with the new message's product
        /// id. The null gaps from findByIdArray are skipped, so the kept rows pack at 40-pixel
        /// steps.
        /// </summary>
        public void insertMesgForDetails(Model newmessage)
        {
            Model[] NewArrayMessage = new Model[ArrayMessage.Length + 1];
            NewArrayMessage[0] = newmessage;
            Model[] toindex = findByIdArray(newmessage.IDProd);
            int i = 1;
            foreach (Model message in toindex)
            {
                if (message != null)
                {
                    message.MessageContent.Margin = new Thickness(0, 40 * i, 0, 0);
                    NewArrayMessage[i] = message;
                    i = i + 1;
                }
            }
            ArrayMessage = NewArrayMessage;
        }

        /// <summary>
        /// Counts messages from the start of ArrayMessage up to the first null and copies that
        /// prefix. Messages after a null gap are not returned, and a null at index 0 gives an empty
        /// result.
        /// </summary>
        public Model[] findAll()
        {
            int item = 0;
            int i;

            for (i = 0; i < ArrayMessage.Length; i++)
            {
                if (ArrayMessage[i] != null)
                {
                    item++;
                }
                else
                {
                    if (ArrayMessage[i] == null)
                        break;
                }
            }



            Model[] toReturn = new Model[item];
            for (int j = 0; j <= item - 1; j++)
            {
                toReturn[j] = ArrayMessage[j];
            }
            return toReturn;
        }

        public void listMessage(int marin)
        {
            MessageListView(margin);
        }

        /// <summary>
        /// Returns the first message whose IDProd equals uid. When none matches it returns a new
        /// empty Model, so callers never get null.
        /// </summary>
        public Model findById(int uid)
        {
            Model model = new Model();
            Model[] findAll1 = findAll();
            int i;
            for (i = 0; i < findAll1.Length; i++)
            {
                if (findAll1[i].IDProd == uid)
                {
                    model = findAll1[i];
                    return model;
                }
            }
            return model;
        }

        /// <summary>
        /// Returns a fixed 500-slot array. Each matching message keeps its index from findAll and
        /// every other slot is null; for example, matches at positions 0 and 2 leave slot 1 empty.
        /// </summary>
        public Model[] findByIdArray(int uid)
        {
            Model[] model = new Model[500];
            Model[] findAll1 = findAll();
            int i;
            for (i = 0; i < findAll1.Length; i++)
            {
                if (findAll1[i].IDProd == uid)
                {
                    model[i] = findAll1[i];
                }
            }
            return model;
        }



        /// <summary>
        /// Metoda pobierajaca zapisane wcześniej w pliku wiadomości, potrzebna z racji tego, że po każdym wyjściu
        /// z programu, wiadomości zapisywane są w bazie i tworzony jest nowy rekord w bazie. Pobierając je z pliku 
        /// wszystkie z jednego uruchomienia programu będą pobrane i rekord w bazie zostanie, a nie utworzony nowy
        /// </summary>
        public void getAlarmFromFile()
        {
            // parsuj splits the file text into entries, and parsujDane splits each entry into
            // fields, read in order as date, text and product id. A non-numeric id makes
            // Convert.ToInt32 throw.
            String odczytAlarm = Plik_Repository.readFile(Plik_Repository.pathAlarm);
            String[] Alarm = Baza_Repository.parsuj(odczytAlarm);
            String[] Dane;
            Model model;
            for (int i = 0; i < Alarm.Length; i++)
            {
                Dane = Baza_Repository.parsujDane(Alarm[i]);
                model = new Model();
                model.Data = Dane[0];
                model.Tresc = Dane[1];
                model.IDProd = Convert.ToInt32(Dane[2]);

                create(model);
            }
        }

        /// <summary>
        /// Puts the model in the first null slot of ArrayMessage. When no slot is free, the model
        /// is dropped without notice.
        /// </summary>
        public void create(Model model)
        {
            for (int ik = 0; ik < ArrayMessage.Length; ik++)
            {
                if (ArrayMessage[ik] == null)
                {
                    ArrayMessage[ik] = model;
                    return;
                }
            }
        }

        /// <summary>
        /// Pobieranie wiadomości z bazy danych
        /// </summary>
        public void getMessageFromDb()
        {
            // Reads at most 100 messages for the current program run, identified by
            // GlobalElements.IloscUruchomien, from the Emko.sdf file in the product folder.
            SqlCeConnection conn1 = new SqlCeConnection("Data Source=" + Plik_Repository.pathProdukt + "\\Emko.sdf");
            conn1.Open();
            SqlCeCommand cmd1 = new SqlCeCommand("SELECT TOP 100 Data, Tresc, Ikona, IDAlarmu, IDProduktu, Filepdf FROM Wiadomosci WHERE (NrUruchomienia = @NrUruchomienia)", conn1);
            cmd1.Parameters.AddWithValue("@NrUruchomienia", GlobalElements.IloscUruchomien);

            SqlCeDataAdapter adapter1 = new SqlCeDataAdapter(cmd1);
            DataTable dt = new DataTable("Wiadomosci");
            adapter1.Fill(dt);
            conn1.Close();
            dt.Columns.Add("Value", typeof(String));
            dt.Columns.Add("Key", typeof(int));

            // Clears the shared grid and the array, then sets inDetails to 0 so addMessage builds
            // a row for every record.
            MessageContent.Children.Clear();
            clearArrayMessage();
            Program01.Produkt.Repository.inDetails = 0;
            foreach (DataRow messages in dt.Rows)
            {
                // Column order follows the SELECT: 0 date, 1 text, 2 icon used as the badge
                // option, 4 product id, 5 report file. FileName must be set before addMessage
                // reads it.
                getFileName(messages[5].ToString());
                addMessage(Convert.ToDateTime(messages[0]), messages[1].ToString(), Convert.ToInt32(messages[2]), Convert.ToInt32(messages[4]), "");
            }
        }

        public void showMsgForDetails(int zid)
        {
            SqlCeConnection conn1 = new SqlCeConnection("Data Source=" + Plik_Repository.pathProdukt + "\\Emko.sdf");
            conn1.Open();
            // Takes the current run's messages for product zid, plus those stored with product id
            // 0.
            SqlCeCommand cmd1 = new SqlCeCommand(@"SELECT TOP 100 Data, Tresc, Ikona, IDAlarmu, Filepdf FROM Wiadomosci WHERE (NrUruchomienia = @NrUruchomienia) AND (IdProduktu = @IdProduktu OR IdProduktu = 0) ", conn1);
            cmd1.Parameters.AddWithValue("@NrUruchomienia", GlobalElements.IloscUruchomien);
            cmd1.Parameters.AddWithValue("@IdProduktu", zid);

            SqlCeDataAdapter adapter1 = new SqlCeDataAdapter(cmd1);
            DataTable dt = new DataTable("Wiadomosci");
            adapter1.Fill(dt);
            conn1.Close();
            dt.Columns.Add("Value", typeof(String));
            dt.Columns.Add("Key", typeof(int));

            MessageContent.Children.Clear();
            clearArrayMessage();

            BackFromDetails = 1;
            // Every row is added under zid, including the product-0 rows, and BackFromDetails
            // stays 1 so none are saved again. Here the report file is column 4, because this
            // SELECT has no product id column.
            foreach (DataRow messages in dt.Rows)
            {
                getFileName(messages[4].ToString());
                addMessage(Convert.ToDateTime(messages[0]), messages[1].ToString(), Convert.ToInt32(messages[2]), zid, "");
            }
            BackFromDetails = 0;
        }

        /// <summary>
        /// Reloads the details view when inDetails is 1 and the full list when it is 0; any other
        /// value only clears the array. uid is used only in details mode.
        /// </summary>
        public void refershMessageList(int uid)
        {
            clearArrayMessage();
            if (Program01.Produkt.Repository.inDetails == 1)
            {
                showMsgForDetails(uid);
            }
            else if (Program01.Produkt.Repository.inDetails == 0)
            {
                getMessageFromDb();
            }
        }

    }
}
