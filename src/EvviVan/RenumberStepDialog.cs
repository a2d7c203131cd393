using System;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;

namespace EvviVan
{
	/// <summary>
	/// One step of renumbering the designations of a circuit (CircuitWindow.RenumberDesignations.cs): shows the designation
	/// the component had and the one proposed for it, which can be edited. Next (OK) takes it and
	/// goes on, Previous (OK with _f18fd_ set) steps back to the component before, Finish (Abort)
	/// takes it and stops, Cancel undoes the whole renumbering.
	/// </summary>
	public class RenumberStepDialog : Form
	{
		/// <summary>Set by Previous: the caller goes back one component instead of on.</summary>
		public bool _f18fd_;

		private FTComponent comp;
		private Label labelPrevious;
		private TextBox textBoxPrevious;
		private Label labelDesignation;
		private TextBox textBoxDesignation;
		private Button buttonPrevious;
		private Button buttonNext;
		private Button buttonFinish;
		private Button buttonCancel;

		public RenumberStepDialog(string title)
		{
			labelPrevious = new Label();
			textBoxPrevious = new TextBox();
			labelDesignation = new Label();
			textBoxDesignation = new TextBox();
			buttonPrevious = new Button();
			buttonNext = new Button();
			buttonFinish = new Button();
			buttonCancel = new Button();
			SuspendLayout();
			labelPrevious.AutoSize = true;
			labelPrevious.Location = new Point(12, 15);
			labelPrevious.Text = "~ButtonPrevious";
			textBoxPrevious.Location = new Point(130, 12);
			textBoxPrevious.Size = new Size(220, 20);
			textBoxPrevious.ReadOnly = true;
			labelDesignation.AutoSize = true;
			labelDesignation.Location = new Point(12, 45);
			labelDesignation.Text = "~TitleDetailedDesignation";
			textBoxDesignation.Location = new Point(130, 42);
			textBoxDesignation.Size = new Size(220, 20);
			buttonPrevious.Location = new Point(12, 80);
			buttonPrevious.Size = new Size(80, 23);
			buttonPrevious.Text = "~ButtonPrevious";
			buttonPrevious.Click += new EventHandler(ButtonPrevious_Click);
			buttonNext.Location = new Point(98, 80);
			buttonNext.Size = new Size(80, 23);
			buttonNext.Text = "~ButtonNext";
			buttonNext.Click += new EventHandler(ButtonNext_Click);
			buttonFinish.Location = new Point(184, 80);
			buttonFinish.Size = new Size(80, 23);
			buttonFinish.Text = "~ButtonFinish";
			buttonFinish.Click += new EventHandler(ButtonFinish_Click);
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(270, 80);
			buttonCancel.Size = new Size(80, 23);
			buttonCancel.Text = "~ButtonCancel";
			AcceptButton = buttonNext;
			CancelButton = buttonCancel;
			ClientSize = new Size(362, 115);
			Controls.Add(labelPrevious);
			Controls.Add(textBoxPrevious);
			Controls.Add(labelDesignation);
			Controls.Add(textBoxDesignation);
			Controls.Add(buttonPrevious);
			Controls.Add(buttonNext);
			Controls.Add(buttonFinish);
			Controls.Add(buttonCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ResumeLayout(false);
			PerformLayout();
			SharedResources.TranslateControls(this);
			Text = title;
		}

		/// <summary>
		/// Shows the designation comp had before (prev) and the one it has been given now. The
		/// circuit, project, designation tools and the two designation options of the caller are
		/// accepted for the same call as the designation controls take; the step needs none of them.
		/// </summary>
		public void Setup(string prev, FTComponent comp, FTCircuit circ, FTProject prj, TelriBex.ConnectionKnowledgeBase kb, bool option1, bool option2)
		{
			this.comp = comp;
			_f18fd_ = false;
			textBoxPrevious.Text = prev;
			textBoxDesignation.Text = comp != null ? comp.designation : "";
			textBoxDesignation.SelectAll();
		}

		private void TakeDesignation()
		{
			if (comp != null)
				comp.designation = textBoxDesignation.Text;
		}

		private void ButtonPrevious_Click(object sender, EventArgs e)
		{
			TakeDesignation();
			_f18fd_ = true;
			DialogResult = DialogResult.OK;
		}

		private void ButtonNext_Click(object sender, EventArgs e)
		{
			TakeDesignation();
			_f18fd_ = false;
			DialogResult = DialogResult.OK;
		}

		private void ButtonFinish_Click(object sender, EventArgs e)
		{
			TakeDesignation();
			DialogResult = DialogResult.Abort;
		}
	}
}
