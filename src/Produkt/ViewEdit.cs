/*
 * Holds the state of a product parameter editor: integer codes for the parameter and its alarm
 * settings, with plain get and set accessors, and references to the WPF controls that display
 * them. Each control field starts as a fresh control, and the set methods swap in controls
 * supplied by the caller. The class therefore points at whatever controls it was last given.
 */
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using Program01.Conf;
using Program01.Plik;

namespace Program01.Produkt

{
    class ViewEdit : Repository
    {
        /// <summary>
        /// The command number and size limits are public fields with no accessors, so callers
        /// assign them directly.
        /// </summary>
        public int numberCommand;
        public int size;
        public int Minsize;
        public int Maxsize;
        public int Code;
        /// <summary>
        /// Alarm codes for the upper and lower limits, their On variants and their H variants; each
        /// one has a matching set and get method below.
        /// </summary>
        public int AlarmUpCode;
        public int AlarmDownCode;
        public int AlarmUpOnCode;
        public int AlarmDownOnCode;
        public int AlarmUpHCode;
        public int AlarmDownHCode;
        public int CodeAlarmu;
        /// <summary>
        /// Writes CodeAlarmu, which getCodeAlarmu returns. None of these setters checks the value.
        /// </summary>
        public void setAlarmCode(int code)
        {
            CodeAlarmu = code;
        }
        public void setAlarmUpOnCode(int code)
        {
            AlarmUpOnCode = code;
        }
        public void setAlarmDownOnCode(int code)
        {
            AlarmDownOnCode = code;
        }
        public void setAlarmUpCode(int code)
        {
            AlarmUpCode = code;
        }
        public void setAlarmDownCode(int code)
        {
            AlarmDownCode = code;
        }
        public void setAlarmUpHCode(int code)
        {
            AlarmUpHCode = code;
        }
        public void setAlarmDownHCode(int code)
        {
            AlarmDownHCode = code;
        }
        public int getCodeAlarmu()
        {
            return CodeAlarmu;
        }
        public int getAlarmUpOnCode()
        {
            return AlarmUpOnCode;
        }
        public int getAlarmDownOnCode()
        {
            return AlarmDownOnCode;
        }
        public int getAlarmUpCode()
        {
            return AlarmUpCode;
        }
        public int getAlarmDownCode()
        {
            return AlarmDownCode;
        }
        public int getAlarmUpHCode()
        {
            return AlarmUpHCode;
        }
        public int getAlarmDownHCode()
        {
            return AlarmDownHCode;
        }
        public void setCode(int code)
        {
            Code = code;
        }
        public int getCode()
        {
            return Code;
        }
        /// <summary>
        /// The control setters keep the caller's instance and replace the default created at
        /// construction. Later changes through these fields affect that supplied control.
        /// </summary>
        public void setLabelTyp(Label labeltyp)
        {
            LabelTyp = labeltyp;
        }
        public void setMax(Label max)
        {
            Max = max;
        }
        public void setMin(Label min)
        {
            Min = min;
        }
        public void setDefault(Label domyslne)
        {
            Default = domyslne;
        }
        public void setNazwa(Label labeltyp)
        {
            Nazwa = labeltyp;
        }
        /// <summary>
        /// Returns the inherited id field unchanged after storing the button.
        /// </summary>
        public int setbtnPlus(Button btnn)
        {
            btnPlus = btnn;
            return id;
        }
        public int setbtnMinus(Button btnn)
        {
            btnMinus = btnn;
            return id;
        }
        public void setEtykieta(Label etykieta)
        {
            Etykieta = etykieta;
        }
        public void setTxt_Nastawa(TextBox txt)
        {
            txt_Nastawa = txt;
        }
        public void settxt_Parametr(TextBox txt)
        {
            txt_Parametr = txt;
        }
        public void setBtnRodzaj1(Button btn)
        {
            Rodzaj1 = btn;
        }
        public void setBtnRodzaj2(Button btn)
        {
            Rodzaj2 = btn;
        }
        public void setBtnRodzaj3(Button btn)
        {
            Rodzaj3 = btn;
        }

        /// <summary>
        /// These initializers create WPF controls, so a ViewEdit must be constructed on an STA
        /// thread such as the UI thread, or WPF throws InvalidOperationException.
        /// </summary>
        public Button btn_usun = new Button();
        public Button btnPlus = new Button();
        public Button btnMinus = new Button();
        public Button Rodzaj1 = new Button();
        public Button Rodzaj2 = new Button();
        public Button Rodzaj3 = new Button();
        public Button Rodzaj4 = new Button();
        public Button BtnZatwiedz = new Button();
        public Button BtnAnuluj = new Button();
        public Label Nazwa = new Label();
        public Label Etykieta = new Label();
        public Label lblAlarmDown = new Label();
        public Label lblAlarmUp = new Label();
        public Label Min = new Label();
        public Label Max = new Label();
        public Label Default = new Label();
        public Label LabelTyp = new Label();
        public TextBox txt_Parametr = new TextBox();
        public TextBox txt_Nastawa = new TextBox();
        /// <summary>
        /// These Grid fields are never replaced by a set method in this class, so they keep the
        /// instances created at construction.
        /// </summary>
        public Grid Contener = new Grid();
        public Grid BorderParams = new Grid();
        public Grid BorderParams2 = new Grid();
        public Grid RowMessage = new Grid();
        public Grid TopContener = new Grid();
        public Grid TopProdukt = new Grid();
        /// <summary>
        /// The alarm check boxes and text boxes have no setters here, so they also keep their
        /// constructed instances.
        /// </summary>
        public CheckBox AlarmUp = new CheckBox();
        public CheckBox AlarmDown = new CheckBox();
        public TextBox txt_AlarmUp = new TextBox();
        public TextBox txt_AlarmDown = new TextBox();
        public TextBox txt_AlarmUpH = new TextBox();
        public TextBox txt_AlarmDownH = new TextBox();
        public CheckBox AutoReport = new CheckBox();
        /// <summary>
        /// SelectParam, btnWroc and border are likewise never replaced by a setter in this class.
        /// </summary>
        public ComboBox SelectParam = new ComboBox();
        public Button btnWroc = new Button();
        public Border border = new Border();
    }
}
