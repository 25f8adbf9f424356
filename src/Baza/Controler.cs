/*
 * Declares an empty Baza controller class that derives from GlobalElements.
 */
using Program01.Plik;
using System.IO.Ports;

namespace Program01.Baza
{
    class Controler : GlobalElements
    {
       
    }
}
