using System;
using System.Text.RegularExpressions;

namespace Program01.Baza
{
    class Repository : GlobalElements
    {
        public string[] parsuj(string dane)
        {
            return Regex.Split(dane.Trim(), "\r\n|\n");
        }

        public string[] parsujDane(string linia)
        {
            return linia.Trim().Split('|');
        }

        public string[] parsujPath(string path)
        {
            return Regex.Split(path.Trim(), @"\\|/");
        }

        public string sendArrayPOST(string url, Alarm alarm, Raport raport)
        {
            throw new NotImplementedException();
        }

        public string HTTP_POST(string url, byte[] dane)
        {
            throw new NotImplementedException();
        }

        public void changeStatusbyId(int id, int status)
        {
            throw new NotImplementedException();
        }
    }
}
