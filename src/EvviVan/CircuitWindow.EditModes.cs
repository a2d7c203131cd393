/*
 * Switches and queries the circuit window's edit mode, which is held in _f296_. Most setters write
 * one mode, reset the submode _f29e_ to _e2f_ and clear hot_link_found. The medium-taking setters
 * instead store the medium in _f299_ and the permanent_mode argument in hot_link_found. Each query
 * compares _f296_ with one mode or a small group of modes. The rest checks diagnosis links and
 * whether a connector is suitable, and deletes the selected connectors of _f288_ as a single
 * undoable action.
 */
using System.Resources;
using System.Windows.Forms;
using System.Collections.Generic;

using GalriVia;
using Microsoft.Win32;

namespace EvviVan
{
public partial class CircuitWindow : System.Windows.Forms.Form
{
	/// <summary>
	/// Unlike the plain setters, this one keeps the caller's permanent_mode in hot_link_found
	/// instead of forcing it to false, and records the medium in _f299_.
	/// </summary>
	public void _f49b_(FTObject.MediumType type, bool permanent_mode)
	{
		hot_link_found = permanent_mode;
		_f296_ = EditMode._ee_;
		_f29e_ = EditSubmode._e2f_;
		_f299_ = type;
	}

	public void _f49c_()
	{
		hot_link_found = false;
		_f296_ = EditMode._e10_;
		_f29e_ = EditSubmode._e2f_;
	}

	public void _f49d_()
	{
		hot_link_found = false;
		_f296_ = EditMode._e23_;
		_f29e_ = EditSubmode._e2f_;
	}

	public void _f49e_()
	{
		hot_link_found = false;
		_f296_ = EditMode.DrawPolyLine;
		_f29e_ = EditSubmode._e2f_;
		// Only this setter clears _f29d_, so each polyline begins with an empty collection.
		_f29d_.Clear();
	}

	public void _f49f_()
	{
		hot_link_found = false;
		_f296_ = EditMode.DrawRectangle;
		_f29e_ = EditSubmode._e2f_;
	}

	public void _f4a0_()
	{
		hot_link_found = false;
		_f296_ = EditMode.DrawCircle;
		_f29e_ = EditSubmode._e2f_;
	}

	public void _f4a1_()
	{
		hot_link_found = false;
		_f296_ = EditMode.DrawEllipse;
		_f29e_ = EditSubmode._e2f_;
	}

	public void _f4a2_()
	{
		hot_link_found = false;
		_f296_ = EditMode.DrawText;
		_f29e_ = EditSubmode._e2f_;
	}

	public void _f4a3_()
	{
		hot_link_found = false;
		_f296_ = EditMode._e11_;
		_f29e_ = EditSubmode._e2f_;
	}

	public void _f4a4_()
	{
		hot_link_found = false;
		_f296_ = EditMode._e12_;
		_f29e_ = EditSubmode._e2f_;
	}

	public void _f4a5_()
	{
		hot_link_found = false;
		_f296_ = EditMode._e13_;
		_f29e_ = EditSubmode._e2f_;
	}

	public void _f4a6_()
	{
		hot_link_found = false;
		_f296_ = EditMode._e14_;
		_f29e_ = EditSubmode._e2f_;
	}

	public void _f4a7_()
	{
		hot_link_found = false;
		_f296_ = EditMode._e15_;
		_f29e_ = EditSubmode._e2f_;
	}

	public void _f4a8_()
	{
		hot_link_found = false;
		_f296_ = EditMode._e17_;
		_f29e_ = EditSubmode._e2f_;
	}

	public void _f4a9_()
	{
		hot_link_found = false;
		_f296_ = EditMode._e16_;
		_f29e_ = EditSubmode._e2f_;
	}

	public void _f4aa_()
	{
		// The mode changes only when the FlexList check passes; otherwise _f296_, _f29e_ and
		// hot_link_found all stay as they were.
		if (SharedResources._f24ff_(SharedResources._f24f9_.FlexList))
		{
			hot_link_found = false;
			_f296_ = EditMode._e29_;
			_f29e_ = EditSubmode._e2f_;
		}
	}

	public void _f4ab_()
	{
		hot_link_found = false;
		_f296_ = EditMode.DrawImage;
		_f29e_ = EditSubmode._e2f_;
	}

	public void _f4ac_()
	{
		hot_link_found = false;
		_f296_ = EditMode._e1e_;
		_f29e_ = EditSubmode._e2f_;
	}

	public void _f4ad_()
	{
		hot_link_found = false;
		_f296_ = EditMode._e1f_;
		_f29e_ = EditSubmode._e2f_;
	}

	public void _f4ae_()
	{
		hot_link_found = false;
		_f296_ = EditMode._e20_;
		_f29e_ = EditSubmode._e2f_;
	}

	public void _f4af_()
	{
		hot_link_found = false;
		_f296_ = EditMode._e21_;
		_f29e_ = EditSubmode._e2f_;
	}

	public void _f4b0_()
	{
		hot_link_found = false;
		_f296_ = EditMode._e22_;
		_f29e_ = EditSubmode._e2f_;
	}

	public void _f4b1_(FTComponent._c143_.MeasuredQuantity type)
	{
	}

	public void _f4b2_()
	{
	}

	public bool _f4b3_()
	{
		return _f296_ == EditMode._ee_;
	}

	public bool _f4b4_()
	{
		return _f296_ == EditMode._e10_;
	}

	public bool _f4b5_()
	{
		return _f296_ == EditMode._e23_;
	}

	public bool _f4b6_()
	{
		return _f296_ == EditMode.DrawPolyLine;
	}

	public bool _f4b7_()
	{
		return _f296_ == EditMode.DrawRectangle;
	}

	public bool _f4b8_()
	{
		return _f296_ == EditMode.DrawCircle;
	}

	public bool _f4b9_()
	{
		return _f296_ == EditMode.DrawEllipse;
	}

	public bool _f4ba_()
	{
		return _f296_ == EditMode.DrawText;
	}

	public bool _f4bb_()
	{
		return _f296_ == EditMode._e12_;
	}

	public bool _f4bc_()
	{
		return _f296_ == EditMode._e13_;
	}

	public bool _f4bd_()
	{
		return _f296_ == EditMode._e14_;
	}

	public bool _f4be_()
	{
		return _f296_ == EditMode._e15_;
	}

	public bool _f4bf_()
	{
		return _f296_ == EditMode._e17_;
	}

	public bool _f4c0_()
	{
		return _f296_ == EditMode._e29_;
	}

	public bool _f4c1_()
	{
		return _f296_ == EditMode._e11_;
	}

	public bool _f4c2_()
	{
		return _f296_ == EditMode._e16_;
	}

	public bool _f4c3_()
	{
		return _f296_ == EditMode.DrawImage;
	}

	public bool _f4c4_()
	{
		return _f296_ == EditMode._e1e_;
	}

	public bool _f4c5_()
	{
		return _f296_ == EditMode._e1f_;
	}

	public bool _f4c6_()
	{
		return _f296_ == EditMode._e20_;
	}

	public bool _f4c7_()
	{
		return _f296_ == EditMode._e21_;
	}

	public bool _f4c8_()
	{
		return _f296_ == EditMode._e22_;
	}

	public bool _f4c9_()
	{
		return _f296_ == EditMode.NormalMode;
	}

	/// <summary>
	/// Matches only in mode _e24_ with an equal edit_vmeter_type; in any other mode the result is
	/// false whatever type is passed.
	/// </summary>
	public bool _f4ca_(FTComponent._c143_.MeasuredQuantity type)
	{
		if (_f296_ == EditMode._e24_)
			return edit_vmeter_type == type;
		return false;
	}

	public bool _f4ca_()
	{
		return _f296_ == EditMode._e24_;
	}

	public bool _f4cb_()
	{
		// A single query covering three modes, so it is true in any of _e26_, _e27_ or _e28_.
		if (_f296_ == EditMode._e26_ || _f296_ == EditMode._e27_ || _f296_ == EditMode._e28_)
			return true;
		return false;
	}

	public bool _f4cc_()
	{
		return _f296_ == EditMode._e2b_;
	}

	/// <summary>
	/// Scans every component of object type _e13c_ for the connector's ID in its _f2aba_ list.
	/// Nothing is scanned when the Diagnosis check fails or con is null, and any exception yields
	/// false.
	/// </summary>
	public bool _f4cd_(FTConnector con)
	{
		try
		{
			if (SharedResources._f24ff_(SharedResources._f24f9_.Diagnosis) && con != null)
			{
				foreach (FTComponent comp in _f288_.Components)
				{
					if (comp.objectType == FTObject.ObjectType._e13c_ && comp._e13c_ != null && comp._e13c_._f2aba_ != null)
					{
						foreach (long no in comp._e13c_._f2aba_)
						{
							if (no == con.ID)
								return true;
						}
					}
				}
			}
		}
		catch
		{
		}
		return false;
	}

	/// <summary>
	/// Enumerates comp directly as a sequence of connectors and stops at the first one the
	/// connector overload accepts.
	/// </summary>
	public bool _f4cd_(FTComponent comp)
	{
		try
		{
			if (SharedResources._f24ff_(SharedResources._f24f9_.Diagnosis) && comp != null)
			{
				foreach (FTConnector con in comp)
				{
					if (_f4cd_(con))
						return true;
				}
			}
		}
		catch
		{
		}
		return false;
	}

	public bool _f4cd_()
	{
		// Applies the component check to _f2ae_.
		return _f4cd_(_f2ae_);
	}

	/// <summary>
	/// Returns true (suitable) when no connector is given and no working component is set, when the
	/// meter type is None, or when any check throws; false only from the explicit branches below.
	/// </summary>
	public bool _f4ce_(FTConnector con)
	{
		try
		{
			// With a working component id in _f29c_, its medium decides the result; without one,
			// the meter-type branch below decides.
			if (con != null && _f29c_ > 0)
			{
				FTComponent work_comp = _f288_._f3e2_(_f29c_);
				// When the mediums differ and the component's is not NA, only an _e16b_ component
				// can still accept a pneumatic or hydraulic connector. Example: medium _e16b_, a
				// Pneumatic connector and _f2abd_ false for Hydraulic takes the first return.
				if (work_comp != null && work_comp._e13c_.MediumType != FTObject.MediumType.NA && work_comp._e13c_.MediumType != con._f1d51_)
				{
					if (work_comp._e13c_.MediumType == FTObject.MediumType._e16b_ && con._f1d51_ == FTObject.MediumType.Pneumatic && !work_comp._e13c_._f2abd_(_f288_, FTObject.MediumType.Hydraulic))
						return con.component.objectType != FTObject.ObjectType._e133_ || FTComponent._c143_._f2ab7_(work_comp._e13c_._f28e9_);
					if (work_comp._e13c_.MediumType == FTObject.MediumType._e16b_ && con._f1d51_ == FTObject.MediumType.Hydraulic && !work_comp._e13c_._f2abd_(_f288_, FTObject.MediumType.Pneumatic))
						return con.component.objectType != FTObject.ObjectType._e133_ || FTComponent._c143_._f2ab7_(work_comp._e13c_._f28e9_);
					// Every other mismatch of mediums is refused.
					return false;
				}
				// The ternary binds after &&, so its condition is the whole conjunction.
				// Connectors on _e133_ components then depend on _f2ab7_ of _f28e9_, and a null
				// work_comp gives true.
				return work_comp != null && con.component.objectType == FTObject.ObjectType._e133_ ? FTComponent._c143_._f2ab7_(work_comp._e13c_._f28e9_) : true;
			}
			else if (edit_vmeter_type != FTComponent._c143_.MeasuredQuantity.None)
			{
				// Electric connectors are tested with _f2ab6_. Pneumatic and hydraulic connectors
				// share _f2ab5_. Any other medium falls through to false.
				if (con._f1d51_ == FTObject.MediumType.Electric)
				{
					if (FTComponent._c143_._f2ab6_(edit_vmeter_type))
						return true;
				}
				else if (con._f1d51_ == FTObject.MediumType.Pneumatic)
				{
					if (FTComponent._c143_._f2ab5_(edit_vmeter_type))
						return true;
				}
				else if (con._f1d51_ == FTObject.MediumType.Hydraulic)
				{
					if (FTComponent._c143_._f2ab5_(edit_vmeter_type))
						return true;
				}
				return false;
			}
		}
		catch
		{
		}
		return true;
	}

	/// <summary>
	/// Like _f4d4_ and _f4d6_, this only sets _f296_ and leaves the submode and hot_link_found
	/// unchanged.
	/// </summary>
	public void _f4cf_()
	{
		_f296_ = EditMode._e1c_;
	}

	public void _f4d0_()
	{
		// Defaults to a pneumatic medium in non-permanent mode.
		_f4d0_(FTObject.MediumType.Pneumatic, false);
	}

	public void _f4d0_(FTObject.MediumType type, bool permanent_mode)
	{
		// Unlike _f49b_, this does not reset _f29e_.
		_f296_ = EditMode._eb_;
		_f299_ = type;
		hot_link_found = permanent_mode;
	}

	public bool _f4d1_()
	{
		return _f296_ == EditMode._eb_;
	}

	public void _f4d2_(FTObject.MediumType type, bool permanent_mode)
	{
		_f296_ = EditMode._ef_;
		_f299_ = type;
		hot_link_found = permanent_mode;
	}

	public bool _f4d3_()
	{
		return _f296_ == EditMode._ef_;
	}

	public void _f4d4_()
	{
		_f296_ = EditMode._ec_;
	}

	public bool _f4d5_()
	{
		return _f296_ == EditMode._ec_;
	}

	public void _f4d6_()
	{
		_f296_ = EditMode._ed_;
	}

	public bool _f4d7_()
	{
		return _f296_ == EditMode._ed_;
	}

	public bool _f4d8_()
	{
		return _f296_ == EditMode._e1c_;
	}

	/// <summary>
	/// Removes all selected connectors in one undoable action. TakeUndoSnapshot opens the action before any
	/// change, and RestoreUndoSnapshot runs if anything throws, so partial removals are not left open.
	/// </summary>
	public void _f4d9_()
	{
		List<FTConnector> list = _f288_._f24b1_();
		// A null or empty list returns at once, so no undo snapshot or undo step is recorded.
		if (list != null && list.Count > 0)
		{
			_f288_.TakeUndoSnapshot(true);
			try
			{
				foreach (FTConnector con in list)
				{
					if (con.component != null)
					{
						if (con.connection != null)	{
							//Disconection
							FTConnector work_con = con;
							// When a connected connector has no line, its partner holds it, so the
							// partner is detached. Example: A linked to B, with B holding the
							// line, sets A.connection, B.connection and B.line to null.
							if (work_con.connection != null && work_con.line == null)
								work_con = work_con.connection;
							if (work_con.line != null)
							{
								if (work_con.connection != null) {
									work_con.connection.connection = null;
								}
								work_con.connection = null;
								work_con.line = null;
							}
						}
						// A failure on one connector is swallowed so the remaining connectors are
						// still removed.
						try
						{
							con.component.changed = true;
							con.component._f2ada_(con);
							_f288_.Components._f2005_.Add(con.ID);	// for rebuilding circuit
						}
						catch
						{
						}
					}
				}
				// The change flag and undo step are recorded once after the loop, so undo reverts
				// every removed connector together.
				_f288_.SetChangedFlag();
				_f288_.AddUndoStep("~ActionDeleteConnector", true);
				FTProject project = this.ParentWnd.FindOwningProject(_f288_);
				// The project is marked changed only when it and its ProjectTree are present.
				if (project != null && project.ProjectTree != null)
					project.SetChangedFlag(_f288_);
			}
			catch
			{
				_f288_.RestoreUndoSnapshot();
			}
		}
	}

	private bool _f4da_(int layer)
	{
		try
		{
			// Control is tested first and overrides the layer state. An out-of-range layer index
			// throws, is caught, and yields false.
			if ((ModifierKeys & Keys.Control) == Keys.Control)
				return true;
			return !_f288_.Layers[layer].editable;
		}
		catch
		{
		}
		return false;
	}
}

}
