using System;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
	/// <summary>
	/// Asks for the description of a library circuit and, in a writable library, for its symbol
	/// name (the circuit's file name). The library window (LibraryWindow.TreePaintAndMouse.cs EditCircuit, TabbedWindow.cs
	/// drop) fills DescriptionTextBox and _f1043_, hides _f1043_ and its label _f1044_ where no symbol name
	/// applies, and reads both after OK.
	/// </summary>
	public class LibraryCircuitDialog : Form
	{
		public TextBox DescriptionTextBox;
		public TextBox _f1043_;
		public Label _f1044_;
		private Label labelDescription;

		public LibraryCircuitDialog()
		{
			labelDescription = new Label();
			DescriptionTextBox = new TextBox();
			_f1044_ = new Label();
			_f1043_ = new TextBox();
			SuspendLayout();
			labelDescription.AutoSize = true;
			labelDescription.Location = new Point(12, 15);
			labelDescription.Text = "~LabelDescription";
			DescriptionTextBox.Location = new Point(130, 12);
			DescriptionTextBox.Size = new Size(250, 20);
			_f1044_.AutoSize = true;
			_f1044_.Location = new Point(12, 45);
			_f1044_.Text = "~DKISymbolName";
			_f1043_.Location = new Point(130, 42);
			_f1043_.Size = new Size(250, 20);
			ClientSize = new Size(392, 113);
			Controls.Add(labelDescription);
			Controls.Add(DescriptionTextBox);
			Controls.Add(_f1044_);
			Controls.Add(_f1043_);
			MainWindowDialogLayout.AddButtons(this);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Text = "~Description";
			ResumeLayout(false);
			PerformLayout();
			SharedResources.TranslateControls(this);
		}
	}
}
