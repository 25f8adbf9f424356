/*
 * Holds one message row: its data fields plus the WPF controls that show it. Each Model owns its
 * own text box, badge, date label, open button and row grid. The setters fill these controls, and
 * setInfoColorArea picks the badge text and image from an option code. The message repository then
 * sizes and places the controls inside the row grid and adds that grid to its shared list. The
 * source path set here is what the repository's report button later opens.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using System.Windows.Threading;
using ESCO4;


namespace Program01.Wiadomosci
{
    class Model
    {
        /// <summary>
        /// Product id that the repository's find methods filter on. It is read from the alarm file
        /// or set when the message is created.
        /// </summary>
        public int IDProd;
        /// <summary>
        /// Date and text as read from the alarm file by the repository. The text and time on screen
        /// come from TextContent and datatime instead.
        /// </summary>
        public string Tresc;
        public string Data;
        public string FileName;
        public int optionAlarm;
        public String source;

        // Controle for displaying data
        public TextBox TextContent = new System.Windows.Controls.TextBox();
        /// <summary>
        /// Small coloured badge. Its text, background image and foreground come from
        /// setInfoColorArea, and its size and position come from the repository.
        /// </summary>
        public TextBox InfoColorArea = new System.Windows.Controls.TextBox();
        public DateTime datatime = new DateTime();
        /// <summary>
        /// Row container for this message. The repository adds the other controls here and moves
        /// its top margin down 40 pixels per position as newer messages arrive.
        /// </summary>
        public Grid MessageContent = new Grid();
        public Button btnOpen = new Button();
        public Label dataTime = new Label();

        //For returning source 
        public void setSource(String s)
        {
          source = s;
        }
        public String getSource()
        {
            return source;
        }



        public void setTextContent(String txt)
        {
            TextContent.Text = txt;
        }



        /// <summary>
        /// Maps the option code to a badge. 0 gives "Raport" and 1 gives "Info", both over the info
        /// image. Any other value, such as 2 or -1, gives "Alarm" over the alarm image. All three
        /// images are loaded from application resources on every call, before the switch runs.
        /// </summary>
        public void setInfoColorArea(int option)
        {
            Uri MessageBackgroundRaport = new Uri("images/message_bg_btn_raport.png", UriKind.Relative);
            StreamResourceInfo sriMessageBackgroundRaport = App.GetResourceStream(MessageBackgroundRaport);
            var MessageImageBackgroundRaport = BitmapFrame.Create(sriMessageBackgroundRaport.Stream);
            var MessageBrushBackgroundRaport = new ImageBrush();
            MessageBrushBackgroundRaport.ImageSource = MessageImageBackgroundRaport;

            Uri MessageBackgroundInfo = new Uri("images/message_icon_bg_info.png", UriKind.Relative);
            StreamResourceInfo sriMessageBackgroundInfo = App.GetResourceStream(MessageBackgroundInfo);
            var MessageImageBackgroundInfo = BitmapFrame.Create(sriMessageBackgroundInfo.Stream);
            var MessageBrushBackgroundInfo = new ImageBrush();
            MessageBrushBackgroundInfo.ImageSource = MessageImageBackgroundInfo;

            Uri MessageBackgroundAlarm = new Uri("images/message_icon_bg_alarm.png", UriKind.Relative);
            StreamResourceInfo sriMessageBackgroundAlarm = App.GetResourceStream(MessageBackgroundAlarm);
            var MessageImageBackgroundAlarm = BitmapFrame.Create(sriMessageBackgroundAlarm.Stream);
            var MessageBrushBackgroundAlarm = new ImageBrush();
            MessageBrushBackgroundAlarm.ImageSource = MessageImageBackgroundAlarm;

            switch (option)
            {
                case 0:
                    InfoColorArea.Background = MessageBrushBackgroundInfo;
                    InfoColorArea.Text = "Raport";
                    InfoColorArea.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                    InfoColorArea.Foreground = Brushes.White;
                    break;
            case 1:           
                    InfoColorArea.Background = MessageBrushBackgroundInfo;
                    InfoColorArea.Text = "Info";
                    InfoColorArea.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                    InfoColorArea.Foreground = Brushes.White;
                    break;
                default:
                    InfoColorArea.Background = MessageBrushBackgroundAlarm;
                    InfoColorArea.Text = "Alarm";
                    InfoColorArea.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                    InfoColorArea.Foreground = Brushes.White;
                    break;
            }
        }


        public void setDateTime(DateTime dt)
        {
            datatime = dt;
        }




    }
}
