/*
 * Declares an internal class whose only member is an empty public constructor.
 */
namespace Program01.Szczegoly
{
	internal class Controler
	{
		public Controler ()
		{
		}
	}
}
