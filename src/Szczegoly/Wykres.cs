/*
 * Holds one chart point: a long Key and a float Value.
 */
namespace Program01.Szczegoly
{
    class Wykres
    {
        public Wykres() { }

        public long Key { get; set; }
        public float Value { get; set; }
    }
}
