/*
 * Keeps a library of component classes, each with typed parameters, named slots and display names,
 * and records parameter values over time in compact native storage. Classes are registered under a
 * dotted full name through the versioned factory lookup. Parameters are added with AddParam and
 * found by walking the father chain, and an instance gets private clones of the merged parameter
 * set. Real parameters hold their value in the model unit kept in moUnit and convert through unit
 * for input and text output. Timed SetValue and RefreshValue calls feed AddHistoryValue, which
 * filters samples into a ValueHistory whose closed time slots are compressed into polynomial or
 * raw sub-intervals inside an IntervalStore.
 */
using System;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Security.AccessControl;

namespace GalriVia
{
	/// <summary>
	/// Owns the registry of component classes keyed by full name, plus an alias cache. Every lookup
	/// below reads the same definitions dictionary, so a class is found only after the versioned
	/// factory method has stored it.
	/// </summary>
	public class ComponentLibrary
	{

		public Dictionary<string, FTComponent> _f17b4_;

		/// <summary>
		/// Returns a new array holding every registered class in dictionary enumeration order, so
		/// callers may change the array without touching the registry. Any exception during the
		/// copy yields an empty array rather than a partial one.
		/// </summary>
		public ComponentLibrary.ComponentClass[] _f2df0_ {
			get {
				ComponentLibrary.ComponentClass[] result;
				try {
					ComponentLibrary.ComponentClass[] array = new ComponentLibrary.ComponentClass[this.definitions.Count];
					this.definitions.Values.CopyTo(array, 0);
					result = array;
				} catch {
					return new ComponentLibrary.ComponentClass[0];
				}
				return result;
			}
		}

		/// <summary>
		/// True only when the registry exists and holds at least one class.
		/// </summary>
		public bool _f2df1_ {
			get {
				return this.definitions != null && this.definitions.Count > 0;
			}
		}

		public ComponentLibrary.ComponentClass _f2dee_(string ident, ComponentLibrary.ComponentClass father, int version, bool create) {
			// Children of root are keyed by their bare ident, deeper classes by the father's full
			// name, a dot and the ident: father name Valve.Check with ident Spring gives
			// Valve.Check.Spring. The father must not be null, because its ident is read here;
			// pass root for top-level classes.
			string key = (father.ident != "root") ? (father.name + "." + ident) : ident;
			ComponentLibrary.ComponentClass ftcomponent;
			if (this.definitions.ContainsKey(key)) {
				ftcomponent = this.definitions[key];
				// An existing class is reused only if its version number is at least the requested
				// one. With a stored 100 and a requested 120 the lookup falls through, and the
				// class is replaced when create is set.
				if (ftcomponent != null && ftcomponent._f2d08_ >= version) {
					return ftcomponent;
				}
			} else {
				ftcomponent = null;
			}
			// Replacing stores a fresh class with empty slots and parameters under the same key,
			// and its constructor appends it to the father's child list, where any replaced class
			// also remains. Without create the result is null even when an older class exists
			// under the key.
			if (create) {
				ftcomponent = new ComponentLibrary.ComponentClass(ident, father);
				ftcomponent._f2d08_ = version;
				this.definitions[key] = ftcomponent;
				return ftcomponent;
			}
			return null;
		}

		/// <summary>
		/// Exact lookup by full dotted name. A null or unknown name gives null instead of throwing.
		/// </summary>
		public ComponentLibrary.ComponentClass _f2dee_(string name) {
			if (name != null && this.definitions.ContainsKey(name)) {
				return this.definitions[name];
			}
			return null;
		}

		/// <summary>
		/// Picks a label in a fixed priority. First comes the display_names entry under the current
		/// key from SharedResources._f110a_, returned as stored. Next comes the title entry,
		/// translated through TransProg, then _f2d04_, also translated. Returns null when none is
		/// present, and also for an unknown name, because the null class makes the member access
		/// throw into the empty catch.
		/// </summary>
		public string GetDisplayName(string name) {
			try {
				ComponentLibrary.ComponentClass ftcomponent = this._f2dee_(name);
				if (ftcomponent.display_names.ContainsKey(SharedResources._f110a_)) {
					string result = ftcomponent.display_names[SharedResources._f110a_];
					if (result != null) {
						return result;
					}
				}
				if (ftcomponent.display_names.ContainsKey("title") && ftcomponent.display_names.ContainsKey(SharedResources._f110a_)) {
					string text = ftcomponent.display_names[SharedResources._f110a_];
					if (text != null) {
						return SharedResources.TransProg(text);
					}
				}
				// An empty title is skipped so the _f2d04_ fallback can still apply.
				if (ftcomponent.display_names.ContainsKey("title") && !string.IsNullOrEmpty(ftcomponent.display_names["title"])) {
					string text2 = ftcomponent.display_names["title"];
					return SharedResources.TransProg(text2);
				}
				if (!string.IsNullOrEmpty(ftcomponent._f2d04_)) {
					string text3 = ftcomponent._f2d04_;
					return SharedResources.TransProg(text3);
				}
			} catch {
			}
			return null;
		}

		/// <summary>
		/// Resolves an alias to a class and memoises the answer in Aliases, misses included as
		/// null, so repeated lookups of an unknown alias skip both scans. Cached answers are kept
		/// for the life of the library, even if definitions later change.
		/// </summary>
		public ComponentLibrary.ComponentClass _f2df3_(string alias) {
			try {
				if (string.IsNullOrEmpty(alias)) {
					return null;
				}
				if (this.Aliases.ContainsKey(alias)) {
					return this.Aliases[alias];
				}
				// The first pass prefers a class whose whole aliases text equals the alias, before
				// any token match in the second pass.
				foreach (ComponentLibrary.ComponentClass definition in this.definitions.Values) {
					if (definition.aliases == alias) {
						this.Aliases.Add(alias, definition);
						return definition;
					}
				}
				// The second pass splits each aliases text on single spaces and compares tokens
				// exactly, so the alias B matches the text A B C. The first class in enumeration
				// order wins.
				foreach (ComponentLibrary.ComponentClass definition2 in this.definitions.Values) {
					if (definition2.aliases != null) {
						string[] array = definition2.aliases.Split(new char[]
						{
							' '
						});
						for (int i = 0; i < array.Length; i++) {
							if (array[i] == alias) {
								this.Aliases.Add(alias, definition2);
								return definition2;
							}
						}
					}
				}
				this.Aliases.Add(alias, null);
			} catch {
			}
			return null;
		}

		/// <summary>
		/// Uses the MoName of _f261a_ when the component has no _f26ac_ text and _f261a_ is set;
		/// otherwise it resolves _f26ac_ as an alias. A null component or any other exception gives
		/// null.
		/// </summary>
		public ComponentLibrary.ComponentClass _f2dee_(FTComponent comp) {
			ComponentLibrary.ComponentClass result;
			try {
				if (string.IsNullOrEmpty(comp._f26ac_) && comp._f261a_ != null) {
					result = this._f2dee_(comp._f261a_.MoName);
				} else {
					result = this._f2df3_(comp._f26ac_);
				}
			} catch {
				return null;
			}
			return result;
		}

		/// <summary>
		/// Resolves a line through the MoName of its _f261a_. Lines without one, and any exception,
		/// give null.
		/// </summary>
		public ComponentLibrary.ComponentClass _f2dee_(FTLine line) {
			try {
				if (line._f261a_ != null) {
					return this._f2dee_(line._f261a_.MoName);
				}
			} catch {
			}
			return null;
		}


		/// <summary>
		/// List of _c19c_ entries, each pairing a component type and model names with a message and
		/// a condition.
		/// </summary>
		public List<ComponentLibrary._c19c_> _f2d02_ = new List<ComponentLibrary._c19c_>();
	
		public DateTime LastWriteTime;

		/// <summary>
		/// Parent used for top-level classes. Its ident root is what the name and key builders test
		/// to leave children undotted, and the factory never stores it in definitions itself.
		/// </summary>
		public ComponentLibrary.ComponentClass root = new ComponentLibrary.ComponentClass("root", null);
	
		/// <summary>
		/// Registry keyed by full dotted name, filled only by the versioned factory method.
		/// </summary>
		private Dictionary<string, ComponentLibrary.ComponentClass> definitions = new Dictionary<string, ComponentLibrary.ComponentClass>();
	
		/// <summary>
		/// Memo of alias lookups, where a null value marks an alias already known to have no class.
		/// </summary>
		private Dictionary<string, ComponentLibrary.ComponentClass> Aliases = new Dictionary<string, ComponentLibrary.ComponentClass>();
	
		/// <summary>
		/// One class in the class tree, holding its own slots and parameters. A father link lets
		/// slot and parameter lookups inherit from ancestors, and the constructor maintains the
		/// father's child list.
		/// </summary>
		public class ComponentClass
		{
			
			/// <summary>
			/// Labels keyed by a language key or by title, read in that order by GetDisplayName.
			/// </summary>
			public Dictionary<string, string> display_names = new Dictionary<string, string>();
		
			public List<Dictionary<string, string>> alias_display_names = new List<Dictionary<string, string>>();
		
			public string ident;
		
			public string name;

			/// <summary>
			/// Version number compared by the factory lookup; every class starts at 100 until the
			/// factory overwrites it.
			/// </summary>
			public int _f2d08_ = 100;
		
			public string _fe85_;

			/// <summary> Symbol data of the class: its coil/contact shows its inputs (read by the class reader). </summary>
			public bool _f2ae9_;

			/// <summary> Symbol data of the class: the component gets no display of its own. </summary>
			public bool _f2a0e_;
		
			public string library;
		
			public string _f2d04_;
		
			public string _f2d06_;

			public bool isAbstract;
		
			public bool isHidden;
		
			public string aliases;
		
			public string shape;
		
			public string help;
		
			public int level = 2;
		
			public string _f1233_;
		
			public string domains = "";

			public string extra;
		
			public ComponentLibrary.ComponentClass father;
		
			/// <summary>
			/// Child classes, created by the constructor when the first child arrives; null while
			/// the class has none.
			/// </summary>
			public List<ComponentLibrary.ComponentClass> _f2d0b_;
		
			/// <summary>
			/// Own slots only; _f2de9_ falls back to the father for names missing here.
			/// </summary>
			public Dictionary<string, ComponentLibrary.ComponentClass.FTSlot> Slot = new Dictionary<string, ComponentLibrary.ComponentClass.FTSlot>();
		
			/// <summary>
			/// Own parameters only; the typed lookups and CollectParams add the father's entries
			/// for names missing here.
			/// </summary>
			public Dictionary<string, ComponentLibrary.ComponentClass.ParameterBase> Parameter = new Dictionary<string, ComponentLibrary.ComponentClass.ParameterBase>();
			
			/// <summary>
			/// Process-wide set of every parameter that has been given a history, keyed by instance
			/// with a dummy true value. The History setter adds to it under a lock on this
			/// dictionary, so any other code touching it must take the same lock.
			/// </summary>
			public static Dictionary<ComponentLibrary.ComponentClass.ParameterBase, bool> GlobalAllParameters = new Dictionary<ComponentLibrary.ComponentClass.ParameterBase, bool>();
		
			public ComponentClass(string id, ComponentLibrary.ComponentClass parent) {
				this.ident = id;
				this.father = parent;
				// Same naming rule as the factory key: under root, or with no parent, the name is
				// the bare id; otherwise it is the parent's name, a dot and the id.
				this.name = ((parent != null && parent.ident != "root") ? (parent.name + "." + this.ident) : this.ident);
				if (parent != null) {
					if (parent._f2d0b_ == null) {
						parent._f2d0b_ = new List<ComponentLibrary.ComponentClass>();
					}
					parent._f2d0b_.Add(this);
				}
			}

			/// <summary>
			/// Attaches an integer mapping to a parameter defined on this class itself; inherited
			/// parameters are not found. An unknown name throws from the indexer into the empty
			/// catch, so the call then does nothing.
			/// </summary>
			public void SetValueMapping(string paramName, Dictionary<string, int> mo_value_mapping) {
				try {
					ComponentLibrary.ComponentClass.ParameterBase ftcomponent_param = this.Parameter[paramName];
					if (ftcomponent_param != null) {
						ftcomponent_param.mo_value_mapping = mo_value_mapping;
					}
				} catch {
				}
			}

			/// <summary>
			/// Sets kind, visibility and lock flags of an own parameter and reports success. Names
			/// not defined on this class return false, because the indexer throws and the catch
			/// swallows the exception.
			/// </summary>
			public bool SetParamTag(string paramName, string tag_str, bool visible, bool locked) {
				try {
					ComponentLibrary.ComponentClass.ParameterBase ftcomponent_param = this.Parameter[paramName];
					if (ftcomponent_param != null) {
						ftcomponent_param.SetKind(tag_str);
						ftcomponent_param.Visible = visible;
						ftcomponent_param.Locked = locked;
						return true;
					}
				} catch {
				}
				return false;
			}

			/// <summary>
			/// Stores a position index on an own parameter; false for unknown names, with the same
			/// catch rule as above.
			/// </summary>
			public bool SetParamIndex(string paramName, int index) {
				try {
					ComponentLibrary.ComponentClass.ParameterBase ftcomponent_param = this.Parameter[paramName];
					if (ftcomponent_param != null) {
						ftcomponent_param.index = index;
						return true;
					}
				} catch {
				}
				return false;
			}

			/// <summary>
			/// Only real parameters accept a latency. Seconds become whole milliseconds by
			/// truncation, so 0.25 gives 250 and 0.0125 gives 12; the history recorder then skips
			/// unchanged values for that many milliseconds.
			/// </summary>
			public bool SetParamLatency(string paramName, double latency) {
				try {
					ComponentLibrary.ComponentClass.ParameterBase ftcomponent_param = this.Parameter[paramName];
					if (ftcomponent_param != null && ftcomponent_param is ComponentLibrary.ComponentClass.FTParameterReal) {
						((ComponentLibrary.ComponentClass.FTParameterReal)ftcomponent_param).latencyMs = (int)(latency * 1000.0);
						return true;
					}
				} catch {
				}
				return false;
			}

			/// <summary>
			/// Sets flag bit 16 (_f2d6b_) on an own parameter; false for unknown names.
			/// </summary>
			public bool MarkParam(string paramName) {
				try {
					ComponentLibrary.ComponentClass.ParameterBase ftcomponent_param = this.Parameter[paramName];
					if (ftcomponent_param != null) {
						ftcomponent_param._f2d6b_ = true;
						return true;
					}
				} catch {
				}
				return false;
			}

			/// <summary>
			/// Only real parameters accept a factor here; other kinds and unknown names return
			/// false.
			/// </summary>
			public bool SetParamFactor(string paramName, double factor) {
				try {
					ComponentLibrary.ComponentClass.ParameterBase ftcomponent_param = this.Parameter[paramName];
					if (ftcomponent_param != null && ftcomponent_param is ComponentLibrary.ComponentClass.FTParameterReal) {
						((ComponentLibrary.ComponentClass.FTParameterReal)ftcomponent_param).factor = factor;
						return true;
					}
				} catch {
				}
				return false;
			}

			/// <summary>
			/// Finds a real parameter by name on this class, creating it here when asked, or else
			/// searching up the father chain.
			/// </summary>
			private ComponentLibrary.ComponentClass.FTParameterReal GetRealParam(string paramName, string old_param_name, bool create) {
				ComponentLibrary.ComponentClass.ParameterBase param;
				// A name already present with another parameter kind gives null and stops the
				// search, so an own parameter of the wrong kind hides any real one on the father.
				if (this.Parameter.ContainsKey(paramName)) {
					param = this.Parameter[paramName];
					if (param is ComponentLibrary.ComponentClass.FTParameterReal) {
						return (ComponentLibrary.ComponentClass.FTParameterReal)param;
					}
					return null;
				} else {
					// Creation always adds to this class, even when a father defines the same
					// name. The new entry starts at zero and shadows the inherited one from then
					// on.
					if (create) {
						ComponentLibrary.ComponentClass.FTParameterReal ftparameterReal = new ComponentLibrary.ComponentClass.FTParameterReal(paramName, old_param_name, 0.0, 0.0, 0.0);
						this.Parameter.Add(paramName, ftparameterReal);
						return ftparameterReal;
					}
					// Inherited lookups never create, so a name missing everywhere walks up to the
					// root and yields null.
					if (this.father != null) {
						return this.father.GetRealParam(paramName, old_param_name, false);
					}
				}
				return null;
			}

			/// <summary>
			/// Same search and creation rules as GetRealParam, for int parameters created with
			/// value, min and max 0.
			/// </summary>
			private ComponentLibrary.ComponentClass.FTParameterInt GetIntParam(string paramName, string old_param_name, bool create) {
				ComponentLibrary.ComponentClass.ParameterBase param;
				if (this.Parameter.ContainsKey(paramName)) {
					param = this.Parameter[paramName];
					if (param is ComponentLibrary.ComponentClass.FTParameterInt) {
						return (ComponentLibrary.ComponentClass.FTParameterInt)param;
					}
					return null;
				} else {
					if (create) {
						ComponentLibrary.ComponentClass.FTParameterInt ftparameterInt = new ComponentLibrary.ComponentClass.FTParameterInt(paramName, old_param_name, 0, 0, 0);
						this.Parameter.Add(paramName, ftparameterInt);
						return ftparameterInt;
					}
					if (this.father != null) {
						return this.father.GetIntParam(paramName, old_param_name, false);
					}
				}
				return null;
			}

			/// <summary>
			/// Same search and creation rules as GetRealParam, for _c199_ text parameters created
			/// with an empty value.
			/// </summary>
			private ComponentLibrary.ComponentClass._c199_ GetStringParam(string paramName, string old_param_name, bool create) {
				ComponentLibrary.ComponentClass.ParameterBase param;
				if (this.Parameter.ContainsKey(paramName)) {
					param = this.Parameter[paramName];
					if (param is ComponentLibrary.ComponentClass._c199_) {
						return (ComponentLibrary.ComponentClass._c199_)param;
					}
					return null;
				} else {
					if (create) {
						ComponentLibrary.ComponentClass._c199_ ftparameterString = new ComponentLibrary.ComponentClass._c199_(paramName, old_param_name, "");
						this.Parameter.Add(paramName, ftparameterString);
						return ftparameterString;
					}
					if (this.father != null) {
						return this.father.GetStringParam(paramName, old_param_name, false);
					}
				}
				return null;
			}

			/// <summary>
			/// Same search and creation rules as GetRealParam, for _c19a_ bool parameters created
			/// false.
			/// </summary>
			private ComponentLibrary.ComponentClass._c19a_ GetBoolParam(string paramName, string old_param_name, bool create) {
				ComponentLibrary.ComponentClass.ParameterBase param;
				if (this.Parameter.ContainsKey(paramName)) {
					param = this.Parameter[paramName];
					if (param is ComponentLibrary.ComponentClass._c19a_) {
						return (ComponentLibrary.ComponentClass._c19a_)param;
					}
					return null;
				} else {
					if (create) {
						ComponentLibrary.ComponentClass._c19a_ ftparameterBool = new ComponentLibrary.ComponentClass._c19a_(paramName, old_param_name, false);
						this.Parameter.Add(paramName, ftparameterBool);
						return ftparameterBool;
					}
					if (this.father != null) {
						return this.father.GetBoolParam(paramName, old_param_name, false);
					}
				}
				return null;
			}

			/// <summary>
			/// Walks from this class up to the root and adds each name the first time it is seen,
			/// so a child's parameter wins over a father's parameter of the same name. Returns the
			/// same dictionary it was given.
			/// </summary>
			private Dictionary<string, ComponentLibrary.ComponentClass.ParameterBase> CollectParams(Dictionary<string, ComponentLibrary.ComponentClass.ParameterBase> param_list) {
				if (this.Parameter.Count > 0) {
					foreach (ComponentLibrary.ComponentClass.ParameterBase ftcomponent_param in this.Parameter.Values) {
						if (!param_list.ContainsKey(ftcomponent_param.name)) {
							param_list.Add(ftcomponent_param.name, ftcomponent_param);
						}
					}
				}
				if (this.father != null) {
					this.father.CollectParams(param_list);
				}
				return param_list;
			}

			/// <summary>
			/// Builds the full effective parameter set and returns clones, so an instance can
			/// change values without touching the class definitions. Each clone gets its own unit
			/// object but shares moUnit, extended data, value mapping and history with the class
			/// parameter.
			/// </summary>
			public Dictionary<string, ComponentLibrary.ComponentClass.ParameterBase> _f3919_() {
				Dictionary<string, ComponentLibrary.ComponentClass.ParameterBase> dictionary = new Dictionary<string, ComponentLibrary.ComponentClass.ParameterBase>();
				this.CollectParams(dictionary);
				Dictionary<string, ComponentLibrary.ComponentClass.ParameterBase> dictionary2 = new Dictionary<string, ComponentLibrary.ComponentClass.ParameterBase>(dictionary.Count);
				foreach (string key in dictionary.Keys) {
					ComponentLibrary.ComponentClass.ParameterBase ftcomponent_param = dictionary[key].Clone();
					dictionary2.Add(key, ftcomponent_param);
				}
				return dictionary2;
			}

			/// <summary>
			/// Slot lookup with the same pattern as the parameter lookups: own slot first, then
			/// creation on this class when asked, otherwise the father chain without creating.
			/// </summary>
			public ComponentLibrary.ComponentClass.FTSlot _f2de9_(string slot_name, bool create) {
				if (this.Slot.ContainsKey(slot_name)) {
					return this.Slot[slot_name];
				}
				if (create) {
					ComponentLibrary.ComponentClass.FTSlot ftslot = new ComponentLibrary.ComponentClass.FTSlot(slot_name);
					this.Slot.Add(slot_name, ftslot);
					return ftslot;
				}
				if (this.father != null) {
					return this.father._f2de9_(slot_name, false);
				}
				return null;
			}

			/// <summary>
			/// Returns the first value of a string slot, own or inherited. The result is null when
			/// the slot is missing or has another type.
			/// </summary>
			public string _f1997_(string slot_name) {
				ComponentLibrary.ComponentClass.FTSlot ftslot = this._f2de9_(slot_name, false);
				if (ftslot != null && ftslot.type == ComponentLibrary.ComponentClass.FTSlot.SlotType.STRING) {
					return ftslot.StringValue;
				}
				return null;
			}

			/// <summary>
			/// False both for a missing slot and for a slot of another type, so absent and false
			/// look the same to callers.
			/// </summary>
			public bool GetSlotBool(string slot_name) {
				ComponentLibrary.ComponentClass.FTSlot ftslot = this._f2de9_(slot_name, false);
				if (ftslot != null && ftslot.type == ComponentLibrary.ComponentClass.FTSlot.SlotType.BOOLEAN) {
					return ftslot.BoolValue;
				}
				return false;
			}

			/// <summary>
			/// Returns the n-th value of a string slot built up with AddSlotString. An n outside 0
			/// to Count − 1 gives null instead of throwing.
			/// </summary>
			public string _f1997_(string slot_name, int n) {
				ComponentLibrary.ComponentClass.FTSlot ftslot = this._f2de9_(slot_name, false);
				if (ftslot != null && ftslot.type == ComponentLibrary.ComponentClass.FTSlot.SlotType.STRING && n >= 0 && n < ftslot.values.Count) {
					return (string)ftslot.values[n];
				}
				return null;
			}

			/// <summary>
			/// Creates the slot on this class if needed, even when the father has one, so the
			/// father keeps its own value. The type is forced to STRING and the value list
			/// collapses to this single entry.
			/// </summary>
			public void SetSlotString(string slot_name, string value) {
				ComponentLibrary.ComponentClass.FTSlot ftslot = this._f2de9_(slot_name, true);
				ftslot.type = ComponentLibrary.ComponentClass.FTSlot.SlotType.STRING;
				ftslot.StringValue = value;
			}

			/// <summary>
			/// Appends to the value list instead of replacing it, so repeated calls build a list
			/// that is read back by index. An existing slot of another type is retyped to STRING
			/// and keeps its old values.
			/// </summary>
			public void AddSlotString(string slot_name, string value) {
				ComponentLibrary.ComponentClass.FTSlot ftslot = this._f2de9_(slot_name, true);
				ftslot.type = ComponentLibrary.ComponentClass.FTSlot.SlotType.STRING;
				ftslot.values.Add(value);
			}

			/// <summary>
			/// Like SetSlotString, but stores a single int and retypes the slot to INT.
			/// </summary>
			public void SetSlotInt(string slot_name, int value) {
				ComponentLibrary.ComponentClass.FTSlot ftslot = this._f2de9_(slot_name, true);
				ftslot.type = ComponentLibrary.ComponentClass.FTSlot.SlotType.INT;
				ftslot.IntValue = value;
			}

			/// <summary>
			/// Like SetSlotString, but stores a single bool and retypes the slot to BOOLEAN;
			/// GetSlotBool reads it back.
			/// </summary>
			public void SetSlotBool(string slot_name, bool value) {
				ComponentLibrary.ComponentClass.FTSlot ftslot = this._f2de9_(slot_name, true);
				ftslot.type = ComponentLibrary.ComponentClass.FTSlot.SlotType.BOOLEAN;
				ftslot.BoolValue = value;
			}

			/// <summary>
			/// Creates or reuses the own real parameter, then sets the model unit before the entry
			/// unit and the values. The order matters because SetValue, SetMinValue and SetMaxValue
			/// convert from unit_str into moUnit. With an empty unit_str the numbers are stored as
			/// given, and an existing parameter is overwritten rather than merged.
			/// </summary>
			public ComponentLibrary.ComponentClass.FTParameterReal AddParam(string paramName, string old_param_name, string unit_str, string mo_unit_str, double value, double min, double max) {
				ComponentLibrary.ComponentClass.FTParameterReal ftparameterReal = this.GetRealParam(paramName, old_param_name, true);
				if (!string.IsNullOrEmpty(mo_unit_str)) {
					ftparameterReal.moUnit = ComponentLibrary.ComponentClass.ParameterUnit.GetParameterUnit(mo_unit_str);
				}
				if (!string.IsNullOrEmpty(unit_str)) {
					ftparameterReal.unit = ComponentLibrary.ComponentClass.ParameterUnit.GetParameterUnit(unit_str);
				}
				ftparameterReal.SetValue(value, unit_str);
				ftparameterReal.SetMinValue(min, unit_str);
				ftparameterReal.SetMaxValue(max, unit_str);
				return ftparameterReal;
			}

			/// <summary>
			/// Same as the previous overload, and also stores the start value in model units and
			/// sets the HasStartValue flag.
			/// </summary>
			public ComponentLibrary.ComponentClass.FTParameterReal AddParam(string paramName, string old_param_name, string unit_str, string mo_unit_str, double value, double min, double max, double start_value) {
				ComponentLibrary.ComponentClass.FTParameterReal ftparameterReal = this.GetRealParam(paramName, old_param_name, true);
				if (!string.IsNullOrEmpty(mo_unit_str)) {
					ftparameterReal.moUnit = ComponentLibrary.ComponentClass.ParameterUnit.GetParameterUnit(mo_unit_str);
				}
				if (!string.IsNullOrEmpty(unit_str)) {
					ftparameterReal.unit = ComponentLibrary.ComponentClass.ParameterUnit.GetParameterUnit(unit_str);
				}
				ftparameterReal.SetValue(value, unit_str);
				ftparameterReal.SetMinValue(min, unit_str);
				ftparameterReal.SetMaxValue(max, unit_str);
				ftparameterReal.SetStartValue(start_value, unit_str);
				ftparameterReal.HasStartValue = true;
				return ftparameterReal;
			}

			/// <summary>
			/// Stores value and bounds directly, with no unit handling. The slider bounds keep the
			/// values given at creation, which are 0 for a newly created parameter.
			/// </summary>
			public ComponentLibrary.ComponentClass.FTParameterInt AddParam(string paramName, string old_param_name, int value, int min, int max) {
				ComponentLibrary.ComponentClass.FTParameterInt ftparameterInt = this.GetIntParam(paramName, old_param_name, true);
				ftparameterInt.intValue = value;
				ftparameterInt.min = min;
				ftparameterInt.max = max;
				return ftparameterInt;
			}

			/// <summary>
			/// Same as the previous overload, plus a start value and the HasStartValue flag.
			/// </summary>
			public ComponentLibrary.ComponentClass.FTParameterInt AddParam(string paramName, string old_param_name, int value, int min, int max, int start_value) {
				ComponentLibrary.ComponentClass.FTParameterInt ftparameterInt = this.GetIntParam(paramName, old_param_name, true);
				ftparameterInt.intValue = value;
				ftparameterInt.min = min;
				ftparameterInt.max = max;
				ftparameterInt.int_start_val = start_value;
				ftparameterInt.HasStartValue = true;
				return ftparameterInt;
			}

			/// <summary>
			/// Sets the text value of an own or newly created text parameter; no start value is
			/// recorded.
			/// </summary>
			public ComponentLibrary.ComponentClass._c199_ AddParam(string paramName, string old_param_name, string value) {
				ComponentLibrary.ComponentClass._c199_ ftparameterString = this.GetStringParam(paramName, old_param_name, true);
				ftparameterString.stringValue = value;
				return ftparameterString;
			}

			/// <summary>
			/// Sets the text value and start value and marks the start value as present.
			/// </summary>
			public ComponentLibrary.ComponentClass._c199_ AddParam(string paramName, string old_param_name, string value, string start_value) {
				ComponentLibrary.ComponentClass._c199_ ftparameterString = this.GetStringParam(paramName, old_param_name, true);
				ftparameterString.stringValue = value;
				ftparameterString.string_start_val = start_value;
				ftparameterString.HasStartValue = true;
				return ftparameterString;
			}

			/// <summary>
			/// Sets the value of an own or newly created bool parameter.
			/// </summary>
			public ComponentLibrary.ComponentClass._c19a_ AddParam(string paramName, string old_param_name, bool value) {
				ComponentLibrary.ComponentClass._c19a_ ftparameterBool = this.GetBoolParam(paramName, old_param_name, true);
				ftparameterBool.boolValue = value;
				return ftparameterBool;
			}

			/// <summary>
			/// Sets the bool value and start value and marks the start value as present.
			/// </summary>
			public ComponentLibrary.ComponentClass._c19a_ AddParam(string paramName, string old_param_name, bool value, bool start_value) {
				ComponentLibrary.ComponentClass._c19a_ ftparameterBool = this.GetBoolParam(paramName, old_param_name, true);
				ftparameterBool.boolValue = value;
				ftparameterBool.bool_start_val = start_value;
				ftparameterBool.HasStartValue = true;
				return ftparameterBool;
			}

			/// <summary>
			/// Base unit holder, which by itself stands for no unit: GetUnitString is null,
			/// GetUnitValue returns the value unchanged and IsMetric is true. Each subclass stores
			/// one selected enum member and converts through FTConvert.Value2Value.
			/// </summary>
			public class ParameterUnit
			{
				/// <summary>
				/// Tests the unit text against FTConvert predicates in a fixed order and builds the
				/// subclass for the first match. If a text satisfies several predicates, the
				/// earlier test decides, so reordering the tests can change which kind a parameter
				/// gets.
				/// </summary>
				public static ComponentLibrary.ComponentClass.ParameterUnit GetParameterUnit(string unit_str) {
					if (FTConvert._f2fe6_(unit_str)) {
						return new ParameterUnit.LengthUnit(unit_str);
					}
					if (FTConvert._f2fec_(unit_str)) {
						return new ParameterUnit.UnitKindB(unit_str);
					}
					if (FTConvert._f2ffe_(unit_str)) {
						return new ParameterUnit.UnitKindC(unit_str);
					}
					if (FTConvert._f2ff2_(unit_str)) {
						return new ParameterUnit.UnitKindD(unit_str);
					}
					if (FTConvert._f2ff8_(unit_str)) {
						return new ParameterUnit.UnitKindE(unit_str);
					}
					if (FTConvert._f3004_(unit_str)) {
						return new ParameterUnit.UnitKindF(unit_str);
					}
					if (FTConvert._f300a_(unit_str)) {
						return new ParameterUnit.UnitKindG(unit_str);
					}
					if (FTConvert._f3010_(unit_str)) {
						return new ParameterUnit.UnitKindH(unit_str);
					}
					if (FTConvert._f3016_(unit_str)) {
						return new ParameterUnit.UnitKindI(unit_str);
					}
					if (FTConvert._f301c_(unit_str)) {
						return new ParameterUnit.UnitKindJ(unit_str);
					}
					if (FTConvert._f3022_(unit_str)) {
						return new ParameterUnit.PressureUnit(unit_str);
					}
					if (FTConvert._f3028_(unit_str)) {
						return new ParameterUnit.UnitKindL(unit_str);
					}
					if (FTConvert._f3070_(unit_str)) {
						return new ParameterUnit.UnitKindAG(unit_str);
					}
					if (FTConvert._f302e_(unit_str)) {
						return new ParameterUnit.UnitKindM(unit_str);
					}
					if (FTConvert._f3034_(unit_str)) {
						return new ParameterUnit.UnitKindN(unit_str);
					}
					if (FTConvert._f303a_(unit_str)) {
						return new ParameterUnit.UnitKindO(unit_str);
					}
					if (FTConvert._f3040_(unit_str)) {
						return new ParameterUnit.UnitKindP(unit_str);
					}
					if (FTConvert._f3046_(unit_str)) {
						return new ParameterUnit.UnitKindQ(unit_str);
					}
					if (FTConvert._f304c_(unit_str)) {
						return new ParameterUnit.UnitKindR(unit_str);
					}
					if (FTConvert._f3052_(unit_str)) {
						return new ParameterUnit.UnitKindT(unit_str);
					}
					if (FTConvert._f3058_(unit_str)) {
						return new ParameterUnit.UnitKindU(unit_str);
					}
					if (FTConvert._f305e_(unit_str)) {
						return new ParameterUnit.UnitKindV(unit_str);
					}
					if (FTConvert._f306a_(unit_str)) {
						return new ParameterUnit.UnitKindW(unit_str);
					}
					if (FTConvert._f3064_(unit_str)) {
						return new ParameterUnit.UnitKindS(unit_str);
					}
					if (FTConvert._f3076_(unit_str)) {
						return new ParameterUnit.UnitKindX(unit_str);
					}
					if (FTConvert._f307c_(unit_str)) {
						return new ParameterUnit.UnitKindY(unit_str);
					}
					if (FTConvert._f3082_(unit_str)) {
						return new ParameterUnit.UnitKindZ(unit_str);
					}
					if (FTConvert._f3088_(unit_str)) {
						return new ParameterUnit.UnitKindAA(unit_str);
					}
					if (FTConvert._f308e_(unit_str)) {
						return new ParameterUnit.UnitKindAB(unit_str);
					}
					if (FTConvert._f3094_(unit_str)) {
						return new ParameterUnit.UnitKindAC(unit_str);
					}
					if (FTConvert._f309a_(unit_str)) {
						return new ParameterUnit.UnitKindAD(unit_str);
					}
					if (FTConvert._f30a0_(unit_str)) {
						return new ParameterUnit.UnitKindAE(unit_str);
					}
					if (FTConvert._f30a6_(unit_str)) {
						return new ParameterUnit.UnitKindAF(unit_str);
					}
					if (FTConvert._f30ac_(unit_str)) {
						return new ParameterUnit.UnitKindAH(unit_str);
					}
					// Unmatched text falls back to the base unit, which converts nothing, so a
					// parameter with it keeps values exactly as entered.
					return new ComponentLibrary.ComponentClass.ParameterUnit();
				}

				/// <summary>
				/// Converts a value held in this unit into the unit of the argument by passing the
				/// argument's unit text to GetUnitValue; for a base-unit argument that text is
				/// null.
				/// </summary>
				public virtual double Convert(double val, ComponentLibrary.ComponentClass.ParameterUnit unit) {
					return this.GetUnitValue(val, unit.GetUnitString());
				}

				public virtual string[] GetUnitStrings() {
					return null;
				}

				/// <summary>
				/// Only PressureUnit overrides this overload, so every other kind ignores the flag.
				/// </summary>
				public virtual string[] GetUnitStrings(bool pneu_units) {
					return this.GetUnitStrings();
				}

				/// <summary>
				/// Defaults to true, so kinds without an override count as metric: ToMetric never
				/// switches them, and ToImperial's general branch reaches only the kinds listed
				/// there.
				/// </summary>
				public virtual bool IsMetric {
					get {
						return true;
					}
				}

				public virtual string GetUnitString() {
					return null;
				}

				public virtual void SetUnit(string unit_str) {
				}

				public virtual double GetUnitValue(double val, string unit_str) {
					return val;
				}

				/// <summary>
				/// A shallow copy is enough, since the subclasses hold only an enum value.
				/// </summary>
				public ComponentLibrary.ComponentClass.ParameterUnit Clone() {
					return (ComponentLibrary.ComponentClass.ParameterUnit)base.MemberwiseClone();
				}

				/// <summary>
				/// Length kind on FTUnitLength; feet and inches count as non-metric.
				/// </summary>
				public class LengthUnit : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitLength selected;

					public override bool IsMetric {
						get {
							return this.selected != FTUnitLength.Unit_ft && this.selected != FTUnitLength.Unit_in;
						}
					}

					public LengthUnit(string unit_str) {
						this.selected = FTUnitLength.Unit_m;
						this.selected = FTConvert.GetFTUnitLength(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert.GetFTUnitLength(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert.GetUnitLengthList();
					}

					public override string GetUnitString() {
						return FTConvert.GetUnitLengthStr(this.selected);
					}

					/// <summary>
					/// Converts from the selected length unit into the unit named by unit_str
					/// through FTConvert.Value2Value. Every kind below follows this same pattern
					/// with its own enum.
					/// </summary>
					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				/// <summary>
				/// Time kind on FTUnitTime, with no IsMetric override.
				/// </summary>
				public class UnitKindB : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitTime selected;

					public UnitKindB(string unit_str) {
						this.selected = FTConvert._f2fed_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f2fed_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f2feb_();
					}

					public override string GetUnitString() {
						return FTConvert._f2fee_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				/// <summary>
				/// Angle kind on FTUnitAngle, with no IsMetric override.
				/// </summary>
				public class UnitKindC : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitAngle selected;

					public UnitKindC(string unit_str) {
						this.selected = FTConvert._f2fff_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f2fff_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert.GetUnitAngleList();
					}

					public override string GetUnitString() {
						return FTConvert._f3000_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				/// <summary>
				/// Area kind on FTUnitArea; square inches count as non-metric.
				/// </summary>
				public class UnitKindD : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitArea selected = FTUnitArea.Unit_cm2;

					public override bool IsMetric {
						get {
							return this.selected != FTUnitArea.Unit_in2;
						}
					}

					public UnitKindD(string unit_str) {
						this.selected = FTConvert._f2ff3_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f2ff3_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f2ff1_();
					}

					public override string GetUnitString() {
						return FTConvert._f2ff4_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				/// <summary>
				/// Volume kind on FTUnitVolume; UK and US gallons count as non-metric.
				/// </summary>
				public class UnitKindE : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitVolume selected;

					public override bool IsMetric {
						get {
							return this.selected != FTUnitVolume.Unit_UKgal && this.selected != FTUnitVolume.Unit_USgal;
						}
					}

					public UnitKindE(string unit_str) {
						this.selected = FTConvert._f2ff9_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f2ff9_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f2ff7_();
					}

					public override string GetUnitString() {
						return FTConvert._f2ffa_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				/// <summary>
				/// Velocity kind on FTUnitVelocity; ft/s, in/s and mph count as non-metric.
				/// </summary>
				public class UnitKindF : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitVelocity selected;

					public override bool IsMetric {
						get {
							return this.selected != FTUnitVelocity.Unit_ft_s && this.selected != FTUnitVelocity.Unit_in_s && this.selected != FTUnitVelocity.Unit_mph;
						}
					}

					public UnitKindF(string unit_str) {
						this.selected = FTConvert._f3005_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f3005_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f3003_();
					}

					public override string GetUnitString() {
						return FTConvert._f3006_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				public class UnitKindG : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitAcceleration selected;

					public UnitKindG(string unit_str) {
						this.selected = FTConvert._f300b_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f300b_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f3009_();
					}

					public override string GetUnitString() {
						return FTConvert._f300c_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				/// <summary>
				/// Force kind on FTUnitForce; lbf counts as non-metric.
				/// </summary>
				public class UnitKindH : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitForce selected;

					public override bool IsMetric {
						get {
							return this.selected != FTUnitForce.Unit_lbf;
						}
					}

					public UnitKindH(string unit_str) {
						this.selected = FTConvert._f3011_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f3011_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f300f_();
					}

					public override string GetUnitString() {
						return FTConvert._f3012_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				/// <summary>
				/// Mass kind on FTUnitMass; lbs counts as non-metric.
				/// </summary>
				public class UnitKindI : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitMass selected;

					public override bool IsMetric {
						get {
							return this.selected != FTUnitMass.Unit_lbs;
						}
					}

					public UnitKindI(string unit_str) {
						this.selected = FTConvert._f3017_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f3017_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f3015_();
					}

					public override string GetUnitString() {
						return FTConvert._f3018_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				/// <summary>
				/// Selects an FTUnitPressure value; psi counts as non-metric.
				/// </summary>
				public class UnitKindJ : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitPressure selected = FTUnitPressure.Unit_MPa;

					public override bool IsMetric {
						get {
							return this.selected != FTUnitPressure.Unit_psi;
						}
					}

					public UnitKindJ(string unit_str) {
						this.selected = FTConvert._f301d_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f301d_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f301b_();
					}

					public override string GetUnitString() {
						return FTConvert._f301e_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				/// <summary>
				/// Selects an FTUnitFlow value; UK and US gallons per minute count as non-metric.
				/// This is the only kind whose unit list depends on the pneumatic flag, and the
				/// flagless overload asks for the list with the flag false.
				/// </summary>
				public class PressureUnit : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitFlow selected;

					public override bool IsMetric {
						get {
							return this.selected != FTUnitFlow.Unit_UKgal_min && this.selected != FTUnitFlow.Unit_USgal_min;
						}
					}

					public PressureUnit(string unit_str) {
						this.selected = FTConvert._f3023_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f3023_(unit_str);
					}

					public override string[] GetUnitStrings(bool pneu_units) {
						return FTConvert._f3021_(pneu_units);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f3021_(false);
					}

					public override string GetUnitString() {
						return FTConvert._f3024_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				public class UnitKindL : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitAngularVelocity selected;

					public UnitKindL(string unit_str) {
						this.selected = FTConvert._f3029_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f3029_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f3027_();
					}

					public override string GetUnitString() {
						return FTConvert._f302a_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				public class UnitKindM : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitCurrent selected;

					public UnitKindM(string unit_str) {
						this.selected = FTConvert._f302f_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f302f_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f302d_();
					}

					public override string GetUnitString() {
						return FTConvert._f3030_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				public class UnitKindN : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitVoltage selected;

					public UnitKindN(string unit_str) {
						this.selected = FTConvert._f3035_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f3035_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f3033_();
					}

					public override string GetUnitString() {
						return FTConvert._f3036_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				public class UnitKindO : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitResistance selected;

					public UnitKindO(string unit_str) {
						this.selected = FTConvert._f303b_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f303b_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f3039_();
					}

					public override string GetUnitString() {
						return FTConvert._f303c_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				public class UnitKindP : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitCapacitance selected = FTUnitCapacitance.Unit_uF;

					public UnitKindP(string unit_str) {
						this.selected = FTConvert._f3041_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f3041_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f303f_();
					}

					public override string GetUnitString() {
						return FTConvert._f3042_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				public class UnitKindQ : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitInductance selected;

					public UnitKindQ(string unit_str) {
						this.selected = FTConvert._f3047_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f3047_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f3045_();
					}

					public override string GetUnitString() {
						return FTConvert._f3048_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				public class UnitKindR : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitFrequency selected;

					public UnitKindR(string unit_str) {
						this.selected = FTConvert._f304d_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f304d_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f304b_();
					}

					public override string GetUnitString() {
						return FTConvert._f304e_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				/// <summary>
				/// Torque kind on FTUnitTorque; ft·lb and in·lb count as non-metric.
				/// </summary>
				public class UnitKindS : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitTorque selected;

					public override bool IsMetric {
						get {
							return this.selected != FTUnitTorque.Unit_ftlb && this.selected != FTUnitTorque.Unit_inlb;
						}
					}

					public UnitKindS(string unit_str) {
						this.selected = FTConvert._f3065_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f3065_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f3063_();
					}

					public override string GetUnitString() {
						return FTConvert._f3066_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				public class UnitKindT : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitPower selected;

					public UnitKindT(string unit_str) {
						this.selected = FTConvert._f3053_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f3053_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f3051_();
					}

					public override string GetUnitString() {
						return FTConvert._f3054_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				public class UnitKindU : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitApparentPower selected;

					public UnitKindU(string unit_str) {
						this.selected = FTConvert._f3059_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f3059_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f3057_();
					}

					public override string GetUnitString() {
						return FTConvert._f305a_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				public class UnitKindV : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitReactivePower selected = FTUnitReactivePower.Unit_kvar;

					public UnitKindV(string unit_str) {
						this.selected = FTConvert._f305f_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f305f_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f305d_();
					}

					public override string GetUnitString() {
						return FTConvert._f3060_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				public class UnitKindW : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitTemperature selected = FTUnitTemperature.Unit_F;

					public UnitKindW(string unit_str) {
						this.selected = FTConvert._f306b_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f306b_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f3069_();
					}

					public override string GetUnitString() {
						return FTConvert._f306c_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				public class UnitKindX : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitDensity selected;

					public UnitKindX(string unit_str) {
						this.selected = FTConvert._f3077_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f3077_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f3075_();
					}

					public override string GetUnitString() {
						return FTConvert._f3078_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				public class UnitKindY : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitKinViscosity selected = FTUnitKinViscosity.Unit_cSt;

					public UnitKindY(string unit_str) {
						this.selected = FTConvert._f307d_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f307d_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f307b_();
					}

					public override string GetUnitString() {
						return FTConvert._f307e_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				public class UnitKindZ : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitSpecificHeat selected = FTUnitSpecificHeat.Unit_kJ_kgK;

					public UnitKindZ(string unit_str) {
						this.selected = FTConvert._f3083_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f3083_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f3081_();
					}

					public override string GetUnitString() {
						return FTConvert._f3084_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				/// <summary>
				/// Selects an FTUnitResChannelSens value; two of its members count as non-metric.
				/// </summary>
				public class UnitKindAA : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitResChannelSens selected;

					public override bool IsMetric {
						get {
							return this.selected != FTUnitResChannelSens.Unit_bar_min2_l2 && this.selected != FTUnitResChannelSens.Unit_psi_min2_UKgal2;
						}
					}

					public UnitKindAA(string unit_str) {
						this.selected = FTConvert._f3089_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f3089_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f3087_();
					}

					public override string GetUnitString() {
						return FTConvert._f308a_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				/// <summary>
				/// Selects an FTUnitDamping value; the lbf·s per inch and per foot members count as
				/// non-metric.
				/// </summary>
				public class UnitKindAB : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitDamping selected;

					public override bool IsMetric {
						get {
							return this.selected != FTUnitDamping.Unit_lbfs_in && this.selected != FTUnitDamping.Unit_lbfs_ft;
						}
					}

					public UnitKindAB(string unit_str) {
						this.selected = FTConvert._f308f_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f308f_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f308d_();
					}

					public override string GetUnitString() {
						return FTConvert._f3090_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				/// <summary>
				/// Selects an FTUnitNonResChannelSens value; the gallon-per-minute-per-psi members
				/// count as non-metric.
				/// </summary>
				public class UnitKindAC : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitNonResChannelSens selected;

					public override bool IsMetric {
						get {
							return this.selected != FTUnitNonResChannelSens.Unit_UKgal_minpsi && this.selected != FTUnitNonResChannelSens.Unit_USgal_minpsi;
						}
					}

					public UnitKindAC(string unit_str) {
						this.selected = FTConvert._f3095_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f3095_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f3093_();
					}

					public override string GetUnitString() {
						return FTConvert._f3096_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				/// <summary>
				/// Selects an FTUnitLoadSpringSens value; the ft·lbs and in·lbs members count as
				/// non-metric.
				/// </summary>
				public class UnitKindAD : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitLoadSpringSens selected;

					public override bool IsMetric {
						get {
							return this.selected != FTUnitLoadSpringSens.Unit_ftlbs_rad && this.selected != FTUnitLoadSpringSens.Unit_inlbs_rad;
						}
					}

					public UnitKindAD(string unit_str) {
						this.selected = FTConvert._f309b_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f309b_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f3099_();
					}

					public override string GetUnitString() {
						return FTConvert._f309c_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				/// <summary>
				/// Selects an FTUnitMomentOfInertia value; lb·ft² counts as non-metric.
				/// </summary>
				public class UnitKindAE : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitMomentOfInertia selected;

					public override bool IsMetric {
						get {
							return this.selected != FTUnitMomentOfInertia.Unit_lbft2;
						}
					}

					public UnitKindAE(string unit_str) {
						this.selected = FTConvert._f30a1_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f30a1_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f309f_();
					}

					public override string GetUnitString() {
						return FTConvert._f30a2_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				public class UnitKindAF : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitResPressure selected;

					public UnitKindAF(string unit_str) {
						this.selected = FTConvert._f30a7_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f30a7_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f30a5_();
					}

					public override string GetUnitString() {
						return FTConvert._f30a8_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				public class UnitKindAG : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitPercent selected;

					public UnitKindAG(string unit_str) {
						this.selected = FTConvert._f3071_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f3071_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f306f_();
					}

					public override string GetUnitString() {
						return FTConvert._f3072_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}

				public class UnitKindAH : ComponentLibrary.ComponentClass.ParameterUnit
				{
					
					public FTUnitSpecResistance selected;

					public UnitKindAH(string unit_str) {
						this.selected = FTConvert._f30ad_(unit_str);
					}

					public override void SetUnit(string unit_str) {
						this.selected = FTConvert._f30ad_(unit_str);
					}

					public override string[] GetUnitStrings() {
						return FTConvert._f30ab_();
					}

					public override string GetUnitString() {
						return FTConvert._f30ae_(this.selected);
					}

					public override double GetUnitValue(double val, string unit_str) {
						return FTConvert.Value2Value(val, this.selected, unit_str);
					}
				}
			}

			/// <summary>
			/// Common state of all parameter kinds: naming and label data, the kind tag, a
			/// bit-packed flag word, units, optional controller data and an optional shared value
			/// history. The virtual setters and getters here return false, 0 or null, or do
			/// nothing. A call on a kind that does not override one is therefore ignored without
			/// error.
			/// </summary>
			public abstract class ParameterBase
			{
				
				public string name;
		
				public string shortName;
		
				public string _f2d65_;
		
				public string display_name;

				/// <summary> Text id of the parameter's label (a translation key). </summary>
				public string _f9d2_;
		
				public string constraints;
		
				public string group;
		
				/// <summary>
				/// Shows the label from extended data when set, else shortName, else name.
				/// </summary>
				public string DisplayLabel {
					get {
						if (!string.IsNullOrEmpty(this._f9d6_)) {
							return this._f9d6_;
						}
						if (!string.IsNullOrEmpty(this.shortName)) {
							return this.shortName;
						}
						return this.name;
					}
				}

				public string tooltip;

				public int precision;
		
				public string popup;
		
				public string switch_sound;
		
				/// <summary>
				/// Bit field behind Locked (1), Visible (2), HasStartValue (4), UseDisplayValue (8)
				/// and _f2d6b_ (16); the initial 2 makes every new parameter visible and unlocked.
				/// Each setter clears its own bit with the complement mask; for example, −3 keeps
				/// every bit but 2.
				/// </summary>
				private short flags = 2;

				/// <summary>
				/// Created lazily by the setters below, so parameters without controller or label
				/// data carry no extra object.
				/// </summary>
				public ParameterBase._c195_ extended;

				/// <summary>
				/// Maps text values to integers; _c199_ uses it in reverse to turn an integer back
				/// into the first key whose value matches.
				/// </summary>
				public Dictionary<string, int> mo_value_mapping;

				public bool Locked {
					get {
						return (this.flags & 1) == 1;
					}
					set {
						if (value) {
							this.flags |= 1;
							return;
						}
						this.flags &= -2;
					}
				}

				public bool Visible {
					get {
						return (this.flags & 2) == 2;
					}
					set {
						if (value) {
							this.flags |= 2;
							return;
						}
						this.flags &= -3;
					}
				}

				public bool HasStartValue {
					get {
						return (this.flags & 4) == 4;
					}
					set {
						if (value) {
							this.flags |= 4;
							return;
						}
						this.flags &= -5;
					}
				}

				public bool UseDisplayValue {
					get {
						return (this.flags & 8) == 8;
					}
					set {
						if (value) {
							this.flags |= 8;
							return;
						}
						this.flags &= -9;
					}
				}

				/// <summary>
				/// Set through SetParamIndex; stays −1 until then.
				/// </summary>
				public int index = -1;

				public bool _f2d6b_ {
					get {
						return (this.flags & 16) == 16;
					}
					set {
						if (value) {
							this.flags |= 16;
							return;
						}
						this.flags &= -17;
					}
				}

				public double factor = 1.0;

				/// <summary>
				/// Kind tag written by SetKind; a new parameter holds Variable, the first member of
				/// the enum.
				/// </summary>
				public ParameterBase._f2d63_ _f2d64_;

				/// <summary>
				/// Entry and display unit, replaced by AddParam when unit text is given. moUnit
				/// below is the unit that the stored value is kept in.
				/// </summary>
				public ComponentLibrary.ComponentClass.ParameterUnit unit = new ComponentLibrary.ComponentClass.ParameterUnit();

				public ComponentLibrary.ComponentClass.ParameterUnit moUnit = new ComponentLibrary.ComponentClass.ParameterUnit();

				/// <summary>
				/// Returns 10, the same rate ValueHistory uses by default.
				/// </summary>
				public int DefaultIntervalsPerSecond() {
					return 10;
				}

				/// <summary>
				/// Unlike the label and numeric setters below, the ControllerAxis and
				/// ControllerDevice setters create extended data even when given null.
				/// </summary>
				public string ControllerAxis {
					get {
						if (this.extended != null) {
							return this.extended.controllerAxis;
						}
						return null;
					}
					set {
						if (this.extended == null) {
							this.extended = new ParameterBase._c195_();
						}
						this.extended.controllerAxis = value;
					}
				}

				public string ControllerDevice {
					get {
						if (this.extended != null) {
							return this.extended.controllerDevice;
						}
						return null;
					}
					set {
						if (this.extended == null) {
							this.extended = new ParameterBase._c195_();
						}
						this.extended.controllerDevice = value;
					}
				}

				/// <summary>
				/// The setters of this label and of the three controller numbers skip creating
				/// extended data when given their default: null, 0 or NaN. The getters return those
				/// same defaults when extended data is absent, so reads come out the same either
				/// way.
				/// </summary>
				public string _f9d6_ {
					get {
						if (this.extended != null) {
							return this.extended.label;
						}
						return null;
					}
					set {
						if (this.extended == null) {
							if (value == null) {
								return;
							}
							this.extended = new ParameterBase._c195_();
						}
						this.extended.label = value;
					}
				}

				public int _f2d72_ {
					get {
						if (this.extended != null) {
							return this.extended.controllerIndex;
						}
						return 0;
					}
					set {
						if (this.extended == null) {
							if (value == 0) {
								return;
							}
							this.extended = new ParameterBase._c195_();
						}
						this.extended.controllerIndex = value;
					}
				}

				public double _f2d73_ {
					get {
						if (this.extended != null) {
							return this.extended.controllerMin;
						}
						return double.NaN;
					}
					set {
						if (this.extended == null) {
							if (double.IsNaN(value)) {
								return;
							}
							this.extended = new ParameterBase._c195_();
						}
						this.extended.controllerMin = value;
					}
				}

				public double _f2d74_ {
					get {
						if (this.extended != null) {
							return this.extended.controllerMax;
						}
						return double.NaN;
					}
					set {
						if (this.extended == null) {
							if (double.IsNaN(value)) {
								return;
							}
							this.extended = new ParameterBase._c195_();
						}
						this.extended.controllerMax = value;
					}
				}

				/// <summary>
				/// Controller binding and label data. controllerMin and controllerMax start as NaN,
				/// and ControllerDeadZone defaults to 5.
				/// </summary>
				public class _c195_
				{
					
					public string controllerDevice;
			
					public string controllerAxis;
			
					public int controllerIndex;
			
					public int ControllerDeadZone = 5;
			
					public string label;

					public double controllerMin = double.NaN;

					public double controllerMax = double.NaN;

					/// <summary>
					/// Shallow copy, which is enough because all fields are strings and numbers.
					/// </summary>
					public ParameterBase._c195_ Clone() {
						return (ParameterBase._c195_)base.MemberwiseClone();
					}
				}

				public ParameterBase.ValueHistory History {
					get {
						return this.history;
					}
					// Assigning disposes whatever history was held before, even if other
					// parameters still count it. It then counts the new history and registers this
					// parameter in GlobalAllParameters under a lock on that dictionary.
					set {
						if (this.history != null) {
							this.history.Dispose();
						}
						this.history = value;
						if (this.history != null) {
							this.history.refCount++;
							Dictionary<ComponentLibrary.ComponentClass.ParameterBase, bool> globalAllParameters;
							Monitor.Enter(globalAllParameters = ComponentLibrary.ComponentClass.GlobalAllParameters);
							try {
								if (!ComponentLibrary.ComponentClass.GlobalAllParameters.ContainsKey(this)) {
									ComponentLibrary.ComponentClass.GlobalAllParameters.Add(this, true);
								}
							} finally {
								Monitor.Exit(globalAllParameters);
							}
						}
					}
				}

				private ParameterBase.ValueHistory history;

				/// <summary>
				/// Shows display_name when set, else name; a parameter without a name throws here.
				/// </summary>
				public override string ToString() {
					if (!string.IsNullOrEmpty(this.display_name)) {
						return this.display_name;
					}
					return this.name.ToString();
				}

				/// <summary>
				/// MemberwiseClone shares every reference field; only unit is copied, so changing
				/// the clone's entry unit leaves the original alone. The shared history gains one
				/// count, so finalizing either copy does not release it while the other still
				/// counts it.
				/// </summary>
				public ComponentLibrary.ComponentClass.ParameterBase Clone() {
					ComponentLibrary.ComponentClass.ParameterBase ftcomponent_param = (ComponentLibrary.ComponentClass.ParameterBase)base.MemberwiseClone();
					ftcomponent_param.unit = this.unit.Clone();
					if (ftcomponent_param.History != null) {
						ftcomponent_param.History.refCount++;
					}
					return ftcomponent_param;
				}

				~ParameterBase() {
					try {
						if (this.History != null) {
							ValueHistory current = this.History;
							// Decrements the shared count and releases the history's native
							// storage once no counted parameter remains. For a class parameter and
							// one clone, the count of 2 drops to 1 on the first finalize and to 0
							// on the second, which disposes.
							current.refCount = current.refCount - 1;
							if (current.refCount < 1) {
								ValueHistory released = this.History;
								this.History = null;
								released.Dispose();
							}
						}
					} catch {
					}
				}

				/// <summary>
				/// Only _eac_ and _eab_ lead to ToMetric, and only _ead_ and _eae_ to ToImperial;
				/// any other value leaves the parameter as it is. Every switch goes through
				/// ChangeUnit, whose base version here returns false.
				/// </summary>
				public void ApplyUnitSystem(_f25db_ unitSystem) {
					if (unitSystem == _f25db_._eac_ || unitSystem == _f25db_._eab_) {
						this.ToMetric(unitSystem);
						return;
					}
					if (unitSystem == _f25db_._ead_ || unitSystem == _f25db_._eae_) {
						this.ToImperial(unitSystem);
					}
				}

				/// <summary>
				/// The FTUnitPressure kind (UnitKindJ) and UnitKindAA are switched whatever their
				/// current unit, to a target chosen by whether the system is _eac_. The other
				/// listed kinds switch only while their current unit is non-metric, each to one
				/// fixed unit.
				/// </summary>
				private void ToMetric(_f25db_ unitSystem) {
					ComponentLibrary.ComponentClass.ParameterBase ftcomponent_param = this;
					if (ftcomponent_param.unit is ParameterUnit.UnitKindJ) {
						if (unitSystem == _f25db_._eac_) {
							ftcomponent_param.ChangeUnit(FTConvert._f301e_(FTUnitPressure.Unit_bar));
						} else {
							ftcomponent_param.ChangeUnit(FTConvert._f301e_(FTUnitPressure.Unit_MPa));
						}
					}
					if (ftcomponent_param.unit is ParameterUnit.UnitKindAA) {
						if (unitSystem == _f25db_._eac_) {
							ftcomponent_param.ChangeUnit(FTConvert._f308a_(FTUnitResChannelSens.Unit_psi_min2_USgal2));
						} else {
							ftcomponent_param.ChangeUnit(FTConvert._f308a_(FTUnitResChannelSens.Unit_MPa_min2_l2));
						}
					}
					// IsMetric is read after the two unconditional switches, so it reflects any
					// change they made.
					if (!ftcomponent_param.unit.IsMetric) {
						if (ftcomponent_param.unit is ParameterUnit.LengthUnit) {
							ftcomponent_param.ChangeUnit(FTConvert.GetUnitLengthStr(FTUnitLength.Unit_cm));
						}
						if (ftcomponent_param.unit is ParameterUnit.UnitKindI) {
							ftcomponent_param.ChangeUnit(FTConvert._f3018_(FTUnitMass.Unit_kg));
						}
						if (ftcomponent_param.unit is ParameterUnit.UnitKindD) {
							ftcomponent_param.ChangeUnit(FTConvert._f2ff4_(FTUnitArea.Unit_cm2));
						}
						if (ftcomponent_param.unit is ParameterUnit.PressureUnit) {
							ftcomponent_param.ChangeUnit(FTConvert._f3024_(FTUnitFlow.Unit_l_min));
						}
						if (ftcomponent_param.unit is ParameterUnit.UnitKindH) {
							ftcomponent_param.ChangeUnit(FTConvert._f3012_(FTUnitForce.Unit_N));
						}
						if (ftcomponent_param.unit is ParameterUnit.UnitKindF) {
							ftcomponent_param.ChangeUnit(FTConvert._f3006_(FTUnitVelocity.Unit_m_s));
						}
						if (ftcomponent_param.unit is ParameterUnit.UnitKindE) {
							ftcomponent_param.ChangeUnit(FTConvert._f2ffa_(FTUnitVolume.Unit_l));
						}
						if (ftcomponent_param.unit is ParameterUnit.UnitKindS) {
							ftcomponent_param.ChangeUnit(FTConvert._f3066_(FTUnitTorque.Unit_Nm));
						}
						if (ftcomponent_param.unit is ParameterUnit.UnitKindAB) {
							ftcomponent_param.ChangeUnit(FTConvert._f3090_(FTUnitDamping.Unit_Ns_m));
						}
						if (ftcomponent_param.unit is ParameterUnit.UnitKindAC) {
							ftcomponent_param.ChangeUnit(FTConvert._f3096_(FTUnitNonResChannelSens.Unit_l_minbar));
						}
						if (ftcomponent_param.unit is ParameterUnit.UnitKindAD) {
							ftcomponent_param.ChangeUnit(FTConvert._f309c_(FTUnitLoadSpringSens.Unit_Nms_rad));
						}
						if (ftcomponent_param.unit is ParameterUnit.UnitKindAE) {
							ftcomponent_param.ChangeUnit(FTConvert._f30a2_(FTUnitMomentOfInertia.Unit_kgm2));
						}
					}
				}

				/// <summary>
				/// UnitKindAA, the flow kind, the volume kind and UnitKindAC are switched whatever
				/// their current unit, to a target picked by whether the system is _ead_. The other
				/// listed kinds switch only while their current unit is metric.
				/// </summary>
				private void ToImperial(_f25db_ unitSystem) {
					ComponentLibrary.ComponentClass.ParameterBase ftcomponent_param = this;
					if (ftcomponent_param.unit is ParameterUnit.UnitKindAA) {
						if (unitSystem == _f25db_._ead_) {
							ftcomponent_param.ChangeUnit(FTConvert._f308a_(FTUnitResChannelSens.Unit_psi_min2_UKgal2));
						} else {
							ftcomponent_param.ChangeUnit(FTConvert._f308a_(FTUnitResChannelSens.Unit_bar_min2_l2));
						}
					}
					if (ftcomponent_param.unit is ParameterUnit.PressureUnit) {
						if (unitSystem == _f25db_._ead_) {
							ftcomponent_param.ChangeUnit(FTConvert._f3024_(FTUnitFlow.Unit_USgal_min));
						} else {
							ftcomponent_param.ChangeUnit(FTConvert._f3024_(FTUnitFlow.Unit_UKgal_min));
						}
					}
					if (ftcomponent_param.unit is ParameterUnit.UnitKindE) {
						if (unitSystem == _f25db_._ead_) {
							ftcomponent_param.ChangeUnit(FTConvert._f2ffa_(FTUnitVolume.Unit_USgal));
						} else {
							ftcomponent_param.ChangeUnit(FTConvert._f2ffa_(FTUnitVolume.Unit_UKgal));
						}
					}
					if (ftcomponent_param.unit is ParameterUnit.UnitKindAC) {
						if (unitSystem == _f25db_._ead_) {
							ftcomponent_param.ChangeUnit(FTConvert._f3096_(FTUnitNonResChannelSens.Unit_USgal_minpsi));
						} else {
							ftcomponent_param.ChangeUnit(FTConvert._f3096_(FTUnitNonResChannelSens.Unit_UKgal_minpsi));
						}
					}
					if (ftcomponent_param.unit.IsMetric) {
						if (ftcomponent_param.unit is ParameterUnit.UnitKindJ) {
							ftcomponent_param.ChangeUnit(FTConvert._f301e_(FTUnitPressure.Unit_psi));
						}
						if (ftcomponent_param.unit is ParameterUnit.LengthUnit) {
							ftcomponent_param.ChangeUnit(FTConvert.GetUnitLengthStr(FTUnitLength.Unit_in));
						}
						if (ftcomponent_param.unit is ParameterUnit.UnitKindI) {
							ftcomponent_param.ChangeUnit(FTConvert._f3018_(FTUnitMass.Unit_lbs));
						}
						if (ftcomponent_param.unit is ParameterUnit.UnitKindD) {
							ftcomponent_param.ChangeUnit(FTConvert._f2ff4_(FTUnitArea.Unit_in2));
						}
						if (ftcomponent_param.unit is ParameterUnit.UnitKindH) {
							ftcomponent_param.ChangeUnit(FTConvert._f3012_(FTUnitForce.Unit_lbf));
						}
						if (ftcomponent_param.unit is ParameterUnit.UnitKindF) {
							ftcomponent_param.ChangeUnit(FTConvert._f3006_(FTUnitVelocity.Unit_ft_s));
						}
						if (ftcomponent_param.unit is ParameterUnit.UnitKindS) {
							ftcomponent_param.ChangeUnit(FTConvert._f3066_(FTUnitTorque.Unit_ftlb));
						}
						if (ftcomponent_param.unit is ParameterUnit.UnitKindAB) {
							ftcomponent_param.ChangeUnit(FTConvert._f3090_(FTUnitDamping.Unit_lbfs_ft));
						}
						if (ftcomponent_param.unit is ParameterUnit.UnitKindAD) {
							ftcomponent_param.ChangeUnit(FTConvert._f309c_(FTUnitLoadSpringSens.Unit_inlbs_rad));
						}
						if (ftcomponent_param.unit is ParameterUnit.UnitKindAE) {
							ftcomponent_param.ChangeUnit(FTConvert._f30a2_(FTUnitMomentOfInertia.Unit_lbft2));
						}
					}
				}

				/// <summary>
				/// Maps tag text to the kind, and any unknown text, null included, becomes
				/// Variable. _f2dc1_ is the inverse and writes Variable as VAR, which SetKind reads
				/// back as Variable through the default.
				/// </summary>
				public void SetKind(string tag_str) {
					if (tag_str == "output") {
						this._f2d64_ = ParameterBase._f2d63_.Output;
						return;
					}
					if (tag_str == "const") {
						this._f2d64_ = ParameterBase._f2d63_.Constant;
						return;
					}
					if (tag_str == "static") {
						this._f2d64_ = ParameterBase._f2d63_.Static;
						return;
					}
					if (tag_str == "parameter") {
						this._f2d64_ = ParameterBase._f2d63_._e1a7_;
						return;
					}
					if (tag_str == "state") {
						this._f2d64_ = ParameterBase._f2d63_.State;
						return;
					}
					this._f2d64_ = ParameterBase._f2d63_.Variable;
				}

				public string _f2dc1_() {
					if (this._f2d64_ == ParameterBase._f2d63_.Output) {
						return "output";
					}
					if (this._f2d64_ == ParameterBase._f2d63_.Constant) {
						return "const";
					}
					if (this._f2d64_ == ParameterBase._f2d63_.Static) {
						return "static";
					}
					if (this._f2d64_ == ParameterBase._f2d63_._e1a7_) {
						return "parameter";
					}
					if (this._f2d64_ == ParameterBase._f2d63_.State) {
						return "state";
					}
					return "VAR";
				}

				/// <summary>
				/// The base kind has no unit to change and reports false.
				/// </summary>
				public virtual bool ChangeUnit(string unit_str) {
					return false;
				}

				public virtual bool CanChangeUnit() {
					return false;
				}

				public virtual void RefreshValue(double time) {
				}

				public virtual bool HasChanged() {
					return false;
				}

				public virtual void ResetChanged() {
				}

				/// <summary>
				/// The base kind never compares equal, so ValueEqual is true only for an overriding
				/// kind.
				/// </summary>
				public virtual bool ValueEqual(ComponentLibrary.ComponentClass.ParameterBase p) {
					return false;
				}

				public virtual bool SetValue(ComponentLibrary.ComponentClass.ParameterBase p) {
					return false;
				}

				public virtual bool SetValue(int val, string unit_str) {
					return false;
				}

				public virtual bool SetValue(double val, string unit_str) {
					return false;
				}

				public virtual bool SetValue(double time, double val) {
					return false;
				}

				public virtual bool SetValue(double val) {
					return false;
				}

				public virtual bool SetValue(int val) {
					return false;
				}

				public virtual bool SetValue(double[] val) {
					return false;
				}

				public virtual bool SetValue(double time, int val) {
					return false;
				}

				public virtual bool SetValue(double time, bool val) {
					return false;
				}

				/// <summary>
				/// Shorthand for the three-argument form below.
				/// </summary>
				public void AddHistoryValue(double time, double val) {
					this.AddHistoryValue(time, val, true);
				}

				/// <summary>
				/// Appends one sample to the history after three filters and reports whether it was
				/// actually appended.
				/// </summary>
				public bool AddHistoryValue(double time, double val, bool check_reduce) {
					if (this.History != null) {
						ValueHistory locked = this.History;
						// Locks the history object for the whole filter and append, so recorders
						// sharing one history, as clones do, do not interleave.
						Monitor.Enter(locked);
						try {
							int count = this.History.Count;
							// Filtering starts only once more than two raw samples are pending,
							// since the run test below reads the last two.
							if (count > 2) {
								double cur_time = this.History.t(count - 1);
								double cur_val = this.History.v(count - 1);
								// Drops large jumps. Last sample (1.0, 50) and new (1.001, 20000)
								// give |20000| > 10000 and a slope of 19950 / 0.001 ≈ 2e7 > 10000,
								// so the new sample is discarded.
								if (Math.Abs(val) > 10000.0 && Math.Abs((cur_val - val) / (cur_time - time)) > 10000.0) {
									return false;
								}
								// Drops an exact repeat, where both time and value are within 1e-8
								// of the last sample.
								if (Math.Abs(time - cur_time) < 1E-08 && Math.Abs(val - cur_val) < 1E-08) {
									return false;
								}
								// Stretches a flat run instead of adding to it. With samples
								// (0.10, 5), (0.12, 5) at 10 per second, a new (0.15, 5) falls in
								// the same slot 1, so only the last time moves to 0.15.
								if (Math.Abs(val - cur_val) < 1E-08 && (int)(time * (double)this.History.intervalsPerSecond) == (int)(this.History.t(count - 1) * (double)this.History.intervalsPerSecond)) {
									double pre_val = this.History.v(count - 2);
									if (Math.Abs(val - pre_val) < 1E-08) {
										this.History.SetTime(count - 1, time);
										return false;
									}
								}
							}
							this.History.Add(time, val);
						} finally {
							Monitor.Exit(locked);
						}
						// True only when a sample was appended. Dropped or merged samples give
						// false, and so does a parameter without a history.
						return true;
					}
					return false;
				}

				public virtual bool SetValue(string val) {
					return false;
				}

				public virtual void SetValue(string str, string unit_str) {
				}

				public virtual bool SetValue(bool val) {
					return false;
				}

				public virtual bool SetMinValue(double val) {
					return false;
				}

				public virtual bool SetMinValue(double val, string unit_str) {
					return false;
				}

				public virtual bool SetSliderMinValue(double val, string unit_str) {
					return false;
				}

				public virtual bool SetMaxValue(double val) {
					return false;
				}

				public virtual bool SetMaxValue(double val, string unit_str) {
					return false;
				}

				public virtual bool SetSliderMaxValue(double val, string unit_str) {
					return false;
				}

				public virtual bool SetStartValue(double val) {
					return false;
				}

				public virtual bool SetStartValue(double val, string unit_str) {
					return false;
				}

				public virtual double GetMoUnitValue() {
					return 0.0;
				}

				public virtual string GetValueString() {
					return null;
				}

				public virtual string GetValueString(int decimals) {
					return this.GetValueString();
				}

				public virtual string GetMeasuringInstrumentValueString(int decimals) {
					return this.GetValueString(decimals);
				}

				public virtual string GetQVValueString(int decimals) {
					return this.GetValueString(decimals);
				}

				public virtual string GetMoUnitValueString(int decimals) {
					return null;
				}

				public virtual string GetMinMaxString(string unit_str) {
					return null;
				}

				public virtual string GetMinMaxString(string unit_str, int decimals) {
					return this.GetMinMaxString(unit_str);
				}

				public virtual string GetSliderMinString(string unit_str, int decimals) {
					return null;
				}

				public virtual string GetSliderMaxString(string unit_str, int decimals) {
					return null;
				}

				public virtual double GetValue(string unit_str) {
					return 0.0;
				}

				public virtual double GetPreviousValue(string unit_str) {
					return 0.0;
				}

				public virtual double GetMoUnitMinValue() {
					return 0.0;
				}

				public virtual double GetMoUnitMaxValue() {
					return 0.0;
				}

				public virtual double GetMinValue(string unit_str) {
					return 0.0;
				}

				/// <summary>
				/// Compares in model units with a tolerance on both sides: with min 0, max 10 and
				/// tolerance 0.1, the value 10.05 counts as in range.
				/// </summary>
				public virtual bool IsValueInRange(double tolerance) {
					return this.GetMoUnitValue() >= this.GetMoUnitMinValue() - tolerance && this.GetMoUnitValue() <= this.GetMoUnitMaxValue() + tolerance;
				}

				public virtual double GetMaxValue(string unit_str) {
					return 0.0;
				}

				/// <summary>
				/// Slider bounds default to the value bounds; FTParameterReal keeps separate slider
				/// bounds.
				/// </summary>
				public virtual double GetSliderMinValue(string unit_str) {
					return this.GetMinValue(unit_str);
				}

				public virtual double GetSliderMaxValue(string unit_str) {
					return this.GetMaxValue(unit_str);
				}

				public virtual double GetSliderMoUnitMinValue() {
					return this.GetMoUnitMinValue();
				}

				public virtual double GetSliderMoUnitMaxValue() {
					return this.GetMoUnitMaxValue();
				}

				/// <summary>
				/// Time series of one parameter. Recent raw samples live in values, and each closed
				/// time slot of 1/intervalsPerSecond seconds moves into store as one interval.
				/// Disposing clears the samples and frees all native blocks, which invalidates
				/// every interval pointer handed out before.
				/// </summary>
				public class ValueHistory : IEnumerable, IDisposable
				{
					
					/// <summary>
					/// Count of parameters sharing this history, raised by the History setter and
					/// by Clone and lowered by the finalizer.
					/// </summary>
					public int refCount;
		
					/// <summary>
					/// Slot rate: sample time t falls in slot (int)(t × rate), so at 10 the time
					/// 0.37 lies in slot 3.
					/// </summary>
					public int intervalsPerSecond = 10;

					public ValueHistory.IntervalStore store = new ValueHistory.IntervalStore();

					public double marker = -1.0;
		
					public List<ValueHistory.Sample> values = new List<ValueHistory.Sample>();
		
					/// <summary>
					/// Running extremes over all values written. They start at the opposite limits,
					/// so the first Add sets both.
					/// </summary>
					public double minValue = double.MaxValue;
			
					public double maxValue = double.MinValue;

					public double rangeMin = double.MaxValue;
		
					public double rangeMax = double.MinValue;

					public double scale = 1.0;

					/// <summary>
					/// Scratch list reused by Add for the samples of the slot being closed.
					/// </summary>
					public List<PointD> buffer = new List<PointD>();

					/// <summary>
					/// Time of the last sample written or moved.
					/// </summary>
					public double time;

					public bool dirty;

					public double offset;

					public ValueHistory(int intervals_per_second) {
						this.intervalsPerSecond = intervals_per_second;
					}

					~ValueHistory() {
						this.Dispose();
					}

					/// <summary>
					/// Can run more than once, since a repeated call finds the list empty and no
					/// blocks left to free.
					/// </summary>
					public void Dispose() {
						if (this.values != null) {
							this.values.Clear();
						}
						if (this.store != null) {
							this.store.Release();
						}
					}

					public void SetRange(int min_tenth, int max_tenth) {
					}

					public void Reduce() {
					}

					/// <summary>
					/// Accessors on the raw pending samples only; an index outside 0 to Count − 1
					/// throws.
					/// </summary>
					public ValueHistory.Sample Value(int index) {
						return this.values[index];
					}

					public double t(int index) {
						return this.values[index].t;
					}

					public double v(int index) {
						return this.values[index].v;
					}

					/// <summary>
					/// Fits the polynomial of degree n − 1 through n points with Newton divided
					/// differences. Example: (0, 1) and (1, 3) give the coefficients [1, 2], that
					/// is 1 + 2x.
					/// </summary>
					private double[] FitPolynomial(PointD[] points) {
						int num = points.Length - 1;
						double[] array = new double[num + 1];
						for (int i = 0; i <= num; i++) {
							array[i] = points[i].Y;
						}
						for (int j = 1; j <= num; j++) {
							for (int k = num; k >= j; k--) {
								// Two x values closer than 1e-10 make the division unusable, so
								// null tells Compress to fall back.
								double num2 = points[k].X - points[k - j].X;
								if (Math.Abs(num2) < 1E-10) {
									return null;
								}
								array[k] = (array[k] - array[k - 1]) / num2;
							}
						}
						double[] array2 = new double[num + 1];
						for (int l = 0; l <= num; l++) {
							array2[l] = array[l];
						}
						// Expands the Newton form into plain power coefficients, so coefficient i
						// multiplies x to the power i.
						for (int m = 0; m <= num - 1; m++) {
							for (int num3 = num - 1; num3 >= m; num3--) {
								array2[num3] -= points[num3 - m].X * array2[num3 + 1];
							}
						}
						return array2;
					}

					/// <summary>
					/// Sums coeff[i] × x^i with a running power of x.
					/// </summary>
					private static double EvalPolynomial(double x, double[] coeff) {
						double num = coeff[0];
						double num2 = x;
						for (int i = 1; i < coeff.Length; i++) {
							num += num2 * coeff[i];
							num2 *= x;
						}
						return num;
					}

					/// <summary>
					/// Evaluates coefficients in the stored polynomial layout, where slots 0 and 1
					/// hold the encoded start and the end, so the constant term sits at index 2. x
					/// must be on the scale used when fitting: (t − start of the slot) ×
					/// intervalsPerSecond.
					/// </summary>
					public static double EvalStoredPolynomial(double x, double[] coeff) {
						double num = coeff[2];
						double num2 = x;
						for (int i = 3; i < coeff.Length; i++) {
							num += num2 * coeff[i];
							num2 *= x;
						}
						return num;
					}

					/// <summary>
					/// Pointer form of the same evaluation; len counts all doubles, the two header
					/// slots included.
					/// </summary>
					public unsafe static double EvalStoredPolynomial(double x, IntPtr coeff_ptr, int len) {
						double* ptr = (double*)coeff_ptr.ToPointer();
						double num = ptr[2];
						double num2 = x;
						for (int i = 3; i < len; i++) {
							num += num2 * ptr[i];
							num2 *= x;
						}
						return num;
					}

					/// <summary>
					/// Turns the points from index l to r into sub-intervals: one polynomial if it
					/// reproduces them, otherwise a split, or a raw copy for short ranges.
					/// </summary>
					private List<ValueHistory.Interval.SubInterval> Compress(List<PointD> points, int l, int r, int deg) {
						List<ValueHistory.Interval.SubInterval> result;
						try {
							int num = r - l + 1;
							// Ranges of at most deg + 1 points are stored raw, since a polynomial
							// would not be smaller; at degree 4 that means 5 points or fewer.
							if (num > deg + 1) {
								PointD[] array = new PointD[deg + 1];
								// x is measured from the start of the slot being closed and scaled
								// so one slot spans 0 to 1. At 10 per second in slot 7, the time
								// 0.73 maps to 0.3.
								double num2 = (double)this.store.intervalCount / (double)this.intervalsPerSecond;
								array[0] = new PointD(((double)points[l].X - num2) * (double)this.intervalsPerSecond, points[l].Y);
								// The deg + 1 fit points are the first point, deg − 1 points at
								// evenly spaced offsets and the last point. For 20 points at
								// degree 4 these are offsets 0, 5, 10, 15 and 19.
								for (int i = 1; i < deg; i++) {
									PointD pointD = points[l + num * i / deg];
									array[i] = new PointD(((double)pointD.X - num2) * (double)this.intervalsPerSecond, pointD.Y);
								}
								array[deg] = new PointD(((double)points[r].X - num2) * (double)this.intervalsPerSecond, points[r].Y);
								double[] array2 = this.FitPolynomial(array);
								bool flag = array2 != null;
								if (flag) {
									for (int j = l; j <= r; j++) {
										PointD pointD = points[j];
										double num3 = ValueHistory.EvalPolynomial(((double)pointD.X - num2) * (double)this.intervalsPerSecond, array2);
										double num4 = num3 - points[j].Y;
										// Each stored point must lie within 1e-5 of the curve. The
										// tolerance tightens to 1e-7 when the point's magnitude is
										// below 1e-4, so small values are not blurred toward zero.
										double num5 = 1E-05;
										if (Math.Abs((double)points[j].Y) < num5 * 10.0) {
											num5 /= 100.0;
										}
										if (Math.Abs(num4) > num5) {
											flag = false;
											break;
										}
										// Across any gap wider than a thousandth of a slot (0.0001
										// s at 10 per second), the curve is probed in 12 even
										// steps. It must stay within 1e-5 of the later point's
										// value, which keeps it from swinging between sparse
										// samples.
										if (j > l && (double)(points[j].X - points[j - 1].X) > 0.001 / (double)this.intervalsPerSecond) {
											double num6 = points[j].X - points[j - 1].X;
											double num7 = num6 / 12.0;
											for (double num8 = points[j - 1].X; num8 < points[j].X; num8 += num7) {
												num3 = ValueHistory.EvalPolynomial((num8 - (double)num2) * (double)this.intervalsPerSecond, array2);
												if (Math.Abs(num3 - points[j].Y) > 1E-05) {
													flag = false;
													break;
												}
											}
											if (!flag) {
												break;
											}
										}
									}
								}
								if (flag) {
									return new List<ValueHistory.Interval.SubInterval>
									{
										new ValueHistory.Interval.SubInterval(array2, (double)points[l].X, (double)points[r].X, new ValueHistory.Interval.SubInterval.get_float_mem_delegate(this.store.AllocFloats))
									};
								}
								// If degree 4 failed, degree 6 is tried on the whole range when
								// more than 7 points exist. Otherwise, or if that also fails, the
								// range is split at its midpoint and each half is compressed at
								// degree 4, recursing until halves fit or are short enough to
								// store raw. A failed degree-6 attempt returns null to its caller.
								if (deg < 6) {
									if (num > 7) {
										List<ValueHistory.Interval.SubInterval> list = this.Compress(points, l, r, 6);
										if (list != null) {
											return list;
										}
									}
									List<ValueHistory.Interval.SubInterval> list2 = this.Compress(points, l, l + num / 2 - 1, 4);
									List<ValueHistory.Interval.SubInterval> list3 = this.Compress(points, l + num / 2, r, 4);
									list2.AddRange(list3);
									return list2;
								}
								result = null;
							} else {
								result = new List<ValueHistory.Interval.SubInterval>
								{
									new ValueHistory.Interval.SubInterval(points, l, r, new ValueHistory.Interval.SubInterval.get_float_mem_delegate(this.store.AllocFloats))
								};
							}
						} catch {
							// Any exception makes the whole range null, which Add answers by
							// storing the buffer raw.
							return null;
						}
						return result;
					}

					/// <summary>
					/// Adds a sample, first moving every completed slot out of the raw list into
					/// the store. Errors are swallowed, so a failed add leaves the history as it
					/// was up to the failing step.
					/// </summary>
					public void Add(double t, double val) {
						try {
							if (val < this.minValue) {
								this.minValue = val;
							}
							if (val > this.maxValue) {
								this.maxValue = val;
							}
							this.time = t;
							// Slots are flushed only when the new sample lies at least two slots
							// past intervalCount, so the newest slot keeps collecting raw samples.
							// Example at 10 per second with intervalCount 0 and samples at 0.00,
							// 0.05 and 0.12: adding 0.31 closes slot 0 from the first two samples,
							// intervalCount becomes 1, and 0.12 and 0.31 stay raw.
							if ((int)(t * (double)this.intervalsPerSecond) - 1 > this.store.intervalCount) {
								while (this.values.Count > 0 && (int)(this.values[this.values.Count - 1].t * (double)this.intervalsPerSecond) > this.store.intervalCount) {
									// Fills slots before the oldest pending sample with one-point
									// intervals holding that sample's value, so the store keeps
									// one interval per slot with no holes. An oldest sample at
									// 0.35 with intervalCount 1 adds slots 1 and 2.
									while (this.store.intervalCount <= (int)(this.values[0].t * (double)this.intervalsPerSecond) - 1) {
										List<PointD> list = new List<PointD>(1);
										list.Add(new PointD((double)this.store.intervalCount / (double)this.intervalsPerSecond, this.values[0].v));
										this.store.AddInterval(list, this.values[0].v, this.values[0].v);
									}
									if (this.values.Count > 0 && (int)(this.values[this.values.Count - 1].t * (double)this.intervalsPerSecond) > this.store.intervalCount) {
										this.buffer.Clear();
										double num = double.MaxValue;
										double num2 = double.MinValue;
										// Gathers the pending samples of slot intervalCount into
										// buffer with their min and max, removes them from values
										// and stores them as one interval; each AddInterval
										// advances intervalCount by one.
										for (int i = 0; i < this.values.Count; i++) {
											if ((int)(this.values[i].t * (double)this.intervalsPerSecond) > this.store.intervalCount) {
												if (i <= 0) {
													break;
												}
												this.values.RemoveRange(0, i);
												List<ValueHistory.Interval.SubInterval> list2 = this.Compress(this.buffer, 0, this.buffer.Count - 1, 4);
												if (list2 != null && list2.Count > 0) {
													this.store.AddInterval(list2, num, num2, false);
													break;
												}
												// Raw fallback when Compress gives null or nothing.
												// AddInterval copies the points into native memory,
												// so buffer can be cleared and reused for the next
												// slot.
												this.store.AddInterval(this.buffer, num, num2);
												break;
											} else {
												double num3 = this.values[i].v;
												if (num3 < num) {
													num = num3;
												}
												if (num3 > num2) {
													num2 = num3;
												}
												PointD pointD = new PointD(this.values[i].t, num3);
												this.buffer.Add(pointD);
											}
										}
									}
								}
							}
							try {
								this.values.Add(new ValueHistory.Sample(t, val));
							} catch (Exception ex) {
								// If appending runs out of memory while more than 100000 samples
								// are pending, only every second sample is kept: 200000 samples
								// become the 100000 at indices 0, 2, 4 and so on. The sample that
								// failed is not added.
								if (ex is OutOfMemoryException && (double)this.values.Count > 100000.0) {
									ValueHistory.Sample[] array = new ValueHistory.Sample[this.values.Count / 2];
									for (int j = 0; j < array.Length; j++) {
										array[j] = this.values[j * 2];
									}
									this.values.Clear();
									this.values.AddRange(array);
								}
							}
						} catch {
						}
					}

					/// <summary>
					/// Overwrites one raw sample. The extremes can only widen here; they never
					/// shrink when a former extreme is replaced.
					/// </summary>
					public void Set(int index, double t, double val) {
						if (val < this.minValue) {
							this.minValue = val;
						}
						if (val > this.maxValue) {
							this.maxValue = val;
						}
						this.time = t;
						this.values[index] = new ValueHistory.Sample(t, val);
					}

					/// <summary>
					/// Moves a sample's time and keeps its value; AddHistoryValue uses this to
					/// stretch flat runs.
					/// </summary>
					public void SetTime(int index, double t) {
						this.time = t;
						ValueHistory.Sample s = this.values[index];
						this.values[index] = new ValueHistory.Sample(t, s.v);
					}

					public void SetValueAt(int index, double val) {
						if (val < this.minValue) {
							this.minValue = val;
						} else if (val > this.maxValue) {
							this.maxValue = val;
						}
						ValueHistory.Sample s = this.values[index];
						this.values[index] = new ValueHistory.Sample(s.t, val);
					}

					/// <summary>
					/// Counts only raw pending samples, not stored intervals, which is the count
					/// AddHistoryValue's filters test.
					/// </summary>
					public int Count {
						get {
							return this.values.Count;
						}
					}

					/// <summary>
					/// Yields the raw pending samples as boxed Sample values; stored intervals are
					/// not included.
					/// </summary>
					IEnumerator IEnumerable.GetEnumerator() {
						if (this.values != null) {
							foreach (ValueHistory.Sample sample in this.values) {
								yield return sample;
							}
						}
					}

					/// <summary>
					/// Bump allocator over unmanaged memory for intervals, sub-interval records and
					/// the doubles they point to. It also keeps the index table of interval
					/// pointers, one per slot. Nothing is freed piecemeal: every block lives until
					/// Release.
					/// </summary>
					public class IntervalStore
					{
				
						public const int BlockSize = 32000;

						private IntPtr intervalBlock = IntPtr.Zero;

						private List<IntPtr> intervalBlocks = new List<IntPtr>();

						private int intervalUsed;

						private IntPtr subIntervalBlock = IntPtr.Zero;

						private List<IntPtr> subIntervalBlocks = new List<IntPtr>();

						private int subIntervalUsed;

						private IntPtr floatBlock = IntPtr.Zero;

						private int floatUsed;
				
						private List<IntPtr> floatBlocks;
				
						public const int IndexGrowth = 10000;
				
						public int indexCapacity = 10000;

						/// <summary>
						/// Native array of pointers with one entry per stored interval in slot
						/// order, so entry k points to the Interval for slot k. It starts with room
						/// for 10000 pointers.
						/// </summary>
						public IntPtr indexTable = Marshal.AllocHGlobal(10000 * Marshal.SizeOf(typeof(IntPtr)));

						/// <summary>
						/// Number of stored intervals, which is also the next slot to be closed.
						/// </summary>
						public int intervalCount;

						/// <summary>
						/// Returns the next free Interval in the current block and starts a new
						/// 32000-entry block once the next allocation would reach 31992 used.
						/// Earlier blocks stay allocated, so returned pointers stay valid until
						/// Release.
						/// </summary>
						public unsafe IntPtr AllocInterval() {
							if (this.intervalBlock == IntPtr.Zero || this.intervalUsed + 1 >= 31992) {
								int num = Marshal.SizeOf(typeof(ValueHistory.Interval));
								this.intervalBlock = Marshal.AllocHGlobal(32000 * num);
								this.intervalBlocks.Add(this.intervalBlock);
								this.intervalUsed = 0;
							}
							IntPtr result = new IntPtr((void*)((ValueHistory.Interval*)this.intervalBlock.ToPointer() + this.intervalUsed));
							this.intervalUsed++;
							return result;
						}

						/// <summary>
						/// Hands out count consecutive records from one block. A request above
						/// 32000 gets a fresh block twice its size, so 40000 records get an
						/// 80000-record block.
						/// </summary>
						public unsafe IntPtr AllocSubIntervals(int count) {
							if (this.subIntervalBlock == IntPtr.Zero || this.subIntervalUsed + count >= 31992) {
								int val = 32000;
								if (count > 32000) {
									val = 2 * count;
								}
								int num = Marshal.SizeOf(typeof(ValueHistory.Interval.SubInterval));
								this.subIntervalBlock = Marshal.AllocHGlobal(val * num);
								this.subIntervalBlocks.Add(this.subIntervalBlock);
								this.subIntervalUsed = 0;
							}
							IntPtr result = new IntPtr((void*)((ValueHistory.Interval.SubInterval*)this.subIntervalBlock.ToPointer() + this.subIntervalUsed));
							this.subIntervalUsed += count;
							return result;
						}

						/// <summary>
						/// Rough size figure: 32000 for each float block plus 4000 for each
						/// sub-interval block.
						/// </summary>
						public int AllocatedSize {
							get {
								return ((this.floatBlocks == null) ? 0 : (this.floatBlocks.Count * 32000)) + ((this.subIntervalBlocks == null) ? 0 : (this.subIntervalBlocks.Count * 32000 / 8));
							}
						}

						/// <summary>
						/// Hands out count 8-byte slots under the same block rule as
						/// AllocSubIntervals. The memory is not initialised, so callers must write
						/// every slot they read.
						/// </summary>
						public unsafe IntPtr AllocFloats(int count) {
							if (this.floatBlock == IntPtr.Zero || this.floatUsed + count >= 31992) {
								int val = 32000;
								if (count > 32000) {
									val = 2 * count;
								}
								if (this.floatBlocks == null) {
									this.floatBlocks = new List<IntPtr>();
								}
								this.floatBlock = Marshal.AllocHGlobal(val * 8);
								this.floatBlocks.Add(this.floatBlock);
								this.floatUsed = 0;
							}
							IntPtr result = new IntPtr((void*)((long*)this.floatBlock.ToPointer() + (long)this.floatUsed));
							this.floatUsed += count;
							return result;
						}

						/// <summary>
						/// Grows the pointer table by 10000 entries once intervalCount reaches the
						/// capacity minus the pointer size minus 8, which with 8-byte pointers is
						/// 9984 of 10000. The old table is copied and freed, so the address of the
						/// table itself must not be kept across calls.
						/// </summary>
						public void EnsureIndexCapacity() {
							int num = Marshal.SizeOf(typeof(IntPtr));
							if (this.intervalCount >= this.indexCapacity - num - 8) {
								IntPtr intPtr = Marshal.AllocHGlobal((this.indexCapacity + 10000) * num);
								OS._c1e7_.CopyMemory(intPtr, this.indexTable, (uint)(this.indexCapacity * num));
								Marshal.FreeHGlobal(this.indexTable);
								this.indexTable = intPtr;
								this.indexCapacity += 10000;
							}
						}

						/// <summary>
						/// Stores a compressed slot: allocates an Interval, copies the
						/// sub-intervals into native records and appends its pointer to the index
						/// table. EnsureIndexCapacity must run before the write, since the write
						/// goes to entry intervalCount.
						/// </summary>
						public unsafe void AddInterval(List<ValueHistory.Interval.SubInterval> si_list, double min, double max, bool exact) {
							IntPtr localAllocHGlobal = this.AllocInterval();
							ValueHistory.Interval* ptr = (ValueHistory.Interval*)localAllocHGlobal.ToPointer();
							ptr->min = min;
							ptr->max = max;
							ptr->exact = exact;
							if (si_list.Count > 0) {
								ptr->SetSubIntervals(si_list, new ValueHistory.Interval.get_SubInterval_mem_delegate(this.AllocSubIntervals));
							}
							this.EnsureIndexCapacity();
							IntPtr destination = new IntPtr((void*)((IntPtr*)this.indexTable.ToPointer() + this.intervalCount));
							Marshal.Copy(new IntPtr[]
							{
								localAllocHGlobal
							}, 0, destination, 1);
							this.intervalCount++;
						}

						/// <summary>
						/// Stores a raw slot as one sub-interval of interleaved (t, v) doubles; its
						/// length counts doubles, so 3 points give 6.
						/// </summary>
						public unsafe void AddInterval(List<PointD> points, double min, double max) {
							IntPtr intPtr = IntPtr.Zero;
							int num = points.Count * 2;
							if (num > 0) {
								intPtr = this.AllocFloats(num);
								double* ptr = (double*)intPtr.ToPointer();
								for (int i = 0; i < points.Count; i++) {
									ptr[2 * i] = points[i].X;
									ptr[2 * i + 1] = points[i].Y;
								}
							}
							IntPtr intPtr2 = this.AllocSubIntervals(1);
							ValueHistory.Interval.SubInterval* ptr2 = (ValueHistory.Interval.SubInterval*)intPtr2.ToPointer();
							ptr2->data = intPtr;
							ptr2->length = num;
							IntPtr intPtr3 = this.AllocInterval();
							ValueHistory.Interval* ptr3 = (ValueHistory.Interval*)intPtr3.ToPointer();
							ptr3->subIntervals = intPtr2;
							ptr3->subCount = 1;
							ptr3->min = min;
							ptr3->max = max;
							this.EnsureIndexCapacity();
							IntPtr destination = new IntPtr((void*)((IntPtr*)this.indexTable.ToPointer() + this.intervalCount));
							Marshal.Copy(new IntPtr[]
							{
								intPtr3
							}, 0, destination, 1);
							this.intervalCount++;
						}

						~IntervalStore() {
							this.Release();
						}

						/// <summary>
						/// Frees every block and the index table and resets all counters to zero,
						/// leaving both the capacity and the table empty.
						/// </summary>
						public void Release() {
							foreach (IntPtr block in this.intervalBlocks) {
								Marshal.FreeHGlobal(block);
							}
							this.intervalBlocks.Clear();
							this.intervalBlock = IntPtr.Zero;
							this.intervalUsed = 0;
							foreach (IntPtr block in this.subIntervalBlocks) {
								Marshal.FreeHGlobal(block);
							}
							this.subIntervalBlocks.Clear();
							this.subIntervalBlock = IntPtr.Zero;
							this.subIntervalUsed = 0;
							if (this.floatBlocks != null) {
								foreach (IntPtr block in this.floatBlocks) {
									Marshal.FreeHGlobal(block);
								}
								this.floatBlocks.Clear();
							}
							this.floatBlock = IntPtr.Zero;
							this.floatUsed = 0;
							if (this.indexTable != IntPtr.Zero) {
								Marshal.FreeHGlobal(this.indexTable);
								this.indexTable = IntPtr.Zero;
							}
							this.indexCapacity = 0;
							this.intervalCount = 0;
						}
					}

					/// <summary>
					/// One raw sample: t is the time, v the value.
					/// </summary>
					public struct Sample
					{
						
						public double t;

						public double v;

						public Sample(double x, double y) {
							this.t = x;
							this.v = y;
						}

						public Sample(PointD p) {
							this.t = (double)p.X;
							this.v = (double)p.Y;
						}

						public override string ToString() {
							return string.Format("{0:G} ; {1:G}", this.t, this.v);
						}
					}

					/// <summary>
					/// Native record for one slot: a pointer to subCount SubInterval records, plus
					/// the value range of the slot. Add stores false in exact for fitted slots.
					/// </summary>
					public struct Interval
					{
						
						public IntPtr subIntervals;

						public int subCount;

						public double min;

						public double max;

						public bool exact;

						public bool marked;

						/// <summary>
						/// Copies each SubInterval struct by value into consecutive native records.
						/// The list must not be empty because sis[0] is read, which AddInterval
						/// ensures.
						/// </summary>
						public unsafe void SetSubIntervals(List<ValueHistory.Interval.SubInterval> sis, ValueHistory.Interval.get_SubInterval_mem_delegate allocSubIntervals) {
							int cbSize = Marshal.SizeOf(sis[0]);
							this.subCount = sis.Count;
							IntPtr intPtr = allocSubIntervals(this.subCount);
							int num = 0;
							foreach (ValueHistory.Interval.SubInterval s in sis) {
								Marshal.StructureToPtr(s, new IntPtr((void*)((ValueHistory.Interval.SubInterval*)intPtr.ToPointer() + num)), false);
								num++;
							}
							this.subIntervals = intPtr;
						}

						public unsafe void SetSubIntervals(ValueHistory.Interval.SubInterval subInterval, ValueHistory.Interval.get_SubInterval_mem_delegate allocSubIntervals) {
							IntPtr intPtr = allocSubIntervals(1);
							Marshal.StructureToPtr(subInterval, new IntPtr(intPtr.ToPointer()), false);
							this.subIntervals = intPtr;
						}

						public delegate IntPtr get_SubInterval_mem_delegate(int count);

						/// <summary>
						/// Pointer to a run of doubles in store memory, with length counting
						/// doubles. A raw run holds interleaved (t, v) pairs; a polynomial run
						/// holds −start − 2, end and then the coefficients.
						/// </summary>
						public struct SubInterval
						{
							
							public IntPtr data;

							public int length;

							/// <summary>
							/// A polynomial run stores −start − 2 in its first slot, which is below
							/// −1 for any non-negative start, while a raw run starts with a sample
							/// time. The test relies on raw times being at least −1.
							/// </summary>
							public unsafe bool IsPolynomial {
								get {
									double* ptr = (double*)this.data.ToPointer();
									return *ptr < -1.0;
								}
							}

							/// <summary>
							/// Decodes the start: a start of 1.3 is stored as −3.3 and read back as
							/// 3.3 − 2 = 1.3.
							/// </summary>
							public unsafe double Start {
								get {
									double* ptr = (double*)this.data.ToPointer();
									if (*ptr >= -1.0) {
										return *ptr;
									}
									return -*ptr - 2.0;
								}
							}

							/// <summary>
							/// For a raw run the end is the time of the last pair, at index length
							/// − 2; for a polynomial run it sits at index 1.
							/// </summary>
							public unsafe double End {
								get {
									double* ptr = (double*)this.data.ToPointer();
									if (*ptr >= -1.0) {
										return ptr[this.length - 2];
									}
									return ptr[1];
								}
							}

							/// <summary>
							/// Copies points l to r as interleaved pairs: 4 points take 8 doubles.
							/// </summary>
							public unsafe SubInterval(List<PointD> points, int l, int r, ValueHistory.Interval.SubInterval.get_float_mem_delegate allocFloats) {
								int num = (r - l + 1) * 2;
								IntPtr intPtr = allocFloats(num);
								double* ptr = (double*)intPtr.ToPointer();
								for (int i = 0; i <= r - l; i++) {
									ptr[2 * i] = (double)points[l + i].X;
									ptr[2 * i + 1] = (double)points[l + i].Y;
								}
								this.data = intPtr;
								this.length = num;
							}

							/// <summary>
							/// Writes the polynomial layout, so 5 coefficients take 7 doubles.
							/// </summary>
							public unsafe SubInterval(double[] a, double start, double end, ValueHistory.Interval.SubInterval.get_float_mem_delegate allocFloats) {
								IntPtr intPtr = allocFloats(a.Length + 2);
								double* ptr = (double*)intPtr.ToPointer();
								*ptr = -start - 2.0;
								ptr[1] = end;
								for (int i = 0; i < a.Length; i++) {
									ptr[i + 2] = (double)a[i];
								}
								this.data = intPtr;
								this.length = a.Length + 2;
							}

							public SubInterval(double[] points, ValueHistory.Interval.SubInterval.get_float_mem_delegate allocFloats) {
								IntPtr intPtr = allocFloats(points.Length);
								Marshal.Copy(points, 0, intPtr, points.Length);
								this.data = intPtr;
								this.length = points.Length;
							}

							public SubInterval(IntPtr points, int count, ValueHistory.Interval.SubInterval.get_float_mem_delegate allocFloats) {
								IntPtr intPtr = allocFloats(count);
								OS._c1e7_.CopyMemory(intPtr, points, (uint)(count * 8));
								this.data = intPtr;
								this.length = count;
							}

							public delegate IntPtr get_float_mem_delegate(int count);
						}
					}
				}

				public enum _f2d63_ : int
				{
					Variable,
					_e1a7_,
					Constant,
					Static,
					State,
					Output
				}

				/// <summary> Data type of a parameter as an output channel shows it (bool, char, numerical). </summary>
				public class _c196_
				{
					public string name;
					public _c196_(string data_type) { name = data_type; }
					public override string ToString() { return name; }
				}

				/// <summary> The data type of this parameter's value. </summary>
				public _c196_ _f20a2_ {
					get {
						if (this is ComponentLibrary.ComponentClass._c19a_) return new _c196_("bool");
						if (this is ComponentLibrary.ComponentClass._c199_) return new _c196_("char");
						return new _c196_("numerical");
					}
				}

				/// <summary> Internal text of the output channel this parameter feeds (element.element.parameter). </summary>
				public string _f2d67_;

				/// <summary>
				/// Listing level of the parameter in variable lists: 1 for parameters and states, 2 for
				/// constants, 0 for everything else (not listed).
				/// </summary>
				public int _f8d1_ {
					get {
						if (this._f2d64_ == _f2d63_._e1a7_ || this._f2d64_ == _f2d63_.State) return 1;
						if (this._f2d64_ == _f2d63_.Constant) return 2;
						return 0;
					}
				}
			}

			/// <summary>
			/// Describes a discrete choice for a parameter: the allowed integer values with
			/// matching names, the events to enable or disable per value, and a widget style.
			/// </summary>
			public class ValueChoice
			{
				
				public ComponentLibrary.ComponentClass.ParameterBase param;

				public int[] values;

				public string[] names;

				public Dictionary<int, List<string>> enable_events;

				public Dictionary<int, List<string>> disable_events;

				public ValueChoice.ChoiceStyle style;

				public ValueChoice(ComponentLibrary.ComponentClass.FTParameterReal p) {
					this.param = p;
					this.style = ValueChoice.ChoiceStyle.Default;
				}

				public ValueChoice(ParameterBase p, int[] r, string[] n, string[] enable, string[] disable, string s) {
					this.param = p;
					this.values = r;
					this.names = n;
					this.enable_events = ValueChoice.ParseValueEvents(enable);
					this.disable_events = ValueChoice.ParseValueEvents(disable);
					// Only the text radio-button selects RadioButton; any other text, null
					// included, selects ComboBox.
					this.style = ((s == "radio-button") ? ValueChoice.ChoiceStyle.RadioButton : ValueChoice.ChoiceStyle.ComboBox);
				}

				/// <summary>
				/// Parses entries of the form key:item,item into lists keyed by integer.
				/// ["true:A,B", "2:C"] gives {1: [A, B], 2: [C]}, and repeated keys append to the
				/// same list.
				/// </summary>
				public static Dictionary<int, List<string>> ParseValueEvents(string[] action) {
					Dictionary<int, List<string>> dictionary = new Dictionary<int, List<string>>();
					if (action != null) {
						try {
							foreach (string s in action) {
								string[] array = s.Split(":".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
								// An entry without exactly one key and one item part, such as one
								// with no colon, is skipped.
								if (array.Length == 2) {
									int num = 0;
									bool flag;
									// The keys true and false map to 1 and 0, so bool choices
									// share the integer-keyed tables; any other key must parse as
									// an integer.
									if (bool.TryParse(array[0], out flag)) {
										num = (flag ? 1 : 0);
									} else {
										num = int.Parse(array[0]);
									}
									string[] array2 = array[1].Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
									if (array2.Length > 0) {
										foreach (string item in array2) {
											if (!dictionary.ContainsKey(num)) {
												dictionary.Add(num, new List<string>());
											}
											dictionary[num].Add(item);
										}
									}
								}
							}
						} catch {
							// A bad key such as x:A makes int.Parse throw, which clears everything
							// parsed so far. One malformed entry therefore empties the whole
							// table.
							dictionary.Clear();
						}
					}
					return dictionary;
				}

				public enum ChoiceStyle : int
				{
					Default,
					RadioButton,
					ComboBox
				}
			}

			/// <summary>
			/// Real-valued parameter whose value, bounds, slider bounds and start value are all
			/// held in moUnit; unit only serves entry and display. previous_real_val holds the
			/// value before the last assignment, for change tests. last_changed_val holds the last
			/// value that counted as a change, for history recording.
			/// </summary>
			public class FTParameterReal : ComponentLibrary.ComponentClass.ParameterBase
			{
				
				/// <summary>
				/// en-US formatting, so text always uses a dot as the decimal point whatever the
				/// user's culture.
				/// </summary>
				public static NumberFormatInfo NumberFormat = new CultureInfo("en-US", false).NumberFormat;

				public int latencyMs;

				/// <summary>
				/// Separate value shown by GetDisplayValueString when the UseDisplayValue flag is
				/// set.
				/// </summary>
				private double displayValue;

				private double realValue;

				private double min;

				private double max;

				private double slider_min;

				private double slider_max;

				private double real_start_val;

				private double previous_real_val;

				private double last_changed_val;

				/// <summary>
				/// Time of the last latency-limited record in DateTime ticks of 100 ns.
				/// </summary>
				private long lastRecordTicks;

				public FTParameterReal(string slot_name, string old_slot_name, double val, double min_val, double max_val, double start_value) {
					this.name = slot_name;
					this._f2d65_ = old_slot_name;
					this.realValue = val;
					this.min = (this.slider_min = min_val);
					this.max = (this.slider_max = max_val);
					this.real_start_val = start_value;
					this.HasStartValue = true;
				}

				public FTParameterReal(string slot_name, string old_slot_name, double val, double min_val, double max_val) {
					if (slot_name == "F_Extern") {
						this.name = slot_name;
					}
					this.name = slot_name;
					this._f2d65_ = old_slot_name;
					this.realValue = val;
					this.min = (this.slider_min = min_val);
					this.max = (this.slider_max = max_val);
				}

				/// <summary>
				/// Exact comparison with the value before the last assignment. Every setter
				/// overwrites that previous value, so this reports only whether the latest
				/// assignment changed anything.
				/// </summary>
				public override bool HasChanged() {
					bool result;
					try {
						if (this.realValue != this.previous_real_val) {
							return true;
						}
						result = false;
					} catch {
						return false;
					}
					return result;
				}

				public override void ResetChanged() {
					try {
						this.previous_real_val = this.realValue;
					} catch {
					}
				}

				/// <summary>
				/// Equal only for another real parameter with the same unit kind, the same stored
				/// value and the same unit text.
				/// </summary>
				public override bool ValueEqual(ComponentLibrary.ComponentClass.ParameterBase p) {
					try {
						if (p is FTParameterReal && this.unit.GetType() == p.unit.GetType()) {
							FTParameterReal ftparameterReal = (FTParameterReal)p;
							if (this.realValue != ftparameterReal.realValue || this.unit.GetUnitString() != ftparameterReal.unit.GetUnitString()) {
								return false;
							}
							return true;
						}
					} catch {
					}
					return false;
				}

				/// <summary>
				/// Copies the stored model value and the selected unit from a real parameter of the
				/// same unit kind; true when either differed.
				/// </summary>
				public override bool SetValue(ParameterBase p) {
					try {
						if (p is FTParameterReal && this.unit.GetType() == p.unit.GetType()) {
							FTParameterReal ftparameterReal = (FTParameterReal)p;
							if (this.realValue != ftparameterReal.realValue || this.unit.GetUnitString() != ftparameterReal.unit.GetUnitString()) {
								this.previous_real_val = this.realValue;
								this.realValue = ftparameterReal.realValue;
								this.unit.SetUnit(ftparameterReal.unit.GetUnitString());
								return true;
							}
						}
					} catch {
					}
					return false;
				}

				/// <summary>
				/// Records the current value, skipping it only when all of these hold: it is
				/// unchanged, the history already has a sample, a latency is set, and less than
				/// latencyMs has passed since the last record. Ticks are 100 ns, so 200 ms is
				/// 2,000,000 ticks.
				/// </summary>
				public override void RefreshValue(double time) {
					bool flag = !FTCompare.AlmostEqual(this.previous_real_val, this.realValue);
					this.previous_real_val = this.realValue;
					if (this.History != null) {
						if (!flag && this.History.Count >= 1 && this.latencyMs != 0 && DateTime.Now.Ticks - this.lastRecordTicks <= (long)this.latencyMs * 10000L) {
							return;
						}
						if (this.latencyMs > 0) {
							this.lastRecordTicks = DateTime.Now.Ticks;
						}
						this.AddHistoryValue(time, this.realValue);
					}
				}

				/// <summary>
				/// Stores a value already in model units; the result is true when it is not almost
				/// equal to the old one.
				/// </summary>
				public override bool SetValue(double val) {
					bool result = !FTCompare.AlmostEqual(this.realValue, val);
					this.previous_real_val = this.realValue;
					this.realValue = val;
					return result;
				}

				/// <summary>
				/// Counts as a change when time is below 0.01, so the start of a run is always
				/// recorded, or when val is not almost equal to last_changed_val. Comparing with
				/// that value rather than the previous one lets a slow drift register once it has
				/// moved far enough from the last change.
				/// </summary>
				public override bool SetValue(double time, double val) {
					bool flag = time < 0.01 || !FTCompare.AlmostEqual(this.last_changed_val, val);
					if (flag) {
						this.last_changed_val = val;
					}
					this.previous_real_val = this.realValue;
					this.realValue = val;
					// Records on a change, on an empty history, without latency, or once latencyMs
					// has passed since the last latency-limited record.
					if (this.History != null && (flag || this.History.Count < 1 || this.latencyMs == 0 || DateTime.Now.Ticks - this.lastRecordTicks > (long)this.latencyMs * 10000L)) {
						if (this.latencyMs > 0) {
							this.lastRecordTicks = DateTime.Now.Ticks;
						}
						this.AddHistoryValue(time, val);
					}
					return flag;
				}

				/// <summary>
				/// Switches unit to unit_str first, so the entry unit follows the unit the value
				/// came in, then converts the value into moUnit.
				/// </summary>
				public override bool SetValue(double val, string unit_str) {
					if (!string.IsNullOrEmpty(unit_str)) {
						this.unit.SetUnit(unit_str);
						val = this.unit.Convert(val, this.moUnit);
					}
					bool result = !FTCompare.AlmostEqual(this.realValue, val);
					this.previous_real_val = this.realValue;
					this.realValue = val;
					return result;
				}

				public override bool SetValue(int val, string unit_str) {
					return this.SetValue((double)val, unit_str);
				}

				/// <summary>
				/// Commas become dots before parsing, so 1,5 reads as 1.5; text that still fails to
				/// parse, such as 1,000.5, is ignored without a change.
				/// </summary>
				public override void SetValue(string str, string unit_str) {
					try {
						this.SetValue(double.Parse(str.Replace(',', '.'), FTParameterReal.NumberFormat), unit_str);
					} catch {
					}
				}

				/// <summary>
				/// Sets the display value, converting from unit_str into model units like SetValue
				/// but leaving the real value alone.
				/// </summary>
				public void _f2dd3_(double val, string unit_str) {
					if (!string.IsNullOrEmpty(unit_str)) {
						this.unit.SetUnit(unit_str);
						val = this.unit.Convert(val, this.moUnit);
					}
					this.displayValue = val;
				}

				public void _f2dd3_(double val) {
					this.displayValue = val;
				}

				/// <summary>
				/// Bound setters store model-unit values and report whether the bound moved. The
				/// unit_str forms switch unit and convert first.
				/// </summary>
				public override bool SetMinValue(double val) {
					bool result = !FTCompare.AlmostEqual(this.min, val);
					this.min = val;
					return result;
				}

				public override bool SetMinValue(double val, string unit_str) {
					if (!string.IsNullOrEmpty(unit_str)) {
						this.unit.SetUnit(unit_str);
						val = this.unit.Convert(val, this.moUnit);
					}
					bool result = !FTCompare.AlmostEqual(this.min, val);
					this.min = val;
					return result;
				}

				public override bool SetSliderMinValue(double val, string unit_str) {
					if (!string.IsNullOrEmpty(unit_str)) {
						this.unit.SetUnit(unit_str);
						val = this.unit.Convert(val, this.moUnit);
					}
					bool result = !FTCompare.AlmostEqual(this.slider_min, val);
					this.slider_min = val;
					return result;
				}

				public override bool SetMaxValue(double val) {
					bool result = !FTCompare.AlmostEqual(this.max, val);
					this.max = val;
					return result;
				}

				public override bool SetMaxValue(double val, string unit_str) {
					if (!string.IsNullOrEmpty(unit_str)) {
						this.unit.SetUnit(unit_str);
						val = this.unit.Convert(val, this.moUnit);
					}
					bool result = !FTCompare.AlmostEqual(this.max, val);
					this.max = val;
					return result;
				}

				public override bool SetSliderMaxValue(double val, string unit_str) {
					if (!string.IsNullOrEmpty(unit_str)) {
						this.unit.SetUnit(unit_str);
						val = this.unit.Convert(val, this.moUnit);
					}
					bool result = !FTCompare.AlmostEqual(this.slider_max, val);
					this.slider_max = val;
					return result;
				}

				public override bool SetStartValue(double val) {
					bool result = !FTCompare.AlmostEqual(this.real_start_val, val);
					this.real_start_val = val;
					return result;
				}

				public override bool SetStartValue(double val, string unit_str) {
					if (!string.IsNullOrEmpty(unit_str)) {
						this.unit.SetUnit(unit_str);
						val = this.unit.Convert(val, this.moUnit);
					}
					bool result = !FTCompare.AlmostEqual(this.real_start_val, val);
					this.real_start_val = val;
					return result;
				}

				/// <summary>
				/// Converts to the entry unit, rounds (4 decimals above magnitude 1, otherwise 14)
				/// and formats to 5 significant digits. If that gives an exponent and 8 digits do
				/// not, the 8-digit form is used: 123456.7 gives 1.2346E+05 at G5 and 123456.7 at
				/// G8.
				/// </summary>
				public override string GetValueString() {
					double num = this.moUnit.Convert(this.realValue, this.unit);
					if (Math.Abs(num) > 1.0) {
						num = Math.Round(num, 4);
					} else {
						num = Math.Round(num, 14);
					}
					string text = string.Format(FTParameterReal.NumberFormat, "{0:G5}", new object[]
					{
						num
					});
					if (text.Contains("E")) {
						string text2 = string.Format(FTParameterReal.NumberFormat, "{0:G8}", new object[]
						{
							num
						});
						if (!text2.Contains("E")) {
							text = text2;
						}
					}
					return text;
				}

				/// <summary>
				/// Same formatting as GetValueString, applied to the display value when
				/// UseDisplayValue is set.
				/// </summary>
				public string GetDisplayValueString() {
					if (!this.UseDisplayValue) {
						return this.GetValueString();
					}
					double num = this.moUnit.Convert(this.displayValue, this.unit);
					if (Math.Abs(num) > 1.0) {
						num = Math.Round(num, 4);
					} else {
						num = Math.Round(num, 14);
					}
					string text = string.Format(FTParameterReal.NumberFormat, "{0:G5}", new object[]
					{
						num
					});
					if (text.Contains("E")) {
						string text2 = string.Format(FTParameterReal.NumberFormat, "{0:G8}", new object[]
						{
							num
						});
						if (!text2.Contains("E")) {
							text = text2;
						}
					}
					return text;
				}

				/// <summary>
				/// Formats a model-unit value in the entry unit. A negative decimals value is a
				/// style code; otherwise it is the count of decimal places.
				/// </summary>
				private string GetValueString(double value, int decimals) {
					double num = this.moUnit.Convert(value, this.unit);
					if (decimals < 0) {
						// Adaptive code −30: 42.7 gives 43, 3.14159 gives 3.1 and 0.456 gives
						// 0.46.
						if (decimals == -30) {
							if (Math.Abs(num) >= 10.0) {
								return string.Format(FTParameterReal.NumberFormat, "{0:G}", new object[]
								{
									Math.Round(num)
								});
							}
							if (Math.Abs(num) >= 1.0) {
								return string.Format(FTParameterReal.NumberFormat, "{0:F1}", new object[]
								{
									Math.Round(num, 1)
								});
							}
							return string.Format(FTParameterReal.NumberFormat, "{0:F2}", new object[]
							{
								Math.Round(num, 2)
							});
						} else {
							// Code −40 gives lower-case and −41 upper-case hex of the rounded
							// value, so 255 gives ff or FF; other negative codes give the general
							// format.
							if (decimals == -40) {
								return string.Format(FTParameterReal.NumberFormat, "{0:x}", new object[]
								{
									(long)Math.Round(num)
								});
							}
							if (decimals == -41) {
								return string.Format(FTParameterReal.NumberFormat, "{0:X}", new object[]
								{
									(long)Math.Round(num)
								});
							}
							return string.Format(FTParameterReal.NumberFormat, "{0:G}", new object[]
							{
								num
							});
						}
					} else {
						// Values larger than 10^−decimals are rounded to decimals; smaller ones
						// keep their digits. With 2 decimals, 1234.567 becomes 1234.57, G3 gives
						// 1.23E+03 and the G6 retry gives 1234.57, while 0.004 stays 0.004.
						if (Math.Abs(num) > Math.Pow(10.0, (double)(-(double)decimals))) {
							num = Math.Round(num, decimals);
						}
						num = Math.Round(num, Math.Max(14, decimals + 1));
						string text = string.Format(FTParameterReal.NumberFormat, "{0:G" + (decimals + 1).ToString() + "}", new object[]
						{
							num
						});
						if (text.Contains("E")) {
							string text2 = string.Format(FTParameterReal.NumberFormat, "{0:G" + (decimals + 4).ToString() + "}", new object[]
							{
								Math.Round(num, decimals + 5)
							});
							if (!text2.Contains("E")) {
								text = text2;
							}
						}
						return text;
					}
				}

				public override string GetValueString(int decimals) {
					return this.GetValueString(this.realValue, decimals);
				}

				public string _f2dd5_(int decimals) {
					return this.GetValueString(this.displayValue, decimals);
				}

				/// <summary>
				/// Fixed-point text with at most decimals places and no trailing zeros; negative
				/// decimals defer to GetMeasuringInstrumentValueString. With 2 decimals, 3.14159
				/// gives 3.14 and 2.5 gives 2.5.
				/// </summary>
				public override string GetQVValueString(int decimals) {
					string result;
					try {
						double num = this.moUnit.Convert(this.realValue, this.unit);
						if (decimals < 0) {
							result = this.GetMeasuringInstrumentValueString(decimals);
						} else {
							double num2 = Math.Round(num, decimals);
							string text;
							// Magnitudes below 1e-7 show as 0. Values that only round to zero show
							// as <0 or >0, so 0.001 with 2 decimals gives >0.
							if (Math.Abs(num) < 1E-07) {
								text = "0";
							} else if (num2 == 0.0 && num < 0.0) {
								text = "<0";
							} else if (num2 == 0.0 && num > 0.0) {
								text = ">0";
							} else {
								string text2 = "{0:#########0";
								if (decimals > 0) {
									text2 += ".";
									for (int i = 0; i < decimals; i++) {
										text2 += "#";
									}
								}
								text2 += "}";
								text = string.Format(FTParameterReal.NumberFormat, text2, new object[]
								{
									num
								});
							}
							result = text;
						}
					} catch {
						return this.GetValueString(decimals);
					}
					return result;
				}

				/// <summary>
				/// Same negative codes as GetValueString. A non-negative decimals value is spent on
				/// all digits: the digits before the point are taken out of it.
				/// </summary>
				public override string GetMeasuringInstrumentValueString(int decimals) {
					string result;
					try {
						double num = this.moUnit.Convert(this.realValue, this.unit);
						if (decimals < 0) {
							if (decimals == -30) {
								if (Math.Abs(num) >= 10.0) {
									result = string.Format(FTParameterReal.NumberFormat, "{0:G}", new object[]
									{
										Math.Round(num)
									});
									return result;
								}
								if (Math.Abs(num) >= 1.0) {
									result = string.Format(FTParameterReal.NumberFormat, "{0:F1}", new object[]
									{
										Math.Round(num, 1)
									});
									return result;
								}
								result = string.Format(FTParameterReal.NumberFormat, "{0:F2}", new object[]
								{
									Math.Round(num, 2)
								});
								return result;
							} else {
								if (decimals == -40) {
									result = string.Format(FTParameterReal.NumberFormat, "{0:x}", new object[]
									{
										(long)Math.Round(num)
									});
									return result;
								}
								if (decimals == -41) {
									result = string.Format(FTParameterReal.NumberFormat, "{0:X}", new object[]
									{
										(long)Math.Round(num)
									});
									return result;
								}
								result = string.Format(FTParameterReal.NumberFormat, "{0:G}", new object[]
								{
									num
								});
								return result;
							}
						} else {
							double num2 = Math.Round(num, decimals);
							string text;
							if (Math.Abs(num) < 1E-08) {
								text = "0";
							} else if (num2 == 0.0 && num < 0.0) {
								text = "<0";
							} else if (num2 == 0.0 && num > 0.0) {
								text = ">0";
							} else {
								// Digit count is the ceiling of log10 of the rounded value. With
								// decimals 4, 123.456 has 3 digits and shows as 123.5, while 0.5
								// has 0 and shows as 0.5000. Above 12 digits the general format
								// with decimals significant digits is used.
								int num3 = (int)Math.Ceiling(Math.Log10(Math.Abs(num2)));
								if (num3 > 12) {
									text = string.Format(FTParameterReal.NumberFormat, "{0:G" + decimals.ToString() + "}", new object[]
									{
										num
									});
								} else {
									if (num3 < 0) {
										num3 = 0;
									}
									decimals -= num3;
									if (decimals < 0) {
										decimals = 0;
									}
									text = string.Format(FTParameterReal.NumberFormat, "{0:F" + decimals.ToString() + "}", new object[]
									{
										num
									});
								}
							}
							result = text;
						}
					} catch {
						return this.GetValueString(decimals);
					}
					return result;
				}

				/// <summary>
				/// Formats the stored model value without unit conversion, using the same rounding
				/// rule as GetValueString with decimals.
				/// </summary>
				public override string GetMoUnitValueString(int decimals) {
					if (decimals < 0) {
						return string.Format(FTParameterReal.NumberFormat, "{0:G}", new object[]
						{
							this.realValue
						});
					}
					double num = this.realValue;
					if (Math.Abs(num) > Math.Pow(10.0, (double)(-(double)decimals))) {
						num = Math.Round(num, decimals);
					}
					return string.Format(FTParameterReal.NumberFormat, "{0:G" + (decimals + 1).ToString() + "}", new object[]
					{
						num,
						decimals
					});
				}

				public override string GetMinMaxString(string unit_str) {
					return this.GetMinMaxString(unit_str, -1);
				}

				/// <summary>
				/// Builds min .. max in the unit named by unit_str, converted from model units,
				/// with 8 significant digits or decimals + 1 of them.
				/// </summary>
				public override string GetMinMaxString(string unit_str, int decimals) {
					bool flag = false;
					string text;
					if (decimals < 0) {
						text = string.Format(FTParameterReal.NumberFormat, "{0:G8} .. {1:G8}", new object[]
						{
							this.moUnit.GetUnitValue(this.min, unit_str),
							this.moUnit.GetUnitValue(this.max, unit_str)
						});
					} else {
						text = string.Format(FTParameterReal.NumberFormat, "{0:G" + (decimals + 1).ToString() + "} .. {1:G" + (decimals + 1).ToString() + "}", new object[]
						{
							this.moUnit.GetUnitValue(this.min, unit_str),
							this.moUnit.GetUnitValue(this.max, unit_str)
						});
					}
					if (flag) {
						text = "(" + text + " " + unit_str + ")";
					}
					return text;
				}

				/// <summary>
				/// Slider bound text in unit_str; with non-negative decimals the value is rounded
				/// before formatting.
				/// </summary>
				public override string GetSliderMinString(string unit_str, int decimals) {
					if (decimals < 0) {
						return string.Format(FTParameterReal.NumberFormat, "{0:G}", new object[]
						{
							this.moUnit.GetUnitValue(this.slider_min, unit_str)
						});
					}
					return string.Format(FTParameterReal.NumberFormat, "{0:G" + (decimals + 1).ToString() + "}", new object[]
					{
						Math.Round(this.moUnit.GetUnitValue(this.slider_min, unit_str), decimals)
					});
				}

				public override string GetSliderMaxString(string unit_str, int decimals) {
					if (decimals < 0) {
						return string.Format(FTParameterReal.NumberFormat, "{0:G}", new object[]
						{
							this.moUnit.GetUnitValue(this.slider_max, unit_str)
						});
					}
					return string.Format(FTParameterReal.NumberFormat, "{0:G" + (decimals + 1).ToString() + "}", new object[]
					{
						Math.Round(this.moUnit.GetUnitValue(this.slider_max, unit_str), decimals)
					});
				}

				public override double GetMoUnitValue() {
					return this.realValue;
				}

				/// <summary>
				/// Returns model units for an empty unit_str, otherwise converts from moUnit into
				/// the named unit; the bound getters below follow the same rule.
				/// </summary>
				public override double GetValue(string unit_str) {
					if (string.IsNullOrEmpty(unit_str)) {
						return this.realValue;
					}
					return this.moUnit.GetUnitValue(this.realValue, unit_str);
				}

				public override double GetPreviousValue(string unit_str) {
					if (string.IsNullOrEmpty(unit_str)) {
						return this.previous_real_val;
					}
					return this.moUnit.GetUnitValue(this.previous_real_val, unit_str);
				}

				public override double GetMoUnitMinValue() {
					return this.min;
				}

				public override double GetMinValue(string unit_str) {
					if (string.IsNullOrEmpty(unit_str)) {
						return this.min;
					}
					return this.moUnit.GetUnitValue(this.min, unit_str);
				}

				public override double GetMoUnitMaxValue() {
					return this.max;
				}

				public override double GetMaxValue(string unit_str) {
					if (string.IsNullOrEmpty(unit_str)) {
						return this.max;
					}
					return this.moUnit.GetUnitValue(this.max, unit_str);
				}

				public override double GetSliderMoUnitMinValue() {
					return this.slider_min;
				}

				public override double GetSliderMinValue(string unit_str) {
					if (string.IsNullOrEmpty(unit_str)) {
						return this.slider_min;
					}
					return this.moUnit.GetUnitValue(this.slider_min, unit_str);
				}

				public override double GetSliderMoUnitMaxValue() {
					return this.slider_max;
				}

				public override double GetSliderMaxValue(string unit_str) {
					if (string.IsNullOrEmpty(unit_str)) {
						return this.slider_max;
					}
					return this.moUnit.GetUnitValue(this.slider_max, unit_str);
				}
			}

			/// <summary>
			/// Integer parameter without unit conversion of its value. Untimed changes set
			/// pendingStep, so the next timed record first writes the old value just before the new
			/// one.
			/// </summary>
			public class FTParameterInt : ComponentLibrary.ComponentClass.ParameterBase
			{
				public int intValue;

				public int min;

				public int max;

				public int slider_min;

				public int slider_max;

				public int int_start_val;

				public int previous_int_val;

				/// <summary>
				/// Set by untimed SetValue calls that changed the value; cleared once the step edge
				/// has been recorded.
				/// </summary>
				public bool pendingStep;

				public FTParameterInt(string slot_name, string old_slot_name, int val, int min_val, int max_val, int start_value) {
					this.name = slot_name;
					this._f2d65_ = old_slot_name;
					this.intValue = val;
					this.min = (this.slider_min = min_val);
					this.max = (this.slider_max = max_val);
					this.int_start_val = start_value;
					this.HasStartValue = true;
				}

				public FTParameterInt(string slot_name, string old_slot_name, int val, int min_val, int max_val) {
					this.name = slot_name;
					this._f2d65_ = old_slot_name;
					this.intValue = val;
					this.min = (this.slider_min = min_val);
					this.max = (this.slider_max = max_val);
				}

				/// <summary>
				/// Writes the step edge before the current value. Value 0, then SetValue(1), then
				/// RefreshValue(2.0) passes (1.999999999, 0) and (2.0, 1) to AddHistoryValue.
				/// </summary>
				public override void RefreshValue(double time) {
					if (this.pendingStep) {
						this.pendingStep = false;
						if (this.History != null && time > 1E-09) {
							this.AddHistoryValue(time - 1E-09, (double)this.previous_int_val);
						}
					}
					this.previous_int_val = this.intValue;
					if (this.History != null) {
						this.AddHistoryValue(time, (double)this.intValue);
					}
				}

				/// <summary>
				/// Exact comparison with the value before the last assignment, which every setter
				/// overwrites.
				/// </summary>
				public override bool HasChanged() {
					bool result;
					try {
						if (this.intValue != this.previous_int_val) {
							return true;
						}
						result = false;
					} catch {
						return false;
					}
					return result;
				}

				public override void ResetChanged() {
					try {
						this.previous_int_val = this.intValue;
					} catch {
					}
				}

				/// <summary>
				/// Equal only for another int parameter with the same unit kind, value and unit
				/// text.
				/// </summary>
				public override bool ValueEqual(ComponentLibrary.ComponentClass.ParameterBase p) {
					try {
						if (p is FTParameterInt && this.unit.GetType() == p.unit.GetType()) {
							FTParameterInt ftparameterInt = (FTParameterInt)p;
							if (this.intValue != ftparameterInt.intValue || this.unit.GetUnitString() != ftparameterInt.unit.GetUnitString()) {
								return false;
							}
							return true;
						}
					} catch {
					}
					return false;
				}

				public override bool SetValue(ParameterBase p) {
					try {
						if (p is FTParameterInt && this.unit.GetType() == p.unit.GetType()) {
							FTParameterInt ftparameterInt = (FTParameterInt)p;
							if (this.intValue != ftparameterInt.intValue || this.unit.GetUnitString() != ftparameterInt.unit.GetUnitString()) {
								this.previous_int_val = this.intValue;
								this.intValue = ftparameterInt.intValue;
								this.unit.SetUnit(ftparameterInt.unit.GetUnitString());
								return true;
							}
						}
					} catch {
					}
					return false;
				}

				/// <summary>
				/// Changes always record a step: value 3 followed by SetValue(1.5, 4) passes
				/// (1.499999999, 3) and (1.5, 4). Times below 0.01 count as changes, so a run's
				/// first record also gets its edge.
				/// </summary>
				public override bool SetValue(double time, int val) {
					bool flag = time < 0.01 || this.intValue != val;
					if (this.pendingStep) {
						this.pendingStep = false;
						if (this.History != null && time > 1E-09) {
							this.AddHistoryValue(time - 1E-09, (double)this.previous_int_val);
						}
					}
					this.previous_int_val = this.intValue;
					this.intValue = val;
					if (this.History != null) {
						if (flag && time > 1E-09) {
							this.AddHistoryValue(time - 1E-09, (double)this.previous_int_val);
						}
						this.AddHistoryValue(time, (double)val);
					}
					return flag;
				}

				/// <summary>
				/// Selects unit_str on unit without converting the integer.
				/// </summary>
				public override bool SetValue(int val, string unit_str) {
					bool result = this.intValue != val;
					this.unit.SetUnit(unit_str);
					this.previous_int_val = this.intValue;
					this.intValue = val;
					if (result) {
						this.pendingStep = true;
					}
					return result;
				}

				public override bool SetValue(int val) {
					bool result = this.intValue != val;
					this.previous_int_val = this.intValue;
					this.intValue = val;
					if (result) {
						this.pendingStep = true;
					}
					return result;
				}

				/// <summary>
				/// Math.Round rounds halves to even, so 2.5 stores 2 and 3.5 stores 4.
				/// </summary>
				public override bool SetValue(double val, string unit_str) {
					int num = (int)Math.Round(val);
					bool result = this.intValue != num;
					this.unit.SetUnit(unit_str);
					this.previous_int_val = this.intValue;
					this.intValue = num;
					if (result) {
						this.pendingStep = true;
					}
					return result;
				}

				public override bool SetValue(double val) {
					int num = (int)Math.Round(val);
					bool result = this.intValue != num;
					this.previous_int_val = this.intValue;
					this.intValue = num;
					if (result) {
						this.pendingStep = true;
					}
					return result;
				}

				public override void SetValue(string str, string unit_str) {
					try {
						this.SetValue(int.Parse(str), unit_str);
					} catch {
					}
				}

				public override string GetValueString() {
					return this.intValue.ToString();
				}

				/// <summary>
				/// −40 and −41 give lower- and upper-case hex, so 255 gives ff or FF; other codes
				/// give plain decimal text.
				/// </summary>
				public override string GetValueString(int decimals) {
					if (decimals == -40) {
						return string.Format("{0:x}", this.intValue);
					}
					if (decimals == -41) {
						return string.Format("{0:X}", this.intValue);
					}
					return this.intValue.ToString();
				}

				/// <summary>
				/// Converts the value through unit, while the bound getters below convert through
				/// moUnit.
				/// </summary>
				public override double GetValue(string unit_str) {
					if (string.IsNullOrEmpty(unit_str)) {
						return (double)this.intValue;
					}
					return this.unit.GetUnitValue((double)this.intValue, unit_str);
				}

				public override double GetPreviousValue(string unit_str) {
					if (string.IsNullOrEmpty(unit_str)) {
						return (double)this.previous_int_val;
					}
					return this.unit.GetUnitValue((double)this.previous_int_val, unit_str);
				}

				public override string GetMinMaxString(string unit_str, int decimals) {
					return this.GetMinMaxString(unit_str);
				}

				/// <summary>
				/// Shows the bounds in parentheses without unit conversion, for example (0 .. 10).
				/// </summary>
				public override string GetMinMaxString(string unit_str) {
					return string.Format("({0:D} .. {1:D})", this.min, this.max);
				}

				public override double GetMoUnitMinValue() {
					return (double)this.min;
				}

				public override double GetMinValue(string unit_str) {
					if (string.IsNullOrEmpty(unit_str)) {
						return (double)this.min;
					}
					return this.moUnit.GetUnitValue((double)this.min, unit_str);
				}

				public override double GetMoUnitMaxValue() {
					return (double)this.max;
				}

				public override double GetMaxValue(string unit_str) {
					if (string.IsNullOrEmpty(unit_str)) {
						return (double)this.max;
					}
					return this.moUnit.GetUnitValue((double)this.max, unit_str);
				}
			}

			/// <summary>
			/// Text-valued parameter, also used for integer states shown as names through
			/// mo_value_mapping.
			/// </summary>
			public class _c199_ : ComponentLibrary.ComponentClass.ParameterBase
			{
				
				public string stringValue;

				public string string_start_val;

				public _c199_(string slot_name, string old_slot_name, string val) {
					this.name = slot_name;
					this._f2d65_ = old_slot_name;
					this.stringValue = val;
				}

				public _c199_(string slot_name, string old_slot_name, string val, string start_value) {
					this.name = slot_name;
					this._f2d65_ = old_slot_name;
					this.stringValue = val;
					this.string_start_val = start_value;
					this.HasStartValue = true;
				}

				public override void RefreshValue(double time) {
					this.SetValue(time, this.stringValue);
				}

				/// <summary>
				/// Stores the text and reports whether it differed by ordinal string comparison.
				/// </summary>
				public override bool SetValue(string val) {
					if (this.stringValue != val) {
						this.stringValue = val;
						return true;
					}
					return false;
				}

				/// <summary>
				/// Turns an integer into text. With the mapping {low: 0, high: 1}, 1 gives high,
				/// and an unmapped 5 leaves the text unchanged. Without a mapping, 0 gives OPEN and
				/// anything else gives CLOSED.
				/// </summary>
				public override bool SetValue(int val, string unit_str) {
					string previous = this.stringValue;
					if (this.mo_value_mapping != null) {
						foreach (string key in this.mo_value_mapping.Keys) {
							if (this.mo_value_mapping[key] == val) {
								this.stringValue = key;
								break;
							}
						}
					} else {
						this.stringValue = ((val == 0) ? "OPEN" : "CLOSED");
					}
					return previous != this.stringValue;
				}

				public override bool SetValue(double time, int val) {
					string previous = this.stringValue;
					if (this.mo_value_mapping != null) {
						foreach (string key in this.mo_value_mapping.Keys) {
							if (this.mo_value_mapping[key] == val) {
								this.stringValue = key;
								break;
							}
						}
					} else {
						this.stringValue = ((val == 0) ? "OPEN" : "CLOSED");
					}
					// The history records the integer, not the resulting text.
					if (this.History != null) {
						this.AddHistoryValue(time, (double)val);
					}
					return previous != this.stringValue;
				}

				/// <summary>
				/// Stores the text without reporting a change and without touching the history.
				/// </summary>
				public override void SetValue(string str, string unit_str) {
					this.stringValue = str;
				}

				public override string GetValueString() {
					return this.stringValue;
				}
			}

			/// <summary>
			/// Bool parameter whose history stores true as 1 and false as 0.
			/// </summary>
			public class _c19a_ : ComponentLibrary.ComponentClass.ParameterBase
			{
				
				public bool boolValue;

				public bool bool_start_val;

				public _c19a_(string slot_name, string old_slot_name, bool val) {
					this.name = slot_name;
					this._f2d65_ = old_slot_name;
					this.boolValue = val;
				}

				public _c19a_(string slot_name, string old_slot_name, bool val, bool start_value) {
					this.name = slot_name;
					this._f2d65_ = old_slot_name;
					this.boolValue = val;
					this.bool_start_val = start_value;
					this.HasStartValue = true;
				}

				public bool GetBool() {
					return this.boolValue;
				}

				public override bool SetValue(bool val) {
					bool result = this.boolValue != val;
					this.boolValue = val;
					return result;
				}

				/// <summary>
				/// Records a step edge like the int version: a change from false to true at 2.0
				/// passes (1.999999999, 0) and (2.0, 1). Times below 0.01 count as changes.
				/// </summary>
				public override bool SetValue(double time, bool val) {
					bool flag = time < 0.01 || this.boolValue != val;
					bool previous = this.boolValue;
					this.boolValue = val;
					if (this.History != null) {
						if (flag && time > 1E-09) {
							this.AddHistoryValue(time - 1E-09, previous ? 1.0 : 0.0);
						}
						this.AddHistoryValue(time, val ? 1.0 : 0.0);
					}
					return flag;
				}

				/// <summary>
				/// bool.Parse accepts true or false in any letter case; other text is ignored.
				/// </summary>
				public override void SetValue(string str, string unit_str) {
					try {
						this.SetValue(bool.Parse(str));
					} catch {
					}
				}

				public override string GetValueString() {
					return this.boolValue.ToString();
				}
			}

			/// <summary>
			/// Named value holder for class data. It holds one typed value, or a list of string
			/// values filled by AddSlotString.
			/// </summary>
			public class FTSlot
			{
				
				public string name;

				public ComponentLibrary.ComponentClass.FTSlot.SlotType type;

				/// <summary>
				/// The typed getters cast the first element, so they throw on an empty list or on
				/// an element of another type.
				/// </summary>
				public ArrayList values = new ArrayList();

				public int IntValue {
					get {
						return (int)this.values[0];
					}
					// Each typed setter overwrites a single existing value, or else clears the
					// list and adds one value, so a list slot collapses to one entry.
					set {
						if (this.values.Count == 1) {
							this.values[0] = value;
							return;
						}
						this.values.Clear();
						this.values.Add(value);
					}
				}

				public double FloatValue {
					get {
						return (double)this.values[0];
					}
					set {
						if (this.values.Count == 1) {
							this.values[0] = value;
							return;
						}
						this.values.Clear();
						this.values.Add(value);
					}
				}

				public string StringValue {
					get {
						return (string)this.values[0];
					}
					set {
						if (this.values.Count == 1) {
							this.values[0] = value;
							return;
						}
						this.values.Clear();
						this.values.Add(value);
					}
				}

				public bool BoolValue {
					get {
						return (bool)this.values[0];
					}
					set {
						if (this.values.Count == 1) {
							this.values[0] = value;
							return;
						}
						this.values.Clear();
						this.values.Add(value);
					}
				}

				public ComponentLibrary.ComponentClass ObjectValue {
					get {
						return (ComponentLibrary.ComponentClass)this.values[0];
					}
					set {
						if (this.values.Count == 1) {
							this.values[0] = value;
							return;
						}
						this.values.Clear();
						this.values.Add(value);
					}
				}

				public FTSlot(string slot_name) {
					this.name = slot_name;
				}

				public enum SlotType : int
				{
					INT,
					FLOAT,
					STRING,
					BOOLEAN,
					SYMBOL,
					OBJECT
				}
			}
		}

		/// <summary>
		/// Pairs a component type and model names with a message and a condition text.
		/// </summary>
		public class _c19c_
		{
	
			public string componentType;

			public List<string> modelNames;
	
			public string message;
	
			public string condition;

			public _c19c_(string ct, List<string> mo, string text, string cd) {
				this.componentType = ct;
				this.modelNames = mo;
				this.message = text;
				this.condition = cd;
			}

			/// <summary>
			/// Shows the message translated through TransProg.
			/// </summary>
			public override string ToString() {
				return SharedResources.TransProg(this.message);
			}
		}
	}
}
