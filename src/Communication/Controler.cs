/*
 * Opens a serial port from a configuration model, stores it in slot 0 of the shared
 * GlobalElements.SerialPortArray and sets the shared OpenPort flag. prod_connect later sends
 * commands through that shared slot rather than the sport field, so connect must run first.
 */
using System;
using System.IO.Ports;
using System.Windows;

namespace Program01.Communication
{
    class Controler : GlobalElements
    {
        SerialPort sport;
        Repository Comm_Repo = new Repository();
        Conf.Controler Conf_Controler = new Conf.Controler();
        Produkt.Controler Produkt_Controler = new Produkt.Controler();
        Produkt.Model Produkt_Model = new Produkt.Model();
        DateTime dt = DateTime.Now;
        Log.Repository Log_Repository = new Log.Repository();
        public string dtn;
        public string opis;

        public void connect(Conf.Model model)
        {

            sport = new System.IO.Ports.SerialPort(model.Port, model.Baudrate, model.Parity, model.Databits, model.Stopbits);
            sport.ReadTimeout = 100;
            // The port is stored before Open, so if opening fails the slot still holds the
            // unopened port.
            GlobalElements.SerialPortArray[0] = sport;
            try
            {
                sport.Open();
                GlobalElements.OpenPort = true;
                dtn = DateTime.Now.ToShortTimeString();
                opis = "Połaczono z Portem: " + model.Port + "-" + model.Baudrate + "-" + model.Parity + "-" + model.Databits + "-" + model.Stopbits;                

                // dtn and opis are only set here and stay readable through the public fields,
                // while prod_connect also writes its own pair to the log file.
                Produkt_Model.setTimeOut(false); ;
            }
            catch (Exception e)
            {
                // Errors are shown unless the port name is the literal text "null", and OpenPort
                // is left unchanged.
                if (!model.Port.Equals("null")) MessageBox.Show("connect: " + e.Message);
            }
        }
        public void prod_connect(Produkt.Model Produkt)
        {
            // Both calls go through the port stored by connect, in this order, before setSeperator
            // runs.
            Comm_Repo.CommandToProduct(GlobalElements.SerialPortArray[0], Comm_Repo.tabDevTypVers);
            Comm_Repo.connectSport(GlobalElements.SerialPortArray[0], Comm_Repo.tabSepEnabParam);
            Comm_Repo.setSeperator();
            dtn = DateTime.Now.ToShortTimeString();
            opis = "Połaczono z produktem";
            Log_Repository.connectComLogToFile(dtn, opis);
        }

    }
}
