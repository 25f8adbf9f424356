/*
 * Declares an empty class Controler in the Wiadomosci namespace.
 */
namespace Program01.Wiadomosci
{
    class Controler
    {
    }
}
