using System;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Controls.DataVisualization.Charting;
using ESCO4.Produkt;

namespace Program01.Produkt
{
    partial class Repository : GlobalElements
    {
        public static int editprod;
        public static int[] uidsArray = new int[255];

        /// <summary>
        /// Only the first slot of SerialPortArray is checked; a null slot returns false instead of
        /// throwing.
        /// </summary>
        public bool checkConnection(string port)
        {
            SerialPort sport = GlobalElements.SerialPortArray[0];
            return sport != null && sport.PortName.Equals(port) && sport.IsOpen;
        }

        /// <summary>
        /// Returns the type itself when a template file "&lt;typ&gt;.csv" exists under pathTyp,
        /// otherwise 0.
        /// </summary>
        public int get_uidProdukt(int typ)
        {
            String[] szablony = Plik_Repository.getNameFile(Plik_Repository.pathTyp);
            if (Array.IndexOf(szablony, typ + ".csv") >= 0) return typ;
            return 0;
        }

        /// <summary>
        /// Rebuilds the row of KodyProduktow for one slave, so codes left over from an earlier
        /// device type are cleared first.
        /// </summary>
        public void get_registers(int uid, int slave)
        {
            for (int code = 0; code < KodyProduktow.GetLength(1); code++)
            {
                KodyProduktow[slave, code] = false;
            }
            String[] szablon = Baza_Repository.parsuj(Plik_Repository.readFile(Plik_Repository.pathTyp + uid + ".csv"));
            for (int i = 0; i < szablon.Length; i++)
            {
                String[] wiersz = Baza_Repository.parsujDane(szablon[i]);
                // Column 3 of a template row holds the code; rows with fewer than four columns are
                // skipped, and the code must fit the second dimension of KodyProduktow.
                if (wiersz.Length > 3) KodyProduktow[slave, Convert.ToInt32(wiersz[3])] = true;
            }
            // Sensor k uses code 26+k for its name and six alarm codes from 35+6*(k-1). With 2
            // sensors that is 27..28 and 35..46; with the maximum of 8, 27..34 and 35..82.
            int czujniki = get_codeView(uid);
            for (int k = 1; k <= czujniki; k++)
            {
                KodyProduktow[slave, 26 + k] = true; // nazwa czujnika
                for (int a = 0; a < 6; a++)
                {
                    KodyProduktow[slave, 35 + 6 * (k - 1) + a] = true; // alarmy czujnika
                }
            }
            KodyProduktow[slave, 91] = true; // autoraport
        }

        /// <summary>
        /// Counts sensors as one base sensor plus one per template row coded 28..34, so the result
        /// is always between 1 and 8.
        /// </summary>
        public int get_codeView(int typ)
        {
            int czujniki = 1;
            String[] szablon = Baza_Repository.parsuj(Plik_Repository.readFile(Plik_Repository.pathTyp + typ + ".csv"));
            for (int i = 0; i < szablon.Length; i++)
            {
                String[] wiersz = Baza_Repository.parsujDane(szablon[i]);
                if (wiersz.Length > 3 && Convert.ToInt32(wiersz[3]) >= 28 && Convert.ToInt32(wiersz[3]) <= 34) czujniki++;
            }
            return czujniki;
        }

        /// <summary>
        /// Returns one more than the highest register used by codes 1..19 or 84..90, e.g. highest
        /// register 12 gives 13; 0 when no row has such a code.
        /// </summary>
        public int get_CountParams(int typ)
        {
            int ilosc = 0;
            String[] szablon = Baza_Repository.parsuj(Plik_Repository.readFile(Plik_Repository.pathTyp + typ + ".csv"));
            for (int i = 0; i < szablon.Length; i++)
            {
                String[] wiersz = Baza_Repository.parsujDane(szablon[i]);
                int code = wiersz.Length > 3 ? Convert.ToInt32(wiersz[3]) : 0;
                if ((code >= 1 && code <= 19) || (code >= 84 && code <= 90)) ilosc = Math.Max(ilosc, select_rejestr(0, code) + 1);
            }
            return ilosc;
        }

        /// <summary>
        /// Scans all 255 slots and keeps the last match; when none matches, a new empty Model is
        /// returned, never null.
        /// </summary>
        public Model findProdInDb(int slave)
        {
            Model model = new Model();
            for (int i = 0; i < Produkt_Array.Length; i++)
            {
                if (Produkt_Array[i] != null && Produkt_Array[i].getSlaveIdParam() == slave) model = Produkt_Array[i];
            }
            return model;
        }

        public void createNewProd()
        {
            // This is the shared static ArrayParam, so the first three entries are overwritten in
            // place for every caller.
            String[] parametry = Program01.Communication.Repository.ArrayParam;
            parametry[0] = "83|Produkt_" + editprod;
            parametry[1] = "25|" + TypProd;
            parametry[2] = "26|" + get_codeView(TypProd);
            // Array.FindAll returns a new array, so removing the first sensor name for types 1 and
            // 2 does not change the shared array.
            if (TypProd == 1 || TypProd == 2) parametry = Array.FindAll(parametry, val => val != "27|Czujnik_1");
            Plik_Repository.saveFileArray(Plik_Repository.paths, parametry, editprod);

            // The sort file gets the new id only once: written directly when empty, otherwise
            // added only if not already listed.
            String sort = Plik_Repository.readFile(Plik_Repository.pathSort);
            if (sort.Trim() == "") Plik_Repository.saveFile(Plik_Repository.pathSort, editprod.ToString());
            else if (Array.IndexOf(Baza_Repository.parsuj(sort), editprod.ToString()) < 0) Plik_Repository.saveFileCreate(Plik_Repository.pathSort, editprod.ToString());
        }
    }
}
