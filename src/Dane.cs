/*
 * Plain data holders shared by the queue, report, chart and product-setup code; their public
 * fields are read and written directly.
 */
namespace Program01
{
    class Alarm
    {
        public int id;
        public int send;
        public string message;
        public string odpowiedz;
    }

    class Raport
    {
        public int id;
        public int send;
        public string odpowiedz;
        /// <summary>
        /// sendArrayPOST uses index 0 as leading form fields and index 1 as the report file path.
        /// </summary>
        public string[] sgetArray;
    }

    class ReportValue
    {
        public string data { get; set; }
        public string Temp_1 { get; set; }
        public string Temp_2 { get; set; }
        public string Temp_3 { get; set; }
        public string Temp_4 { get; set; }
        public string Alarm { get; set; }
    }

    class SelectValue
    {
        /// <summary>
        /// Combo boxes bind Nazwa as display text and Value as the selected value.
        /// </summary>
        public string Nazwa { get; set; }
        public int Value { get; set; }
    }

    class ProduktParams
    {
        public int Code { get; set; }
        public string Parametr { get; set; }
    }
}
