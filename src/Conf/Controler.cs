/*
 * Loads serial-port settings from Config/setup.txt, turns them into the shared Conf model,
 * advances the run counter and hands the model to the communication controller. start must run
 * before list, because list's getters read the entry that start stores in ConfArray[0].
 */
using Program01.Baza;
using Program01.Communication;
using Program01.Plik;
using System;
using System.Windows;
using Program01.Log;


namespace Program01.Conf
{
    class Controler : Repository
    {
       
        Baza.Repository baza = new Baza.Repository();
        Plik.Repository plik = new Plik.Repository();
        Communication.Repository Comm_Repo = new Communication.Repository();
        Repository repo = new Repository();
        Model model = new Model();
        private Log.Repository Log_Repository = new Log.Repository();
        public string Tel;
        public string Email;
        public Boolean DownloadConfProd;

        public void list()
        {
            model.getPort();
            model.getParity();
            model.getBaudrate();
            model.getDataBits();
            model.getStopbits();
        }

        public void start()
        {
            string path = plik.getpathRelese() + "/Config/setup.txt";
            string config = plik.readFile(path);
            string[] tabv = baza.parsuj(config);
            // Entries 0 to 4 are the port, baud rate, parity name, data bits and stop-bit name.
            // create also stores the resulting model in ConfArray[0].
            model=create(tabv[0], Convert.ToInt32(tabv[1]), tabv[2], Convert.ToInt32(tabv[3]),tabv[4]);
            // Entries 5 and 6 are optional. With fewer entries the index exception is swallowed,
            // so the contact fields keep whatever was assigned before the exception.
            try
            {
                model.Tel = tabv[5];
                model.EMail = tabv[6];
                Produkt.Repository.Tel = tabv[5];
                Produkt.Repository.Email = tabv[6];
            }             
            catch (Exception) { }
            Log_Repository.countTimesOpten();
            var comm = new Communication.Controler();
            comm.connect(model);
        }   
    }
}
