/*
 * Builds the Conf Model from text settings and keeps the current one in the static ConfArray,
 * which all instances share. It also offers a DispatcherTimer whose interval is set in seconds.
 */
using System;
using System.IO.Ports;
using System.Windows;
using System.Windows.Threading;
using Program01.Plik;

namespace Program01.Conf
{
    class Repository : GlobalElements
    {
        Model model;
        DispatcherTimer dispatcherTimer = new DispatcherTimer();

        public static Model[] ConfArray = new Model[10];

        public Model create(string port, int baudrate, string parity1, int databits,string stopbits1)
        {
            // Enum.Parse matches member names exactly, including case. For example, "None" gives
            // Parity.None and "One" gives StopBits.One. An unknown name throws ArgumentException.
            var parity = (Parity)Enum.Parse(typeof(Parity), parity1);
            var stopbits = (StopBits)Enum.Parse(typeof(StopBits), stopbits1);
            model = new Model(); 
            model.Port = port;
            model.Baudrate = baudrate;
            model.Parity = parity;
            model.Databits = databits;
            model.Stopbits = stopbits;
            // Only slot 0 is written, and it overwrites any previous model.
            ConfArray[0] = model;
            return model;
        }

        public Model[] findAll()
        {
           
            return ConfArray;
        }

        public void setTimeOut(int value)
        {
            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            dispatcherTimer.Interval = new TimeSpan(0, 0, value);
            dispatcherTimer.Start();
        }

        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
        }
    }
}
