/*
 * Title is write-only; setting it replaces the text of the bold white label.
 */
using System.Windows.Forms;

namespace FluidDrawP5Demo
{
	public partial class TitleUserControl : UserControl
	{
		public TitleUserControl()
		{
			InitializeComponent();
		}
		public string Title
		{
			set
			{
				labelTitle.Text = value;
			}
		}
	}
}
