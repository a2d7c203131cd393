/*
 * A modal form that edits the first sort level of a FlexListView through a SortCriteriaControl.
 * The constructor fills the control with the view's column headings and a copy of the view's
 * level-0 criteria, so edits stay inside the dialog. The OK click handler then clears the view's
 * sorting levels and stores a fresh copy of the edited list as level 0. Cancel leaves the view
 * untouched. A null view leaves the control unfilled, and OK then changes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalriVia;
using ValdeVan.EvviVan.FlexList.Base;

namespace ValdeVan.EvviVan.FlexList.Controls
{
	/// <summary>
	/// This dialog allows to define the sort criterias for
	/// the ListViews columns.
	/// </summary>
	public class FlexListSortingSimpleDialog : Form
	{
		private readonly FlexListView m_FlexListView;

		private System.ComponentModel.IContainer components = null;
		private Button buttonHelp;
		private Button buttonOK;
		private Button buttonCancel;
		private SortCriteriaControl sortCriteriaControl1;

		#region [Constructors]
		/// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        /// <param name="flexListView">[in] the FlexListView for which the sorting properties should be displayed and edited.</param>
		public FlexListSortingSimpleDialog(FlexListView flexListView)
		{
			InitializeComponent();

			//replace the designer-based helpbutton handler with a base-library one
			GalriVia.SharedResources.ReplaceHelpButton(this, buttonHelp, buttonHelp_Click);
			GalriVia.SharedResources.TranslateControls(this);

			// This is stored before InitializeSortingControl because that method reads it.
			m_FlexListView = flexListView;

			InitializeSortingControl();
		}

		#endregion

		#region [Properties]

		/// <summary>
		/// Gets/Sets the sort criteria list edited by this dialog.
		/// </summary>
		public FlexListSortCriteriaList SortCriteriaList
		{
			get { return sortCriteriaControl1.SortCriteria; }
			set { sortCriteriaControl1.SortCriteria = value; }
		}

		#endregion

		#region [Private Methods]

		private void InitializeSortingControl()
		{
			// initialize combo-box
			if (m_FlexListView != null)
			{
				sortCriteriaControl1.UpdateViewColumns(m_FlexListView.GetAllColumnHeadings());

                // load sorting criteria list for ListViewSortIndex '0' into the sortCriteriaControl
                FlexListSortCriteriaList criteriaList = m_FlexListView.Sorting.GetCriteriaFor(0, false);
                // Editing a copy lets Cancel discard changes without touching the view's own list.
                // A view with no level-0 criteria passes null to the control.
                sortCriteriaControl1.SortCriteria = criteriaList != null ? criteriaList.CreateCopy() : null;
                sortCriteriaControl1.UpdateView();
            }
		}
		#endregion

		#region [Event Handlers]
		private void FlexListSortingSimpleDialog_Load(object sender, EventArgs e)
		{
			// Stores this dialog's window handle in a shared static field once the form has loaded
			// and its handle exists.
			GalriVia.SharedResources.global_dlg_handle = this.Handle;
		}
		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Any exception from opening help is swallowed, and the dialog stays open.
				GalriVia.SharedResources.OpenHelp(this, "flexlist-sorting-simple");
			}
			catch (Exception)
			{
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (m_FlexListView == null) return;

				//Evaluate the sortcriterias of the sortCriteriaControl and
				//create a list of columns to sort for.
				m_FlexListView.Sorting.Levels.Clear();
                // Clearing first removes every other level, so after OK only level 0 remains. The
                // copy keeps the view independent of the control, which is disposed along with the
                // form.
                m_FlexListView.Sorting.Levels.Add(0, sortCriteriaControl1.SortCriteria.CreateCopy());
			}
			catch (Exception)
			{
			}
		}
		#endregion

		#region [Designer]

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.buttonHelp = new Button();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.sortCriteriaControl1 = new SortCriteriaControl();
			this.SuspendLayout();
			// 
			// buttonHelp
			// 
			this.buttonHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonHelp.Location = new Point(463, 161);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new Size(75, 23);
			this.buttonHelp.TabIndex = 14;
			this.buttonHelp.Text = "~ButtonHelp";
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Location = new Point(301, 161);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(75, 23);
			this.buttonOK.TabIndex = 13;
			this.buttonOK.Text = "~ButtonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(382, 161);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(75, 23);
			this.buttonCancel.TabIndex = 12;
			this.buttonCancel.Text = "~ButtonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// sortCriteriaControl1
			// 
			this.sortCriteriaControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.sortCriteriaControl1.Location = new Point(12, 12);
			this.sortCriteriaControl1.MinimumSize = new Size(492, 137);
			this.sortCriteriaControl1.Name = "sortCriteriaControl1";
			this.sortCriteriaControl1.Size = new Size(532, 137);
			this.sortCriteriaControl1.TabIndex = 15;
			// 
			// FlexListSortingSimpleDialog
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(557, 196);
			this.Controls.Add(this.sortCriteriaControl1);
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new Size(533, 234);
			this.Name = "FlexListSortingSimpleDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "~TitleSortFlexList";
			this.Load += new EventHandler(this.FlexListSortingSimpleDialog_Load);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
