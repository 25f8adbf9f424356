/*
 * Turns text into lines and fields, posts alarms and report files as form-encoded HTTP bodies, and
 * marks queued items as sent. sendArrayPOST builds the body and hands it to HTTP_POST. Any
 * exception on the way is caught and returned as the response string, so callers get error text
 * instead of an exception. changeStatusbyId then flags entries in the shared report or alarm queue
 * by id.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Program01.Baza
{
    class Repository : GlobalElements
    {
        public string[] parsuj(string dane)
        {
            // Trimming first drops a trailing newline, so "a\r\nb\r\n" gives ["a","b"] and no
            // empty last entry. Empty input still yields one empty string.
            return Regex.Split(dane.Trim(), "\r\n|\n");
        }

        public string[] parsujDane(string linia)
        {
            // Splits one "code|value" line: "35|1" gives ["35","1"].
            return linia.Trim().Split('|');
        }

        public string[] parsujPath(string path)
        {
            // Accepts both separator styles: "a\b/c" gives ["a","b","c"].
            return Regex.Split(path.Trim(), @"\\|/");
        }

        public string sendArrayPOST(string url, Alarm alarm, Raport raport)
        {
            string dane = null;
            string odpowiedz = null;
            try
            {
                // An alarm takes priority; raport is read only when alarm is null. sgetArray[0] is
                // used as the leading form fields and sgetArray[1] as the file path.
                if (alarm != null)
                {
                    dane = alarm.message;
                }
                else
                {
                    // The base64 text is escaped because '+', '/' and '=' would otherwise be
                    // misread in a form-encoded body.
                    dane = raport.sgetArray[0] + "&nazwa=" + Uri.EscapeDataString(Path.GetFileName(raport.sgetArray[1])) + "&raport=" + Uri.EscapeDataString(Convert.ToBase64String(File.ReadAllBytes(raport.sgetArray[1])));
                }
                odpowiedz = HTTP_POST(url, Encoding.UTF8.GetBytes(dane));
            }
            catch (Exception e)
            {
                odpowiedz = e.Message;
            }
            return odpowiedz;
        }

        public string HTTP_POST(string url, byte[] dane)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // GetResponse throws a WebException on error statuses, which sendArrayPOST turns into
            // returned text.
            request.ContentLength = dane.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(dane, 0, dane.Length);
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        public void changeStatusbyId(int id, int status)
        {
            // status only chooses the queue (1 for reports, anything else for alarms). Every entry
            // with a matching id gets send = 1.
            if (status == 1)
            {
                foreach (Raport raport in Kolejka_Raportow)
                {
                    if (raport.id == id) raport.send = 1;
                }
            }
            else
            {
                foreach (Alarm alarm in Kolejka_Alarmow)
                {
                    if (alarm.id == id) alarm.send = 1;
                }
            }
        }
    }
}
