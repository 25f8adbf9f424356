/*
 * Holds one set of serial-port settings plus contact data. The set methods assign fields directly.
 * Each get method copies the matching value from the shared Repository.ConfArray[0] into this
 * instance, shows it in a message box and returns it, so create must have filled slot 0 before any
 * getter is called.
 */
using System.IO.Ports;
using System.Media;
using System.Windows;

namespace Program01.Conf
{
    class Model : Repository
    {
        /// <summary>
        /// Constructing this nested Repository creates its own timer but no further Model, so
        /// construction does not recurse.
        /// </summary>
        Repository repo = new Repository();

        public string Port;
        public int Baudrate;
        public Parity Parity;
        public int Databits;
        public StopBits Stopbits;
        public string Tel;
        public string EMail;

        public void setPort(string port)
        {
            Port = port;
        }

        public void setBaudrate(int transmisja)
        {
            Baudrate = transmisja;
        }

        public void setParity(Parity parzystosc)
        {
            Parity = parzystosc;
        }

        public void setDataBits(int databit)
        {
            Databits = databit;
        }

        /// <summary>
        /// Throws NullReferenceException if ConfArray[0] is still null, and every getter follows
        /// the same rule. Each getter waits on its message box before returning.
        /// </summary>
        public string getPort()
        {
            var port = Repository.ConfArray[0].Port;
            MessageBox.Show("=== " + port);
            Port = port;
            return Port;
        }
        public int getBaudrate()
        {
            var transmisja = Repository.ConfArray[0].Baudrate;
            MessageBox.Show("=== " + transmisja);
            Baudrate = transmisja;
            return Baudrate;
        }
        public Parity getParity()
        {
            var parzystosc = Repository.ConfArray[0].Parity;
            MessageBox.Show("=== " + parzystosc);
            Parity = parzystosc;
            return Parity;
        }
        public int getDataBits()
        { 
          var databit = Repository.ConfArray[0].Databits;
            MessageBox.Show("=== " + databit);
            Databits = databit;
            return Databits;
        }
        public StopBits getStopbits()
        {
            var bitstopu = Repository.ConfArray[0].Stopbits;
            MessageBox.Show("=== " + bitstopu);
            Stopbits = bitstopu;
            return Stopbits;
        }
    }
}
