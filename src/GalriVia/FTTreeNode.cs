/*
 * Models one node of a project tree: each node holds its own circuits, child nodes, a parent link
 * and a list of attributes, and many settings fall back up the Parent chain to the root and then
 * to SharedResources when a node leaves them unset. Enumerating a node yields its own circuits
 * first and then, depth first, every descendant's circuits, and most collector and search methods
 * walk the tree through that enumeration or by recursing over Children. The largest path, _f3256_
 * together with AddCircuitReferences, turns the subtree into FTProject._c1cd_ display nodes and
 * fills a shared reference table with dotted keys for predefined values, attributes, components,
 * connectors and lines. Collector methods take the node's lock_obj first and then each circuit's
 * own lock, and attribute inheritance works by copying parent attributes into child lists as
 * entries marked inherited.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.Serialization.Formatters.Binary;

namespace GalriVia
{
  /// <summary>
  /// Implements only the non-generic IEnumerable, so a foreach over a node gets each item as object
  /// and the loops here cast it to FTCircuit; a node's own circuits always come before those of its
  /// children.
  /// </summary>
  public class FTTreeNode : IEnumerable
  {
#region IEnumerable
    /// <summary>
    /// The iterator runs lazily as the caller advances, so changing a Circuits or Children list
    /// during a foreach over the node makes the list enumerator throw. Example: root with circuit
    /// R, child A holding A1 and grandchild B holding B1 yields R, A1, B1.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator()
    {
      if (Circuits != null) {
        foreach (FTCircuit circ in Circuits) {
          yield return circ;
        }
      }
      if (Children != null) {
        foreach (FTTreeNode child in Children) {
          // Each child is walked through this same iterator, which is what gives the depth-first
          // order.
          IEnumerable annum = (IEnumerable)child;
          if (annum != null) {
            foreach (FTCircuit circ in annum) {
              yield return circ;
            }
          }
        }
      }
    }
#endregion
    /// <summary>
    /// Orders nodes by their text without regard to case, through String.Compare with ignoreCase
    /// true; a node whose text is null sorts before any named node.
    /// </summary>
    public class ByName : IComparer<FTTreeNode>
    {
      public int Compare(FTTreeNode a, FTTreeNode b)
      {
        return String.Compare(a.ToString(), b.ToString(), true);
      }
    }

    /// <summary>
    /// MemberwiseClone shares every field except Circuits and Children. Parent, attributes,
    /// AllCircuits and the format objects still point at the source node.
    /// </summary>
    public FTTreeNode Clone(bool new_id)
    {
      // MemberwiseClone also copies ID, so the clone keeps the source node's ID; new_id is only
      // passed on to each circuit's Clone call and to the child clones.
      FTTreeNode node = (FTTreeNode)this.MemberwiseClone();
      if (Circuits != null) {
        node.Circuits = new List<FTCircuit>(Circuits.Count);
        foreach (FTCircuit circ in Circuits) {
          // Each circuit is rebuilt from circ.Clone(true, new_id, true) wrapped in a new FTCircuit
          // with the source's _f808_, and the fields listed below are then copied across one by
          // one.
          FTCircuit clone_circ = new FTCircuit(circ._f808_, circ.Clone(true, new_id, true));
          clone_circ.description = circ.description;
          clone_circ.file_name = circ.file_name;
          clone_circ._f215d_ = circ._f215d_;
          clone_circ._f211a_ = circ._f211a_;
          clone_circ._f1dc5_ = circ._f1dc5_;
          clone_circ._f2008_ = circ._f2008_;
          clone_circ._f2007_ = circ._f2007_;
          clone_circ._f2006_ = circ._f2006_;
          clone_circ._f2009_ = circ._f2009_;
          node.Circuits.Add(clone_circ);
        }
      }
      if (Children != null) {
        node.Children = new List<FTTreeNode>(Children.Count);
        foreach (FTTreeNode child in Children) {
          // Children are cloned by this same method, so every node of the subtree below gets fresh
          // Circuits and Children lists.
          FTTreeNode clone_child = child.Clone(new_id);
          node.Children.Add(clone_child);
        }
      }
      return node;
    }

    // root node of the tree
    public FTTreeNode _f324e_
    {
      // Recursive walk up the Parent chain; a node with no Parent is its own root.
      get {
        if (Parent != null)
          return Parent._f324e_;
        return this;
      }
    }

    /// <summary>
    /// Refreshes the stored description of this node and its whole subtree: the node's text is used
    /// as a key into the language column that SharedResources.GetLanguageColumn returns for this
    /// node and project, and the match, or null when there is none, goes through the _f21ff_
    /// setter.
    /// </summary>
    public void _f324f_(FTProject prj)
    {
      // When no column is found the stored value stays as it was but the children are still
      // visited; an exception during the lookup is swallowed and also leaves the value unchanged.
      SharedResources.LanguageColumn descriptions = SharedResources.GetLanguageColumn(this, prj);
      if (descriptions != null) {
        try {
          // Storing null makes the _f21ff_ getter fall back to text, so a node without a
          // translation shows its plain text.
          if (!string.IsNullOrEmpty(text) && descriptions.Translations.ContainsKey(text))
            _f21ff_ = descriptions.Translations[text];
          else
            _f21ff_ = null;
        } catch {
        }
      }
      if (Children != null) {
        foreach (FTTreeNode child in Children)
          child._f324f_(prj);
      }
    }

    /// <summary>
    /// Marks the node whose text equals FTConst._ObjectsToBePlaced; AddComponent flags circuits
    /// placed under it with _f2009_, _f328c_ searches for it, and _f3256_ leaves it out of the tree
    /// it builds.
    /// </summary>
    public bool _f324b_
    {
      get {
        return (this.text == FTConst._ObjectsToBePlaced);
      }
    }

    /// <summary>
    /// Set once in the constructor from SharedResources._f25a8_; _f211c_ uses it as the table key
    /// and _f3254_ searches by it.
    /// </summary>
    public long ID;
    /// <summary>
    /// Attribute list of this node; entries with inherited set are copies made from the parent's
    /// list by _f3256_ and are refreshed or removed on each run. It stays null until the first
    /// attribute is added.
    /// </summary>
    public List<FTComponent.ComponentAttribute> _f2ad1_;
    /// <summary>
    /// Children and Circuits both stay null until the first add, and every walker in this class
    /// checks for null before iterating.
    /// </summary>
    public List<FTTreeNode> Children;
    /// <summary>
    /// Set only by the constructor; the settings getters and the attribute lookups climb it to
    /// reach the root.
    /// </summary>
    public FTTreeNode Parent;
    public List<FTCircuit> Circuits;
    /// <summary>
    /// Bound to this node by the constructor; its Count walks the whole subtree on every read.
    /// </summary>
    public _c1cc_ AllCircuits;
    public string text;
    /// <summary>
    /// Backing value for _f21ff_; it may hold tab characters, which the getter trims off both ends.
    /// </summary>
    string _device_tag_;
    public string _f21ff_
    {
      get {
        // The parking-lot node always shows its text. Example: with text Line1 and a stored value
        // of Pump wrapped in tab characters, the getter returns Pump; with the stored value null
        // or empty it returns Line1.
        if (this._f324b_ || string.IsNullOrEmpty(_device_tag_))
          return text;
        return _device_tag_.Trim(new char[] { '\t' });
      }
      set {
        _device_tag_ = value;
      }
    }
    // source path
    public string path;
    string _f2108_;
    public string password
    {
      get {
        return _f2108_;
      }
      set {
        _f2108_ = value;
      }
    }

    // destination folder path
    public string _f324d_;
    // destination file name
    public string file_name;

    /// <summary>
    /// Starts true and is set for a whole subtree at once by _f3278_.
    /// </summary>
    public bool _f324a_ = true;
    /// <summary>
    /// Serializes the collector methods below on this node; each of them takes this lock first and
    /// then locks each circuit it reads, one at a time.
    /// </summary>
    private object lock_obj = new object();
    public Rectangle draw_rect;

    public string _f110c_;
    /// <summary>
    /// True when _f110c_ is null or empty; _f326b_ and _f326c_ use it to decide whether to inherit.
    /// </summary>
    public bool _f2119_
    {
      get {
        return string.IsNullOrEmpty(_f110c_);
      }
    }

    public string _f110e_;
    public string _f110d_;
    public FTUnitLength _f211a_;
    /// <summary>
    /// When set, _f326e_ takes _f1dc5_ from the parent instead of this node, and _f326f_ overwrites
    /// this node's _f1dc5_ with the parent's value; _f1dc5_ itself starts at 1.0.
    /// </summary>
    public bool _f211b_;
    public Double _f1dc5_ = 1.0;

    /// <summary>
    /// Starts as an empty string rather than null, so _f3273_ returns it from this node without
    /// climbing until something sets it to null; _f667_ and _f668_ start null and are inherited
    /// through _f3272_ and _f3274_.
    /// </summary>
    public string _f669_ = "";
    public string _f667_;
    public string _f668_;
    /// <summary>
    /// Null means the node inherits this setting; _f2026_ reports and clears that state, and
    /// _f3267_ and _f3268_ climb while it is null.
    /// </summary>
    public string _f1108_;

    // =true: draw circuits as if 'Show one circuit per Page' is activated
    public bool _f1109_ = FTConst._f2f9d_;

    /// <summary>
    /// Each node owns its own DesignationFormat and _c122_ instance; _f3269_ and _f326a_ decide
    /// from their inherit flags whether to use this node's instance or climb to the parent.
    /// </summary>
    public DesignationFormat _f2025_ = new DesignationFormat();
    public _c122_ _f210e_ = new _c122_();

    /// <summary>
    /// Creates an empty node: Children, Circuits and the attribute list stay null, text is unset,
    /// and the node is not added to parent.Children here.
    /// </summary>
    public FTTreeNode(FTTreeNode parent)
    {
      ID = SharedResources._f25a8_;
      Parent = parent;
      AllCircuits = new _c1cc_(this);
    }

    /// <summary>
    /// Returns text, which ByName compares and which may be null.
    /// </summary>
    public override string ToString()
    {
      return text;
    }

    /// <summary>
    /// Adds an empty attribute to this node for each variable name used by text boxes of frame
    /// components, so those names exist on the node. Only components with no OwnerObject whose text
    /// box has _f2775_ set are read; names beginning with % and names already present are skipped,
    /// and the dictionary makes a name that appears in several text boxes count once. Example:
    /// names Title, %Page and Title give one new attribute, Title, if the node had none.
    /// </summary>
    public void _f2173_(FTCircuit.ComponentList<FTComponent> frame_comps)
    {
      // Any exception ends the scan quietly and keeps whatever attributes were added before it.
      try {
        Dictionary<string, bool> existing_attribs = new Dictionary<string, bool>();
        if (_f2ad1_ != null) {
          foreach (FTComponent.ComponentAttribute attrib in _f2ad1_) {
            if (!existing_attribs.ContainsKey(attrib.name)) {
              existing_attribs.Add(attrib.name, true);
            }
          }
        }
        foreach (FTComponent comp in frame_comps) {
          if (comp.GraphProps.text_box != null && comp.GraphProps.text_box._f2775_ && comp.OwnerObject == null) {
            foreach (string var_name in comp.GraphProps.text_box._f276a_) {
              if (!existing_attribs.ContainsKey(var_name) && !var_name.StartsWith("%")) {
                if (_f2ad1_ == null)
                  _f2ad1_ = new List<FTComponent.ComponentAttribute>();
                _f2ad1_.Add(new FTComponent.ComponentAttribute(var_name, "", ""));
                existing_attribs.Add(var_name, true);
              }
            }
          }
        }
      } catch {
      }
    }

    /// <summary>
    /// Registers the subtree in the given table: the node under its ID first, then each attribute
    /// with this node passed as owner, then each circuit, then each child recursively. The node is
    /// stored with the indexer, so a node with a repeated ID replaces the earlier entry.
    /// </summary>
    public void _f211c_(Hashtable _f1389_)
    {
      _f1389_[this.ID] = this;
      if (_f2ad1_ != null) {
        foreach (FTComponent.ComponentAttribute a in _f2ad1_) {
          a._f211c_(_f1389_, this);
        }
      }
      if (Circuits != null) {
        foreach (FTCircuit circ in Circuits) {
          circ._f211c_(_f1389_);
        }
      }
      if (Children != null) {
        foreach (FTTreeNode node in Children) {
          node._f211c_(_f1389_);
        }
      }
    }
    /// <summary>
    /// Depth-first search by ID, testing this node and then each child's subtree in list order;
    /// returns the first match, or null when none matches or an exception is swallowed.
    /// </summary>
    public FTTreeNode _f3254_(long id)
    {
      try {
        if (this.ID == id)
          return this;
        if (Children != null) {
          foreach (FTTreeNode child in Children) {
            FTTreeNode c = child._f3254_(id);
            if (c != null)
              return c;
          }
        }
      } catch {
      }
      return null;
    }
    /// <summary>
    /// Finds the node whose own Circuits list contains circ, testing this node and then the
    /// children depth first; List.Contains decides the match.
    /// </summary>
    public FTTreeNode _f3255_(FTCircuit circ)
    {
      try {
        if (Circuits != null && Circuits.Contains(circ))
          return this;
        if (Children != null) {
          foreach (FTTreeNode child in Children) {
            FTTreeNode c = child._f3255_(circ);
            if (c != null)
              return c;
          }
        }
      } catch {
      }
      return null;
    }
    /// <summary>
    /// Builds the display tree for this node's subtree and fills references with dotted keys.
    /// _f3cae_ turns on attribute handling and the attribute entries on tree nodes, while _f3cab_,
    /// _f3cac_ and _f3cad_ are handed to AddCircuitReferences, which uses them for components,
    /// connectors and lines. includes_ref_circ comes back true when ref_circ, compared by
    /// reference, sits anywhere in the subtree; for each child the prefix grows by a dot and the
    /// child's text, e.g. Plant becomes Plant.Line1.
    /// </summary>
    public FTProject._c1cd_ _f3256_(FTCircuit ref_circ, FTProject prj, string name_path, FTObject._c127_ references, out bool includes_ref_circ, bool _f3cab_, bool _f3cac_, bool _f3cad_, bool _f3cae_, bool add_attrib_links, bool add_labels, bool hierarchial_component_view)
    {
      // ref_circ stays locked for the whole build; the recursive calls lock the same object again,
      // which Monitor allows on the same thread.
      lock (ref_circ) {
      includes_ref_circ = false;
      // The result's root node carries this node's text and the value from _f326d_, so it gets the
      // _f110c_ setting inherited from the ancestors when this node has none.
      FTProject._c1cd_ tree = (new FTProject._c1cd_(text, 0, null,
        this._f326d_()));
      if (!string.IsNullOrEmpty(this._f21ff_))
        tree._f2105_ = _f21ff_;
      // subnode_attributes collects names this node defines itself, inherited_attribs maps names
      // to this node's existing inherited copies, and first_attributes records which inherited
      // copies were refreshed in this run; together they drive the merge below.
      Hashtable subnode_attributes = new Hashtable();
      Hashtable first_attributes = new Hashtable();
      Hashtable inherited_attribs = new Hashtable();
      // Own attributes are published under the prefix, a dot and the attribute name, e.g.
      // Plant.Line1.Voltage.
      if (_f3cae_ && this._f2ad1_ != null) {
        foreach (FTComponent.ComponentAttribute attribute in this._f2ad1_) {
          if (!attribute.inherited) {
            if (!subnode_attributes.ContainsKey(attribute.name))
              subnode_attributes.Add(attribute.name, attribute);
            tree.Attributes.Add(attribute);
            references.Add(name_path + "." + attribute.name, new FTObject.ObjectReference(attribute.ID, attribute.value));
            if (includes_ref_circ) // needed for XML template
              references.Add(attribute.name, new FTObject.ObjectReference(attribute.ID, attribute.value));
          } else {
            inherited_attribs.Add(attribute.name, attribute);
          }
        }
      }
      // A parent attribute whose name this node does not define itself becomes, or updates, an
      // inherited copy in this node's list. The parent's list can hold its own inherited copies,
      // so values flow down from any ancestor, and children are built only after this step, so
      // each child sees fresh values. Example: parent has Voltage 24 and Site A, this node has its
      // own Voltage 12 and inherited copies Site B and Old; afterwards Voltage stays 12, Site
      // reads A and Old is removed.
      if (_f3cae_ && this.Parent != null && this.Parent._f2ad1_ != null) {
        foreach (FTComponent.ComponentAttribute attribute in this.Parent._f2ad1_) {
          if (!subnode_attributes.ContainsKey(attribute.name)) {
            FTComponent.ComponentAttribute a;
            if (!inherited_attribs.ContainsKey(attribute.name)) {
              // A new copy is made with Clone(true) and marked inherited before it is appended,
              // creating the list first if needed.
              a = attribute.Clone(true);
              inherited_attribs.Add(a.name, a);
              a.inherited = true;
              if (this._f2ad1_ == null)
                this._f2ad1_ = new List<FTComponent.ComponentAttribute>(this.Parent._f2ad1_.Count);
              this._f2ad1_.Add(a);
            } else {
              // An existing copy keeps its object identity and ID but takes the parent's current
              // value and comment.
              a = (FTComponent.ComponentAttribute)inherited_attribs[attribute.name];
              a.value = attribute.value;
              a.comment = attribute.comment;
            }
            if (!first_attributes.ContainsKey(a))
              first_attributes.Add(a, true);
            tree.Attributes.Add(a);
            references.Add(name_path + "." + a.name, new FTObject.ObjectReference(a.ID, a.value));
            if (includes_ref_circ) // needed for XML template
              references.Add(a.name, new FTObject.ObjectReference(a.ID, a.value));
          }
        }
        // Inherited copies not refreshed in this run, because the parent no longer has the name or
        // this node now defines it, are gathered first and removed afterwards, since removing
        // inside the foreach would break the enumeration; this pruning runs only when the parent
        // has an attribute list.
        if (this._f2ad1_ != null && this._f2ad1_.Count > 0) {
          List<FTComponent.ComponentAttribute> remove_attribs = new List<FTComponent.ComponentAttribute>(this._f2ad1_.Count);
          foreach (FTComponent.ComponentAttribute a in this._f2ad1_) {
            if (a.inherited && !first_attributes.ContainsKey(a))
              remove_attribs.Add(a);
          }
          foreach (FTComponent.ComponentAttribute a in remove_attribs) {
            this._f2ad1_.Remove(a);
          }
        }
      }
      // Children are built first, so their tree nodes come before this node's circuits in _f3297_;
      // the parking-lot child is skipped entirely, so its circuits never reach the result or the
      // references.
      if (this.Children != null) {
        foreach (FTTreeNode child in this.Children) {
          if (child._f324b_ == false) {
            bool child_includes_ref;
            tree._f3297_.Add(child._f3256_(ref_circ, prj, 
              name_path + "." + child.text, references, out child_includes_ref, _f3cab_, _f3cac_, _f3cad_, _f3cae_, add_attrib_links, add_labels, hierarchial_component_view));
            if (child_includes_ref)
              includes_ref_circ = true;
          }
        }
      }
      if (Circuits != null) {
        foreach (FTCircuit circ in this.Circuits) {
          // Circuits are matched to ref_circ by reference, and the match flag makes
          // AddCircuitReferences also publish bare keys; this node's attribute list, as merged
          // above, is passed on so the circuit can inherit from it.
          if ((object)circ == (object)ref_circ)
            includes_ref_circ = true;
          tree = (AddCircuitReferences(
            circ, prj, name_path, references, tree, ((object)circ == (object)ref_circ), 
            _f3cab_, _f3cac_, _f3cad_, _f3cae_, add_attrib_links, add_labels, hierarchial_component_view, this._f2ad1_));
        }
      }
      return tree;
      } // lock
    }
    /// <summary>
    /// Adds one child node for circ under tree and publishes the circuit's predefined values,
    /// attributes, components, connectors and lines into references. Each value goes in under a
    /// full key made of name_path, descr_or_file, a dot and a name, and, when includes_ref_circ is
    /// true, also under the bare name; with _f3cae_ set most of them are also listed as attributes
    /// of the circuit's node. Example: name_path Plant.Line1 and description Motors give full keys
    /// starting with Plant.Line1.Motors and a dot.
    /// </summary>
    static internal FTProject._c1cd_ AddCircuitReferences(FTCircuit circ, FTProject prj, string name_path, FTObject._c127_ references, FTProject._c1cd_ tree, 
      bool includes_ref_circ, bool _f3cab_, bool _f3cac_, bool _f3cad_, bool _f3cae_, bool add_attrib_links, bool add_labels, bool hierarchial_component_view,
      List<FTComponent.ComponentAttribute> parent_attribs)
    {
      // Locks circ for the whole method; _f3256_ already holds this lock when circ is its
      // ref_circ, which Monitor allows on the same thread.
      lock (circ) {
      int num_pages = circ._f203f_();
      // The separating dot is added here, so a null or empty name_path gives keys that start
      // directly with descr_or_file.
      if (name_path != null && name_path.Length > 0)
        name_path = name_path + '.';
      string descr_or_file;
      // The circuit's label is its description when set, else its file name, and this label is the
      // middle part of every full key below.
      if (circ.description != null && circ.description.Length > 0)
        descr_or_file = circ.description;
      else
        descr_or_file = circ.file_name;
      FTProject._c1cd_ circ_tree = new FTProject._c1cd_(descr_or_file, circ.file_name);
      circ_tree._f2105_ = circ._f2105_;
      circ_tree.lang = circ._f212a_(prj);
      tree._f3297_.Add(circ_tree);

      // These three tables play the same roles as in _f3256_, now for the circuit's own attributes
      // and for the node attributes handed in as parent_attribs.
      Hashtable subcirc_attributes = new Hashtable();
      Hashtable first_attributes = new Hashtable();
      Hashtable inherited_attribs = new Hashtable();

      // The values from _f212c_, _f212d_ and _f212e_ are published only when non-empty; an
      // exception in any of them skips the rest of this block but not the blocks after it.
      try {
        string resolution = circ._f212c_(prj);
        string var;
        if (!string.IsNullOrEmpty(resolution)) {
          var = name_path + descr_or_file + "." + FTConst._f2fa5_;
          references.Add(var, new FTObject.ObjectReference(circ.ID, resolution));
          if (includes_ref_circ) // needed for XML template
            references.Add(FTConst._f2fa5_, new FTObject.ObjectReference(circ.ID, resolution));
          if (_f3cae_)
            _f3266_(circ_tree, circ.ID, FTConst._f2fa5_, resolution);
        }
        string designation = circ._f212d_(prj);
        if (!string.IsNullOrEmpty(designation)) {
          string var2 = name_path + descr_or_file + "." + FTConst._f2fa3_;
          references.Add(var2, new FTObject.ObjectReference(circ.ID, designation));
          if (includes_ref_circ) // needed for XML template
            references.Add(FTConst._f2fa3_, new FTObject.ObjectReference(circ.ID, designation));
          if (_f3cae_)
            _f3266_(circ_tree, circ.ID, FTConst._f2fa3_, designation);
        }
        string code = circ._f212e_(prj);
        if (!string.IsNullOrEmpty(code)) {
          string var3 = name_path + descr_or_file + "." + FTConst._f2fa4_;
          references.Add(var3, new FTObject.ObjectReference(circ.ID, code));
          if (includes_ref_circ) // needed for XML template
            references.Add(FTConst._f2fa4_, new FTObject.ObjectReference(circ.ID, code));
          if (_f3cae_)
            _f3266_(circ_tree, circ.ID, FTConst._f2fa4_, code);
        }
      } catch {
      }
      try {
        string pn;
        // _f2106_ is used as it is, or, when the circuit reports at least one page, with a dash
        // and _f1568_ plus one appended; for example S with _f1568_ 2 becomes S-3.
        if (!string.IsNullOrEmpty(circ._f2106_)) {
          pn = circ._f2106_;
          if (num_pages > 0)
            pn = circ._f2106_ + "-" + (circ._f1568_ + 1).ToString();
          string var4 = name_path + descr_or_file + "." + FTConst._f2fa1_;
          references.Add(var4, new FTObject.ObjectReference(circ.ID, pn));
          if (includes_ref_circ) // needed for XML template
            references.Add(FTConst._f2fa1_, new FTObject.ObjectReference(circ.ID, pn));
          if (_f3cae_)
            _f3266_(circ_tree, circ.ID, FTConst._f2fa1_, pn);
        }

        string doc_desc;
        if (!string.IsNullOrEmpty(circ.description)) {
          doc_desc = name_path + descr_or_file + "." + FTConst._f2fa2_;
          references.Add(doc_desc, new FTObject.ObjectReference(circ.ID, circ.description));
          if (includes_ref_circ) // needed for XML template
            references.Add(FTConst._f2fa2_, new FTObject.ObjectReference(circ.ID, circ.description));
          if (_f3cae_)
            _f3266_(circ_tree, circ.ID, FTConst._f2fa2_, circ.description);
        }
        // This key holds the file name without folder and extension, e.g. Motors for a file named
        // Motors with any extension in any folder; if Path.GetFileNameWithoutExtension throws on
        // the string, the full file_name is stored instead. The matching attribute is added only
        // for the reference circuit.
        if (!string.IsNullOrEmpty(circ.file_name)) {
          string doc_name = name_path + descr_or_file + "." + FTConst._f2fa7_;
          try {
            references.Add(doc_name, new FTObject.ObjectReference(circ.ID, Path.GetFileNameWithoutExtension(circ.file_name)));
          } catch {
            references.Add(doc_name, new FTObject.ObjectReference(circ.ID, circ.file_name));
          }
          if (includes_ref_circ) { // needed for XML template
            try {
              references.Add(FTConst._f2fa7_, new FTObject.ObjectReference(circ.ID, Path.GetFileNameWithoutExtension(circ.file_name)));
              if (_f3cae_)
                _f3266_(circ_tree, circ.ID, FTConst._f2fa7_, Path.GetFileNameWithoutExtension(circ.file_name));
            } catch {
              references.Add(FTConst._f2fa7_, new FTObject.ObjectReference(circ.ID, circ.file_name));
            }
          }
        }
        // The full file_name, folder included, is published under a second key unchanged.
        if (!string.IsNullOrEmpty(circ.file_name)) {
          try {
            string doc_fnpath = name_path + descr_or_file + "." + FTConst._f2fa8_;
            references.Add(doc_fnpath, new FTObject.ObjectReference(circ.ID, circ.file_name));
            if (includes_ref_circ) // needed for XML template
              references.Add(FTConst._f2fa8_, new FTObject.ObjectReference(circ.ID, circ.file_name));
            if (_f3cae_)
              _f3266_(circ_tree, circ.ID, FTConst._f2fa8_, circ.file_name);
          } catch {
          }
        }
        // Project-level values are added only when the project has a file name and _f20a1_ finds
        // the circuit, by reference, anywhere below the project root.
        if (prj != null && !string.IsNullOrEmpty(prj.file_name) && prj.ProjectTree != null && prj.ProjectTree._f20a1_(circ)) { // is main circuit
          try {
              string prj_fn = name_path + descr_or_file + "." + FTConst._f2fa9_;
              references.Add(prj_fn, new FTObject.ObjectReference(circ.ID, prj.file_name));
            if (includes_ref_circ) // needed for XML template
              references.Add(FTConst._f2fa9_, new FTObject.ObjectReference(circ.ID, prj.file_name));
          } catch {
          }
          // Walks from the node holding the circuit up to the root, publishing each node's
          // _f21ff_. The first name is FTConst._f2fad_; after that i counts up from 2 and the name
          // is % followed by i copies of Parent and then Description, so the next node up gets
          // %ParentParentDescription and the one after it %ParentParentParentDescription. A node
          // with an empty _f21ff_ publishes nothing but still uses up its name.
          try {
            FTTreeNode n = prj.ProjectTree._f18f1_(circ);
            string att_name = FTConst._f2fad_;
            int i = 1;
            while (n != null) {
              if (!string.IsNullOrEmpty(n._f21ff_)) {
                string var_name = name_path + descr_or_file + "." + att_name;
                references.Add(var_name, new FTObject.ObjectReference(circ.ID, n._f21ff_));
                if (includes_ref_circ) // needed for XML template
                  references.Add(att_name, new FTObject.ObjectReference(circ.ID, n._f21ff_));
              }
              n = n.Parent;
              ++i;
              att_name = "%";
              for (int j = 0; j < i; ++j)
                att_name += "Parent";
              att_name += "Description";
            }
          } catch {
          }
          // The project description is the root node's _f21ff_, so it falls back to the root's
          // text when no description is stored.
          try {
            string prj_description = name_path + descr_or_file + "." + FTConst._f2fae_;
            if (!string.IsNullOrEmpty(prj.ProjectTree._f21ff_)) {
              references.Add(prj_description, new FTObject.ObjectReference(circ.ID, prj.ProjectTree._f21ff_));
              if (includes_ref_circ) // needed for XML template
                references.Add(FTConst._f2fae_, new FTObject.ObjectReference(circ.ID, prj.ProjectTree._f21ff_));
            }
          } catch {
          }
        }
        // The count starts at 1; for a circuit in the project tree it becomes the number of
        // circuits in the whole tree whose _f2009_ flag is clear, and it goes back to 1 if that
        // walk throws. Example: five circuits with one in the parking lot give 4.
        int num_subcircs = 1;
        try {
          if (prj != null && prj.ProjectTree != null && prj.ProjectTree._f20a1_(circ)) { // is main circuit
            num_subcircs = 0;
            foreach (FTCircuit c in prj.ProjectTree) {
              if (c._f2009_ == false) // do not count the parking lot  
                ++num_subcircs; // include this circuit
            }
          }
        } catch {
          num_subcircs = 1;
        }
        string num_subcircs_str = num_subcircs.ToString();
        string tag = name_path + descr_or_file + "." + FTConst._f2fac_;
        references.Add(tag, new FTObject.ObjectReference(circ.ID, num_subcircs_str));
        if (includes_ref_circ) // needed for XML template
          references.Add(FTConst._f2fac_, new FTObject.ObjectReference(circ.ID, num_subcircs_str));
      } catch {
      }
      // The file checked is the circuit's own file, or the project file for a circuit in the
      // project tree when project_is_directory is set and the project file name is non-null;
      // nothing is published when that name is empty or File.Exists is false.
      try {
        string filename = circ.file_name;
        try {
          if (prj != null && prj.ProjectTree != null && prj.ProjectTree._f20a1_(circ)) { // is main circuit
            // When prj.project_is_directory is set, the date and time values come from the project file rather
            // than the circuit file.
            if (prj.project_is_directory && prj.file_name != null) // show Project file_name instead
              filename = prj.file_name;
          }
        } catch {
          filename = circ.file_name;
        }
        if (!string.IsNullOrEmpty(filename) && File.Exists(filename)) {
          // GetLastWriteTime gives local time, and the three published strings are the full
          // ToString text, the short date and the short time, each in the current culture's
          // format.
          DateTime t = File.GetLastWriteTime(filename);
          string doc_date = t.ToString();
          string tag = name_path + descr_or_file + "." + FTConst._f2fa6_;
          references.Add(tag, new FTObject.ObjectReference(circ.ID, doc_date));
          if (includes_ref_circ) // needed for XML template
            references.Add(FTConst._f2fa6_, new FTObject.ObjectReference(circ.ID, doc_date));
          if (_f3cae_)
            _f3266_(circ_tree, circ.ID, FTConst._f2fa6_, doc_date);

          doc_date = t.ToShortDateString();
          tag = name_path + descr_or_file + "." + FTConst._f2faa_;
          references.Add(tag, new FTObject.ObjectReference(circ.ID, doc_date));
          if (includes_ref_circ) // needed for XML template
            references.Add(FTConst._f2faa_, new FTObject.ObjectReference(circ.ID, doc_date));
          if (_f3cae_)
            _f3266_(circ_tree, circ.ID, FTConst._f2faa_, doc_date);

          doc_date = t.ToShortTimeString();
          tag = name_path + descr_or_file + "." + FTConst._f2fab_;
          references.Add(tag, new FTObject.ObjectReference(circ.ID, doc_date));
          if (includes_ref_circ) // needed for XML template
            references.Add(FTConst._f2fab_, new FTObject.ObjectReference(circ.ID, doc_date));
          if (_f3cae_)
            _f3266_(circ_tree, circ.ID, FTConst._f2fab_, doc_date);
        }
      } catch {
      }

      // The circuit's own attributes are handled as a node's are in _f3256_: own entries are
      // published and listed, and inherited copies are gathered for the merge below.
      if (_f3cae_ && circ._f2ad1_ != null) {
        foreach (FTComponent.ComponentAttribute attribute in circ._f2ad1_) {
          if (!attribute.inherited) {
            if (!subcirc_attributes.ContainsKey(attribute.name))
              subcirc_attributes.Add(attribute.name, attribute);
            circ_tree.Attributes.Add(attribute);
            string var_name = name_path + descr_or_file + "." + attribute.name;
            references.Add(var_name,
              new FTObject.ObjectReference(attribute.ID, attribute.value));
            if (includes_ref_circ) // needed for XML templates
              references.Add(attribute.name, new FTObject.ObjectReference(attribute.ID, attribute.value));
          } else {
            inherited_attribs.Add(attribute.name, attribute);
          }
        }
      }
      if (_f3cae_ && parent_attribs != null) {
        // make attributes defined by 'parent treenode' instances available to 'circ' instance
        // they are marked inherited=true
        foreach (FTComponent.ComponentAttribute attribute in parent_attribs) {
          if (!subcirc_attributes.ContainsKey(attribute.name)) {
            // this circuit has no attribute with this name
            FTComponent.ComponentAttribute a;
            // Same merge as in _f3256_: a new inherited copy is cloned once, an existing copy
            // takes the current value and comment, and copies no longer backed by a node attribute
            // are pruned afterwards.
            if (!inherited_attribs.ContainsKey(attribute.name)) {
              a = attribute.Clone(true);
              inherited_attribs.Add(a.name, a);
              a.inherited = true;
              if (circ._f2ad1_ == null)
                circ._f2ad1_ = new List<FTComponent.ComponentAttribute>(parent_attribs.Count);
              circ._f2ad1_.Add(a);
            } else {
              a = (FTComponent.ComponentAttribute)inherited_attribs[attribute.name];
              a.value = attribute.value;
              a.comment = attribute.comment;
            }
            if (!first_attributes.ContainsKey(a))
              first_attributes.Add(a, true);
            circ_tree.Attributes.Add(a);
            string var_name = name_path + descr_or_file + "." + a.name;
            references.Add(var_name, new FTObject.ObjectReference(a.ID, a.value));
            if (includes_ref_circ) // needed for XML template
              references.Add(a.name, new FTObject.ObjectReference(a.ID, a.value));
          }
        }
        // The pruning runs only when parent_attribs is non-null, so a circuit under a node with no
        // attribute list keeps its earlier inherited copies.
        if (circ._f2ad1_ != null && circ._f2ad1_.Count > 0) {
          List<FTComponent.ComponentAttribute> remove_attribs = new List<FTComponent.ComponentAttribute>(circ._f2ad1_.Count);
          foreach (FTComponent.ComponentAttribute a in circ._f2ad1_) {
            if (a.inherited && !first_attributes.ContainsKey(a))
              remove_attribs.Add(a);
          }
          foreach (FTComponent.ComponentAttribute a in remove_attribs) {
            circ._f2ad1_.Remove(a);
          }
        }
      }

      // component_tree_nodes maps component IDs to their tree nodes for the hierarchy step after
      // the loop; only components without _f26ca_ are entered in it.
      if (_f3cab_) {
        Dictionary<long, FTProject._c1cd_> component_tree_nodes = new Dictionary<long, FTProject._c1cd_>();
        // Components with OwnerObject set, and divider rulers, are left out. Designations starting
        // with "?" are skipped unless add_attrib_links is set or the component has _f26ca_.
        foreach (FTComponent comp in circ.Components) {
          if (comp.OwnerObject == null) {
            if (String.IsNullOrEmpty(comp.designation) || comp.designation.StartsWith("$DIV_RULER_COMP") == false) {
              if (add_attrib_links || comp.designation == null || comp.designation.Length <= 0 || 
                comp.designation.StartsWith("?") == false || comp._f26ca_) { // generic device
                // Components with _f2a3f_ set are included only when add_attrib_links is set.
                if (add_attrib_links || comp._f2a3f_ == false) {
                  FTProject._c1cd_ comp_tree;
                  // A component without _f26ca_ is labelled by its designation; one with _f26ca_
                  // is labelled by its FTConst._f2f90_ attribute value, falling back to the
                  // designation when that value is empty.
                  if (comp._f26ca_ == false) {
                    comp_tree = new FTProject._c1cd_(comp.designation, comp.ID, 
                      comp.DKI.description, circ_tree.lang);
                    component_tree_nodes[comp.ID] = comp_tree;
                  } else {
                    string s = comp.GetAttributeValue(FTConst._f2f90_);
                    if (String.IsNullOrEmpty(s))
                      s = comp.designation;
                    comp_tree = new FTProject._c1cd_(s, comp.ID, 
                      comp.DKI.description, circ_tree.lang);
                  }
                  comp_tree.location = comp._f56a_;
                  bool tree_node_added = false;
                  // The component node is attached, with its ParentNode set, only when the
                  // component has a designation, any attributes, or a DKI whose _f2a95_ is above
                  // zero; otherwise it may still be attached further down when one of its
                  // connectors qualifies.
                  if (!string.IsNullOrEmpty(comp.designation) || (comp._f2ad1_ != null && comp._f2ad1_.Count > 0) || (comp.DKI != null && comp.DKI._f2a95_ > 0)) {
                    circ_tree._f3297_.Add(comp_tree);
                    comp_tree.ParentNode = circ_tree;
                    tree_node_added = true;
                    if (_f3cae_) {
                      FTComponent.ComponentAttribute att = new FTComponent.ComponentAttribute(FTConst._f2f83_, 
                        SharedResources.TransProg(FTConst._f2f83_), comp.designation, "");
                      att.ID = comp.ID;
                      comp_tree.Attributes.Add(att);

                      // For designation K1 the full key is the circuit prefix, then K1, then the
                      // FTConst._f2f84_ text. Bare keys are also written when the circuit is the
                      // reference circuit or the component's AutoDesignation._f2a67_ is set.
                      string comp_code = comp.designation + FTConst._f2f84_;
                      string full_var = name_path + descr_or_file + "." + comp_code;
                      references.Add(full_var, new FTObject.ObjectReference(comp.ID, comp.designation));
                      // Components with AutoDesignation._f2a67_ set also get bare keys, even outside the
                      // reference circuit.
                      if (includes_ref_circ || comp.AutoDesignation._f2a67_) // needed for XML template
                        references.Add(comp_code, new FTObject.ObjectReference(comp.ID, comp.designation));

                      // The _f56a_ value, also used for the node's location above, is published
                      // under the _f2f87_ suffix only when non-empty, while the _f2f89_ key below
                      // is written even when that value is null or empty.
                      if (!string.IsNullOrEmpty(comp._f56a_)) {
                        string comp_code2 = comp.designation + FTConst._f2f87_;
                        string full_var2 = name_path + descr_or_file + "." + comp_code2;
                        references.Add(full_var2, new FTObject.ObjectReference(comp.ID, comp._f56a_));
                        if (includes_ref_circ || comp.AutoDesignation._f2a67_) // needed for XML template
                          references.Add(comp_code2, new FTObject.ObjectReference(comp.ID, comp._f56a_));
                      }

                      string comp_code3 = comp.designation + FTConst._f2f89_;
                      string full_var3 = name_path + descr_or_file + "." + comp_code3;
                      references.Add(full_var3, new FTObject.ObjectReference(comp.ID, comp._f56a_));
                      if (includes_ref_circ || comp.AutoDesignation._f2a67_) // needed for XML template
                        references.Add(comp_code3, new FTObject.ObjectReference(comp.ID, comp._f56a_));

                      // Attributes from _f2a5e_ are keyed by designation, a dot and the
                      // attribute's id when it has one, else its name, e.g. K1.coil for id coil,
                      // and are also listed on the component node.
                      foreach (FTComponent.ComponentAttribute att2 in comp._f2a5e_) {
                        comp_tree.Attributes.Add(att2);
                        string comp_code2;
                        if (att2.id != null && att2.id.Length > 0)
                          comp_code2 = comp.designation + "." + att2.id;
                        else
                          comp_code2 = comp.designation + "." + att2.name;
                        string full_var2 = name_path + descr_or_file + "." + comp_code2;
                        references.Add(full_var2, new FTObject.ObjectReference(att2.ID, att2.value));
                        if (includes_ref_circ || comp.AutoDesignation._f2a67_) // needed for XML template
                          references.Add(comp_code2, new FTObject.ObjectReference(att2.ID, att2.value));
                      }
                      // DKI attributes are published by name only and are not listed on the
                      // component node.
                      if (comp.DKI._f2a96_ != null) {
                        foreach (FTComponent.ComponentAttribute att2 in comp.DKI._f2a96_) {
                          string comp_code2 = comp.designation + "." + att2.name;
                          string full_var2 = name_path + descr_or_file + "." + comp_code2;
                          references.Add(full_var2, new FTObject.ObjectReference(att2.ID, att2.value));
                          if (includes_ref_circ || comp.AutoDesignation._f2a67_) // needed for XML template
                            references.Add(comp_code2, new FTObject.ObjectReference(att2.ID, att2.value));
                        }
                      }
                    }
                  }
                  // Each connector with a designation becomes a child of the component node, and a
                  // component node not attached above is attached here the first time one of its
                  // connectors qualifies.
                  if (_f3cac_) {
                    foreach (FTConnector con in comp) {
                      if (con.designation != null && con.designation.Length > 0) {
                        if (con._f2b00_ == null || !con._f2b00_._f2ae9_) { // is not a dummy object used while creating pins
                          FTProject._c1cd_ conn_tree = new FTProject._c1cd_(con.designation, con.ID, null, circ_tree.lang);
                          if (tree_node_added == false) {
                            circ_tree._f3297_.Add(comp_tree);
                            tree_node_added = true;
                          }
                          comp_tree._f3297_.Add(conn_tree);
                          if (_f3cae_) {
                            FTComponent.ComponentAttribute att = new FTComponent.ComponentAttribute(FTConst._f2f83_, 
                              SharedResources.TransProg(FTConst._f2f83_), con.designation, "");
                            att.ID = con.ID;
                            conn_tree.Attributes.Add(att);
                            // Connector keys join the component designation, the connector
                            // designation and the FTConst._f2f83_ text with dots, e.g. K1, a dot,
                            // 13, a dot and that text.
                            string comp_code = comp.designation + "." + con.designation + "." + FTConst._f2f83_;
                            string full_var = name_path + descr_or_file + "." + comp_code;
                            references.Add(full_var, new FTObject.ObjectReference(con.ID, con.designation));
                            if (includes_ref_circ || comp.AutoDesignation._f2a67_) // needed for XML template
                              references.Add(comp_code, new FTObject.ObjectReference(con.ID, con.designation));
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        } // for each
        // A component whose AutoDesignation._f2a67_ is set and whose _f801_ is the ID of another
        // recorded component is first detached from its current parent node; it is reattached
        // under that component, with parent_text keeping the old parent's text, only when its
        // label starts with that component's label. Example: K1.1 with _f801_ pointing at K1 moves
        // below K1.
        if (hierarchial_component_view && SharedResources._f24ff_(SharedResources._f24f9_._c137_)) { // "Hierarchy"
          foreach (FTComponent comp in circ.Components) {
            if (component_tree_nodes.ContainsKey(comp.ID) && comp.AutoDesignation._f2a67_ && 
              comp.AutoDesignation._f801_ > 0 && component_tree_nodes.ContainsKey(comp.AutoDesignation._f801_)) {
              FTProject._c1cd_ c1 = component_tree_nodes[comp.ID];
              c1.ParentNode._f3297_.Remove(c1);
              FTProject._c1cd_ c2 = component_tree_nodes[comp.AutoDesignation._f801_];
              if (c1.text.StartsWith(c2.text)) {
                c1.parent_text = c1.ParentNode.text;
                c2._f3297_.Add(c1);
                c1.ParentNode = c2;
              }
            }
          }
        }
      }
      // Every connector that has both a line and a connection contributes its line, filtered by
      // the same ? rule as components and kept only when the line has a designation, attributes,
      // or a DKI whose _f2a95_ is above zero; line nodes go straight under the circuit node.
      if (_f3cad_) {
        foreach (FTComponent comp in circ.Components) {
          foreach (FTConnector con in comp) { // all connectors
            if (con.line != null && con.connection != null) {
              FTLine line = (FTLine)con.line;
              if (add_attrib_links || line.designation == null || line.designation.Length <= 0 ||
                line.designation.StartsWith("?") == false) { // generic device
                if ((line.designation != null && line.designation.Length > 0) ||
                  (line._f2ad1_ != null && line._f2ad1_.Count > 0) ||
                  (line.DKI != null && line.DKI._f2a95_ > 0)) {
                  FTProject._c1cd_ line_tree = new FTProject._c1cd_(line.designation, 
                    line.ID, line.DKI.description, circ_tree.lang);
                  circ_tree._f3297_.Add(line_tree);
                  if (_f3cae_) {
                    FTComponent.ComponentAttribute att = new FTComponent.ComponentAttribute(FTConst._f2f83_, 
                      SharedResources.TransProg(FTConst._f2f83_), line.designation, "");
                    att.ID = line.ID;
                    line_tree.Attributes.Add(att);
                    // Line keys are the line designation, a dot and the FTConst._f2f83_ text; the
                    // bare-key decision uses the component owning the connector, not the line.
                    string comp_code = line.designation + "." + FTConst._f2f83_;
                    string full_var = name_path + descr_or_file + "." + comp_code;
                    references.Add(full_var, new FTObject.ObjectReference(line.ID, line.designation));
                    if (includes_ref_circ || comp.AutoDesignation._f2a67_) // needed for XML template
                      references.Add(comp_code,
                        new FTObject.ObjectReference(line.ID, line.designation));
                    // Line attributes are read from _f2a5e_ only when the _f2ad1_ list exists, and
                    // are keyed like component attributes.
                    if (line._f2ad1_ != null) {
                      foreach (FTComponent.ComponentAttribute att2 in line._f2a5e_) {
                        line_tree.Attributes.Add(att2);
                        string comp_code2;
                        if (att2.id != null && att2.id.Length > 0)
                          comp_code2 = line.designation + "." + att2.id;
                        else
                          comp_code2 = line.designation + "." + att2.name;
                        string full_var2 = name_path + descr_or_file + "." + comp_code2;
                        references.Add(full_var2, new FTObject.ObjectReference(att2.ID, att2.value));
                        if (includes_ref_circ || comp.AutoDesignation._f2a67_) // needed for XML template
                          references.Add(comp_code2, new FTObject.ObjectReference(att2.ID, att2.value));
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
      } // lock(circ)
      return tree;
    }
    /// <summary>
    /// Appends one attribute to circ_tree with the given name and value, the string PredefVar as
    /// third argument and the circuit's ID; failures are ignored so one bad value does not stop the
    /// others.
    /// </summary>
    private static void _f3266_(FTProject._c1cd_ circ_tree, long ID, string varPage, string val)
    {
      try {
        FTComponent.ComponentAttribute att = new FTComponent.ComponentAttribute(varPage, val, "PredefVar");
        att.ID = ID;
        circ_tree.Attributes.Add(att);
      } catch {
      }
    }

    /// <summary>
    /// Setting false leaves _f1108_ untouched, so only assigning a value to _f1108_ stops
    /// inheritance.
    /// </summary>
    public bool _f2026_
    {
      get {
        return _f1108_ == null;
      }
      set {
        if (value)
          _f1108_ = null;
      }
    }

    /// <summary>
    /// Returns _f1108_ from the nearest node, this one included, where it is set, else
    /// SharedResources._f1108_.
    /// </summary>
    public string _f3267_
    {
      get {
        if (_f2026_ == false)
          return _f1108_;
        else if (Parent != null)
          return Parent._f3267_;
        else
          return SharedResources._f1108_;
      }
    }
    
    /// <summary>
    /// Reads _f1109_ from the same node that supplies _f1108_: the climb is governed by _f2026_, so
    /// a node's own _f1109_ counts only when its _f1108_ is set.
    /// </summary>
    public bool _f3268_
    {
      get {
        if (_f2026_ == false)
          return _f1109_;
        else if (Parent != null)
          return Parent._f3268_;
        else
          return SharedResources._f1109_;
      }
    }

    /// <summary>
    /// Nearest DesignationFormat with inherit cleared; when every format up to the root inherits, a
    /// new DesignationFormat(true) is built on each read, so changes made to that object are not
    /// kept.
    /// </summary>
    public DesignationFormat _f3269_
    {
      get {
        if (_f2025_.inherit == false)
          return _f2025_;
        else if (Parent != null)
          return Parent._f3269_;
        else
          return new DesignationFormat(true);
      }
    }

    /// <summary>
    /// Nearest _f210e_ whose _f25da_ flag is clear, or null when every node up to the root has it
    /// set, so callers have to handle null.
    /// </summary>
    public _c122_ _f326a_
    {
      get {
        if (_f210e_._f25da_ == false)
          return _f210e_;
        else if (Parent != null)
          return Parent._f326a_;
        else
          return null;
      }
    }

    /// <summary>
    /// Returns _f110e_ when it is non-null, or when _f110c_ is non-empty even if _f110e_ is null;
    /// otherwise asks the parent, and the root falls back to SharedResources._f2586_. Example: a
    /// node with _f110c_ set and _f110e_ null returns null without climbing.
    /// </summary>
    public string _f326b_()
    {
      if (_f110e_ != null || _f2119_ == false)
        return _f110e_;
      else if (Parent != null)
        return Parent._f326b_();
      else if (_f2119_ == false)
        return "";
      else
        return SharedResources._f2586_;
    }

    /// <summary>
    /// Same rule as _f326b_, applied to _f110d_, with SharedResources._f2585_ at the root.
    /// </summary>
    public string _f326c_()
    {
      if (_f110d_ != null || _f2119_ == false)
        return _f110d_;
      else if (Parent != null)
        return Parent._f326c_();
      else if (_f2119_ == false)
        return "";
      else
        return SharedResources._f2585_;
    }

    /// <summary>
    /// _f110c_ counts as set whenever it is non-null, so an empty string here is returned instead
    /// of climbing, although _f2119_ treats that same empty string as unset.
    /// </summary>
    public string _f326d_()
    {
      if (_f110c_ != null)
        return _f110c_;
      else if (Parent != null)
        return Parent._f326d_();
      else
        return SharedResources._f2584_;
    }

    /// <summary>
    /// The first node on the way up whose _f211b_ is clear, or the root, supplies _f1dc5_.
    /// </summary>
    public Double _f326e_()
    {
      if (_f211b_ && Parent != null)
        return Parent._f326e_();
      else
        return _f1dc5_;
    }

    /// <summary>
    /// Pushes this node's _f1dc5_ down: each child with _f211b_ takes the value and passes it on to
    /// its own subtree, while a child without it keeps its value and its subtree is not visited.
    /// Circuits with _f211b_ get the value through _f212f_ between Lock and Unlock and are marked
    /// changed only when _f212f_ returns true.
    /// </summary>
    public void _f326f_()
    {
      try {
        if (Children != null) {
          foreach (FTTreeNode child in Children) {
            if (child._f211b_) {
              child._f1dc5_ = this._f1dc5_;
              child._f326f_();
            }
          }
        }
        if (Circuits != null) {
          foreach (FTCircuit circ in Circuits) {
            if (circ._f211b_) {
              circ.Lock(); // UpdateReferences
              if (circ._f212f_(this._f1dc5_))
                circ.SetChangedFlag();
              circ.Unlock(); // RefreshReferences
            }
          }
        }
      } catch {
      }
    }
    
    /// <summary>
    /// Node owning the DesignationFormat that _f3269_ would return, or null when every format up to
    /// the root inherits.
    /// </summary>
    public FTTreeNode _f3270_()
    {
      if (_f2025_.inherit == false)
        return this;
      else if (Parent != null)
        return Parent._f3270_();
      else
        return null;
    }

    /// <summary>
    /// Node that supplies _f1108_ to _f3267_, or null when no node up to the root sets it.
    /// </summary>
    public FTTreeNode _f3271_()
    {
      if (_f2026_ == false)
        return this;
      else if (Parent != null)
        return Parent._f3271_();
      else
        return null;
    }

    /// <summary>
    /// First non-null _f667_ on the way to the root, or null; _f3274_ below does the same for
    /// _f668_.
    /// </summary>
    public string _f3272_()
    {
      if (_f667_ != null)
        return _f667_;
      else if (Parent != null)
        return Parent._f3272_();
      else
        return null;
    }

    public string _f3273_()
    {
      if (_f669_ != null)
        return _f669_;
      else if (Parent != null)
        return Parent._f3273_();
      else
        return null;
    }
    public string _f3274_()
    {
      if (_f668_ != null)
        return _f668_;
      else if (Parent != null)
        return Parent._f3274_();
      else
        return null;
    }

    /// <summary>
    /// Looks only in this node's own list: an inherited copy defers to the parent's _f3275_ so the
    /// value comes from where it is defined, while a name that is missing here gives null without
    /// asking the parent, unlike _f3275_.
    /// </summary>
    public string GetAttributeValue(string name)
    {
      if (_f2ad1_ != null) {
        foreach (FTComponent.ComponentAttribute att in _f2ad1_) {
          if (att.name == name) {
            if (att.inherited && Parent != null)
              return Parent._f3275_(name);
            else
              return att.value;
          }
        }
      }
      return null;
    }
    /// <summary>
    /// Inherited copies count, so this is true for names copied down by _f3256_.
    /// </summary>
    public bool HasAttribute(string name)
    {
      if (_f2ad1_ != null) {
        foreach (FTComponent.ComponentAttribute att in _f2ad1_) {
          if (att.name == name)
            return true;
        }
      }
      return false;
    }
    /// <summary>
    /// Value of the named attribute as seen from this node, taken from the first non-inherited
    /// entry met while climbing. Example: root defines Site A, the child holds an inherited copy of
    /// Site and the grandchild has none; asking the grandchild climbs to the child, whose copy
    /// sends it on to the root, giving A.
    /// </summary>
    public string _f3275_(string name)
    {
      if (_f2ad1_ != null) {
        foreach (FTComponent.ComponentAttribute att in _f2ad1_) {
          if (att.name == name) {
            if (att.inherited && Parent != null)
              return Parent._f3275_(name);
            else
              return att.value;
          }
        }
      }
      if (Parent != null)
        return Parent._f3275_(name);
      return null;
    }
    /// <summary>
    /// Same climb as _f3275_, but returns the attribute's comment.
    /// </summary>
    public string _f3276_(string name)
    {
      if (_f2ad1_ != null) {
        foreach (FTComponent.ComponentAttribute att in _f2ad1_) {
          if (att.name == name) {
            if (att.inherited && Parent != null)
              return Parent._f3276_(name);
            else
              return att.comment;
          }
        }
      }
      if (Parent != null)
        return Parent._f3276_(name);
      return null;
    }
    /// <summary>
    /// Node where the named attribute is defined rather than inherited, found by the same climb;
    /// null when no ancestor defines it.
    /// </summary>
    public FTTreeNode _f3277_(string name)
    {
      if (_f2ad1_ != null) {
        foreach (FTComponent.ComponentAttribute att in _f2ad1_) {
          if (att.name == name) {
            if (att.inherited && Parent != null)
              return Parent._f3277_(name);
            else
              return this;
          }
        }
      }
      if (Parent != null)
        return Parent._f3277_(name);
      return null;
    }

    // collapsed == false: expand subnodes of treenode until all nodes are visible
    public void _f3278_(bool collapsed)
    {
      // Sets the flag on this node and every descendant, so one call collapses or expands a whole
      // subtree.
      _f324a_ = collapsed;
      if (Children != null) {
        foreach (FTTreeNode child in Children)
          child._f3278_(collapsed);
      }
    }
    /// <summary>
    /// Dotted path to circ: for a circuit held directly by this node it is text, a dot and
    /// circ._f2105_, but below that the child part comes from _f327a_, so deeper circuits end in
    /// their description or file name. Example: root P holding circ gives P, a dot and _f2105_;
    /// child A holding circ with description Motors gives P.A.Motors.
    /// </summary>
    public string _f3279_(FTCircuit c)
    {
      if (Circuits != null) {
        foreach (FTCircuit circ in Circuits) {
          if ((object)c == (object)circ) {
            string tbl_code = circ._f2105_;
            return text + "." + tbl_code;
          }
        }
      }
      if (Children != null) {
        foreach (FTTreeNode child in Children) {
          string path = child._f327a_(c);
          if (path != null)
            return text + "." + path;
        }
      }
      return null;
    }
    /// <summary>
    /// Dotted path of node texts down to circ, ending in the circuit's description or, when that is
    /// empty, its file name; null when circ is not in the subtree.
    /// </summary>
    public string _f327a_(FTCircuit c)
    {
      if (Circuits != null) {
        foreach (FTCircuit circ in Circuits) {
          if ((object)c == (object)circ) {
            string descr_or_file;
            if (circ.description != null && circ.description.Length > 0)
              descr_or_file = circ.description;
            else
              descr_or_file = circ.file_name;
            return text + "." + descr_or_file;
          }
        }
      }
      if (Children != null) {
        foreach (FTTreeNode child in Children) {
          string path = child._f327a_(c);
          if (path != null)
            return text + "." + path;
        }
      }
      return null;
    }
    /// <summary>
    /// Folder-style path of node texts down to the node holding circ, joined with the platform
    /// separator, without the circuit's own name. Characters from Path.GetInvalidPathChars in each
    /// text become underscores; e.g. root P and child A holding circ give P, the separator and A.
    /// </summary>
    public string _f327b_(FTCircuit c)
    {
      if (Circuits != null) {
        foreach (FTCircuit circ in Circuits) {
          if ((object)c == (object)circ) {
            string t = text;
            foreach (char c1 in Path.GetInvalidPathChars())
              t = t.Replace(c1, '_');
            return t;
          }
        }
      }
      if (Children != null) {
        foreach (FTTreeNode child in Children) {
          string path2 = child._f327b_(c);
          if (path2 != null) {
            string t = text;
            foreach (char c1 in Path.GetInvalidPathChars())
              t = t.Replace(c1, '_');
            return t + Path.DirectorySeparatorChar + path2;
          }
        }
      }
      return null;
    }
    /// <summary>
    /// Dotted path of node texts from this node down to node, both ends included, e.g. P.A.B; null
    /// when node is not in the subtree. AddComponent and _f3285_ call it on the root.
    /// </summary>
    public string _f327a_(FTTreeNode node)
    {
      if ((object)node == (object)this)
        return text;
      if (Children != null) {
        foreach (FTTreeNode child in Children) {
          string path = child._f327a_(node);
          if (path != null)
            return text + "." + path;
        }
      }
      return null;
    }
    /// <summary>
    /// Marks every circuit of the subtree as changed; the Count check walks the subtree once before
    /// the loop.
    /// </summary>
    public void SetChangedFlag()
    {
      if (AllCircuits.Count > 0) {
        foreach (FTCircuit circ in this) {
          circ.SetChangedFlag();
        }
      }
    }

    // this method collects all components from all circuits of this TreeNode
    public FTComponent[] _f11f2_()
    {
      // Concatenates each circuit's own _f11f2_ result in enumeration order, skipping circuits
      // that return null; the result is null rather than an empty array when nothing is found, and
      // a swallowed exception also gives null and drops what was collected.
      lock (lock_obj) {
      try {
        if (AllCircuits.Count > 0)
        {
          FTCircuit.ComponentList<FTComponent> collect = null;
          foreach (FTCircuit circ in this)
          {
            lock (circ) {
            FTComponent[] comps = circ._f11f2_();
            if (comps != null) {
              if (collect == null)
                collect = new FTCircuit.ComponentList<FTComponent>();
              collect.AddRange(comps);
            }
            } // lock(circ)
          }
          if (collect != null && collect.Count > 0)
            return collect.ToArray();
        }
      } catch {
      }
      return null;
      } // lock(lock_obj)
    }

    // this method collects all SW components from all circuits of this TreeNode
    public Dictionary<FTComponent, FTCircuit> GetSwitchComps()
    {
      // Maps each component whose _f2ac6_ is set with _f2a0f_ to the circuit holding it.
      // Dictionary.Add throws if the same component object is met twice, and the catch then turns
      // the whole result into null.
      lock (lock_obj) {
      try {
        if (AllCircuits.Count > 0) {
          Dictionary<FTComponent, FTCircuit> dict = null;
          foreach (FTCircuit circ in this) {
            lock (circ) {
            foreach (FTComponent comp in circ.Components) {
              if (comp._f2ac6_ != null && comp._f2ac6_._f2a0f_) {
                if (dict == null)
                  dict = new Dictionary<FTComponent, FTCircuit>();
                dict.Add(comp, circ);
              }
            }
            } // lock(circ)
          }
          if (dict != null && dict.Count > 0)
            return dict;
        }
      } catch {
      }
      return null;
      } // lock(lock_obj)
    }

    // this method collects all terminals from all circuits of this TreeNode
    public FTComponent[] _f327c_()
    {
      // Collects components of type Terminal, with the same lock order and null rules as _f11f2_.
      lock (lock_obj) {
      try {
        if (AllCircuits.Count > 0) {
          FTCircuit.ComponentList<FTComponent> collect = null;
          foreach (FTCircuit circ in this) {
            lock (circ) {
            foreach (FTComponent comp in circ.Components) {
              if (comp.objectType == FTObject.ObjectType.Terminal) {
                if (collect == null)
                  collect = new FTCircuit.ComponentList<FTComponent>();
                collect.Add(comp);
              }
            }
            } // lock(circ)
          }
          if (collect != null && collect.Count > 0) {
            return collect.ToArray();
          }
        }
      } catch {
      }
      return null;
      } // lock(lock_obj)
    }

    // this method collects all terminal strips from all circuits of this TreeNode
    public FTComponent[] _f227f_()
    {
      // Collects components of type TerminalStrip, same pattern.
      lock (lock_obj) {
      try {
        if (AllCircuits.Count > 0) {
          FTCircuit.ComponentList<FTComponent> collect = null;
          foreach (FTCircuit circ in this) {
            lock (circ) {
            foreach (FTComponent comp in circ.Components) {
              if (comp.objectType == FTObject.ObjectType.TerminalStrip) {
                if (collect == null)
                  collect = new FTCircuit.ComponentList<FTComponent>();
                collect.Add(comp);
              }
            }
            }
          }
          if (collect != null && collect.Count > 0) {
            return collect.ToArray();
          }
        }
      } catch {
      }
      return null;
      } // lock(lock_obj)
    }

    // this method collects all plugs/outlets from all circuits of this TreeNode
    public FTComponent[] _f2282_()
    {
      // Collects components of type _e139_, same pattern.
      lock (lock_obj) {
      try {
        if (AllCircuits.Count > 0) {
          FTCircuit.ComponentList<FTComponent> collect = null;
          foreach (FTCircuit circ in this) {
            lock (circ) {
            foreach (FTComponent comp in circ.Components) {
              if (comp.objectType == FTObject.ObjectType._e139_) {
                if (collect == null)
                  collect = new FTCircuit.ComponentList<FTComponent>();
                collect.Add(comp);
              }
            }
            }
          }
          if (collect != null && collect.Count > 0) {
            return collect.ToArray();
          }
        }
      } catch {
      }
      return null;
      } // lock(lock_obj)
    }

    // this method collects all cables from all circuits of this TreeNode
    public FTComponent[] _f2283_()
    {
      // Collects components of type Cable, same pattern.
      lock (lock_obj) {
      try {
        if (AllCircuits.Count > 0) {
          FTCircuit.ComponentList<FTComponent> collect = null;
          foreach (FTCircuit circ in this) {
            lock (circ) {
            foreach (FTComponent comp in circ.Components) {
              if (comp.objectType == FTObject.ObjectType.Cable) {
                if (collect == null)
                  collect = new FTCircuit.ComponentList<FTComponent>();
                collect.Add(comp);
              }
            }
            }
          }
          if (collect != null && collect.Count > 0) {
            return collect.ToArray();
          }
        }
      } catch {
      }
      return null;
      } // lock(lock_obj)
    }

    // this method collects all graphic sets (produced by MacroDraw) from all circuits of this TreeNode
    public FTComponent[] _f2284_()
    {
      // Collects components with _f26cf_ set, same pattern.
      lock (lock_obj) {
      try {
        if (AllCircuits.Count > 0) {
          FTCircuit.ComponentList<FTComponent> collect = null;
          foreach (FTCircuit circ in this) {
            lock (circ) {
            foreach (FTComponent comp in circ.Components) {
              if (comp._f26cf_) {
                if (collect == null)
                  collect = new FTCircuit.ComponentList<FTComponent>();
                collect.Add(comp);
              }
            }
            }
          }
          if (collect != null && collect.Count > 0) {
            return collect.ToArray();
          }
        }
      } catch {
      }
      return null;
      } // lock(lock_obj)
    }

    // this method collects all potential (real) coils found in circuits of this TreeNode that have unqiue designations
    public Dictionary<string, List<FTComponent>> GetPotentialComps()
    {
      // Groups components of type _e133_ that have _f26ca_ set by the value comp._f2650_ returns
      // for FTConst._f2f92_; components with an empty value are left out and each list holds a
      // component once. Example: two such components that both give K5 end up in one list under
      // K5.
      lock (lock_obj) {
      try {
        if (this.AllCircuits.Count > 0) {
          Dictionary<string, List<FTComponent>> collect = null;
          foreach (FTCircuit circ in this) {
            lock (circ) {
            foreach (FTComponent comp in circ.Components) {
              if (comp.objectType == FTObject.ObjectType._e133_ && comp._f26ca_) {
                string coil_des = comp._f2650_(FTConst._f2f92_);
                if (!string.IsNullOrEmpty(coil_des)) {
                  List<FTComponent> comps = null;
                  if (collect != null && collect.ContainsKey(coil_des)) {
                    comps = collect[coil_des];
                  } else {
                    if (collect == null)
                      collect = new Dictionary<string, List<FTComponent>>();
                    collect.Add(coil_des, comps = new List<FTComponent>(1));
                  }
                  if (comps.Contains(comp) == false)
                    comps.Add(comp);
                }
              }
            }
            } // lock(circ)
          }
          if (collect != null && collect.Count > 0) {
            return collect;
          }
        }
      } catch {
      }
      return null;
      } // lock(lock_obj)
    }

    // this method collects all coils from the circuits of this TreeNode that are not in the parking lot
    public FTComponent[] _f327d_()
    {
      // Collects components of type _e133_ with the same pattern as the Terminal collector, except
      // for the circuits it skips.
      lock (lock_obj) {
      try {
        if (this.AllCircuits.Count > 0) {
          FTCircuit.ComponentList<FTComponent> collect = null;
          foreach (FTCircuit circ in this) {
            // Circuits with _f2009_ set are skipped here; AddComponent sets that flag for circuits
            // placed under the "objects to be placed" node.
            if (circ._f2009_ == false) {
            lock (circ) {
            foreach (FTComponent comp in circ.Components) {
              if (comp.objectType == FTObject.ObjectType._e133_) {
                if (collect == null)
                  collect = new FTCircuit.ComponentList<FTComponent>();
                collect.Add(comp);
              }
            }
            }
            }
          }
          if (collect != null && collect.Count > 0) {
            return collect.ToArray();
          }
        }
      } catch {
      }
      return null;
      } // lock(lock_obj)
    }

    /// <summary>
    /// Every component of every circuit whose _f2009_ is clear, unfiltered; the list is created up
    /// front, so the Count test alone decides between an array and null.
    /// </summary>
    public FTComponent[] _f327e_()
    {
      lock (lock_obj) {
      try {
        if (this.AllCircuits.Count > 0) {
          FTCircuit.ComponentList<FTComponent> collect = new FTCircuit.ComponentList<FTComponent>();
          foreach (FTCircuit circ in this) {
            if (circ._f2009_ == false) {
            lock (circ) {
            foreach (FTComponent comp in circ.Components) {
              collect.Add(comp);
            }
            }
            }
          }
          if (collect.Count > 0) {
            return collect.ToArray();
          }
        }
      } catch {
      }
      return null;
      } // lock(lock_obj)
    }

    /// <summary>
    /// Passes all components from _f327e_ with the connector's ID and the knowledge base to the
    /// static FTCircuit._f2053_; _f327e_ takes lock_obj again on the same thread, which Monitor
    /// permits.
    /// </summary>
    public FTConnector[] _f2053_(FTConnector con, TelriBex.ConnectionKnowledgeBase kb)
    {
      lock (lock_obj) {
      try {
        if (this.AllCircuits.Count > 0)
          return FTCircuit._f2053_(_f327e_(), con.ID, kb);
      } catch {
      }
      return null;
      } // lock(lock_obj)
    }

    /// <summary>
    /// Components with _f2a2f_ set, from all circuits including those with _f2009_ set.
    /// </summary>
    public FTComponent[] _f22ae_()
    {
      lock (lock_obj) {
      try {
        if (this.AllCircuits.Count > 0) {
          FTCircuit.ComponentList<FTComponent> collect = new FTCircuit.ComponentList<FTComponent>();
          foreach (FTCircuit circ in this) {
            lock (circ) {
            foreach (FTComponent comp in circ.Components) {
              if (comp._f2a2f_)
                collect.Add(comp);
            }
            }
          }
          if (collect.Count > 0) {
            return collect.ToArray();
          }
        }
      } catch {
      }
      return null;
      } // lock(lock_obj)
    }

    /// <summary>
    /// Collects FTCircuit._f22af_ over every circuit of this node and its children; null when
    /// none is found.
    /// </summary>
    public FTComponent[] _f22af_()
    {
      // Unlike the other collectors, this one takes no locks and catches nothing, so an exception
      // from a circuit reaches the caller.
      List<FTComponent> collect = new List<FTComponent>();
      foreach (FTCircuit circ in this) {
        FTComponent[] comps = circ._f22af_();
        if (comps != null) collect.AddRange(comps);
      }
      return collect.Count > 0 ? collect.ToArray() : null;
    }

    /// <summary>
    /// Components with _f2a27_ set, same pattern as _f22ae_.
    /// </summary>
    public FTComponent[] _f327f_()
    {
      lock (lock_obj) {
      try {
        if (this.AllCircuits.Count > 0) {
          FTCircuit.ComponentList<FTComponent> collect = new FTCircuit.ComponentList<FTComponent>();
          foreach (FTCircuit circ in this) {
            lock (circ) {
            foreach (FTComponent comp in circ.Components) {
              if (comp._f2a27_)
                collect.Add(comp);
            }
            }
          }
          if (collect.Count > 0) {
            return collect.ToArray();
          }
        }
      } catch {
      }
      return null;
      } // lock(lock_obj)
    } 

    /// <summary>
    /// Reference test over the whole subtree; the Count check walks it once before the search.
    /// </summary>
    public bool _f20a1_(FTCircuit circ)
    {
      try {
        if (this.AllCircuits.Count < 1)
          return false;
        foreach (FTCircuit c in this) {
          if ((object)c == (object)circ)
            return true;
        }
      } catch {
      }
      return false;
    }

    /// <summary>
    /// Compares full paths after ToLowerInvariant, so case does not matter; an exception, such as
    /// one from a circuit with a null file_name, ends the search with false.
    /// </summary>
    public bool _f20a1_(string file_name)
    {
      try {
        if (this.AllCircuits.Count < 1)
          return false;
        foreach (FTCircuit c in this) {
          if (c.file_name.ToLowerInvariant() == file_name.ToLowerInvariant())
            return true;
        }
      } catch {
      }
      return false;
    }
    
    /// <summary>
    /// Same comparison as _f20a1_(string), returning the first matching circuit instead of true.
    /// </summary>
    public FTCircuit _f3280_(string file_name)
    {
      try {
        if (this.AllCircuits.Count < 1)
          return null;
        foreach (FTCircuit circ in this) {
          if (circ.file_name.ToLowerInvariant() == file_name.ToLowerInvariant())
            return circ;
        }
      } catch {
      }
      return null;
    }

    /// <summary>
    /// Compares only the file-name part of each circuit's path, so Motors.abc matches a circuit in
    /// any folder and an argument that includes a folder cannot match.
    /// </summary>
    public FTCircuit _f3281_(string file_name)
    {
      try {
        if (this.AllCircuits.Count < 1)
          return null;
        foreach (FTCircuit circ in this) {
          if (Path.GetFileName(circ.file_name).ToLowerInvariant() == file_name.ToLowerInvariant())
            return circ;
        }
      } catch {
      }
      return null;
    }

    /// <summary>
    /// Compares child texts without regard to case; at each level all direct children are checked
    /// before any recursion, and recursion happens only when recursive is set.
    /// </summary>
    public bool _f3282_(string file_name, bool recursive)
    {
      try {
        if (Children == null)
          return false;
        foreach (FTTreeNode child in Children) {
          if (child.text.ToLowerInvariant() == file_name.ToLowerInvariant())
            return true;
        }
        if (recursive) {
          foreach (FTTreeNode child in Children) {
            if (child._f3282_(file_name, recursive))
              return true;
          }
        }
      } catch {
      }
      return false;
    }
    /// <summary>
    /// Children.Contains uses the default Equals, which FTTreeNode does not override, so this is a
    /// reference test.
    /// </summary>
    public bool _f3282_(FTTreeNode _f18ff_, bool recursive)
    {
      try {
        if (Children == null)
          return false;
        if (Children.Contains(_f18ff_))
          return true;
        if (recursive) {
          foreach (FTTreeNode node in Children) {
            if (node._f3282_(_f18ff_, recursive))
              return true;
          }
        }
      } catch {
      }
      return false;
    }

    /// <summary>
    /// True when node is a proper ancestor of this node; a node is not its own ancestor.
    /// </summary>
    public bool _f3283_(FTTreeNode node)
    {
      if (Parent == null)
        return false;
      if ((object)Parent == (object)node)
        return true;
      return Parent._f3283_(node);
    }

    /// <summary>
    /// Removes circuits whose Components is null or empty from this node and all descendants,
    /// returning true if any were removed anywhere. Removals are gathered first because removing
    /// from a List inside its own foreach throws.
    /// </summary>
    public bool _f3284_()
    {
      bool remove = false;
      try {
        if (Circuits != null) {
          List<FTCircuit> deletes = new List<FTCircuit>(Circuits.Count);
          foreach (FTCircuit circ in Circuits) {
            if (circ.Components == null || circ.Components.Count < 1)
              deletes.Add(circ);
          }
          if (deletes.Count > 0) 
            remove = true;
          foreach (FTCircuit circ in deletes) {
            Circuits.Remove(circ);
          }
        }
      } catch {
      }
      try {
        if (Children != null) {
          foreach (FTTreeNode child in Children) {
            if (child._f3284_())
              remove = true;
          }
        }
      } catch {
      }
      return remove;
    }

    /// <summary>
    /// Removes circ from the first node holding it, searching this node and then the children depth
    /// first, and returns true once it is removed.
    /// </summary>
    public bool _f3285_(FTCircuit circ) // remove circuit from Circuits
    {
      try {
        if (Circuits != null && Circuits.Contains(circ)) {
          try {
            FTTreeNode node = this;
            FTTreeNode root_node = node._f324e_;
            string path = root_node._f327a_(node);
            root_node._f2163_(path + "." + circ.description, circ.description); // get rid of priority info
          } catch {
          }

          Circuits.Remove(circ);
          return true;
        }
        if (Children != null) {
          foreach (FTTreeNode child in Children) {
            if (child._f3285_(circ))
              return true;
          }
        }
      } catch {
      }
      return false;
    }
    public bool _f3286_(FTTreeNode _f18ff_) // remove node from Children
    {
      try {
        if (Children != null && Children.Contains(_f18ff_)) { 
          Children.Remove(_f18ff_);
          return true;
        } 
        if (Children != null) {
          foreach (FTTreeNode child in Children) {
            if (child._f3286_(_f18ff_))
              return true;
          }
        }
      } catch {
      }
      return false;
    }
    /// <summary>
    /// Removes the first child whose text matches exactly, checking each child before its own
    /// subtree; returning right after Remove keeps the foreach from advancing over the changed
    /// list.
    /// </summary>
    public bool _f3286_(string _f1bf5_) // remove node with specific text from Children
    {
      try {
        if (Children != null) {
          foreach (FTTreeNode child in Children) {
            if (child.text == _f1bf5_) {
              Children.Remove(child);
              return true;
            }
            if (child._f3286_(_f1bf5_))
              return true;
          }
        }
      } catch {
      }
      return false;
    }
    /// <summary>
    /// Moves circ within this node's list, with insert_before counted in the list after removal.
    /// Example: from A, B, C, moving A to 2 gives B, C, A and moving C to 0 gives C, A, B. Returns
    /// false for a null circuit, a circuit not held here, or a negative index.
    /// </summary>
    public bool _f3287_(FTCircuit circ, int insert_before)
    {
      try {
        if (circ == null || Circuits == null || Circuits.Contains(circ) == false || insert_before < 0)
          return false;
        Circuits.Remove(circ);
        // An index past the end of the shortened list puts the circuit last.
        Circuits.Insert(Math.Min(insert_before, Circuits.Count), circ);
        return true;
      } catch {
      }
      return false;
    }
    /// <summary>
    /// Same move rule for a child node.
    /// </summary>
    public bool _f3288_(FTTreeNode node, int insert_before)
    {
      try {
        if (node == null || Children == null || Children.Contains(node) == false || insert_before < 0)
          return false;
        Children.Remove(node);
        Children.Insert(Math.Min(insert_before, Children.Count), node);
        return true;
      } catch {
      }
      return false;
    }

    /// <summary>
    /// Adds circ once; a circuit already in the list is refused with false. A circuit added to the
    /// parking-lot node gets _f2009_ set, which keeps it out of the circuit count and the
    /// collectors that skip that flag.
    /// </summary>
    public bool AddComponent(FTCircuit circ)
    {
      if (Circuits == null)
        Circuits = new List<FTCircuit>(1);
      else if (Circuits.Contains(circ))
        return false;
      Circuits.Add(circ);
      if (this._f324b_)
        circ._f2009_ = true;
      try {
        FTTreeNode node = this;
        FTTreeNode root_node = node._f324e_;
        string path = root_node._f327a_(node);
        if (path != null) {
          root_node._f2163_(circ.description, path + "." + circ.description);
        }
      } catch {
      }
      return true; // assigned
    }
    /// <summary>
    /// Loads a circuit file into this node, returning null when a circuit with the same file name,
    /// compared without regard to case, is already here. Files ending in .txt are not read;
    /// otherwise the FTFileIO reader is tried, then the FTCircuit constructor, whose result is kept
    /// only if it has components. If neither gives a circuit, an empty one is made with the file
    /// name and _f2103_ set, so a circuit is returned unless one of these steps throws.
    /// </summary>
    public FTCircuit AddComponent(string file_name, ComponentLibrary _f808_, GalriVia.FTFileIO.AskForPasswordDelegate ask_for_password = null, GalriVia.FTFileIO.ShowValidationMessagesDelegate _f370e_ = null)
    {
      try {
        if (this.Circuits != null) {
          foreach (FTCircuit loaded in this.Circuits) {
            if (file_name.ToUpperInvariant() == loaded.file_name.ToUpperInvariant()) // already loaded
              return null;
          }
        }
        // The password and validation delegates are handed to the reader before loading.
        FTFileIO ch = new FTFileIO(_f808_);
        ch._f370d_ = ask_for_password;
        ch._f370e_ = _f370e_;
        bool is_text = Path.GetExtension(file_name).ToLower() == ".txt";
        FTCircuit circ = is_text ? null : 
          ch._f3830_(file_name, null);
        if (circ == null && is_text == false) {
          circ = new FTCircuit(file_name, _f808_);
          if (circ.Components.Count < 1)
            circ = null;
        }
        if (circ == null) {
          circ = new FTCircuit(_f808_);
          circ.file_name = file_name;
          circ._f2103_ = true;
        }
        if (circ != null) {
          this.AddComponent(circ);
          if (this._f324b_)
            circ._f2009_ = true; // a circuit located in the parking lot is not counted
          return circ;
        }
      } catch {
      }
      return null;
    }

    /// <summary>
    /// Adds a child once, returning false when it is already present or the add throws; the child's
    /// Parent is not changed here.
    /// </summary>
    public bool _f328b_(FTTreeNode _f18ff_)
    {
      try {
        if (this.Children == null) 
          this.Children = new List<FTTreeNode>(1);
        else if (this.Children.Contains(_f18ff_))
          return false; // already added
        this.Children.Add(_f18ff_);
      } catch {
        return false;
      }
      return true; // assigned
    }
    /// <summary>
    /// Depth-first search among the descendants for the parking-lot node; this node itself is not
    /// tested.
    /// </summary>
    public FTTreeNode _f328c_()
    {
      try {
        if (this.Children != null) {
          foreach (FTTreeNode child in this.Children) {
            if (child._f324b_)
              return child;
            FTTreeNode n = child._f328c_();
            if (n != null)
              return n;
          }
        }
      } catch {
      }
      return null;
    }
    /// <summary>
    /// Stores new_unplaced_circuits as the parking-lot node's Circuits, so that node then shares
    /// the caller's list object. When no such node exists, one is created under this node with
    /// Parent set and text FTConst._ObjectsToBePlaced.
    /// </summary>
    public bool _f328d_(List<FTCircuit> new_unplaced_circuits)
    {
      try {
        FTTreeNode unplaced = _f328c_();
        if (unplaced != null)
          unplaced.Circuits = new_unplaced_circuits;
        else {
          if (this.Children == null)
            this.Children = new List<FTTreeNode>(1);
          FTTreeNode node = new FTTreeNode(this);
          node.text = GalriVia.FTConst._ObjectsToBePlaced;
          node.Circuits = new_unplaced_circuits;
          this.Children.Add(node);
        }
      } catch {
        return false;
      }
      return true; // assigned
    }

    // returns TreeNode that contains 'circ' and 'index' of circuit the array.
    // If circ is not found, null and -1 will be returned.
    public FTTreeNode _f18f1_(FTCircuit circ, out int index)
    {
      // index comes from IndexOf in the first node whose own list holds circ, so it is a position
      // in that node's Circuits.
      try {
        if (this.Circuits == null && this.Children == null) {
          index = -1;
          return null;
        }
        if (this.Circuits != null) {
          index = this.Circuits.IndexOf(circ);
          if (index >= 0)
            return this;
        }
        if (this.Children != null) {
          foreach (FTTreeNode child in this.Children) {
            FTTreeNode ret = child._f18f1_(circ, out index);
            if (ret != null)
              return ret;
          }
        }
      } catch {
      }
      index = -1;
      return null;
    }
    // returns TreeNode that contains 'circ' or null if circ is not in tree
    public FTTreeNode _f18f1_(FTCircuit circ)
    {
      int index;
      return _f18f1_(circ, out index);
    }

    // returns TreeNode that is at 'path'
    public FTTreeNode FindFolder(string path, string start)
    {
      // start is taken as this node's path; each child is tried first with start combined with its
      // path and then with its text, and the comparison ignores case but not separators. Example:
      // start C:\P and a child with text A match path C:\P\A. Path.Combine returns the second part
      // alone when it is rooted, so an absolute child path replaces start.
      try {
        if (start.ToLowerInvariant() == path.ToLowerInvariant())
          return this;
        if (this.Children != null) {
          foreach (FTTreeNode child in this.Children) {
            if (child.path != null) {
              FTTreeNode n = child.FindFolder(path, Path.Combine(start, child.path));
              if (n != null)
                return n;
            }
            if (child.text != null) {
              FTTreeNode n = child.FindFolder(path, Path.Combine(start, child.text));
              if (n != null)
                return n;
            }
          }
        }
      } catch {
      }
      return null;
    }

    public bool _f2163_(string old_attrib_name, string _f1d_)
    {
      return false;
    }

    /// <summary>
    /// Count walks every circuit of the node's subtree through the node's enumerator on each read,
    /// a full traversal each time; the collectors use it as an emptiness test.
    /// </summary>
    public class _c1cc_ // per TreeNode instance
    {
      FTTreeNode Node;
      public _c1cc_(FTTreeNode node)
      {
        this.Node = node;
      }
      public int Count
      {
        get {
          int cnt = 0;
          foreach (FTCircuit circ in Node) {
            ++cnt;
          }
          return cnt;
        }
      }
    }

  }
}
