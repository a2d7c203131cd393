/*
 * A user control wrapping an owner-drawn drop-down list that shows each symbol in _f25_ as a
 * drawing instead of text. Setup, run on Load or by callers after changing _f25_, refills the list
 * and reselects currentSymbol; the CurrentSymbol setter selects a matching item or clears the
 * selection. Choosing an item updates currentSymbol, rejects symbols whose graphics are not
 * visible, and then calls _f1f16_ with the control. DrawItem changes only the object returned by
 * Clone when it centres and fits each symbol into its row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

namespace SymCtrl
{
	/// <summary>
	/// Combo box for visual selection of symbols
	/// </summary>
	public class SymbolsCombo : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// List of symbols
		/// </summary>
		public System.Collections.ArrayList _f25_;
		/// <summary>
		/// Backing field; the selection handler writes it directly.
		/// </summary>
		private GalriVia.FTComponent currentSymbol;
		/// <summary>
		/// Callback function for selecting a node. It has an argument 'this', that may be used to get the new value.
		/// </summary>
		public CallBackDelegate _f1f16_;

		/// <summary>
		/// Current symbol
		/// </summary>
		public GalriVia.FTComponent CurrentSymbol 
		{
			get { return currentSymbol; }
			// Changing the selection here raises SelectedIndexChanged, which may clear
			// currentSymbol and runs _f1f16_.
			set 
			{
				currentSymbol = value; 
				if(currentSymbol != null && comboSymbols.Items.Contains(currentSymbol))
				{
					comboSymbols.SelectedItem = currentSymbol;
				}
				else
				{
					comboSymbols.SelectedIndex = -1;
				}
			}
		}


		/// <summary>
		/// Create new instance
		/// </summary>
		public SymbolsCombo()
		{
			InitializeComponent(); // Required designer support

			// change combobox size according to the DPI
			if(GalriVia.SharedResources.dpi_scale > 1.05)
			{
				// Integer result from the drop-down width: a width of 100 gives (100 - 4) / 2 =
				// 48.
				comboSymbols.ItemHeight = (int)(comboSymbols.DropDownWidth - 4)/2;
			}
		}

		private void SymbolsCombo_DrawItem(object sender,System.Windows.Forms.DrawItemEventArgs e)
		{
			try
			{
				e.DrawBackground();

				if(e.Index >= 0 && comboSymbols.Items[e.Index] is GalriVia.FTComponent)
				{
					// Every change below is made to the object returned by Clone.
					GalriVia.FTComponent _ftobj_ = ((GalriVia.FTComponent)comboSymbols.Items[e.Index]).Clone(true, true, true);
				
					// The original _f0_ is kept for the zoom, and both factors are set to 1 so
					// extents are measured unscaled.
					double _scale_ = _ftobj_.GraphProps._f0_;
					_ftobj_.GraphProps._f0_ = _ftobj_.GraphProps._f1_ = 1;

					// The box starts at the origin, so it always contains it; Width and Height
					// hold the right and bottom edges, not sizes.
					GalriVia.RectangleD _gbound_ = new GalriVia.RectangleD();
					_gbound_.X = _gbound_.Y = 0.0;
					_gbound_.Width = _gbound_.Height = 0.0;

					GalriVia.RectangleD _gext_ = new GalriVia.RectangleD();

					foreach(GalriVia.FTComponent.ComponentGraphics.GraphicsLayer _lof_ in _ftobj_.GraphProps.Layers)
					{
						_gext_ = _lof_.GetRealExtent();
						if(_gext_.X < _gbound_.X) _gbound_.X = _gext_.X;
						if((_gext_.X+_gext_.Width) > _gbound_.Width) _gbound_.Width = (_gext_.X+_gext_.Width);
						if(_gext_.Y < _gbound_.Y) _gbound_.Y = _gext_.Y;
						if((_gext_.Y+_gext_.Height) > _gbound_.Height) _gbound_.Height = (_gext_.Y+_gext_.Height);
				
					}

					// Midpoint of the box: X from -10 to 30 gives 10, and shifting every layer by
					// it centres the drawing.
					double _xref_ = (_gbound_.X+_gbound_.Width)/2;
					double _yref_ = (_gbound_.Y+_gbound_.Height)/2;

					foreach(GalriVia.FTComponent.ComponentGraphics.GraphicsLayer _lof1_ in _ftobj_.GraphProps.Layers)
					{
						_lof1_.reference_x = _lof1_.reference_x - _xref_;
						_lof1_.reference_y = _lof1_.reference_y - _yref_;	
					}

					GalriVia.RectangleD _gextreal_ = _ftobj_.GraphProps.GetRealExtent();

					double _w_ = _gextreal_.Width;
					double _h_ = _gextreal_.Height;

					_ftobj_.GraphProps.extent = new GalriVia.SizeD(_w_, _h_);

					GalriVia.RectangleD _gextreal1_ = _ftobj_.GraphProps.GetRealExtent();

					// Fits width and height with a 4-unit margin and keeps the smaller zoom:
					// bounds 60x30 and extent 26x6 give min(2, 3) = 2. The offset (60 - 26*2)/2 =
					// 4 centres the drawing.
					double _zoom_h_ = e.Bounds.Width/(_gextreal1_.Width+4);
					double _zoom_v_ = Math.Min(_zoom_h_,e.Bounds.Height/(_gextreal1_.Height+4));
					double _zoom_ = _zoom_v_*_scale_;

					int _mov_h_ = (int)( e.Bounds.Width - _gextreal1_.Width*_zoom_ )/2;
					int _mov_v_ = (int)( e.Bounds.Height - _gextreal1_.Height*_zoom_ )/2;
			
					_ftobj_.GraphProps.color = e.ForeColor;

					_ftobj_.GraphProps.origin = new GalriVia.PointD(0,0);

					// Hidden symbols are drawn greyed by making them visible for this one call;
					// selecting them is rejected.
					if(!_ftobj_.GraphProps.visible)
					{
						_ftobj_.GraphProps.visible =  true;
						_ftobj_.GraphProps.color = System.Drawing.SystemColors.ControlDark;
						_ftobj_.GraphProps.Draw(e.Graphics, _zoom_, new PointF( e.Bounds.X+_mov_h_, e.Bounds.Y+_mov_v_), 1);
						_ftobj_.GraphProps.visible = false;
					}
					else
					{
						_ftobj_.GraphProps.Draw(e.Graphics, _zoom_, new PointF( e.Bounds.X+_mov_h_, e.Bounds.Y+_mov_v_), 1);
					}
				}
			}
			catch
			{
				return;
			}
		}

		private void SymbolsCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(comboSymbols.SelectedItem is GalriVia.FTComponent)
			{
				currentSymbol = (GalriVia.FTComponent)comboSymbols.SelectedItem;
				if(CurrentSymbol.GraphProps.visible)
				{
					// allow only visible symbols
				}
				else
				{
					// Setting the index to -1 raises this handler again, which clears
					// currentSymbol and runs the callback.
					comboSymbols.SelectedIndex = -1;
					currentSymbol = null;
				}
			}
			else
			{
				currentSymbol = null;
			}

			if(_f1f16_ != null) _f1f16_(this);
		}

		private void SymbolsCombo_Load(object sender, System.EventArgs e)
		{
			Setup();
		}

		/// <summary>
		/// Fill symbol combo box
		/// </summary>
		public void Setup()
		{
			// Null entries become empty strings so rows keep the order of _f25_; DrawItem leaves
			// them blank. currentSymbol is reselected by reference.
			comboSymbols.SuspendLayout();
			comboSymbols.Items.Clear();
			if(_f25_ != null)
			{
				foreach(GalriVia.FTComponent _sym_ in _f25_)
				{
					if(_sym_ == null)
					{
						comboSymbols.Items.Add("");
					}
					else
					{
						comboSymbols.Items.Add(_sym_);	
					}

					if(currentSymbol == _sym_) comboSymbols.SelectedItem = _sym_;
				}
			}
			comboSymbols.ResumeLayout();
		}



		#region Program preparation code
		/// <summary>
		/// Dispose
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}



		#region Designer code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox comboSymbols;

		private void InitializeComponent()
		{
            this.comboSymbols = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // comboSymbols
            // 
            this.comboSymbols.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboSymbols.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboSymbols.DropDownHeight = 400;
            this.comboSymbols.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSymbols.FormattingEnabled = true;
            this.comboSymbols.IntegralHeight = false;
            this.comboSymbols.ItemHeight = 32;
            this.comboSymbols.Location = new System.Drawing.Point(0, 0);
            this.comboSymbols.MaxDropDownItems = 32;
            this.comboSymbols.Name = "comboSymbols";
            this.comboSymbols.Size = new System.Drawing.Size(68, 38);
            this.comboSymbols.TabIndex = 0;
            this.comboSymbols.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.SymbolsCombo_DrawItem);
            this.comboSymbols.SelectedIndexChanged += new System.EventHandler(this.SymbolsCombo_SelectedIndexChanged);
            // 
            // SymbolsCombo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboSymbols);
            this.Name = "SymbolsCombo";
            this.Size = new System.Drawing.Size(68, 38);
            this.Load += new System.EventHandler(this.SymbolsCombo_Load);
            this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
