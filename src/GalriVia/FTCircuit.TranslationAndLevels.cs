/*
 * Extends the circuit with language handling, a store of undo levels that can be moved out to
 * temporary files, change and lock flags, feature scans over the component list, construction, and
 * extent calculation. Translation runs in two static passes. The first rewrites strings starting
 * with "~" through SharedResources.TranslateTo and refreshes catalog-derived attributes from a
 * part list. The second swaps text-box lines and attribute names or values through a
 * LanguageColumn lookup. Both passes keep untranslated lines in _f2767_, so later passes start
 * from the originals. Undo levels live in undoLevels below UndoLevel: _f2144_ records file paths
 * and drops a level's data, and _f2145_ and _f2146_ reload it once, delete the file, and leave any
 * leftovers to the finalizer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.IO;
using System.Drawing.Imaging;

namespace GalriVia
{
	public partial class FTCircuit
	{
		public DesignationFormat _f2025_ = new DesignationFormat();        // project designation format
		public string _f2003_ = "";
		public long ID = SharedResources._f25a8_;
		public bool _f200e_ = true;
		public bool _f200f_ = true;
		public _f2010_ _f2011_ = _f2010_.Individual;
		public _f2010_ _f2012_ = _f2010_.Individual;
		public _s1f_ PageFormat;
		public _s20_ _f2015_;
		public bool _f1109_ = FTConst._f2f9d_;
		public string _f669_ = "";
		public string template = "";
		/// <summary>
		/// Fixed table of 256 drawing layers indexed by layer number; slot 0 is filled by _f2160_
		/// as the non-editable frame layer, and the file-loading constructor fills every empty
		/// slot.
		/// </summary>
		public DrawingLayer[] Layers = new DrawingLayer[256];
		/// <summary>
		/// Defaults to 1, the first layer above the frame layer 0.
		/// </summary>
		public int ActiveLayer = 1;
		public bool KeepOwnLayer = true;
		public _cf4_ CircuitGraphics = new _cf4_();
		public string _f2106_ = "1";
		public _c100_ PartsListSettings = new _c100_();
		public _c122_ _f210e_ = new _c122_();
		public PageDivisionData PageDivision = new PageDivisionData();
		public bool _f2115_ = true;
		/// <summary>
		/// Stays -1 until _f215d_ is assigned false, which stores the current UndoLevel here;
		/// _f213f_ copies it along with the undo levels.
		/// </summary>
		private int _f213b_ = -1;
		/// <summary>
		/// Exposed through _f213e_ and bounds the finalizer's sweep over undoLevels for leftover
		/// files; at -1 the sweep loop does not run.
		/// </summary>
		private int _f213c_ = -1;
		private Dictionary<string, FTLine> DeletedLines = new Dictionary<string, FTLine>();

		// This function replaces special strings in components with their definition in the language specified.
		// It also returns true if any item has been changed to the new language!
		public static bool _f2131_(ComponentList<FTComponent> comps, List<FTFileIO.CatalogArticle> articles, string lang, BackgroundWorker worker)
		{
			if (SharedResources._f24ff_(SharedResources._f24f9_.DebugMenu))
				return false;	// Not allowed in debug mode!
			if (string.IsNullOrEmpty(lang))
				return false;		// No reason to translate!
			// Accumulates whether anything ended up different; each stage has its own try/catch,
			// so an exception outside the per-component guards ends only that stage and keeps what
			// was already reported.
			bool changed = false;
			try
			{
				// Convert the article list into a dictionary
				Dictionary<string, FTFileIO.CatalogArticle> parts = null;
				if (articles != null)
				{
					// Keyed by part number; with duplicate part numbers the first article in the
					// list wins. With a null article list parts stays null and the catalog branch
					// below is never taken.
					parts = new Dictionary<string, FTFileIO.CatalogArticle>(articles.Count);
					foreach (FTFileIO.CatalogArticle p in articles)
						if (!parts.ContainsKey(p.partno))
							parts.Add(p.partno, p);
				}
				// A cancellation returns false even when earlier components were already modified,
				// so a partial pass reports no change.
				foreach (FTComponent c in comps)
				{
					// Don't waste time if the operation is pending!
					if (worker != null && worker.CancellationPending)
						return false;
					// Translate any relevant strings hidden in components, and their attributes
					// Replace the difinition variable that is embedded in the text of graphical elements!
					if (c.DKI.description != null)
					{
						try
						{
							// The description is trimmed before lookup and mirrored into the
							// FTConst._f2f60_ attribute along with what c._f2650_ returns for that
							// key. The clone used for comparison is taken later, so this step
							// alone never sets changed.
							c.DKI.description = SharedResources.TranslateTo(c.DKI.description.Trim(), lang);
							// Replace values in attributes 'part_description' and '_part_description'
							c.SetAttribute(FTConst._f2f60_, c.DKI.description, c._f2650_(FTConst._f2f60_));
						}
						catch { }
					}
					if (c._f2ad1_ != null)
					{
						foreach (FTComponent.ComponentAttribute attrib in c._f2ad1_)
						{
							try
							{
								// Cleared first, so _f2a15_ only holds a value when a "~" name
								// translates to something no longer starting with "~"; a result
								// still starting with "~" leaves it null.
								attrib._f2a15_ = null;
								if (!string.IsNullOrEmpty(attrib.name) && attrib.name.StartsWith("~"))
								{
									string n = SharedResources.TranslateTo(attrib.name, lang);
									if (!n.StartsWith("~"))
										attrib._f2a15_ = n;
								}
							}
							catch { }
						}
					}
					// Determine whether to replace DKI information
					try
					{
						if (c.DKI._f133c_ == null) // Not existing DKI information -> get information from component register
						{
							// The catalog is used only for a non-empty part number present in
							// parts; otherwise a component without DKI information is left
							// untouched.
							if (c.DKI.part_nr != null && c.DKI.part_nr.Length > 0 && parts != null && parts.ContainsKey(c.DKI.part_nr))
							{
								// If the component doesn't have DKI data, but a part number, allow reference
								// to the parts book
								// Create a temporary copy of the component - in order to compare the outcome of
								// the translation - there is a chance that a special string has been translated
								// from one language to another (ie. from Swedish to English), which wouldn't be
								// detected by 'Translated' if syntax is strict!
								FTComponent ph = c.Clone(false, false, true);
								// Each catalog value is written under its FTConst key with a
								// display name translated into lang. The symbol prefers the
								// component's own sym_name and falls back to the catalog's sym.
								// The price is written only when the component already carries
								// that attribute, with the translated "~DKIOnRequest" handed to
								// _c1a8_.Price.
								FTFileIO.CatalogArticle part = parts[c.DKI.part_nr];
								// DKI fields	
								// DKI_PART_ID 
								c.DKI.SetAttribute(FTConst._f2f5b_, SharedResources.TranslateTo(FTConst._f2f5b_, lang), part.partno, "");
								// DKI_SYMBOL
								if (!string.IsNullOrEmpty(c.DKI.sym_name))
									c.DKI.SetAttribute(FTConst._f2f5a_, SharedResources.TranslateTo(FTConst._f2f5a_, lang), c.DKI.sym_name, "");
								else
									c.DKI.SetAttribute(FTConst._f2f5a_, SharedResources.TranslateTo(FTConst._f2f5a_, lang), part.sym, "");
								// DKI_PRICE
								if (c.DKI.GetAttribute(FTConst._f2f7d_) != null)
									c.DKI.SetAttribute(FTConst._f2f7d_, SharedResources.TranslateTo(FTConst._f2f7d_, lang), _c1a8_.Price(part._f37e3_, SharedResources.TranslateTo("~DKIOnRequest", lang)), "");
								// DKI_FEATURE
								c.DKI.SetAttribute(FTConst._f2f5d_, SharedResources.TranslateTo(FTConst._f2f5d_, lang), part.type, "");
								// DKI_INFO
								c.DKI.SetAttribute(FTConst._f2f61_, SharedResources.TranslateTo(FTConst._f2f61_, lang), part._f37f1_, "");
								// DKI_LABEL
								c.DKI.SetAttribute(FTConst._f2f62_, SharedResources.TranslateTo(FTConst._f2f62_, lang), part._f14c1_, "");
								// DKI_TRADENAME
								c.DKI.SetAttribute(FTConst._f2f63_, SharedResources.TranslateTo(FTConst._f2f63_, lang), part._f14c2_, "");
								// DKI_SYMBOL_MARKING
								c.DKI.SetAttribute(FTConst._f2f64_, SharedResources.TranslateTo(FTConst._f2f64_, lang), part._f14c4_, "");
								// Additional information - this is not currently supported in the UI
								// DKI_MISC
								c.DKI.RenameAttribute(FTConst._f2f65_, SharedResources.TranslateTo(FTConst._f2f65_, lang));
								// DKI_ACCESSORY
								c.DKI.RenameAttribute(FTConst._f2f66_, SharedResources.TranslateTo(FTConst._f2f66_, lang));
								// Comparing against the clone taken before the edits catches a
								// change even when one language's text is swapped for another's,
								// and reports nothing when the catalog values were already in
								// place.
								if (!FTCompare._f2fd1_(c, ph))
									changed = true;
							}
						}
						else
						{
							// Create a temporary copy of the component - in order to compare the outcome of
							// the translation - there is a chance that a special string has been translated
							// from one language to another (ie. from Swedish to English), which wouldn't be
							// detected by 'Translated' if syntax is restrict!
							FTComponent ph = c.Clone(false, false, true);
							// DKI fields	
							// DKI_PART_ID 
							c.DKI.RenameAttribute(FTConst._f2f5b_, SharedResources.TranslateTo(FTConst._f2f5b_, lang));
							// DKI_SYMBOL
							c.DKI.RenameAttribute(FTConst._f2f5a_, SharedResources.TranslateTo(FTConst._f2f5a_, lang));
							// DKI_PRICE
							if (c.DKI.GetAttribute(FTConst._f2f7d_) != null)
								c.DKI.RenameAttribute(FTConst._f2f7d_, SharedResources.TranslateTo(FTConst._f2f7d_, lang));
							// DKI_FEATURE
							c.DKI.RenameAttribute(FTConst._f2f5d_, SharedResources.TranslateTo(FTConst._f2f5d_, lang));
							// DKI_INFO
							c.DKI.RenameAttribute(FTConst._f2f61_, SharedResources.TranslateTo(FTConst._f2f61_, lang));
							// DKI_LABEL
							c.DKI.RenameAttribute(FTConst._f2f62_, SharedResources.TranslateTo(FTConst._f2f62_, lang));
							// DKI_TRADENAME
							c.DKI.RenameAttribute(FTConst._f2f63_, SharedResources.TranslateTo(FTConst._f2f63_, lang));
							// DKI_SYMBOL_MARKING
							c.DKI.RenameAttribute(FTConst._f2f64_, SharedResources.TranslateTo(FTConst._f2f64_, lang));
							// Additional information - this is not currently supported in the UI
							// DKI_MISC
							c.DKI.RenameAttribute(FTConst._f2f65_, SharedResources.TranslateTo(FTConst._f2f65_, lang));
							// DKI_ACCESSORY
							c.DKI.RenameAttribute(FTConst._f2f66_, SharedResources.TranslateTo(FTConst._f2f66_, lang));
							// Same clone comparison as the catalog branch; here only attribute
							// names are renamed into lang, and values are left as they were.
							if (!FTCompare._f2fd1_(c, ph))
								changed = true;
						}
					}
					catch { }
				}
			}
			catch { }
			// Translate text-boxes - enclosed in ~, and not locked
			try
			{
				// Second stage: only layer-0 text boxes not locked by _f2775_ are translated, and
				// only when the first current line or the first saved original line starts with
				// "~".
				foreach(FTComponent c in comps)
					if (c.GraphProps.layer == 0 && c.GraphProps.text_box != null && // Supports text-boxes only
						!c.GraphProps.text_box._f2775_) // Not locked! (Frame designation takes on this value!)
						if ((c.GraphProps.text_box.Lines != null && c.GraphProps.text_box.Lines.Length > 0 && c.GraphProps.text_box.Lines[0].StartsWith("~")) ||
							(c.GraphProps.text_box._f2767_ != null && c.GraphProps.text_box._f2767_.Length > 0 && c.GraphProps.text_box._f2767_[0].StartsWith("~"))) // special string!
					{
						// Translation always starts from the saved originals in _f2767_ when
						// present, so switching language repeatedly never feeds an already
						// translated line back in; without originals, a copy of the current lines
						// becomes them.
						string[] lines = c.GraphProps.text_box._f2767_;
						if (lines == null) // No original sting has been defined
							lines = (string[])c.GraphProps.text_box.Lines.Clone();
						string[] values = new string[lines.Length];
						bool change = false;
						for (int i = 0; i < lines.Length; i++)
						{
							string val = lines[i];
							// Null lines become empty strings, and lines not starting with "~" are
							// copied unchanged. For example, if "~X" translates to "Y", originals
							// ["~X", "P1"] give Lines ["Y", "P1"], and ["~X", "P1"] stays in
							// _f2767_.
							if (val == null)
								val = "";
							string current = val;
							if (current.StartsWith("~"))
								current = SharedResources.TranslateTo(current, lang);
							values[i] = current;
							// Indexes the current Lines by the originals' index, so both arrays
							// are expected to be at least the same length; a shorter Lines throws
							// into the outer catch and ends this stage.
							if (c.GraphProps.text_box.Lines[i] != current)
								change = true;
						}
						if (change)
						{
							c.GraphProps.text_box.Lines = values;
							c.GraphProps.text_box._f2767_ = lines;
							changed = true;
							if (c.GraphProps.text_box._f2763_)	// Update size immediately
								c.GraphProps._f2740_();
						}
					}
			}
			catch { }
			// True if either stage changed something before any exception stopped it.
			return changed;
		}
		/// <summary>
		/// Runs the LanguageColumn overload of _f2131_ on this circuit's own components, with this
		/// circuit as reference and no worker, then marks the circuit changed regardless of the
		/// result. A null column does nothing.
		/// </summary>
		public void _f6e3_(SharedResources.LanguageColumn designations, FTProject prj)
		{
			if (designations != null)
			{
				_f2131_(Components, this, prj, designations, (BackgroundWorker)null);
				SetChangedFlag();
			}
		}
		// This function replaces special designations in components with the definition from 'ref_circ', based on the language specified.
		// It also returns true if any item has been changed to the new designation!
		public static bool _f2131_(ComponentList<FTComponent> comps, FTCircuit ref_circ, FTProject prj, SharedResources.LanguageColumn designations, BackgroundWorker worker)
		{
			// Only the text-box stage sets this; attribute translation below writes into _f2a17_
			// and _f2a16_ without affecting the return value.
			bool changed = false;
			// Translate text-boxes
			try
			{
				// Candidates are components without a group parent, in a group whose parent has
				// _f2a36_ false, or whose text box has _f276e_ set; they also need _f2a37_ and
				// non-null Lines.
				foreach (FTComponent c in comps)
					if ((c.GroupParent == null || !c.GroupParent._f2a36_ || c.GraphProps.text_box != null && c.GraphProps.text_box._f276e_) && // No group parent OR grouped but auto synchronized OR always update
						c._f2a37_ && c.GraphProps.text_box.Lines != null)
				{
						// Don't waste time if the operation is pending!
						if (worker != null && worker.CancellationPending)
							return false;
						// This is the complement of the filter in the language overload, so the
						// two passes work on separate sets of text boxes: here, "~" boxes that are
						// unlocked and on layer 0 are skipped.
						if (c.GraphProps.layer != 0 || c.GraphProps.text_box == null ||
							c.GraphProps.text_box._f2775_ ||
							!((c.GraphProps.text_box.Lines != null && c.GraphProps.text_box.Lines.Length > 0 && c.GraphProps.text_box.Lines[0].StartsWith("~")) ||
							 (c.GraphProps.text_box._f2767_ != null && c.GraphProps.text_box._f2767_.Length > 0 && c.GraphProps.text_box._f2767_[0].StartsWith("~"))))
						{
							bool set = false;
							// Determine what the translation should be
							SharedResources.LanguageColumn translation = designations;
							// Component specific text-box companies (according to the designation format management) - name is formated
							if (c.GraphProps.text_box._f110d_ != null)
								translation = SharedResources.GetLanguageColumn(c, ref_circ, prj);
							// Replace the difinition variable that is embedded in the text of graphical elements!
							if (translation == null)
							{	// Remove added lines
								// With no column, a box translated earlier gets its saved
								// originals back and _f2767_ is cleared, which counts as a change;
								// a box never translated is left alone.
								if (c.GraphProps.text_box._f2767_ != null)
								{
									c.GraphProps.text_box.Lines = c.GraphProps.text_box._f2767_;
									c.GraphProps.text_box._f2767_ = null;
									set = true;
								}
							}
							else
							{
								// Replace values in text box lines
								string[] lines = c.GraphProps.text_box._f2767_;
								if (lines == null) // No original sting has been defined
									lines = (string[])c.GraphProps.text_box.Lines.Clone();
								string[] values = new string[lines.Length];
								for (int i = 0; i < lines.Length; i++)
								{
									string val = lines[i];
									if (val == null)
										val = "";
									string current = val;
									// Each original line is looked up whole in Translations, and
									// lines without an entry stay as they are. For example, with
									// originals ["A", "B"] and a column mapping "A" to "C", Lines
									// becomes ["C", "B"] and _f2767_ keeps ["A", "B"].
									if (translation.Translations.ContainsKey(val))
										current = translation.Translations[val];
									values[i] = current;
									if (c.GraphProps.text_box.Lines[i] != current)
										set = true;
								}
								// Originals are saved only when something differs, so a box whose
								// lookup yields its current text keeps _f2767_ as it was, possibly
								// null.
								if (set)
								{
									c.GraphProps.text_box.Lines = values;
									c.GraphProps.text_box._f2767_ = lines;
								}
							}
							if (set)
							{
								changed = true;
								if (c.GraphProps.text_box._f2763_)	// Update size immediately
									c.GraphProps._f2740_();
							}
						}
					}
			}
			catch { }
			// Translate Attributes
			try
			{
				// Component attributes are processed only when _f2ad2_ is positive, but attributes
				// on every connector's line are processed for every component.
				foreach (FTComponent c in comps)
				{
					if (c._f2ad2_ > 0)
					{
						// Don't waste time after the operation has been cancelled!
						if (worker != null && worker.CancellationPending)
							return false;
						// Replace translatable attributes
						foreach (FTComponent.ComponentAttribute attr in c._f2ad1_)
							_f2137_(designations, attr);
					}
					foreach (FTConnector conn in c)
						if (conn.line != null && conn.line._f2ad1_ != null)
					{
						// Replace translatable attributes
						foreach (FTComponent.ComponentAttribute attr in conn.line._f2ad1_)
							_f2137_(designations, attr);
					}
				}
			}
			catch { }
			return changed;
		}

		/// <summary>
		/// Looks up the attribute's name and, when present, its value in the column, writing
		/// matches into _f2a17_ and _f2a16_. Entries without a match keep their earlier contents
		/// rather than being cleared; a null column or name does nothing.
		/// </summary>
		private static void _f2137_(SharedResources.LanguageColumn designations, FTComponent.ComponentAttribute attrib)
		{
			if(designations != null && attrib.name != null)
			{
				if(designations.Translations.ContainsKey(attrib.name))
					attrib._f2a17_ = designations.Translations[attrib.name];
				if(attrib.value != null && designations.Translations.ContainsKey(attrib.value))
					attrib._f2a16_ = designations.Translations[attrib.value];
			}
		}

		public int _f213d_
		{
			get { return UndoLevel; }
		}
		public int _f213e_
		{
			get { return _f213c_; }
		}
		public void _f213f_(FTCircuit circ)
		{
			// The source circuit is marked with Lock during the move and cleared with Unlock
			// afterwards; its level array is set to null so both circuits never share the
			// temporary files of one level.
			circ.Lock();
			// circ.undoLevels must not be null, since Clone is called on it without a check; the
			// array is duplicated before circ's reference is dropped, and the level counters come
			// along.
			undoLevels = (_s16_[])circ.undoLevels.Clone();
			_f213b_ = circ._f213b_;
			UndoLevel = circ.UndoLevel;
			_f213c_ = circ._f213c_;
			circ.undoLevels = null;
			circ.Unlock();
		}
		/// <summary>
		/// Builds an entry from the lowest-indexed level below UndoLevel that still holds
		/// components in memory, with its project, index and scale. Levels moved out to files are
		/// skipped; null comes back when none qualifies, the array is null, or an error occurs.
		/// </summary>
		public _c101_ _f2143_(string description)
		{
			if(undoLevels == null)
				return null;
			try
			{
				for(int i = 0 ; i < UndoLevel ; i++)
					if(undoLevels[i].Components != null)
					{
						_c101_ entry = new _c101_(undoLevels[i].Components, description, undoLevels[i]._f2138_, i, undoLevels[i]._f1dc5_);
						return entry;
					}
			}
			catch { }
			return null;
		}
		/// <summary>
		/// Records the circuit and project file paths and the scale for a level, then drops its
		/// in-memory components and project. It acts only on levels below UndoLevel that still hold
		/// components, so a second call keeps the first paths. _f2145_ and _f2146_ reload from
		/// these paths.
		/// </summary>
		public void _f2144_(int level, string circuitFile, string projectFile, double scale)
		{
			if(undoLevels != null && UndoLevel > level && undoLevels[level].Components != null)
			{
				undoLevels[level]._f124b_ = circuitFile;
				undoLevels[level]._f124c_ = projectFile;
				undoLevels[level]._f1dc5_ = scale;
				undoLevels[level].Components = null;
				undoLevels[level]._f2138_ = null;
			}
		}
		/// <summary>
		/// Returns a level's components, reloading them from the recorded circuit file when they
		/// are not in memory. The file is deleted and its path cleared after the attempt, so a
		/// level reloads at most once. The level's scale is stamped onto the returned list.
		/// </summary>
		private ComponentList<FTComponent> _f2145_(int level)
		{
			if(undoLevels == null)
				return null;
			try
			{
				if(undoLevels[level].Components == null && undoLevels[level]._f124b_ != null && File.Exists(undoLevels[level]._f124b_))
				{
					string path = undoLevels[level]._f124b_;
					if(path != null && File.Exists(path))
					{
						FTCircuit circ = new FTFileIO(_f808_) { _f2532_ = SharedResources._f2532_, _f3704_ = true }._f3830_(path, (string)null);
						if(circ != null)
						{
							undoLevels[level].Components = circ.Components;
							// If the loaded circuit has _f201d_ set, this circuit takes the flag
							// and the level gets an empty list, discarding the loaded components.
							if(circ._f201d_)
							{
								_f201d_ = true;
								undoLevels[level].Components = new ComponentList<FTComponent>();
							}
						}
						// Deletion follows even a null load result, leaving Components null; an
						// exception thrown by the load skips the deletion and keeps the path
						// recorded.
						File.Delete(path);
						undoLevels[level]._f124b_ = null;
					}
				}
			}
			catch { }
			// Outside the try, so an index beyond the array, or a null entry, throws to the
			// caller.
			if(undoLevels[level].Components != null)
				undoLevels[level].Components._f1dc5_ = undoLevels[level]._f1dc5_;
			return undoLevels[level].Components;
		}
		/// <summary>
		/// Reloads a level's project from its recorded file in the same one-shot way as _f2145_.
		/// When folder is given, each tree circuit whose file name does not start with it is
		/// redirected to a same-named file inside folder. Circuits whose file is then missing are
		/// flagged through _f215d_.
		/// </summary>
		private FTProject _f2146_(int level, string folder)
		{
			if(undoLevels == null)
				return null;
			try
			{
				if(undoLevels[level]._f2138_ == null && undoLevels[level]._f124c_ != null && File.Exists(undoLevels[level]._f124c_))
				{
					string path = undoLevels[level]._f124c_;
					if(path != null && File.Exists(path))
					{
						FTProject proj = new FTFileIO(_f808_) { _f3704_ = true }._f385c_(path, (FTCircuit[])null);
						if(proj != null)
						{
							if(proj.ProjectTree != null)
							{
								proj.ProjectTree._f324a_ = false;
								foreach(FTCircuit circ in proj.ProjectTree)
								{
									if(folder != null && !circ.file_name.StartsWith(folder))
										circ.file_name = Path.Combine(folder, Path.GetFileName(circ.file_name));
									// The _f215d_ setter ignores this when the circuit's page
									// format carries WBT_NOSAVE.
									if(!File.Exists(circ.file_name))
										circ._f215d_ = true;
								}
							}
							undoLevels[level]._f2138_ = proj;
						}
						File.Delete(path);
						undoLevels[level]._f124c_ = null;
					}
				}
			}
			catch { }
			if(Components != null)
				_f1dc5_ = undoLevels[level]._f1dc5_;
			return undoLevels[level]._f2138_;
		}
		public string _f2147_(FTObject.MediumType domain, int n)
		{
			return null;
		}
		/// <summary>
		/// Unlinks locked layer-0 text boxes from a layer-0 owner component whose attribute points
		/// at the box through _f2a18_ but has an empty value. The attribute link, the box's
		/// OwnerObject and its _f276c_ are all cleared. At most one attribute per box is unlinked,
		/// and a failure skips only that component.
		/// </summary>
		public static bool _f2148_(ComponentList<FTComponent> components)
		{
			bool changed = false;
			foreach(FTComponent c in components)
			{
				try
				{
					if(c.GraphProps.layer == 0 && c.GraphProps.text_box != null && c.GraphProps.text_box._f2775_ && c.OwnerObject is FTComponent)
					{
						FTComponent owner = (FTComponent)c.OwnerObject;
						if(owner.GraphProps.layer == 0)
						{
							foreach(FTComponent.ComponentAttribute attr in owner._f2ad1_)
								if(attr._f2a18_ == c && string.IsNullOrEmpty(attr.value))
								{
									attr._f2a18_ = null;
									c.OwnerObject = null;
									c.GraphProps.text_box._f276c_ = null;
									changed = true;
									break;
								}
						}
					}
				}
				catch { }
			}
			return changed;
		}
		/// <summary>
		/// Removes top-level text-box components that carry nothing. These have no visible _f262c_,
		/// no count in _f2ad2_ or DKI._f2a95_, and are not a table or terminal strip. An unlocked
		/// box goes when it has no lines or one empty line; a locked box goes when _f276a_ is null
		/// or empty. The changed flag is set even when nothing was removed.
		/// </summary>
		public void _f2149_()
		{
			try
			{
				ComponentList<FTComponent> removes = new ComponentList<FTComponent>();
				foreach(FTComponent c in Components)
				{
					if(c.GroupParent != null || c.GraphProps.text_box == null)
						continue;
					if(c._f262c_ != null && c._f262c_.GraphProps.visible)
						continue;
					if(c._f2ad2_ < 1 && c.DKI._f2a95_ < 1 && c.objectType != FTObject.ObjectType.Table && c.objectType != FTObject.ObjectType.TerminalStrip)
					{
						// Unlocked text-box without text
						if(!c.GraphProps.text_box._f2775_)
						{
							string[] lines = c.GraphProps.text_box.Lines;
							if(lines == null || lines.Length < 1 || (lines.Length == 1 && string.IsNullOrEmpty(lines[0])))
							{
								removes.Add(c);
								continue;
							}
						}
						if(c.GraphProps.text_box._f2775_)
						{
							if(c.GraphProps.text_box._f276a_ == null || c.GraphProps.text_box._f276a_.Length < 1)
								removes.Add(c);
						}
					}
				}
				// Removal is deferred to this second loop so Components is not modified while it
				// is being enumerated.
				foreach(FTComponent c in removes)
					Components.Remove(c);
			}
			catch { }
			SetChangedFlag();
		}
		/// <summary>
		/// True when any text box has _f277c_ or _f277d_ set together with a ConnectionList; like
		/// the scans below, a null component list or any exception reads as false.
		/// </summary>
		public bool _f214a_
		{
			get
			{
				try
				{
					if(Components != null)
					{
						foreach(FTComponent c in Components)
							if(c.GraphProps.text_box != null && (c.GraphProps.text_box._f277c_ || c.GraphProps.text_box._f277d_) && c.GraphProps.text_box.ConnectionList != null)
								return true;
					}
				}
				catch { }
				return false;
			}
		}
		/// <summary>
		/// True as soon as any connector of any component has the Rotational medium type.
		/// </summary>
		public bool _f214b_
		{
			get
			{
				try
				{
					if(Components != null)
					{
						foreach(FTComponent c in Components)
							foreach(FTConnector conn in c)
								if(conn._f1d51_ == FTObject.MediumType.Rotational)
									return true;
					}
				}
				catch { }
				return false;
			}
		}
		/// <summary>
		/// True as soon as any connector of any component has the Electric medium type.
		/// </summary>
		public bool _f214c_
		{
			get
			{
				try
				{
					if(Components != null)
					{
						foreach(FTComponent c in Components)
							foreach(FTConnector conn in c)
								if(conn._f1d51_ == FTObject.MediumType.Electric)
									return true;
					}
				}
				catch { }
				return false;
			}
		}
		/// <summary>
		/// True when any component's _f261a_._f29e2_ is set.
		/// </summary>
		public bool _f214d_
		{
			get
			{
				try
				{
					if(Components != null)
					{
						foreach(FTComponent c in Components)
							if(c._f261a_._f29e2_ != null)
								return true;
					}
				}
				catch { }
				return false;
			}
		}
		/// <summary>
		/// True when any text box has _f2778_ set together with a non-null _f2770_.
		/// </summary>
		public bool _f214e_
		{
			get
			{
				try
				{
					if(Components != null)
					{
						foreach(FTComponent c in Components)
							if(c.GraphProps.text_box != null && c.GraphProps.text_box._f2778_ && c.GraphProps.text_box._f2770_ != null)
								return true;
					}
				}
				catch { }
				return false;
			}
		}
		/// <summary>
		/// True when any text box has _f2779_ set together with a non-null _f276f_.
		/// </summary>
		public bool _f214f_
		{
			get
			{
				try
				{
					if(Components != null)
					{
						foreach(FTComponent c in Components)
							if(c.GraphProps.text_box != null && c.GraphProps.text_box._f2779_ && c.GraphProps.text_box._f276f_ != null)
								return true;
					}
				}
				catch { }
				return false;
			}
		}
		/// <summary>
		/// True when any component's terminal has a level other than 1.
		/// </summary>
		public bool _f2150_
		{
			get
			{
				try
				{
					if(Components != null)
					{
						foreach(FTComponent c in Components)
							if(c.Terminal != null && c.Terminal.level != 1)
								return true;
					}
				}
				catch { }
				return false;
			}
		}
		/// <summary>
		/// True when any graphics layer of any component has hatching.
		/// </summary>
		public bool _f2151_
		{
			get
			{
				try
				{
					if(Components != null)
					{
						foreach(FTComponent c in Components)
							foreach(FTComponent.ComponentGraphics.GraphicsLayer layer in c.GraphProps.Layers)
								if(layer.Hatching != null)
									return true;
					}
				}
				catch { }
				return false;
			}
		}
		/// <summary>
		/// Checks components of type _e137_ whose first graphics layer has _f288d_ equal to 1 and
		/// whose first primitive has _f27a6_ set.
		/// </summary>
		public bool _f2152_
		{
			get
			{
				try
				{
					if(Components != null)
					{
						foreach(FTComponent c in Components)
							if(c.objectType == FTObject.ObjectType._e137_)
							{
								FTComponent.ComponentGraphics.GraphicsLayer.Primitive[] points = c.GraphProps.Layers[0].Primitives;
								if(points != null && c.GraphProps.Layers[0]._f288d_ == 1 && points[0]._f27a6_)
									return true;
							}
					}
				}
				catch { }
				return false;
			}
		}
		/// <summary>
		/// True when any connection line has a start or end cap, in _f265c_ or _f265d_, other than
		/// CAP_NONE.
		/// </summary>
		public bool _f2153_
		{
			get
			{
				try
				{
					if(Components != null)
					{
						foreach(FTComponent c in Components)
							foreach(FTConnector conn in c)
								if(conn.line != null && (conn.line.GraphProps._f265c_ != LineCapStyle.CAP_NONE || conn.line.GraphProps._f265d_ != LineCapStyle.CAP_NONE))
									return true;
					}
				}
				catch { }
				return false;
			}
		}
		/// <summary>
		/// True when any component has the object type _e13c_.
		/// </summary>
		public bool _f2154_
		{
			get
			{
				try
				{
					if(Components != null)
					{
						foreach(FTComponent c in Components)
							if(c.objectType == FTObject.ObjectType._e13c_)
								return true;
					}
				}
				catch { }
				return false;
			}
		}
		public bool _f2155_
		{
			get { return false; }
		}
		/// <summary>
		/// Returns the largest _f2d08_ among library classes that kb._f2dee_ matches to components,
		/// never below 2. For example, classes with 1, 3 and 5 give 5; an empty circuit, a null
		/// library, or one without _f2df1_ gives 2.
		/// </summary>
		public int _f2156_(ComponentLibrary kb)
		{
			int highest = 2;
			try
			{
				if(Components != null && kb != null && kb._f2df1_)
				{
					foreach(FTComponent c in Components)
					{
						ComponentLibrary.ComponentClass entry = kb._f2dee_(c);
						if(entry != null && entry._f2d08_ > highest)
							highest = entry._f2d08_;
					}
				}
			}
			catch { }
			return highest;
		}
		/// <summary>
		/// True when any component, connector or connection line reports the AnimatedHighlighted
		/// state through its _f2662_ check.
		/// </summary>
		public bool _f2fc_()
		{
			try
			{
				if(Components != null)
				{
					foreach(FTComponent c in Components)
					{
						if(c.GraphProps._f2662_(FTComponent.ComponentGraphics._f2657_.AnimatedHighlighted))
							return true;
						foreach(FTConnector conn in c)
						{
							if(conn.GraphProps._f2662_(FTConnector._c145_._f2657_.AnimatedHighlighted))
								return true;
							if(conn.line != null && conn.line.GraphProps._f2662_(FTLine._c124_._f2657_.AnimatedHighlighted))
								return true;
						}
					}
				}
			}
			catch { }
			return false;
		}
		/// <summary>
		/// Sets the lock and returns whether it was already set, so a caller can restore the
		/// earlier state; Unlock clears it outright and does not count nested locks.
		/// </summary>
		public bool Lock()
		{
			bool previous = _f2117_;
			_f2117_ = true;
			return previous;
		}
		public bool IsLocked
		{
			get { return _f2117_; }
		}
		public void Unlock()
		{
			_f2117_ = false;
		}
		public bool Changed
		{
			get { return _f2111_; }
		}
		/// <summary>
		/// Restores the value saved by the latest SetChangedFlag. Only one level is kept: starting
		/// from false, two SetChangedFlag calls and then this leave the flag true.
		/// </summary>
		public void _f215b_()
		{
			_f2111_ = _f2112_;
		}
		public void SetChangedFlag()
		{
			_f2112_ = _f2111_;
			_f2111_ = true;
		}
		/// <summary>
		/// Also clears _f2114_ and _f1246_, but leaves the previous value saved by SetChangedFlag
		/// untouched.
		/// </summary>
		public void ResetChangedFlag()
		{
			_f2111_ = false;
			_f2114_ = false;
			_f1246_ = false;
		}
		public bool _f215c_
		{
			get { return _f2113_; }
			set { _f2113_ = value; }
		}
		/// <summary>
		/// Assignments are dropped when the page format has WBT_NOSAVE set. Otherwise, setting
		/// false records the current UndoLevel in _f213b_, and any assignment sets _f2113_, which
		/// is readable through _f215c_.
		/// </summary>
		public bool _f215d_
		{
			get { return _f2110_; }
			set
			{
				if((PageFormat._f2602_ & _f25fd_.WBT_NOSAVE) != 0)
					return;
				_f2110_ = value;
				if(!_f2110_)
					_f213b_ = UndoLevel;
				_f2113_ = true;
			}
		}
		public bool _f2ff_
		{
			get { return _f2114_; }
		}
		public void _f215e_()
		{
			_f2114_ = true;
		}
		public void _f215f_()
		{
			_f2114_ = false;
		}
		/// <summary>
		/// Every constructor calls this first, so slot 0 always holds a fresh non-editable layer
		/// described by "~LabelDrawingFrame".
		/// </summary>
		private void _f2160_()
		{
			Layers[0] = new DrawingLayer();
			Layers[0].editable = false;
			Layers[0].description = "~LabelDrawingFrame";
		}

		/// <summary>
		/// Loads a circuit from a file through ForeignCircuitParser, which fills Layers, the page
		/// format and the parts-list settings; a null file name gives an empty list with capacity
		/// 100.
		/// </summary>
		public FTCircuit(string ct_file_name, ComponentLibrary Kb)
		{
			_f808_ = Kb;
			_f2160_();
			if(ct_file_name != null)
			{
				ForeignCircuitParser._s37_ head;
				_c100_ plistset;
				// file_name is assigned inside the argument list, so it is already set when the
				// parser runs and when the timestamp and description below read it.
				Components = ForeignCircuitParser._f2ea4_(
					file_name = ct_file_name, _f808_,
					Layers, out head, out PageFormat, out plistset, Kb != null ? Kb._f17b4_ : null);
				_f201d_ = true;	// It is an original loaded from the client!
				// Set the layers to be uneditable
				for(int i = 0 ; i < Layers.Length ; i++)
				{
					// Every one of the 256 slots ends up non-null and non-editable, including
					// those the parser left empty.
					DrawingLayer layer = Layers[i];
					if(layer == null)
						layer = Layers[i] = new DrawingLayer();
					layer.editable = false;
				}
				// Determine the 'last write' timestamp of the main drawing!
				if(file_name != null && File.Exists(file_name))
				{
					// Stored as a Windows file time taken from the UTC last-write time.
					DateTime d = File.GetLastWriteTimeUtc(file_name);
					_f20fd_ = d.ToFileTime();
				}
				PartsListSettings = plistset;
				// The header's description wins; otherwise the file name without directory or
				// extension is used, so a file named pump with any extension gives "pump".
				if(head._f2e96_ != null && head._f2e96_.Length > 0)
					description = head._f2e96_;
				else
					description = Path.GetFileNameWithoutExtension(file_name);
				_f2111_ = true;	// Is trivially changed (IS a change)
			}
			if(Components == null)
				Components = new ComponentList<FTComponent>(100, 1.0);
		}

		/// <summary>
		/// Reads from a stream and passes pb to the parser, but unlike the file constructor it does
		/// not force layers non-editable or take a timestamp; without a stream the list gets
		/// capacity 1.
		/// </summary>
		public FTCircuit(Stream fs, ComponentLibrary Kb, _c1bb_ pb = null)
		{
			_f808_ = Kb;
			_f2160_();
			if(fs != null)
			{
				ForeignCircuitParser._s37_ head;
				_c100_ plistset;
				Components = ForeignCircuitParser._f2ea4_(fs, _f808_, Layers, out head, out PageFormat, out plistset, Kb != null ? Kb._f17b4_ : null, pb);
				PartsListSettings = plistset;
				if(head._f2e96_ != null && head._f2e96_.Length > 0)
					description = head._f2e96_;
				else
					description = Path.GetFileNameWithoutExtension(file_name);
				_f2111_ = true;	// Is trivially changed (IS a change)
			}
			if(Components == null)
				Components = new ComponentList<FTComponent>(1, 1.0);
		}

		/// <summary>
		/// Blank circuit: default page format values, page division sized from that format, an
		/// empty component list with capacity 100, and an empty file name.
		/// </summary>
		public FTCircuit(ComponentLibrary Kb)
		{
			_f808_ = Kb;
			_f2160_();
			PageFormat._f2608_();	// Set default values
			PageDivision._f25cd_(PageFormat._ff61_, PageFormat._ff62_, PageFormat._f2600_);
			Components = new ComponentList<FTComponent>(100, 1.0);
			file_name = "";
		}
		/// <summary>
		/// Like the blank constructor, but takes comps by reference as the component list.
		/// </summary>
		public FTCircuit(ComponentLibrary Kb, ComponentList<FTComponent> comps)
		{
			_f808_ = Kb;
			_f2160_();
			PageFormat._f2608_();	// Set default values
			PageDivision._f25cd_(PageFormat._ff61_, PageFormat._ff62_, PageFormat._f2600_);
			Components = comps;
			file_name = "";
		}
		/// <summary>
		/// Disposes the cached bitmap and deletes undo files still recorded for levels below
		/// _f213c_; delete errors are swallowed, since an exception escaping a finalizer would end
		/// the process.
		/// </summary>
		~FTCircuit()
		{
			if(CircuitGraphics.bmp != null)
				CircuitGraphics.bmp.Dispose();
			// Make sure that there are no temporary files in the wild, should the circuit die in unexpected ways!
			if(undoLevels != null)
				for(int i = 0 ; i < _f213c_ ; i++)
				{
					if(undoLevels[i]._f124b_ != null && File.Exists(undoLevels[i]._f124b_))
					{
						try
						{
							File.Delete(undoLevels[i]._f124b_);
						}
						catch { }
					}
					if(undoLevels[i]._f124c_ != null && File.Exists(undoLevels[i]._f124c_))
					{
						try
						{
							File.Delete(undoLevels[i]._f124c_);
						}
						catch { }
					}
				}
		}

		/// <summary>
		/// Removes every component on the given layer and returns whether any was removed.
		/// </summary>
		public bool _f2161_(int layer)
		{
			if(layer == 0)	// When deleting the frame from this circuit, also delete the corresponding geometry specification!
				_f210e_._f25d9_ = null;
			bool changed = false;
			if(Components != null && Components.Count > 0)
			{
				ComponentList<FTComponent> removes = new ComponentList<FTComponent>(Components.Count, Components._f1dc5_);
				foreach(FTComponent c in Components)
					if(c.GraphProps.layer == layer)
						removes.Add(c);
				changed = removes.Count > 0;
				foreach(FTComponent c in removes)
					Components.Remove(c);
			}
			return changed;
		}
		public void Delete(FTComponent comp)
		{
			_f2162_(Components, comp);
		}
		/// <summary>
		/// Before removal, comp leaves its group parent's children, and each connected connector
		/// pair is broken on both sides, clearing the line on whichever side holds it first.
		/// </summary>
		public static void _f2162_(ComponentList<FTComponent> comps, FTComponent comp)
		{
			FTComponent par = comp.GroupParent;
			if(par != null)
				par.GroupChildren.Remove(comp);
			foreach(FTConnector c in comp)
				if(c.connection != null)
				{
					if(c.line != null)
						c.line = null;		// Removes both connection and line
					else if(c.connection.line != null)
						c.connection.line = null;		// Removes both connection and line
					c.connection.connection = null;
					c.connection = null;
				}
			comps.Remove(comp);
		}
		public static bool _f2163_(ComponentList<FTComponent> comps, string oldText, string newText)
		{
			return false;
		}
		public bool _f2163_(
			FTProject prj, Hashtable old_comp_designations,
			bool do_frame_designation)
		{
			return false;
		}

		/// <summary>
		/// Maps each component ID to its designation, with the first component holding a given ID
		/// winning; any exception, including a null Components, gives null.
		/// </summary>
		public Hashtable _f216b_()
		{
			try
			{
				Hashtable ht = new Hashtable(Components.Count);
				foreach(FTComponent c in Components)
						if(!ht.ContainsKey(c.ID))
					ht.Add(c.ID, c.designation);
				return ht;	// SUCCESS!
			}
			catch
			{
			}
			return null;
		}
		/// <summary>
		/// Bounding rectangle of visible components that pass _f367_ for filter and are not marked
		/// NoScroll, including every segment of their connection lines.
		/// </summary>
		public static RectangleD GetRealExtent(
			ComponentList<FTComponent> comps,
			long filter,
			FTComponent.ComponentGraphics.GraphicsLayer._c12f_ options)
		{
			// Minimums start at 1E12 and maximums at -1E12, so the first included point sets both.
			double llen = 1E12, too = 1E12, ggos = -1E12, lhelo = -1E12;
			if (comps.Count > 0)
				foreach (FTComponent c in comps)
					// See description in GraphProperties
					if (_f367_(c, filter) && c.GraphProps.visible
						&& (c.GraphProps._f272e_ & FTComponent.ComponentGraphics._f2723_.NoScroll) == 0)
					{
						// Optionally Remove Margins and Properties
						RectangleD component_extent = c.GraphProps.GetRealExtent(options);
						// These components are measured by extent.Width centred on center.X: a
						// center of 50 and a width of 20 give left 40 and width 20.
						if (c._e13c_ != null)
						{	// Base component on text-width instead of component-width
							double len = c.GraphProps.extent.Width;
							component_extent.Left = c.GraphProps.center.X - len / 2;
							component_extent.Width = len;
						}
						llen = Math.Min(llen, component_extent.X);
						too = Math.Min(too, component_extent.Y);
						ggos = Math.Max(ggos, component_extent.X + component_extent.Width);
						lhelo = Math.Max(lhelo, component_extent.Y + component_extent.Height);
						foreach (FTConnector d in c)
							if (d.line != null)
							{
								// Add connection lines
								foreach (Segment segment in d.line)
								{
									// Line segments are stored relative to their connector, so
									// each is shifted by the connector origin before it counts
									// towards the extent.
									segment.Offset(d.Origin);	// Offset to actual position
									llen = Math.Min(llen, Math.Min(segment.p1.X, segment.p2.X));
									too = Math.Min(too, Math.Min(segment.p1.Y, segment.p2.Y));
									ggos = Math.Max(ggos, Math.Max(segment.p1.X, segment.p2.X));
									lhelo = Math.Max(lhelo, Math.Max(segment.p1.Y, segment.p2.Y));
								}
							}
					}
			// A minimum still near its 1E12 start means nothing was included, and the result
			// becomes a zero rectangle at the origin.
			if(llen >= 9.99999999999E11)
				llen = too = ggos = lhelo = 0;
			double oho = llen;
			double lolo = too;
			// Width and height are max minus min, so x from 10 to 70 gives a width of 60.
			double llen1 = ggos - llen;
			double too1 = lhelo - too;
			return new RectangleD(oho, lolo, llen1, too1);
		}
		public RectangleD GetRealExtent(FTComponent.ComponentGraphics.GraphicsLayer._c12f_ options)
		{
			return GetRealExtent(Components, -1L, options);
		}
		public RectangleD GetRealExtent(
			long filter,
			FTComponent.ComponentGraphics.GraphicsLayer._c12f_ options)
		{
			// _f288b_ selects this circuit's own components; otherwise the list returned by
			// _f24b0_ is measured.
			if(options._f288b_)	// Collect from circuit instead of project!
				return GetRealExtent(Components, filter, options);
			else
				return GetRealExtent(_f24b0_(), filter, options);
		}
		/// <summary>
		/// Uses a _c12f_ with all seven options true and a filter of -1 over this circuit's
		/// components.
		/// </summary>
		public RectangleD GetRealExtent()
		{
			FTComponent.ComponentGraphics.GraphicsLayer._c12f_ options = new FTComponent.ComponentGraphics.GraphicsLayer._c12f_(true, true, true, true, true, true, true);
			return GetRealExtent(Components, -1L, options);
		}
	}
}
