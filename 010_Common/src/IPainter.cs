/*
 * Lets an object paint itself with the arguments of a Windows Forms Paint event.
 */
using System.Windows.Forms;
namespace Common
{
	public interface IPainter
	{
		void DoPaintMe(PaintEventArgs e);
	}
}
