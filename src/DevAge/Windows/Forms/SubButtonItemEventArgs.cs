/*
 * Declares an event handler delegate taking a sender and SubButtonItemEventArgs.
 */
namespace DevAge.Windows.Forms
{
	public delegate void SubButtonItemEventHandler(object sender, SubButtonItemEventArgs e);
}
