/*
 * Sends alarms and reports through Baza.Repository.sendArrayPOST to a local Python server script,
 * then checks both the answers and what the server logged. xUnit builds a new class instance for
 * each test, so each test gets its own server, log file and report path, and Dispose stops the
 * server and deletes both files. The last test uses only the global alarm and report queues.
 */
using System;
using System.Diagnostics;
using System.IO;
using Program01;
using Xunit;

namespace Telvovel.Tests
{
    // Alarms and reports go through Baza.Repository.sendArrayPOST to the server stand-in
    // (stubs/server/server.py), which records each POST and answers as the program expects.
    public class WysylkaTests : IDisposable
    {
        private readonly Process serwer;
        private readonly string url;
        /// <summary>
        /// The server writes one line to this file for each POST it receives, holding that
        /// request's fields.
        /// </summary>
        private readonly string logPath = Path.GetTempFileName();
        private readonly string pdfPath = Path.Combine(Path.GetTempPath(), "raport_" + Guid.NewGuid().ToString("N") + ".pdf");

        public WysylkaTests()
        {
            string dir = Path.GetDirectoryName(typeof(WysylkaTests).Assembly.Location);
            // Walks up from the test output folder until it finds a directory holding
            // stubs/server/server.py, so the script is run from the source tree rather than
            // copied.
            while (!File.Exists(Path.Combine(dir, "stubs", "server", "server.py")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            ProcessStartInfo info = new ProcessStartInfo("python3", "\"" + Path.Combine(dir, "stubs", "server", "server.py") + "\" 0 --log \"" + logPath + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            serwer = Process.Start(info);
            // ReadLine blocks until the server prints its url, so requests are only sent after
            // that.
            url = serwer.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            // Skipped when a test has already killed the server.
            if (!serwer.HasExited)
            {
                serwer.Kill();
                serwer.WaitForExit();
            }
            serwer.Dispose();
            File.Delete(logPath);
            File.Delete(pdfPath);
        }

        [Fact]
        public void AlarmAndReportReachTheServerAndItsAnswerComesBack()
        {
            Program01.Baza.Repository baza = new Program01.Baza.Repository();

            Alarm alarm = new Alarm();
            // The alarm is a string of key=value pairs joined by &, and the server log shows each
            // key on its own, with the spaces and parentheses in the name kept.
            alarm.message = "name=(3) Chłodnia 1&kat=1&opt=2&phone=600100200&mcom=123&scmed=abc";
            // Each call is given one of the alarm and report arguments, with the other left null.
            string odpowiedzAlarm = baza.sendArrayPOST(url, alarm, null);

            // These five bytes become the report file, and the log must carry them base64-encoded
            // under raport, with the file name under nazwa.
            File.WriteAllBytes(pdfPath, new byte[] { 0x25, 0x50, 0x44, 0x46, 0x2D });
            Raport raport = new Raport();
            // The report's array holds the form fields first and the file path second.
            raport.sgetArray = new string[] { "email=a@b.pl&datestart=1&dateend=2&size=208&mcom=123&scom=xyz", pdfPath };
            string odpowiedzRaport = baza.sendArrayPOST(url, null, raport);

            // The two kinds are answered with different spellings: Ok for an alarm and OK for a
            // report.
            Assert.Equal("Ok", odpowiedzAlarm);
            Assert.Equal("OK", odpowiedzRaport);
            string[] log = File.ReadAllLines(logPath);
            // Two POSTs give exactly two log lines, in the order they were sent.
            Assert.Equal(2, log.Length);
            Assert.Contains("\"name\": \"(3) Chłodnia 1\"", log[0]);
            Assert.Contains("\"kat\": \"1\"", log[0]);
            Assert.Contains("\"opt\": \"2\"", log[0]);
            Assert.Contains("\"phone\": \"600100200\"", log[0]);
            Assert.Contains("\"email\": \"a@b.pl\"", log[1]);
            Assert.Contains("\"scom\": \"xyz\"", log[1]);
            Assert.Contains("\"nazwa\": \"" + Path.GetFileName(pdfPath) + "\"", log[1]);
            Assert.Contains("\"raport\": \"JVBERi0=\"", log[1]);
        }

        [Fact]
        public void NoServerGivesAnAnswerThatLeavesTheAlarmUnsent()
        {
            // With the server killed first, the POST finds nothing at the url. sendArrayPOST still
            // returns a string rather than null, and that string is not the Ok a delivered alarm
            // gets.
            serwer.Kill();
            serwer.WaitForExit();
            Alarm alarm = new Alarm();
            alarm.message = "name=x&kat=3&opt=1&phone=1&mcom=1&scmed=1";

            string odpowiedz = new Program01.Baza.Repository().sendArrayPOST(url, alarm, null);

            Assert.NotNull(odpowiedz);
            Assert.NotEqual("Ok", odpowiedz);
        }

        [Fact]
        public void ChangeStatusByIdMarksOnlyTheQueueOfItsKind()
        {
            Program01.Baza.Repository baza = new Program01.Baza.Repository();
            Alarm alarm = new Alarm();
            // Giving an alarm and a report the same id shows that changeStatusbyId picks the queue
            // by its second argument; 2 here marks only the alarm.
            alarm.id = 9001;
            GlobalElements.Kolejka_Alarmow.Add(alarm);
            Raport raport = new Raport();
            raport.id = 9001;
            GlobalElements.Kolejka_Raportow.Add(raport);
            try
            {
                baza.changeStatusbyId(9001, 2);

                Assert.Equal(1, alarm.send);
                Assert.Equal(0, raport.send);
            }
            finally
            {
                // The queues are global, so both items are removed even if an assertion fails.
                GlobalElements.Kolejka_Alarmow.Remove(alarm);
                GlobalElements.Kolejka_Raportow.Remove(raport);
            }
        }
    }
}
