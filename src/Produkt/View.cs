/*
 * Holds one button style from XML: size, four margins, padding.
 */
namespace ESCO4.Produkt
{
    class View
    {
        public double height;
        public double width;
        public double[] margin = new double[4];
        public double padding;
    }
}
