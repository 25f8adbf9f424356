/*
 * Declares an empty Log controller class with no members.
 */
using System.Windows;

namespace Program01.Log
{
    class Controler 
    {
       
    }
}
