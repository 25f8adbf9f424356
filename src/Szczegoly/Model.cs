/*
 * Holds the state and WPF control references for a detail and report view. Identity, status and
 * sensor values sit in plain public fields. The Button, Label, TextBox, DatePicker, Grid, Ellipse
 * and Pie fields each start as a new, unattached instance, so reading one before it is replaced
 * gives an empty control that is not shown anywhere, rather than null. The set methods only point
 * a field at a control supplied by the caller and do no checks, so passing null leaves that field
 * null.
 */
using System;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;

namespace Program01.Szczegoly
{
    internal class Model
    {        
        #region Dodatkowa logika
        public string Name;
        public string RaportName;
        public int ID;
        /// <summary>
        /// OnLineStatus starts at 0 and isOnLine starts false, but nothing in this class keeps the
        /// two in step.
        /// </summary>
        public int OnLineStatus = 0;
        public bool isOnLine;
        /// <summary>
        /// Unlike the control fields below, wykres has no initializer, so it stays null until a
        /// caller assigns it.
        /// </summary>
        public Chart wykres;
        public int NrCzujnika;
        public string source;
        public int TypProduktu;
        #endregion

        #region Okno Raportu
        public Button Raport = new Button();
        public Button Edycja = new Button();
        public Button Generuj = new Button();
        public Button Anuluj = new Button();
        public Button Wroc = new Button();
        public Button btnZapisz = new Button();
        public Label LblOd = new Label();
        public Label LblDo = new Label();

        public Label Min = new Label();
        public Label Czujnik_1 = new Label();
        public Label Czujnik_2 = new Label();
        public Label Czujnik_3 = new Label();
        public Label Czujnik_4 = new Label();
        public Label Czujnik_5 = new Label();
        public Label Czujnik_6 = new Label();
        public Label Czujnik_7 = new Label();
        public Label Czujnik_8 = new Label();
        public Label Max = new Label();
        public Label Alarmy = new Label();
        public Label Nazwa = new Label();
        public Label Status1 = new Label();
        public TextBox ListStatus = new TextBox();
        public Label Temp = new Label();
        public Label Alert = new Label();
        public TextBox Working = new TextBox();
        /// <summary>
        /// Both report bounds read the current local time when the model is created, so until they
        /// are changed the range covers essentially no time.
        /// </summary>
        public DateTime ReportStartTime = DateTime.Now;
        public DateTime ReportEndTime = DateTime.Now;
        public DatePicker DataStart = new DatePicker();
        public DatePicker DataCel = new DatePicker();

        public Pie PieChart = new Pie();
        public Pie ChartSing = new Pie();

        
        /// <summary>
        /// The field now refers to the caller's Label, and the default instance created above is
        /// dropped. Later writes through Max therefore show up on the caller's control.
        /// </summary>
        public void setMax(Label max)
        {
            Max = max;
        }

        public void setMin(Label min)
        {
            Min = min;
        }

        public void setAlarmLab(Label alarm)
        {
            Alarmy = alarm;
        }

        public void setNazwa(Label nazwa)
        {
            Nazwa = nazwa;
        }

        public void setStatus(Label status)
        {
            Status1 = status;
        }

        public void setRaport(Button raport)
        {
            Raport = raport;
        }

        public void setEdycjaBtn(Button edycja)
        {
            Edycja = edycja;
        }
        #endregion

        #region WindowEdytujOkno
        public TextBox hoursStart = new TextBox();
        public TextBox hoursEnd = new TextBox();
        public System.Windows.Controls.GroupBox GrupaOd = new System.Windows.Controls.GroupBox();
        public System.Windows.Controls.GroupBox GrupaDo = new System.Windows.Controls.GroupBox();
        public System.Windows.Controls.Label lblHours1 = new System.Windows.Controls.Label();
        public System.Windows.Controls.Label lblHours2 = new System.Windows.Controls.Label();
        #endregion

        #region SubMenu FUNKCJE
        public System.Windows.Controls.Grid View1 = new System.Windows.Controls.Grid();
        public System.Windows.Shapes.Ellipse EllipseImg = new System.Windows.Shapes.Ellipse();

        public System.Windows.Controls.Label TimeStart = new System.Windows.Controls.Label();
        public System.Windows.Controls.Label TimeMiddle = new System.Windows.Controls.Label();
        public System.Windows.Controls.Label TimeEnd = new System.Windows.Controls.Label();

        /// <summary>
        /// Defaults to false for every new model.
        /// </summary>
        public bool On=false;

        #endregion
    }
}
