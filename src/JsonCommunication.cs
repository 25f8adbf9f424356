/*
 * Reads and writes rows of the Polecane table in the Emko.sdf SQL Server Compact file, which sits
 * in the folder given by Plik_Repository.pathProdukt. Each method opens its own connection, runs
 * one query and closes the connection. The reading methods copy Nazwa, Opis, Cena, Wersja and Link
 * into a JsonCommunication instance or return them in a DataTable. getAdFromDb returns the newest
 * Wersja, selectAdFromDbWhere loads the row with a given Wersja, and insertNewAd adds a row.
 */
using System;
using Program01.Produkt;
using System.Data.SqlServerCe;
using System.Data;

namespace Program01
{
    /// <summary>
    /// The properties hold one Polecane row. Only Nazwa, Opis, Cena, Wersja and link are read or
    /// filled by these methods; Foto, response, v and error are not touched here.
    /// </summary>
    class JsonCommunication: Repository
    {
        public string Nazwa { get; set; }
        public string Opis { get; set; }
        public Decimal Cena { get; set; }
        public int Wersja { get; set; }
        public string link { get; set; }
        public string Foto { get; set; }
        public string response { get; set; }
        public string v { get; set; }
        public string error { get; set; }

        /// <summary>
        /// Every method builds the database path from this instance's pathProdukt, so all of them
        /// use the same Emko.sdf file.
        /// </summary>
        Plik.Repository Plik_Repository = new Plik.Repository();
        

        /// <summary>
        /// Returns the Wersja of the row with the highest idPolecanych. If the table is empty,
        /// Rows[0] throws, the exception is caught, and the method returns 0.
        /// </summary>
        public int getAdFromDb()
        {
            int WersjaL = 0;
            string path = Plik_Repository.pathProdukt + "\\Emko.sdf";
            SqlCeConnection con = new SqlCeConnection("Data Source=" + path + "");
            con.Open();
            SqlCeCommand cmdPolecane = new SqlCeCommand("SELECT TOP 1 Wersja FROM Polecane ORDER BY idPolecanych DESC", con);
            try
            {
                SqlCeDataAdapter AdapterPolecane = new SqlCeDataAdapter(cmdPolecane);
                DataTable tablePolecane = new DataTable("Polecane");
                AdapterPolecane.Fill(tablePolecane);
                // Empty Value and Key columns are appended after the fill; this method does not
                // read them.
                tablePolecane.Columns.Add("Value", typeof(String));
                tablePolecane.Columns.Add("Key", typeof(Int32));

                WersjaL = (int)tablePolecane.Rows[0][0];
            }
            catch (Exception)
            {
            }
            finally
            {
                con.Close();
            }
            return WersjaL;
        }
        /// <summary>
        /// Fills the passed object in place and returns it. If several rows share the version, the
        /// last one in fill order wins; with no match, Rows.Count - 1 is -1 and the indexer throws
        /// to the caller.
        /// </summary>
        public JsonCommunication selectAdFromDbWhere(JsonCommunication json, int wersja)
        {           
            string path = Plik_Repository.pathProdukt + "\\Emko.sdf";
            SqlCeConnection con = new SqlCeConnection("Data Source=" + path + "");
            con.Open();
            // The wersja integer is concatenated straight into the SQL text.
            SqlCeCommand cmdPolecane = new SqlCeCommand("SELECT Nazwa, Opis, Cena, Wersja, Link FROM Polecane WHERE Wersja = " + wersja + "", con);
            SqlCeDataAdapter adapterPolecane = new SqlCeDataAdapter(cmdPolecane);
            DataTable tablePolecane = new DataTable("Polecane");
            adapterPolecane.Fill(tablePolecane);
            con.Close();
            tablePolecane.Columns.Add("Value", typeof(String));
            tablePolecane.Columns.Add("Key", typeof(Int32));
            DataRow now = tablePolecane.Rows[tablePolecane.Rows.Count - 1];

            json.Nazwa = now[0].ToString();
            json.Opis = now[1].ToString();
            json.Cena = Convert.ToDecimal(now[2]);
            json.Wersja = (int) now[3];
            json.link = now[4].ToString();
            return json;
        }
       /// <summary>
       /// Null text fields are stored as empty strings, while Cena and Wersja are written
       /// unchanged. Exceptions propagate to the caller after finally closes the connection; on
       /// success Close runs a second time there.
       /// </summary>
       public void insertNewAd(JsonCommunication json)
        {
            SqlCeConnection con = null;
            try
            {
                string path = Plik_Repository.pathProdukt + "\\Emko.sdf";
                con = new SqlCeConnection("Data Source=" + path + "");
                con.Open();
                SqlCeCommand cmdPolecane = new SqlCeCommand("INSERT INTO Polecane (Nazwa, Opis, Cena, Wersja, Link) VALUES (@Nazwa, @Opis, @Cena, @Wersja, @Link)", con);
                cmdPolecane.Parameters.AddWithValue("@Nazwa", json.Nazwa ?? "");
                cmdPolecane.Parameters.AddWithValue("@Opis", json.Opis ?? "");
                cmdPolecane.Parameters.AddWithValue("@Cena", json.Cena);
                cmdPolecane.Parameters.AddWithValue("@Wersja", json.Wersja);
                cmdPolecane.Parameters.AddWithValue("@Link", json.link ?? "");
                cmdPolecane.ExecuteNonQuery();
                con.Close();

            }
            finally
            {
                if (con != null)
                    con.Close();
            }
        }
        /// <summary>
        /// Returns up to the two newest rows, ordered by idPolecanych descending. Exceptions are
        /// swallowed, so the caller may get null if setup fails or an empty table if Fill fails.
        /// </summary>
        public DataTable selectTop2Ad()
        {
            DataTable tablePolecane = null;
            string path = Plik_Repository.pathProdukt + "\\Emko.sdf";
            SqlCeConnection con = new SqlCeConnection("Data Source=" + path + "");
            con.Open();
            SqlCeCommand cmdPolecane = new SqlCeCommand("SELECT TOP 2 Nazwa, Opis, Cena, Wersja, Link FROM Polecane ORDER BY idPolecanych DESC", con);
            try
            {
                SqlCeDataAdapter adapterPolecane = new SqlCeDataAdapter(cmdPolecane);
                tablePolecane = new DataTable("Polecane");
                adapterPolecane.Fill(tablePolecane);
                tablePolecane.Columns.Add("Value", typeof(String));
                tablePolecane.Columns.Add("Key", typeof(Int32));

            }
            catch (Exception)
            {

            }
            finally
            {
                con.Close();
            }
            return tablePolecane;
        }
        /// <summary>
        /// Works like selectAdFromDbWhere but takes the newest row. Because of TOP 1, index
        /// Rows.Count - 1 is 0 when a row exists, and an empty table throws.
        /// </summary>
        public JsonCommunication getAdDb(JsonCommunication json)
        {
            string path = Plik_Repository.pathProdukt + "\\Emko.sdf";
            SqlCeConnection con = new SqlCeConnection("Data Source=" + path + "");
            con.Open();
            SqlCeCommand cmdPolecane = new SqlCeCommand("SELECT TOP 1 Nazwa, Opis, Cena, Wersja, Link FROM Polecane ORDER BY idPolecanych DESC", con);
            SqlCeDataAdapter adapterPolecane = new SqlCeDataAdapter(cmdPolecane);
                DataTable tablePolecane = new DataTable("Polecane");
            adapterPolecane.Fill(tablePolecane);
            con.Close();
            tablePolecane.Columns.Add("Value", typeof(String));
            tablePolecane.Columns.Add("Key", typeof(Int32));
            
            DataRow now = tablePolecane.Rows[tablePolecane.Rows.Count - 1];

            json.Nazwa = now[0].ToString();
            json.Opis = now[1].ToString();
            json.Cena = Convert.ToDecimal(now[2]);
            json.Wersja = (int)now[3];
            json.link = now[4].ToString();
            return json;
        }
    }
}
