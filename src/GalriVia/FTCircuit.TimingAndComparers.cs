using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace GalriVia {
  /*----------------------------------------------------------------------*/
	public partial class FTCircuit {
    ///************************************************************************
    ///************************************************************************
    public partial class TableSettings {
      ///......................................................................
      public enum CircuitSelectionType { // analysis mode
          CurrentCircuit = 0, // none
          AllCircuits = 1, // all circuits
          SelectedCircuits = 2, // list selected by object
      }
      ///** Checks whether a circuit must be handled according to circuit selection list
      public bool _f20a1_(FTCircuit circ, FTProject prj) { /// throw();
        try {
          // A null selection list returns false, so an unset selection matches no circuit.
          if (SelectedCircuitIds == null || prj == null || prj.ProjectTree == null) return false;
          // Any exception, for example a null circuit, also makes this return false.
          if (SelectedCircuitIds.Contains(circ.ID)) return true;
        } catch { }
        return false;
      }
    } // TableSettings
    ///************************************************************************
    /**
     * structure to store timing element properties
     **/
    ///************************************************************************
    public class _cfa_ { // class _cfa_ 
      ///********************************************************************
      /**
       * structure to store timing diagram properties for a component
       **/
      ///********************************************************************
      public class _cfb_ {
        public long _f5a_; // reference to component
        public string designation = null; // designation of component
        public string description = null; // description text
        public string _fca7_ = null; // description text translation (if applicable)
        
        ///........................................................................
        /**
         * structure to store timing information (display properties) for single output of associated component
         **/
        ///........................................................................
        public class _cfc_ {
          public bool active; // true if curve for this output will be computed
          public Color color = System.Drawing.Color.Black;
          public double thickness = 3.0;
          public LineStyle style = LineStyle.STY_STDLINE;
          public double _f20a4_ = 1; // scale of curves in y-direction (used for real and analog values)
          /// <summary>
          /// The data type comes from the linked parameter. The property is null when the output
          /// has no parameter.
          /// </summary>
          public ComponentLibrary.ComponentClass.ParameterBase._c196_ _f20a2_ { // data type ({0|,|,|}, bit, plc_bit, bool, byte, char, numerical)
            get {
              if (param != null) return param._f20a2_;
              return null;
            }
          }
          public string _f1de9_; // internal text of output channel (e.g. element.element.parameter.??-structure)
          public string _f20a3_; // unit string
          public string _fe88_; // complete output text for gui
          public string display_name; // display name for channel (translation of param-display_name if available)

          public ComponentLibrary.ComponentClass.ParameterBase param; // direct reference to parameter (null if not parameter)
          public double _f20a5_; // bit number (only used if this is sub-element of a bit-array)
          public List<PointD> _f20a6_ = new List<PointD>();
          public List<RectangleD> _f20a7_ = new List<RectangleD>();
          public RectangleD _f20a8_ = new RectangleD(); // box around complete curve
          public double _f20a9_; // min y value for this curve
          public double _f20aa_; // max y value for this curve
          public double _f20ab_; // y value of out-range begin
          public double _f20ac_; // y value of under-range end
          public double _f20ad_; // real parameter - display precision
          public double _f20ae_; // real parameter - smallest display value

          ///......................................................................
          public _cfc_ Clone(bool copy_primitives) { /// throw()
            // MemberwiseClone gives the copy the same param object and the same list instances.
            // The lists get their own instances only when copy_primitives is true.
            _cfc_ copy = (_cfc_)MemberwiseClone();
            if (copy_primitives) {
              copy._f20a6_ = new List<PointD>(_f20a6_);
              copy._f20a7_ = new List<RectangleD>(_f20a7_);
            }
            return copy;
          } // Clone
        } // _cfc_
        public _cfb_ Clone(bool copy_primitives) { // throw();
          // The output array is rebuilt so that the copy can change activation and style without
          // touching the source entry. A null slot stays null in the copy.
          _cfb_ copy = (_cfb_)MemberwiseClone();
          if (_f20af_ != null) {
            copy._f20af_ = new _cfc_[_f20af_.Length];
            for (int i = 0; i < _f20af_.Length; i++) {
              if (_f20af_[i] != null) copy._f20af_[i] = _f20af_[i].Clone(copy_primitives);
            }
          }
          return copy;
        } // Clone
        public _cfc_[] _f20af_; // display properties for (selected) outputs
      } // _cfb_
      public double start = 0; // start time in us
      public double end = 100; // end time in us
      public double _f20b2_ = 0.0; // trigger time in us 
      public bool _f20b3_ = false; // true if trigger function is active
      public string _f20b4_; // trigger channel string 
      public Color color = Color.Blue; // color of trigger line [default: blue]
      private TextWriter _f20b5_ = null; // writer for _f20b3_-file for decode analysis
      public bool _f20b8_; // flag indicating if _f20b3_-file exists
      public double _f20b1_ = 10.0; // number of milliseconds to display (for scrolling diagram)
      public Color _f20b0_ = Color.Transparent; // color of _f20b0_ area
      public bool _f175_; // flag that indicates wether all outputs (true) or only selected (false) outputs shall be displayed
      public bool _f20b9_; // flag that indicates wether to analyze all outputs (up to a certain limit number from setup) (true) or only selected outputs(false)
      public List<_cfb_> components = new List<_cfb_>(); // components (for which lines will be displayed)
      public double zoom = 0; // magnification factor
      public double _f0_; // vertical displacement in y direction
      public double _f1_; // vertical displacement in x direction
      public double _f20b6_ = 0.01; // threshold for max value of analog values (used for trigger only)
      public double _f20b7_ = -100.0; // threshold for max value of digital values (used for trigger only)
      public bool _f20ba_ = true; // show bit numbers
      public bool _f20bb_ = true; // show unit strings
      public DateTime _f20bd_; // analysis start time
      public double _f20be_; // analysis end time
      public List<Point> _f20bc_ = new List<Point>();
      public long _f20bf_ = -1; // id of circuit for which the simulation setup has been created

      ///......................................................................
      public _cfa_ Clone(bool copy_primitives) { /// throw()
        // The writer is dropped from the copy so that only the source instance flushes and closes
        // that file in its finalizer.
        _cfa_ copy = (_cfa_)MemberwiseClone();
        copy._f20b5_ = null;
        if (copy_primitives) {
          // This assignment changes the zoom of the source object. The copy keeps the zoom value
          // that was cloned before it.
          zoom = 0; // used for primitive caching
          copy._f20bc_ = new List<Point>();
        }
        // Null components are skipped, so the copy can have fewer entries than the source.
        copy.components = new List<_cfb_>(components.Count);
        foreach (_cfb_ component in components) {
          if (component != null) copy.components.Add(component.Clone(copy_primitives));
        }
        return copy;
      } // Clone
      ///......................................................................
      /// destructor ...needed to close open file
      ~_cfa_() { /// throw()
        try {
          if (_f20b5_ != null) {
            _f20b5_.Flush();
            _f20b5_.Close();
            _f20b5_ = null;
          }
        } catch { }
      }
      ///......................................................................
      /** Adds a timing element component to list of components. This is done automatically for all components 
       *  that contain a parameter list and when configuring the components */
      public _cfb_ _f20c0_(FTComponent comp, bool auto_activate) { /// throw();
        try {
          if (comp != null && comp._f261a_ != null && comp._f261a_.Parameter != null) {
            // A component is identified by its ID. A second call for the same component returns
            // the existing entry instead of adding a duplicate.
            foreach (_cfb_ existing in components) { // loop through all components and check if current component is already in list
              if (existing._f5a_ == comp.ID) { // component already in list
                if (auto_activate) {
                  // With auto_activate, an entry that already has an active output is left as it
                  // is. Otherwise every output that has a name is switched on.
                  foreach (_cfb_._cfc_ output in existing._f20af_) {
                    if (output != null && output.active) return existing;
                  }
                  foreach (_cfb_._cfc_ output in existing._f20af_) {
                    if (output != null && !String.IsNullOrEmpty(output._fe88_)) output.active = true;
                  }
                }
                return existing;
              }
            }
            _cfb_ entry = null; // new component
            List<_cfb_._cfc_> outputs = new List<_cfb_._cfc_> ();
            // Parameters are added in ascending order of _f2d6c_, checking the values 0 to Count -
            // 1. A parameter whose order value is outside that range is never added. Two
            // parameters with the same order value are both added.
            for (int order = 0; order < comp._f261a_.Parameter.Values.Count; order ++) { // loop through all outputs in ordered list
              foreach (ComponentLibrary.ComponentClass.ParameterBase param in comp._f261a_.Parameter.Values) {
                if (param.index == order) { // add item
                  // The entry is created only once some parameter matches. A component with no
                  // matching parameters gives null and is not added to the list.
                  if (entry == null) {
                    entry = new _cfb_();
                    entry._f5a_ = comp.ID;
                    entry.designation = comp.designation;
                    entry.description = comp.DKI.description;
                  }
                  _cfb_._cfc_ output = new _cfb_._cfc_();
                  outputs.Add(output);
                  output.active = true;
                  output._fe88_ = param.name;
                  output.display_name = param.display_name;
                  output._f1de9_ = param._f2d67_;
                  output._f20a3_ = param.unit.GetUnitString();
                }
              }
            }
            if (entry != null) {
              entry._f20af_ = outputs.ToArray();
              components.Add(entry);
            }
            return entry;
          }
        } catch { }
        return null;
      }
    } // _cfa_ 
    /// end _cfa_ 
    ///************************************************************************
    /**
     * structure to store all miscellaneous properties that are used to display single data sets
     * like CableLabel and CableClampLabel
     **/
    ///************************************************************************
    public class _cfd_ { // class _cfd_
      ///......................................................................
      public TableSettings _f20d4_ = new TableSettings(); // list of circuits for which components are displayed
      public string font_name = "Arial"; // font name
      public double _fadd_ = 10; // font size in points
      public FontStyle _fade_; // font style
      public Color _fadf_ = System.Drawing.Color.Black; // text color
      public Color _f1b14_ = System.Drawing.Color.Black; // color of lines
      public Color header_bg_color = System.Drawing.Color.LightGray; // background color of header line (including cell frame)
      public double _f1b12_; // minimum x displacement between maximum left of cell frame to maximum bounding box of text
      public double _f1b13_; // maximum x displacement between minimum left of cell frame to minimum bounding box of text
      public bool _f517_; // stretch parts list in x-direction to fit circuit width
      public bool _f518_; // stretch parts list in y-direction to fit circuit height
      public bool _f1b16_ = true; // flag that indicates if description line in parts list shall be split at spaces into multiple lines
      public int _f1b18_; // width of single cell in parts-list (mm) (useful for fixed cell alignment) -- function of flags _f517_ and _f518_
      public int ColumnCount; // number of columns (useful for fixed cell alignment) -- function of flags _f517_ and _f518_
      ///......................................................................
      public _cfd_ Clone() { /// throw()
        _cfd_ copy = (_cfd_)MemberwiseClone();
        // The circuit selection object is cloned, so that the copy has its own selection.
        if (_f20d4_ != null) copy._f20d4_ = _f20d4_.Clone();
        return copy;
      } // Clone
    } // _cfd_
    /// end _cfd_ 
    ///************************************************************************
    /**
     * structure to store all miscellaneous properties that are used to display cross reference tables
     **/
    ///************************************************************************
    public class _cfe_ { // class _cfe_
      ///......................................................................
      public TableSettings _f20d5_ = new TableSettings(); // list of circuits for which connectors are displayed
      public string font_name = "Arial"; // font name
      public double _fadd_ = 10; // font size in points
      public FontStyle _fade_; // font style
      public Color _fadf_ = System.Drawing.Color.Black; // text color
      public Color _f1b14_ = System.Drawing.Color.Black; // color of lines
      public Color header_bg_color = System.Drawing.Color.LightGray; // background color of header line (including cell frame)
      public double _f1b12_; // minimum x displacement between maximum left of cell frame to maximum bounding box of text
      public double _f1b13_; // maximum x displacement between minimum left of cell frame to minimum bounding box of text
      public bool _f517_; // stretch parts list in x-direction to fit circuit width
      public bool _f518_; // stretch parts list in y-direction to fit circuit height
      public string template;
      public bool _f1b16_ = true; // flag that indicates if description line in parts list shall be split at spaces into multiple lines
      public int _f1b18_; // width of single cell in parts-list (mm) (useful for fixed cell alignment) -- function of flags _f517_ and _f518_
      public int ColumnCount; // number of columns (useful for fixed cell alignment) -- function of flags _f517_ and _f518_
      ///......................................................................
      public _cfe_ Clone() { /// throw()
        _cfe_ copy = (_cfe_)MemberwiseClone();
        // The circuit selection object is cloned, so that the copy has its own selection.
        if (_f20d5_ != null) copy._f20d5_ = _f20d5_.Clone();
        return copy;
      } // Clone
    } // _cfe_
    /// end _cfe_ 
    ///************************************************************************
    ///************************************************************************
    public class _cff_ { // class _cff_
      ///......................................................................
      public string font_name = "Arial"; // font name
      public double _fadd_ = 8; // font size in points
      public FontStyle _fade_; // font style
      public Color _fadf_ = System.Drawing.Color.Black; // text color
      public Color _fae0_ = System.Drawing.Color.Black; // back color
      public string relay;
      public long _f20d6_;
      public bool _f517_; // stretch parts list in x-direction to fit circuit width
      public bool _f518_; // stretch parts list in y-direction to fit circuit height
      ///......................................................................
      public _cff_ Clone() => (_cff_)MemberwiseClone();
    } // _cff_ 
    /// end _cff_ 
    ///************************************************************************
    /**
     * structure to store all miscellaneous properties that are used to display single data sets
     * like CableLabel and CableClampLabel
     **/
    ///************************************************************************
    public class _c100_ { // class _c100_
      ///......................................................................
      public CircuitSelectionType CircuitSelection; // analysis mode
      ///......................................................................
      public enum CircuitSelectionType { // analysis mode
          CurrentCircuit = 0, // none
          AllCircuits = 1, // all circuits
          SelectedCircuits = 2, // list selected by object
      }
      ///......................................................................
      public enum _f20d7_ { // category type
          _ea3_, // list all attributes
          ListSelectedAttribs, // list only selected attibutes
      }
      public List<string> _f209e_; // name list for display categories (name is parameter display name if single attribute or display name of catalog if multiple attribute type
      public List<long> SelectedCircuitIds; // circuit list
      public List<string> SelectedAttributes = null; // attribute selection list
      public _f20d7_ _f20d8_; // display either all categories or only selected one
      public Dictionary<string, int> parts_list_column_width;
      public int[] _f20da_; // table position in drawing
      public string _f20db_;
      public string font_name = "Arial"; // font name
      public double _fadd_ = 10; // font size in points
      public FontStyle _fade_; // font style
      public Color _fadf_ = System.Drawing.Color.Black; // text color
      public Color _f1b14_ = System.Drawing.Color.Black; // color of lines
      public Color header_bg_color = System.Drawing.Color.LightGray; // background color of header line (including cell frame)
      public Color header_font_color = System.Drawing.Color.Black; // text color of header line
      public bool UseAssistRenderer; // text is drawn by the assisting (HTML) renderer
      public bool _f20dc_; // sort values by rows (/category) 
      public double _f1b12_; // minimum x displacement between maximum left of cell frame to maximum bounding box of text
      public double _f1b13_; // maximum x displacement between minimum left of cell frame to minimum bounding box of text
      public bool _f20dd_; // stretch parts list in x-direction to fit circuit width
      public string[] _f1b17_; // column name list
      public bool _f517_; // stretch parts list in x-direction to fit circuit width
      public bool _f518_; // stretch parts list in y-direction to fit circuit height
      public bool _f20de_; // flag that is true if lines shall be printed before and after parts list
      public bool _f20df_; // flag that is true if we shall sort numbers in strings numerically
      public bool _f1b16_ = true; // flag that indicates if description line in parts list shall be split at spaces into multiple lines
      public long _f20e0_ = -1; // id of circuit for which the parts list has been created
      public bool user_attribs_override_catalog_data = true;
      public int _f1b18_; // width of single cell in parts-list (mm) (useful for fixed cell alignment) -- function of flags _f517_ and _f518_
      public int ColumnCount; // number of columns (useful for fixed cell alignment) -- function of flags _f517_ and _f518_
      ///......................................................................
      public _c100_ Clone() { /// throw()
        _c100_ copy = (_c100_)MemberwiseClone();
        // The selection lists are copied, so that clearing or editing them on the copy leaves the
        // source unchanged. The column width dictionary and the arrays are shared between the copy
        // and the source.
        if (SelectedAttributes != null) copy.SelectedAttributes = new List<string>(SelectedAttributes);
        if (SelectedCircuitIds != null) copy.SelectedCircuitIds = new List<long>(SelectedCircuitIds);
        return copy;
      } // Clone
      public int _f20a0_() { /// throw();
        if (SelectedCircuitIds != null) return SelectedCircuitIds.Count;
        return 0;
      }
      public int _f20e1_() { /// throw();
        if (SelectedAttributes != null) return SelectedAttributes.Count;
        return 0;
      }
      public int _f20e2_() { /// throw();
        if (parts_list_column_width != null) return parts_list_column_width.Count;
        return 0;
      }
      public long _f20ee_(FTCircuit ref_circ, FTProject prj) { /// throw();
        try {
          // With no circuit selection, the key is the reference circuit's own value. Otherwise the
          // values of all selected circuits are combined with XOR, so the order of the circuits
          // does not change the result.
          if (CircuitSelection == CircuitSelectionType.CurrentCircuit) return ref_circ._f2118_;
          if (prj != null && prj.ProjectTree != null) {
            long hash = 0;
            foreach (FTCircuit circuit in prj.ProjectTree) {
              if (CircuitSelection == CircuitSelectionType.AllCircuits || (SelectedCircuitIds != null && SelectedCircuitIds.Contains(circuit.ID))) {
                // XOR cancels pairs. Two selected circuits with the same value add 0, and an empty
                // selection gives 0.
                hash ^= circuit._f2118_;
              }
            }
            return hash;
          }
        } catch { }
        return 0;
      }
      ///......................................................................
      /** Checks whether a circuit must be handled according to circuit selection list */
      public bool _f20a1_(FTCircuit circ, FTProject prj) { /// throw();
        try {
          // Only the ID list is checked. The project is only required to be non-null and to have a
          // circuit tree.
          if (SelectedCircuitIds == null || prj == null || prj.ProjectTree == null) return false;
          if (SelectedCircuitIds.Contains(circ.ID)) return true;
        } catch { }
        return false;
      }
      /** Clears the list of circuits for which parts-list will be created */
      public void _f209f_() { /// throw();
        if (SelectedCircuitIds != null) SelectedCircuitIds.Clear();
      }
      public bool _f20e3_(string name, string lang) {
        if (name == null) return false;
        if (SelectedAttributes == null) return false;
        if (SelectedAttributes.Contains(name)) return true;
        if (user_attribs_override_catalog_data) { // attirbutes specified in catalog are also accepted as selected attributes
          foreach (string attrib in SelectedAttributes) {
            // Each selected attribute is also passed through TranslateTo with the language, and the
            // result is compared with the name. This lets a name in one language match a selection
            // stored in another.
            if (SharedResources.TranslateTo(attrib, lang) == name) return true;
          }
        }
        return false;
      }
      /** Clears the attribute list for which parts-list will be created */
      public void _f20e4_() { /// throw();
        if (SelectedAttributes != null) SelectedAttributes.Clear();
      }
      ///......................................................................
      public List<string> _f20e5_(FTCircuit ref_circ, FTProject project, string lang, out List<FTCircuit> used_circuits) { /// throw();
        List<string> categories = new List<string>(); // values

        // for a multi circuit cross reference rather than just create a cross reference
        // for component connections within a single circuit it will do all circuits
        // collected into a single cross reference with information about the circuit
        // listed there 
        var circuit_list = ((CircuitSelection == CircuitSelectionType.AllCircuits || CircuitSelection == CircuitSelectionType.SelectedCircuits) && 
          project != null && project.ProjectTree != null);
        // The capacity is only a size hint. The list holds just the circuits that were examined
        // and that have attributes.
        used_circuits = new List<FTCircuit>(project != null && project.ProjectTree != null ? project.ProjectTree.AllCircuits.Count : 1);

        // Once an attribute is taken, both its translated name and its raw text are recorded here.
        // A later attribute that matches either name is not added as a second column.
        var check_disallowed = new Hashtable();
        if (circuit_list) {
          foreach (FTCircuit circuit in project.ProjectTree) {
            if (CircuitSelection == CircuitSelectionType.AllCircuits || _f20a1_(circuit, project)) { // current circuit shall be examined
              if (circuit._f210a_._f2087_ != null) {
                used_circuits.Add(circuit);
                foreach (_s10_ attrib in circuit._f210a_._f2087_) { // loop through all attributes of current circuit
                  if (_f20d8_ == _f20d7_._ea3_ || _f20e3_(attrib.text, lang) || _f20e3_(attrib._f91c_, lang)) { // include this one in categories list
                    /// 130213 - Changed to display translated attribute name columns when enabled
                    string attrib_name;
                    // The translated name is preferred as the column name. The raw text is used
                    // only when there is no translation.
                    if (attrib._f91c_ != null) {attrib_name = attrib._f91c_;}
                    else attrib_name = attrib.text;
                    if (!categories.Contains(attrib_name) && ! check_disallowed.ContainsKey(attrib_name)) { // attrib_name is not contained in list yet
                      categories.Add(attrib_name);
                      if (attrib._f91c_ != null) check_disallowed[attrib._f91c_] = true;
                      if (attrib.text != null) check_disallowed[attrib.text] = true;
                    }
                  }
                }
              }
            }
          } // foreach
        } else {
          if (ref_circ._f210a_._f2087_ != null) {
            used_circuits.Add(ref_circ);
            foreach (_s10_ attrib in ref_circ._f210a_._f2087_) { // loop through all attributes of current circuit
              if (_f20d8_ == _f20d7_._ea3_ || _f20e3_(attrib.text, lang) || _f20e3_(attrib._f91c_, lang)) { // include this one in categories list
                string attrib_name;
                if (attrib._f91c_ != null) {attrib_name = attrib._f91c_;}
                else attrib_name = attrib.text;
                if (!categories.Contains(attrib_name) && ! check_disallowed.ContainsKey(attrib_name)) { // attrib_name is not contained in list yet
                   categories.Add(attrib_name);
                  if (attrib._f91c_ != null) check_disallowed[attrib._f91c_] = true;
                  if (attrib.text != null) check_disallowed[attrib.text] = true;
                }
              }
            }
          }
        }
        // Fixed columns are placed around the attribute columns: _f2f7c_ first, _f2f72_ last, and
        // _f2f75_ in front when _f20de_ is set. When _f20de_ is clear, any existing _f2f75_ column
        // is removed.
        if (_f20e1_() > 0 || _f20d8_ == _f20d7_._ea3_) { // sort columns using custom sort order rows
          categories.Insert(0, FTConst._f2f7c_);
          categories.Add(FTConst._f2f72_);
          if (_f20de_) categories.Insert(0, FTConst._f2f75_);
          else if (categories.Contains(FTConst._f2f75_)) categories.Remove(FTConst._f2f75_);
        }
        // When a selection exists, the columns are reordered to follow the selection. In the
        // list-all mode, the columns that were not selected follow in their original order.
        if (_f20e1_() > 0) categories = _f20eb_(categories, lang, _f20d8_ == _f20d7_._ea3_);
        return categories;
      } // _f20e5_
      ///......................................................................
      public List<string> _f20eb_(List<string> categories, string lang, bool list_all) { /// throw();
        // With no selection this returns null. The caller above calls it only when the selection
        // count is greater than 0.
        if (SelectedAttributes != null && SelectedAttributes.Count > 0) {
          List<string> sorted = new List<string>(categories.Count);
          foreach (string attrib in SelectedAttributes) { // sort by row
            if (categories.Contains(attrib)) {
              // Each match is removed from the input list. A selection entry that appears twice is
              // therefore placed only once, and the input list is changed by this method.
              categories.Remove(attrib);
              sorted.Add(attrib);
            } else {
              // If the selected name is not a column, the name returned by TranslateTo for the given
              // language is tried instead.
              string native_name = SharedResources.TranslateTo(attrib, lang); // Get native name from other language name
              if (categories.Contains(native_name)) {
                sorted.Add(native_name);
                categories.Remove(native_name);
              }
            }
          }
          // Without list_all, columns that are not in the selection are dropped, including the
          // fixed columns inserted by the caller unless they are in the selection.
          if (list_all) sorted.AddRange(categories); // add remaining items from categories list
          return sorted;
        }
        return null;
      } // _f20eb_

    } // _c100_
    /// end _c100_ 
    ///************************************************************************
    public class _c101_ { // class _c101_
      public ComponentList<FTComponent> _f2140_;
      public string _f2141_;
      public FTTreeNode _f2142_;
      public int UndoLevel = -1; // circuit level
      public double _f1381_ = 1;
      public _c101_(ComponentList<FTComponent> comps, string description, FTProject prj, int level, double scale) { // throw();
        _f2140_ = comps;
        _f2141_ = description;
        // Only the project's circuit tree is kept here. It is null when no project is given.
        _f2142_ = prj != null ? prj.ProjectTree : null;
        UndoLevel = level;
        _f1381_ = scale;
      }
    } // _c101_
    /// end _c101_ 
    ///************************************************************************
    ///************************************************************************
    private class _c102_ { // class _c102_
      ///......................................................................
      public ComponentList<FTComponent> _f21bd_;
      public double _f1dc5_ = 1;
      ///......................................................................
      public _c102_(ComponentList<FTComponent> comps, double scale) {
        _f21bd_ = comps;
        _f1dc5_ = scale;
      }
    } // _c102_
    /// end _c102_ 
    ///************************************************************************
    ///************************************************************************
    public class _c103_ : System.Collections.Generic.IComparer<string[]> { // class _c103_
      ///......................................................................
      int idx;
      private bool sort_descending;
      private bool sort_numeric;
      ///......................................................................
      public _c103_(int index, bool descending, bool numeric) {
        idx = index;
        sort_descending = descending;
        sort_numeric = numeric;
      }
      ///......................................................................
      public int Compare(string[] x, string[] y) {
        string value_x = x[idx];
        string value_y = y[idx];

        // sort by data items
        if (sort_numeric) {
          // Numeric mode converts both keys with the same routine before they are compared as
          // strings, so that numbers inside the text sort by value. A null result is treated as an
          // empty string below.
          value_x = FTConvert._f30bb_(value_x);
          value_y = FTConvert._f30bb_(value_y);
        }
        // Null keys become empty strings, so a missing cell sorts before any non-empty value in
        // ascending order.
        if (value_x == null) value_x = "";
        if (value_y == null) value_y = "";
        if (value_x.Equals(value_y)) { // equal data items: sort by row index values
          // When the keys are equal, the rows are ordered by their last field, the row index,
          // which keeps the sort stable. Descending mode reverses this tie-break too.
          value_x = FTConvert._f30bb_(x[x.Length - 1]);
          value_y = FTConvert._f30bb_(y[y.Length - 1]);
        }
        if (sort_descending) return -String.Compare(value_x, value_y);
        return String.Compare(value_x, value_y);
      } // Compare
    } // _c103_
    /// end _c103_ 
    ///************************************************************************
    public class _c104_ : System.Collections.Generic.IComparer<_s18_> { // class _c104_
      ///......................................................................
      public int Compare(_s18_ s1, _s18_ s2) => (int)Math.Round(s1.Right + s1.Left -
        s2.Right - s2.Left);
    } // _c104_
    /// end _c104_ 
    ///************************************************************************
    ///************************************************************************
    public class _c105_ { // class _c105_
      ///......................................................................
      public Hashtable _f2221_ = new Hashtable();
      ///......................................................................
      public int _f2222_ { // lowest level that exists
        get {
          // With no keys this returns 100000, which is larger than the highest level value of 0
          // returned below.
          int result = 100000;
          // Every key in the table must be a boxed int, or the cast in this foreach throws.
          foreach (int key in _f2221_.Keys) {
            if (key < result) result = key;
          }
          return result;
        }
      }
      ///......................................................................
      public int _f204d_ { // highest level (is individualy determined)
        get {
          int result = 0;
          // The keys must be boxed ints, or the foreach cast throws. With no keys the result is 0.
          foreach (int key in _f2221_.Keys) {
            if (key > result) result = key;
          }
          return result;
        }
      }
      ///......................................................................
      public int level; // highest level for under diagram
    } // _c105_ 
    /// end _c105_ 
    ///************************************************************************
    public class _c106_ : IComparer<string> { // class _c106_-string comparer
      ///......................................................................
      int col;
      public _c106_(int c) => col = c;
      ///......................................................................
      public int Compare(string r1, string r2) { // special to be able to decode column index
        try {
          string[] fields1 = r1.Split(new char[] {'\t'});
          string[] fields2 = r2.Split(new char[] {'\t'});
          string text1 = fields1[col];
          try {
            Match match = Regex.Match(text1, "^(?<pre>[^\\d]*)(?<d>\\d+)(?<post>[^\\d]*)$");
            // A field made of one digit run with optional non-digit text before and after has that
            // run replaced by the result of _f224b_, so digit runs of different length can still
            // be compared as text. Fields with several digit runs, or with none, are compared as
            // they are.
            if (match.Groups.Count == 4) text1 = match.Groups[1] + FTCircuit._f224b_(match.Groups[2].ToString()) + match.Groups[3];
          } catch { text1 = fields1[col]; }
          string text2 = fields2[col];
          try {
            Match match = Regex.Match(text2, "^(?<pre>[^\\d]*)(?<d>\\d+)(?<post>[^\\d]*)$");
            if (match.Groups.Count == 4) text2 = match.Groups[1] + FTCircuit._f224b_(match.Groups[2].ToString()) + match.Groups[3];
          } catch { text2 = fields2[col]; }
          return string.Compare(text1, text2);
        } catch { }
        // This fallback covers null rows and rows with too few tab-separated fields. Those rows
        // are compared as whole strings.
        return string.Compare(r1, r2); // string comparison if something wrong
      }
    } // _c106_ 
    /// end _c106_ 
    ///************************************************************************
    public class _c110_ : IComparer<FTConnector> { // class _c110_-string comparer
      public int Compare(FTConnector c1, FTConnector c2) { // sort from left to right, top to bottom
        // The Y difference is rounded before the X coordinate is looked at, so centers less than
        // half a unit apart in Y count as the same row and are then ordered by X.
        int result = (int) Math.Round(c1.Center.Y - c2.Center.Y);
        if (result != 0) return result;
        return (int) Math.Round(c1.Center.X - c2.Center.X);
      }
    } // _c110_ 
    /// end _c110_
    ///************************************************************************
    public class _c111_ : IComparer<FTConnector> { // class _c111_-string comparer
      public int Compare(FTConnector c1, FTConnector c2) { // sort from left to right, top to bottom
        int result= (int) Math.Round(c1.Center.Y - c2.Center.Y);
        if (result != 0) return result;
        return (int) Math.Round(c1.Center.X - c2.Center.X);
      }
    } // _c111_ 
    /// end _c111_ 
    ///************************************************************************
    public class _c112_ : IComparer<FTConnector> { // class _c112_-x-coordinate comparer
      /// <summary>
      /// Centers less than half a unit apart compare as equal. The order of such elements after
      /// sorting is not fixed.
      /// </summary>
      public int Compare(FTConnector c1, FTConnector c2) => (int) Math.Round(c1.Center.X - c2.Center.X);
    } // _c112_ 
    /// end _c112_ 
    ///************************************************************************
    public class _c113_ : IComparer<FTConnector> { // class _c113_-y-coordinate comparer
      public int Compare (FTConnector c1, FTConnector c2) => (int) Math.Round(c1.Center.Y - c2.Center.Y);
    } // _c113_ 
    /// end _c113_ 
    ///************************************************************************
    public class _c114_ : IComparer<RectangleD> { // class _c114_-x-coordinate comparer
      public int Compare(RectangleD r1, RectangleD r2) => (int) Math.Round(r1.Left - r2.Left);
    } // _c114_ 
    /// end _c114_ 
    ///************************************************************************
    public class _c115_ : IComparer<RectangleD> { // class _c115_-x-coordinate comparer
      /// <summary>
      /// The operands are reversed, so rectangles sort by descending Right edge.
      /// </summary>
      public int Compare(RectangleD r1, RectangleD r2) => (int) Math.Round(r2.Right - r1.Right);
    } // _c115_ 
    /// end _c115_ 
    ///************************************************************************
    public class _c116_ : IComparer<RectangleD> { // class _c116_-x-coordinate comparer
      public int Compare(RectangleD r1, RectangleD r2) => (int) Math.Round(r1.Top - r2.Top);
    } // _c116_ 
    /// end _c116_ 
    ///************************************************************************
    public class _c117_ : IComparer<RectangleD> { // class _c117_-x-coordinate comparer
      /// <summary>
      /// The operands are reversed, so rectangles sort by descending Bottom edge.
      /// </summary>
      public int Compare(RectangleD r1, RectangleD r2) => (int) Math.Round(r2.Bottom - r1.Bottom);
    } // _c117_ 
    /// end _c117_ 
    ///************************************************************************
    ///************************************************************************
    public class _c118_ : IComparer<FTLine> { // class _c118_-line number comparer (used to sort terminal lines)
      ///......................................................................
      private bool horizontal; // flag defines if horizontal or vertical lines are sorted
      ///......................................................................
      public _c118_(bool hor) => horizontal = hor;
      ///......................................................................
      public int Compare(FTLine l2, FTLine l1) {
        // In horizontal mode the lines are compared by their Y span. Otherwise they are compared
        // by their X span.
        if (horizontal) {
          // Every line is read at point 0 without a check, so each line needs at least one point.
          double min1 = l1._f2677_(0).Y;
          double max1 = l1._f2677_(0).Y;
          for (int i = 1; i < l1.GraphProps.point.Count; i ++) {
            PointD pt = l1._f2677_(i);
            if (pt.Y < min1) min1 = pt.Y;
            if (pt.Y > max1) max1 = pt.Y;
          }
          double min2 = l2._f2677_(0).Y;
          double max2 = l2._f2677_(0).Y;
          for (int j = 1; j < l2.GraphProps.point.Count; j ++) {
            PointD pt = l2._f2677_(j);
            if (pt.Y < min2) min2 = pt.Y;
            if (pt.Y > max2) max2 = pt.Y;
          }
          double diff_min = min2 - min1;
          double diff_max = max2 - max1;
          // The smaller of the two edge differences is used. Two lines that share one edge but not
          // the other therefore compare as equal. Example: spans 0..10 and 0..20 give diff_min 0
          // and diff_max 10, so the result is 0.
          double diff = (Math.Abs(diff_min) < Math.Abs(diff_max)) ? diff_min : diff_max;
          return (int) Math.Round(diff);
        } else {
          double min1 = l1._f2677_(0).X;
          double max1 = l1._f2677_(0).X;
          for (int i = 1; i < l1.GraphProps.point.Count; i ++) {
            PointD pt =l1. _f2677_(i);
            if (pt.X < min1) min1 = pt.X;
            if (pt.X > max1) max1 = pt.X;
          }
          double min2 = l2._f2677_(0).X;
          double max2 = l2._f2677_(0).X;
          for (int j = 1; j < l2.GraphProps.point.Count; j ++) {
            PointD pt =l2. _f2677_(j);
            if (pt.X < min2) min2 = pt.X;
            if (pt.X > max2) max2 = pt.X;
          }
          double diff_min = min2 - min1;
          double diff_max = max2 - max1;
          double diff = (Math.Abs(diff_min) < Math.Abs(diff_max)) ? diff_min : diff_max;
          return (int) Math.Round(diff);
        }
      } // Compare
    } // _c118_ 
    /// end _c118_ 
    ///************************************************************************
    ///************************************************************************
    public class _c119_ { // class _c119_ -- single configuration item
      ///......................................................................
      public bool _f2429_; // check/unchecked
      public int _f242a_;
      public FTComponent.ComponentGraphics._f2657_ _f242c_; // show warning component overlay
      public FTConnector._c145_._f2657_ _f242d_; // show warning connector overlay
      public FTLine._c124_._f2657_ _f242e_; // show warning line overlay
      ///......................................................................
      public _c119_(bool check, string text, FTComponent.ComponentGraphics._f2657_ comp_state, 
          FTConnector._c145_._f2657_ con_state, FTLine._c124_._f2657_ line_state) { // throw();
        _f2429_ = check;
        _f242b_ = text;
        _f242c_ = comp_state;
        _f242d_ = con_state;
        _f242e_ = line_state;
      }
      ///......................................................................
      public _c119_(bool check, string text, FTComponent.ComponentGraphics._f2657_ comp_state) { // throw();
        _f2429_ = check;
        _f242b_ = text;
        _f242c_ = comp_state;
      }
      ///......................................................................
      public override string ToString() => SharedResources.TransProg(_f242b_);
      ///......................................................................
      public string _f242b_ = null; // display configuration on picture box
    } // _c119_
    /// end _c119_ 
    ///************************************************************************
    ///************************************************************************
    public class _c11a_ {
      ///......................................................................
      public FTCircuit._c119_ _f242f_ = new _c119_(true, "~MessageDrawingWarningDuplicatedIdentificationLabels", 
        FTComponent.ComponentGraphics._f2657_.DoubleIds, FTConnector._c145_._f2657_.DoubleIds, FTLine._c124_._f2657_.None);
      public FTCircuit._c119_ _f2430_ = new _c119_(true, "~MessageDrawingWarningDuplicatedCrossReferenceLabels", 
        FTComponent.ComponentGraphics._f2657_.DoubleReferenceLabels);
      public FTCircuit._c119_ _f2431_ = new _c119_(true, "~MessageDrawingWarningUnresolvedObjectLinks", 
        FTComponent.ComponentGraphics._f2657_.LostLink);
      public FTCircuit._c119_ _f2432_ = new _c119_(true, "~MessageDrawingWarningSuperimposedObjects", 
        FTComponent.ComponentGraphics._f2657_.Intersect, FTConnector._c145_._f2657_.ConIntersect, FTLine._c124_._f2657_.CompIntersect);
      public FTCircuit._c119_ _f2433_ = new _c119_(true, "~MessageDrawingWarningSuperimposedLines", 
        FTComponent.ComponentGraphics._f2657_.None, FTConnector._c145_._f2657_.None, FTLine._c124_._f2657_._f2fd6_);
      public FTCircuit._c119_ _f2434_ = new _c119_(true, "~MessageDrawingWarningLinesThroughConnectors", 
        FTComponent.ComponentGraphics._f2657_.None, FTConnector._c145_._f2657_._f2fd6_, FTLine._c124_._f2657_.ConIntersect);
      public FTCircuit._c119_ _f2435_ = new _c119_(true, "~MessageDrawingWarningOpenPneumaticConnectors", 
        FTComponent.ComponentGraphics._f2657_.None, FTConnector._c145_._f2657_.OpenPneumatic, FTLine._c124_._f2657_.None);
      public FTCircuit._c119_ _f2436_ = new _c119_(true, "~MessageDrawingWarningOpenHydraulicConnectors", 
        FTComponent.ComponentGraphics._f2657_.None, FTConnector._c145_._f2657_.OpenHydraulic, FTLine._c124_._f2657_.None);
      public FTCircuit._c119_ _f2437_ = new _c119_(false, "~MessageDrawingWarningOpenElectricConnectors", 
        FTComponent.ComponentGraphics._f2657_.None, FTConnector._c145_._f2657_.OpenElectric, FTLine._c124_._f2657_.None);
      public FTCircuit._c119_ _f2438_ = new _c119_(false, "~MessageDrawingWarningOpenDigitalConnectors", 
        FTComponent.ComponentGraphics._f2657_.None, FTConnector._c145_._f2657_.OpenDigital, FTLine._c124_._f2657_.None);
      public FTCircuit._c119_ _f2439_ = new _c119_(true, "~MessageDrawingWarningObjectsOutsideDrawingArea", 
        FTComponent.ComponentGraphics._f2657_.Outside);
      public FTCircuit._c119_ _f243a_ = new _c119_(true, "~MessageDrawingWarningCyclicObjectReferences", 
        FTComponent.ComponentGraphics._f2657_.CyclicObjectReferences);
      public FTCircuit._c119_ _f243b_ = new _c119_(true, "~MessageDrawingWarningIncompatibleConnections", 
        FTComponent.ComponentGraphics._f2657_.None, FTConnector._c145_._f2657_.IncompatibleConnection, FTLine._c124_._f2657_.IncompatibleConnection);
      public FTCircuit._c119_ _f243c_ = new _c119_(true, "~MessageDrawingWarningAmbiguousTerminalStripReferences", 
        FTComponent.ComponentGraphics._f2657_.DoubleTerminalReferences);
      public FTCircuit._c119_ _f243d_ = new _c119_(true, "~MessageDrawingWarningUnassignedTerminals", 
        FTComponent.ComponentGraphics._f2657_.UnassignedTerminal);
      public FTCircuit._c119_ _f243e_ = new _c119_(true, "~MessageDrawingWarningUnassignedCables", 
        FTComponent.ComponentGraphics._f2657_.UnassignedCable);
      public FTCircuit._c119_ _f243f_ = new _c119_(true, "~MessageDrawingWarningMissingTranslationTexts", 
        FTComponent.ComponentGraphics._f2657_.MissingTranslation);
      public FTCircuit._c119_ _f2440_ = new _c119_(true, "~MessageDrawingWarningTranslatedNumbers", 
        FTComponent.ComponentGraphics._f2657_.TranslatedNumbers);

      /// <summary>
      /// The settings list is filled in the constructor. It does not hold every field declared
      /// above.
      /// </summary>
      public List<FTCircuit._c119_> _f2447_ = new List<_c119_>();
      ///......................................................................
      public _c11a_() {
        // The order in which items are added here is the order in which the list holds them.
        _f2447_.Add(_f242f_);
        _f2447_.Add(_f2430_);
        _f2447_.Add(_f2431_);
        _f2447_.Add(_f2432_);
        _f2447_.Add(_f2433_);
        _f2447_.Add(_f2434_);
        _f2447_.Add(_f2435_);
        _f2447_.Add(_f2437_);
        _f2447_.Add(_f2439_);
        _f2447_.Add(_f243a_);
        _f2447_.Add(_f243b_);
        _f2447_.Add(_f243c_);
        _f2447_.Add(_f243d_);
        _f2447_.Add(_f243e_);
        _f2447_.Add(_f243f_);
        _f2447_.Add(_f2440_);
      }
    } // _c11a_
    ///************************************************************************
    ///************************************************************************
    public class _c11b_ { // class _c11b_
      ///......................................................................
      public FTConnector con;
      public double dist;
      ///......................................................................
      public _c11b_(FTConnector c, double d) { // throw();
        con = c; 
        dist = d; 
      } // _c11b_
    }
    ///************************************************************************
    ///************************************************************************
    public enum _f2010_ { // mode for calculation of intersection grid (depends on mouse click location on circuit)
        /// <summary>
        /// None is returned when the click location is invalid.
        /// </summary>
        None, // invalid click location
        Individual, // intersection of 2 lines
        All // all grid points in circuit
    }
    ///************************************************************************
    ///************************************************************************
    public enum _f2013_ { // cloned circuit name types
        Individual, // --> take circuit name type as it is defined in this circuit
        Description, // --> description
        _e7e_ // --> designation
    }
    ///************************************************************************
    ///************************************************************************
    public enum SnapPointType { // selected grid point type
      /// <summary>
      /// The values are powers of two, so they can be combined as flags.
      /// </summary>
      None = 0, // object not found
      Grid = 1, // grid point
      EndPoint = 2, // line end point
      MidPoint = 4, // line mid point
      Center = 8, // center of connector
      Intersection = 16, // intersection of horizontal and vertical line
      Connector = 32 // connector
    }
    ///************************************************************************
  }
}
