/*
 * Lets the user edit a drawing frame's description, page size, length unit and orientation, and
 * writes each change into the shared DrawingFrame object. Event handlers are attached only when
 * the control loads, so values set before Load fire no updates. UpdateData copies control values
 * into DrawingFrame.DrawingSize and raises DrawingSizeChanged when width or height moved.
 * UpdateView copies the model back into the controls. The _loading flag is raised during
 * UpdateView and SelectStandardSizeIfPossible so the change events they trigger do not feed back
 * into UpdateData.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalriVia;
using ValdeVan.EvviVan.DrawingFrame.Base;

namespace ValdeVan.EvviVan.DrawingFrame.Controls
{
	public partial class TabDrawingSizeControl : UserControl
	{
		#region members...

		public FTDrawingFrame DrawingFrame { get; set; }

		/// <summary>
		/// True while controls are being filled from the model; handlers check it and return
		/// without writing back.
		/// </summary>
		bool _loading = false;

		#endregion members...

		#region constructor / destructor ...

		public TabDrawingSizeControl()
		{
			InitializeComponent();

			SharedResources.TranslateControls( this );

			InitializeControls();
		}

		void InitializeControls()
		{
			try
			{
				// Fills the unit list and selects the first entry; if the list is empty, setting
				// index 0 throws, the exception is swallowed and the combo stays empty.
				string[] names = FTConvert.GetUnitLengthList();
				unitPageSize.Items.AddRange( names );
				unitPageSize.SelectedIndex = 0;
			}
			catch( Exception )
			{
			}
		}

		/// <summary>
		/// Most inputs share one handler; portrait and user-defined need no wiring because
		/// unchecking them changes their partner button, which is wired.
		/// </summary>
		void SetupEventHandlers()
		{
			optionStandardSize.CheckedChanged += new System.EventHandler( RadioStandardSize_CheckedChanged );
			listStandardSizes.SelectedIndexChanged += new EventHandler( RadioStandardSize_CheckedChanged );
			textPageWidth.TextChanged += new System.EventHandler( RadioStandardSize_CheckedChanged );
			textPageHeight.TextChanged += new System.EventHandler( RadioStandardSize_CheckedChanged );
			unitPageSize.SelectedIndexChanged += new EventHandler( comboBoxUnitPageSize_SelectedIndexChanged );
			optionPageSizeLandscape.CheckedChanged += new System.EventHandler( RadioStandardSize_CheckedChanged );
			textBoxDecription.TextChanged += new System.EventHandler( textBoxDecription_TextChanged );
		}

		private void TabDrawingSizeControl_Load(object sender, EventArgs e)
		{
			SetupEventHandlers();
		}

		/// <summary>
		/// UpdateData runs before UpdateView so the view shows the model just written, including
		/// any red marking of invalid boxes.
		/// </summary>
		private void RadioStandardSize_CheckedChanged( object sender, EventArgs e )
		{
			if( !_loading )
			{
				UpdateData();
				UpdateView();
			}
		}

		private void comboBoxUnitPageSize_SelectedIndexChanged( object sender, EventArgs e )
		{
			try
			{
				if( DrawingFrame == null ) return;

				if( _loading ) return;

				// A unit change converts the stored dimensions directly, bypassing UpdateData, so
				// DrawingSizeChanged is not raised here.
				DrawingFrame.DrawingSize.ConvertDimensionToNewUnit( FTConvert.GetFTUnitLength( unitPageSize.Text ), true, 2 );

				UpdateView();
			}
			catch( Exception )
			{
			}
		}

		private void textBoxDecription_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if( DrawingFrame == null ) return;

				if( _loading ) return;

				// Writes the raw text as the name and notifies listeners.
				DrawingFrame.Name = textBoxDecription.Text;

				OnDescriptionChanged();
			}
			catch( Exception )
			{
			}
		}

		#endregion constructor / destructor ...

		#region Events....

		public event EventHandler DescriptionChanged;

		/// <summary>
		/// the description of the drawing has changed
		/// </summary>
		protected virtual void OnDescriptionChanged()
		{
			if( DescriptionChanged != null )
				DescriptionChanged( this, EventArgs.Empty );
		}

		public event EventHandler DrawingSizeChanged;

		/// <summary>
		/// the size of the drawing has changed
		/// </summary>
		protected virtual void OnDrawingSizeChanged()
		{
			if( DrawingSizeChanged != null )
				DrawingSizeChanged( this, EventArgs.Empty );
		}
		#endregion Events....

		#region public methods...

		/// <summary>
		/// update the view of the control
		/// </summary>
		public void UpdateView()
		{
			try
			{
				if( DrawingFrame == null ) return;

				// Setting Text, Checked and SelectedItem below would fire the shared handler; the
				// flag makes it ignore them.
				_loading = true;

				if( !string.IsNullOrEmpty( DrawingFrame.Name ) )
					textBoxDecription.Text = SharedResources.TransProg( DrawingFrame.Name );
				else
					textBoxDecription.Text = null;

				double width;
				// A red box keeps the user's invalid text so it can be corrected; otherwise a
				// valid box that differs from the model is replaced, e.g. box "420" with model
				// width 400 becomes "400".
				if( ( textPageWidth.ForeColor != System.Drawing.Color.Red && GetWidthIfPossible( out width ) && width != DrawingFrame.DrawingSize.Width )
					)
					textPageWidth.Text = DrawingFrame.DrawingSize.Width.ToString();

				double height;
				if( ( textPageHeight.ForeColor != System.Drawing.Color.Red && GetHeightIfPossible( out height ) && height != DrawingFrame.DrawingSize.Height )
					)
					textPageHeight.Text = DrawingFrame.DrawingSize.Height.ToString();

				unitPageSize.SelectedItem = FTConvert.GetUnitLengthStr( DrawingFrame.DrawingSize.Unit );

				optionPageSizeLandscape.Checked = DrawingFrame.DrawingSize.IsLandscape;
				optionPageSizePortrait.Checked = !DrawingFrame.DrawingSize.IsLandscape;

				// Standard mode enables only the list; user-defined mode enables only width,
				// height and unit.
				listStandardSizes.Enabled = optionStandardSize.Checked;

				textPageWidth.Enabled = !optionStandardSize.Checked;
				textPageHeight.Enabled = !optionStandardSize.Checked;
				unitPageSize.Enabled = !optionStandardSize.Checked;
			}
			catch( Exception )
			{
			}

			_loading = false;
		}

		/// <summary>
		/// update the data of the control
		/// </summary>
		public void UpdateData()
		{
			try
			{
				if( DrawingFrame == null ) return;

				// set aktive page size
				string translatedName = String.IsNullOrEmpty( DrawingFrame.Name ) ? null : SharedResources.TransProg( DrawingFrame.Name );
				// The name is overwritten only when the model already has a non-empty name whose
				// translation differs from the box; an empty model name is not filled from here.
				if( translatedName != null && !translatedName.Equals( textBoxDecription.Text ) ) DrawingFrame.Name = textBoxDecription.Text;

				// Kept to decide at the end whether DrawingSizeChanged must fire.
				double old_width = DrawingFrame.DrawingSize.Width;
				double old_height = DrawingFrame.DrawingSize.Height;

				if( optionStandardSize.Checked )
				{
					// from the list of standard sizes
					FTStandardDrawingSizeItem item = (FTStandardDrawingSizeItem)listStandardSizes.SelectedItem;
					// With nothing selected the size is left as it was.
					if( item != null )
						DrawingFrame.DrawingSize.Set( item.Width, item.Height, item.Unit );
				}
				else
				{
					// The unit is set first; each valid dimension is stored and its box reset to
					// the default colour, while an invalid one leaves the model value unchanged
					// and turns the box red.
					DrawingFrame.DrawingSize.Unit = FTConvert.GetFTUnitLength( unitPageSize.Text );

					double width;
					if( GetWidthIfPossible( out width ) )
					{
						DrawingFrame.DrawingSize.Width = width;
						textPageWidth.ForeColor = Control.DefaultForeColor;
					}
					else
						textPageWidth.ForeColor = System.Drawing.Color.Red;

					double height;
					if( GetHeightIfPossible( out height ) )
					{
						DrawingFrame.DrawingSize.Height = height;
						textPageHeight.ForeColor = Control.DefaultForeColor;
					}
					else
						textPageHeight.ForeColor = System.Drawing.Color.Red;
				}

				DrawingFrame.DrawingSize.IsLandscape = optionPageSizeLandscape.Checked;
				// turn Foling Marks off if they are not allowed
				if( DrawingFrame.ShowFoldingMarks && !DrawingFrame.DrawingSize.HasFoldingMarks ) DrawingFrame.ShowFoldingMarks = false;

				// Only width or height changes raise the event; a change of unit or orientation
				// alone does not.
				if( DrawingFrame.DrawingSize.Width != old_width || DrawingFrame.DrawingSize.Height != old_height ) OnDrawingSizeChanged();
			}
			catch( Exception )
			{
			}
		}

		/// <summary>
		/// Define the standard sizes ...
		/// </summary>
		public void DefineStandardDrawingSizes( FTStandardDrawingSizeItem[] standardSizes, FTStandardDrawingSizeItem defaultSize )
		{
			try
			{
				if( standardSizes == null ) return;

				listStandardSizes.Items.Clear();

				foreach( FTStandardDrawingSizeItem item in standardSizes )
					listStandardSizes.Items.Add( item );

				// This method does not set _loading, so after Load a selection change here runs
				// the shared handler.
				listStandardSizes.SelectedItem = defaultSize;
			}
			catch( Exception )
			{
			}
		}

		/// <summary>
		/// try to select the active standard size
		/// </summary>
		public void SelectStandardSizeIfPossible()
		{
			try
			{
				if( DrawingFrame == null ) return;

				_loading = true;

				bool found = false;
				// A match needs exact equality of unit, width and height; the loop does not stop,
				// so the last matching item ends up selected, and no match switches to
				// user-defined.
				foreach( FTStandardDrawingSizeItem item in listStandardSizes.Items )
				{
					if( !item.Unit.Equals( DrawingFrame.DrawingSize.Unit ) )
						continue;
					if( !item.Width.Equals( DrawingFrame.DrawingSize.Width ) )
						continue;
					if( !item.Height.Equals( DrawingFrame.DrawingSize.Height ) )
						continue;

					listStandardSizes.SelectedItem = item;
					found = true;
				}

				optionStandardSize.Checked = found;
				optionUserDefined.Checked = !found;
			}
			catch( Exception )
			{
			}

			_loading = false;
		}

		#endregion public methods...

		#region private ...

		/// <summary>
		/// get the width value as double if possible
		/// </summary>
		bool GetWidthIfPossible( out double width )
		{
			width = 0;

			try
			{
				bool vaild = false;
				// Valid only when the text parses and lies strictly between 0 and 10000, so "0"
				// and "10000" fail and "420" passes.
				if( double.TryParse( textPageWidth.Text, out width ) && width > 0 && width < 10000 )
					vaild = true;

				return vaild;
			}
			catch( Exception )
			{
			}

			return false;
		}

		/// <summary>
		/// get the height value as double if possible
		/// </summary>
		bool GetHeightIfPossible( out double height )
		{
			height = 0;

			try
			{
				bool vaild = false;
				// Same rule as the width check, applied to the height box.
				if( double.TryParse( textPageHeight.Text, out height ) && height > 0 && height < 10000 )
					vaild = true;

				return vaild;
			}
			catch( Exception )
			{
			}

			return false;
		}

		#endregion private ...
	}
}
