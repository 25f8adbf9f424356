/*
 * Declares an empty Plik model class with no members.
 */
using System.IO.Ports;

namespace Program01.Plik
{
    class Model 
    {
       
    }
}
