/*
 * Builds an in-memory object graph from a list file whose #include lines name record files, and
 * answers slot lookups on that graph. Load seeds a ROOT object with two children and appends one
 * more include. For every included file it turns OCO records into objects under an existing
 * parent, and OSV, OAV and OSFV records into single slot values, appended list values and named
 * fields. All objects live in the flat Objects list and are found by a linear name search, with a
 * second pass for a fixed set of code names. Each KbObject holds slots, each slot holds a value
 * list plus named fields, and reads that miss on an object fall back to its first parent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Collections;
using System.Globalization;
namespace GalriVia
{
	public class KnowledgeBase
	{
		/// <summary>
		/// Returns the first object in Objects whose name equals name exactly, so when two objects
		/// share a name the one created first wins. If none matches, a code from the table below is
		/// swapped for its paired name and the search runs once more; any other name yields null.
		/// For example, E_S031 is tried as is, then as schalter_schliesser.
		/// </summary>
		public KnowledgeBase.KbObject FindObject(string name)
		{
            foreach (KnowledgeBase.KbObject t in Objects)
            {
                if (t.name == name)
                {
                    return t;
                }
            }
			// The mapping runs only after the direct search fails, so an object really named
			// E_S031 takes precedence over its paired name.
			if (name == "E_S031")
				name = "schalter_schliesser";
			else	if (name == "E_S001")
				name = "rschliesser";
			else	if (name == "E_S032")
				name = "schalter_oeffner";
			else	if (name == "E_S033")
				name = "schalter_wechsler";
			else	if (name == "E_S012")
				name = "oeffner";
			else	if (name == "E_S013")
				name = "wechsler";
			else	if (name == "E_S011")
				name = "schliesser";
			else	if (name == "E_S002")
				name = "roeffner";
			else	if (name == "E_S003")
				name = "rwechsler";

			else	if (name == "E_B002")
				name = "sensor_ind";
			else	if (name == "E_B003")
				name = "sensor_kap";
			else	if (name == "E_B008")
				name = "sensor_opt";
			else	if (name == "E_B001")
				name = "sensor_mag";

			else	if (name == "E_Y001")
				name = "magnet";
			else	if (name == "E_P010")
				name = "magnet5";
			else	if (name == "E_K001")
				name = "magnet2";
			else	if (name == "E_K007")
				name = "magnet4";
			else	if (name == "E_K008")
				name = "magnet3";

        foreach (KnowledgeBase.KbObject t2 in Objects)
        {
            if (t2.name == name)
            {
                return t2;
            }
        }
			return null;
		}
		/// <summary>
		/// Links the new object to father in both directions and registers it in Objects. With a
		/// null father nothing is created and null is returned, which is how an OCO record with an
		/// unknown parent gets dropped. Names are not checked for duplicates.
		/// </summary>
		public KnowledgeBase.KbObject CreateObject(string objectName, KnowledgeBase.KbObject father)
		{
			if (father != null)
			{
				KnowledgeBase.KbObject t = new KnowledgeBase.KbObject();
				t.name = objectName;
				father.Children.Add(t);
				t.Parents.Add(father);
				Objects.Add(t);
				return t;
			}
			return null;
		}
		/// <summary>
		/// Returns false when kb_file does not exist. Otherwise it reads every line of kb_file and
		/// returns true. Only lines starting with #include are acted on. A malformed INT, FLOAT or
		/// BOOLEAN value, or an OCO, OSV or OSFV record with too few tokens, throws out of Load,
		/// since nothing here catches it.
		/// </summary>
		public bool Load(string kb_file)
		{
			// FLOAT values are parsed with en-US number rules, so 2.5 reads as two and a half
			// whatever the machine culture. INT and BOOLEAN use the default parse.
			NumberFormatInfo nf = new CultureInfo("en-US", false).NumberFormat;
			// The root and its two children are added before the file is checked, so they exist
			// even when Load returns false.
			old_fs_root.name = "ROOT";
			Objects.Add(old_fs_root);
			CreateObject("rechteck", old_fs_root);
			CreateObject("linie", old_fs_root);
			if (!File.Exists(kb_file)) return false;
			string[] lines = File.ReadAllLines(kb_file, System.Text.Encoding.Default);
			if (lines == null) return false;
			// Copies the lines into an array one slot longer, so a final include of ep.kb always
			// runs after the listed ones.
			string[] arr2 = new string[lines.GetUpperBound(0) + 2];
			lines.CopyTo(arr2, 0);
			arr2[lines.GetUpperBound(0) + 1] = "#include ep.kb";
			// Included files are looked up in a fixed absolute folder when it exists, and
			// otherwise in a folder relative to the working directory.
			string pfad = "F:\\FluidSIM3_5.wrk\\AQ_NEW";
			if (!Directory.Exists(pfad))
				pfad = "..\\AQ_NEW";
			foreach (string line in arr2)
			{
				string[] items = line.Split(new char[]
				{
					' ',
					'\t'
				});
				// items[1] is the file name, so #include must be followed by a space or tab and a
				// name.
				if (items[0] == "#include")
				{
					string path = pfad + '\\' + items[1];
					In.Open(path);
					while (In._f2e76_)
					{
						string input = In.ReadLine();
						// Splitting on both parentheses leaves the record tag in zerlegen[0] and
						// the space-separated arguments in zerlegen[1]. For example, OSV(pump
						// speed INT 3) gives OSV and pump speed INT 3.
						string[] zerlegen = input.Split(new char[]{'(', ')'});
						if (zerlegen.Length >= 2 && zerlegen[0] == "OCO")
						{
							// The record reads OCO(name [parent]). Splitting the second token on
							// brackets puts parent at index 1. The object is created under the
							// first object already named parent and is dropped if there is none,
							// so parents must appear before their children.
							string[] zerlegen2 = zerlegen[1].Split(new char[]{' '});
							string[] zerlegen3 = zerlegen2[1].Split(new char[]{'[', ']'});
							string callbackname = zerlegen3[1];
							string objectname = zerlegen2[0];
							var callback = FindObject(callbackname);
							CreateObject(objectname, callback);
						}
						if (zerlegen.Length >= 2 && zerlegen[0] == "OSV") //Object Slot Value
						{
							string[] zerlegen2 = zerlegen[1].Split(new char[]{' '});
							string objectname = zerlegen2[0];
							string slotname = zerlegen2[1];
							string vartype = zerlegen2[2];
							string varvalue = zerlegen2[3];
							int _SlotIndex;
							// Tokens after the fourth are joined back with single spaces, so a
							// STRING value keeps its inner spaces.
							for (_SlotIndex = 4; _SlotIndex < zerlegen2.Length; _SlotIndex++)
								varvalue = varvalue + " " + zerlegen2[_SlotIndex];
							var obj = FindObject(objectname);
							if (obj != null)
							{
								// SYMBOL goes through the string setter and is stored as STRING.
								// OBJECT resolves the value by name and stores null when no object
								// has that name. An unknown type leaves the object untouched.
								switch (vartype)
								{
								case "INT":
									obj.SetSlot(slotname, int.Parse(varvalue));
									break;
								case "FLOAT":
									obj.SetSlot(slotname, double.Parse(varvalue, nf));
									break;
								case "STRING":
									obj.SetSlot(slotname, varvalue);
									break;
								case "SYMBOL":
									obj.SetSlot(slotname, varvalue);
									break;
								case "BOOLEAN":
									obj.SetSlot(slotname, bool.Parse(varvalue));
									break;
								case "OBJECT":
									obj.SetSlot(slotname, FindObject(varvalue));
									break;
								}
							}
						}
						if (zerlegen.Length >= 2 && zerlegen[0] == "OAV") //Object Array Value
						{
							string[] zerlegen2 = zerlegen[1].Split(new char[]{' '});
							// The record reads OAV(object slot index type value) and appends the
							// value to the slot's list in file order. Records with fewer than five
							// tokens are ignored, and types other than INT, FLOAT, STRING, SYMBOL
							// and OBJECT are skipped.
							if (zerlegen2.Length >= 5)
							{
								string objectname = zerlegen2[0];
								string slotname = zerlegen2[1];
								string slotindex = zerlegen2[2];
								string vartype = zerlegen2[3];
								string varvalue = zerlegen2[4];
								int _SlotIndex;
								for (_SlotIndex = 5; _SlotIndex < zerlegen2.Length; _SlotIndex++)
									varvalue = varvalue + " " + zerlegen2[_SlotIndex];
								var obj = FindObject(objectname);
								if (obj != null)
								{
									switch (vartype)
									{
									case "INT":
										obj.AddArrayValue(slotname, int.Parse(varvalue));
										break;
									case "FLOAT":
										obj.AddArrayValue(slotname, double.Parse(varvalue, nf));
										break;
									case "STRING":
										obj.AddArrayValue(slotname, varvalue);
										break;
									case "SYMBOL":
										obj.AddArrayValue(slotname, varvalue);
										break;
									case "OBJECT":
										obj.AddArrayValue(slotname, FindObject(varvalue));
										break;
									}
								}
							}
						}
						if (zerlegen.Length >= 2 && zerlegen[0] == "OSFV") //Object Struct Field Value
						{
							// The record reads OSFV(object slot field type value) and sets one
							// named field inside a slot. Slot and field are created on the object
							// itself when absent.
							string[] zerlegen2 = zerlegen[1].Split(new char[]{' '});
							string objectname = zerlegen2[0];
							string slotname = zerlegen2[1];
							string fieldname = zerlegen2[2];
							string vartype = zerlegen2[3];
							string varvalue = zerlegen2[4];
							int num;
							for (num = 5; num < zerlegen2.Length; num++)
								varvalue = varvalue + " " + zerlegen2[num];
							var obj = FindObject(objectname);
							if (obj != null)
							{
								switch (vartype)
								{
								case "INT":
									obj.SetField(slotname, fieldname, int.Parse(varvalue));
									break;
								case "FLOAT":
									obj.SetField(slotname, fieldname, double.Parse(varvalue, nf));
									break;
								case "STRING":
									obj.SetField(slotname, fieldname, varvalue);
									break;
								case "SYMBOL":
									obj.SetField(slotname, fieldname, varvalue);
									break;
								case "BOOLEAN":
									obj.SetField(slotname, fieldname, bool.Parse(varvalue));
									break;
								case "OBJECT":
									obj.SetField(slotname, fieldname, FindObject(varvalue));
									break;
								}
							}
						}
					}
				}
				In.Close();
			}
			return true;
		}

		//werden aus di kb-datei ausgelesen und in die tabelle geschrieben:
		public ArrayList Objects = new ArrayList();
		/// <summary>
		/// Named ROOT and added to Objects by Load, so include files can name ROOT as the parent in
		/// OCO records.
		/// </summary>
		private KnowledgeBase.KbObject old_fs_root = new KnowledgeBase.KbObject();
		/// <summary>
		/// A named node with ordered slots and links to parents and children. CreateObject adds one
		/// parent, and slot reads walk only Parents[0].
		/// </summary>
		public class KbObject
		{
			public string name;
			public int Number;
			public ArrayList Slot = new ArrayList();
            public ArrayList Parents = new ArrayList();     //Parent
            public ArrayList Children = new ArrayList();     //Child
			/// <summary>
			/// Looks in this object's own slots first. With create set, a missing slot is added
			/// here and never on a parent, so writes shadow inherited values. Without create, the
			/// search climbs the first-parent chain and returns null past the top. For example, a
			/// child without its own color slot reads the parent's color until SetSlot on the child
			/// creates one.
			/// </summary>
			private KnowledgeBase.KbObject.KbSlot FindSlot(string slotName, bool create)
            {
                foreach (KnowledgeBase.KbObject.KbSlot t in this.Slot)
                {
                    if (t.name == slotName)
                    {
                        return t;
                    }
                }
                if (create)
                {
                    KnowledgeBase.KbObject.KbSlot t = new KnowledgeBase.KbObject.KbSlot();
                    t.name = slotName;
                    this.Slot.Add(t);
                    return t;
                }
                else if (this.Parents.Count > 0)        //Wenn nicht gefunden suche in der Parent-Objekt liste
                    return ((KnowledgeBase.KbObject)this.Parents[0]).FindSlot(slotName, false);
                return null;
			}

			public string GetString(string slotName)
			{
				KnowledgeBase.KbObject.KbSlot t = FindSlot(slotName, false);
                if (t != null && t.type == KnowledgeBase.KbObject.KbSlot.SlotType.STRING)
                {
                    return (string)t.StringValue;
                }
                return null;
			}

			/// <summary>
			/// Reads the n-th entry of a string list slot. An n out of range, or a missing or
			/// non-STRING slot, gives null.
			/// </summary>
			public string GetString(string slotName, int n)
			{
				KnowledgeBase.KbObject.KbSlot t = FindSlot(slotName, false);
                if (t != null && t.type == KnowledgeBase.KbObject.KbSlot.SlotType.STRING)
                {
                    if (n >= 0 && n < t.Values.Count)
                    {
                        return (string)t.Values[n];
                    }
                }
                return null;
			}

			/// <summary>
			/// Each SetSlot overload replaces the slot's whole value list with one value and
			/// retypes the slot, so it also discards any list built with AddArrayValue.
			/// </summary>
			public KnowledgeBase.KbObject.KbSlot SetSlot(string slotName, string value)
			{
				KnowledgeBase.KbObject.KbSlot t = FindSlot(slotName, true);
				t.type = KnowledgeBase.KbObject.KbSlot.SlotType.STRING;
				t.StringValue = value;
				return t;
			}

			public KnowledgeBase.KbObject.KbSlot SetSlot(string slotName, int value)
			{
				KnowledgeBase.KbObject.KbSlot t = FindSlot(slotName, true);
				t.type = KnowledgeBase.KbObject.KbSlot.SlotType.INT;
				t.IntValue = value;
				return t;
			}

			public KnowledgeBase.KbObject.KbSlot SetSlot(string slotName, bool value)
			{
				KnowledgeBase.KbObject.KbSlot t = FindSlot(slotName, true);
				t.type = KnowledgeBase.KbObject.KbSlot.SlotType.BOOLEAN;
				t.BoolValue = value;
				return t;
			}

			public KnowledgeBase.KbObject.KbSlot SetSlot(string slotName, double value)
			{
				KnowledgeBase.KbObject.KbSlot t = FindSlot(slotName, true);
				t.type = KnowledgeBase.KbObject.KbSlot.SlotType.FLOAT;
				t.FloatValue = value;
				return t;
			}

			public KnowledgeBase.KbObject.KbSlot SetSlot(string slotName, KnowledgeBase.KbObject value)
			{
				KnowledgeBase.KbObject.KbSlot t = FindSlot(slotName, true);
				t.type = KnowledgeBase.KbObject.KbSlot.SlotType.OBJECT;
				t.ObjectValue = value;
				return t;
			}

			/// <summary>
			/// Appends without clearing and retypes the slot to this value's type each time, so the
			/// type reflects the last value added.
			/// </summary>
			public KnowledgeBase.KbObject.KbSlot AddArrayValue(string slotName, string value)
			{
				KnowledgeBase.KbObject.KbSlot t = FindSlot(slotName, true);
				t.type = KnowledgeBase.KbObject.KbSlot.SlotType.STRING;
				t.Values.Add(value);
				return t;
			}

			public KnowledgeBase.KbObject.KbSlot AddArrayValue(string slotName, int value)
			{
				KnowledgeBase.KbObject.KbSlot t = FindSlot(slotName, true);
				t.type = KnowledgeBase.KbObject.KbSlot.SlotType.INT;
				t.Values.Add(value);
				return t;
			}

			public KnowledgeBase.KbObject.KbSlot AddArrayValue(string slotName, double value)
			{
				KnowledgeBase.KbObject.KbSlot t = FindSlot(slotName, true);
				t.type = KnowledgeBase.KbObject.KbSlot.SlotType.FLOAT;
				t.Values.Add(value);
				return t;
			}

			public KnowledgeBase.KbObject.KbSlot AddArrayValue(string slotName, KnowledgeBase.KbObject value)
			{
				KnowledgeBase.KbObject.KbSlot t = FindSlot(slotName, true);
				t.type = KnowledgeBase.KbObject.KbSlot.SlotType.OBJECT;
				t.Values.Add(value);
				return t;
			}

			/// <summary>
			/// The slot may be inherited from a parent, but the field is looked up only in that
			/// slot. An own slot of the same name hides the parent's slot and all its fields.
			/// </summary>
			public string GetString(string slotName, string fieldName)
			{
				KnowledgeBase.KbObject.KbSlot t = FindSlot(slotName, false);
                if (t != null)
                {
                    KnowledgeBase.KbObject.KbSlot.KbField t2 = t.FindField(fieldName, false);
                    if (t2 != null && t2.type == KnowledgeBase.KbObject.KbSlot.SlotType.STRING)
                    {
                        return (string)t2.StringValue;
                    }
                }
				return null;
			}

			/// <summary>
			/// Creates the slot on this object if needed without setting its type. A slot made only
			/// through SetField therefore keeps type NONE and an empty value list.
			/// </summary>
			public KnowledgeBase.KbObject.KbSlot.KbField SetField(string slotName, string fieldName, string value)
			{
				KnowledgeBase.KbObject.KbSlot t = FindSlot(slotName, true);
				KnowledgeBase.KbObject.KbSlot.KbField t2 = t.FindField(fieldName, true);
				t2.type = KnowledgeBase.KbObject.KbSlot.SlotType.STRING;
				t2.StringValue = value;
				return t2;
			}

			public KnowledgeBase.KbObject.KbSlot.KbField SetField(string slotName, string fieldName, int value)
			{
				KnowledgeBase.KbObject.KbSlot t = FindSlot(slotName, true);
				KnowledgeBase.KbObject.KbSlot.KbField t2 = t.FindField(fieldName, true);
				t2.type = KnowledgeBase.KbObject.KbSlot.SlotType.INT;
				t2.IntValue = value;
				return t2;
			}

			public KnowledgeBase.KbObject.KbSlot.KbField SetField(string slotName, string fieldName, bool value)
			{
				KnowledgeBase.KbObject.KbSlot t = FindSlot(slotName, true);
				KnowledgeBase.KbObject.KbSlot.KbField t2 = t.FindField(fieldName, true);
				t2.type = KnowledgeBase.KbObject.KbSlot.SlotType.BOOLEAN;
				t2.BoolValue = value;
				return t2;
			}

			public KnowledgeBase.KbObject.KbSlot.KbField SetField(string slotName, string fieldName, double value)
			{
				KnowledgeBase.KbObject.KbSlot t = FindSlot(slotName, true);
				KnowledgeBase.KbObject.KbSlot.KbField t2 = t.FindField(fieldName, true);
				t2.type = KnowledgeBase.KbObject.KbSlot.SlotType.FLOAT;
				t2.FloatValue = value;
				return t2;
			}

			public KnowledgeBase.KbObject.KbSlot.KbField SetField(string slotName, string fieldName, KnowledgeBase.KbObject value)
			{
				KnowledgeBase.KbObject.KbSlot t = FindSlot(slotName, true);
				KnowledgeBase.KbObject.KbSlot.KbField t2 = t.FindField(fieldName, true);
				t2.type = KnowledgeBase.KbObject.KbSlot.SlotType.OBJECT;
				t2.ObjectValue = value;
				return t2;
			}

			/// <summary>
			/// Holds one value or a list in Values, tagged by type, plus named fields in Fields.
			/// The typed getters read Values[0] and throw when the list is empty or holds another
			/// type, so check type or HasValue first.
			/// </summary>
			public class KbSlot
			{
				public SlotType type;
				public string name;
				public ArrayList Values = new ArrayList();

				/// <summary>
				/// Each typed setter clears Values and stores one boxed value, turning any list
				/// into a single value.
				/// </summary>
				public int IntValue
				{
					get
					{
						return (int)this.Values[0];
					}
					set
					{
						this.Values.Clear();
						this.Values.Add(value);
					}
				}

				public double FloatValue
				{
					get
					{
						return (double)this.Values[0];
					}
					set
					{
						this.Values.Clear();
						this.Values.Add(value);
					}
				}

				public string StringValue
				{
					get
					{
						return (string)this.Values[0];
					}
					set
					{
						this.Values.Clear();
						this.Values.Add(value);
					}
				}

				public bool BoolValue
				{
					get
					{
						return (bool)this.Values[0];
					}
					set
					{
						this.Values.Clear();
						this.Values.Add(value);
					}
				}

				public KnowledgeBase.KbObject ObjectValue
				{
					get
					{
						return (KnowledgeBase.KbObject)this.Values[0];
					}
					set
					{
						this.Values.Clear();
						this.Values.Add(value);
					}
				}

				public override string ToString()
				{
					return this.name;
				}
				public bool HasValue()
				{
					return this.Values.Count > 0;
				}

				/// <summary>
				/// Uses the same single-value model as KbSlot but has no fields of its own, so
				/// fields do not nest.
				/// </summary>
				public class KbField
				{
					public SlotType type;
					public string name;
					public ArrayList Values = new ArrayList();
					public int IntValue
					{
						get
						{
							return (int)this.Values[0];
						}
						set
						{
							this.Values.Clear();
							this.Values.Add(value);
						}
					}
					public double FloatValue
					{
						get
						{
							return (double)this.Values[0];
						}
						set
						{
							this.Values.Clear();
							this.Values.Add(value);
						}
					}
					public string StringValue
					{
						get
						{
							return (string)this.Values[0];
						}
						set
						{
							this.Values.Clear();
							this.Values.Add(value);
						}
					}
					public bool BoolValue
					{
						get
						{
							return (bool)this.Values[0];
						}
						set
						{
							this.Values.Clear();
							this.Values.Add(value);
						}
					}
					public KnowledgeBase.KbObject ObjectValue
					{
						get
						{
							return (KnowledgeBase.KbObject)this.Values[0];
						}
						set
						{
							this.Values.Clear();
							Values.Add(value);
						}
					}
				}

				/// <summary>
				/// Searches only this slot's fields, with no fallback to parents. With create set,
				/// a missing field is appended.
				/// </summary>
				public KnowledgeBase.KbObject.KbSlot.KbField FindField(string fieldName, bool create)
				{
                    foreach (KnowledgeBase.KbObject.KbSlot.KbField t in this.Fields)
                    {
                        if (t.name == fieldName)
                        {
                            return t;
                        }
                    }
                    if (create)
                    {
                        KnowledgeBase.KbObject.KbSlot.KbField t = new KnowledgeBase.KbObject.KbSlot.KbField();
                        t.name = fieldName;
                        this.Fields.Add(t);
                        return t;
                    }
					return null;
				}

				public string GetString(string fieldName)
				{
					KnowledgeBase.KbObject.KbSlot.KbField t = FindField(fieldName, false);
                    if (t != null && t.type == KnowledgeBase.KbObject.KbSlot.SlotType.STRING)
                    {
                        return (string)t.StringValue;
                    }
                    return null;
				}

				/// <summary>
				/// Returns false both for a false value and for a field that is missing or not
				/// BOOLEAN.
				/// </summary>
				public bool GetBool(string fieldName)
				{
					KnowledgeBase.KbObject.KbSlot.KbField t = FindField(fieldName, false);
                    if (t != null && t.type == KnowledgeBase.KbObject.KbSlot.SlotType.BOOLEAN)
                    {
                        return (bool)t.BoolValue;
                    }
                    return false;
				}

				public ArrayList Fields = new ArrayList();
				/// <summary>
				/// NONE is the default for new slots and fields. SYMBOL records are stored through
				/// the string setters and so carry STRING.
				/// </summary>
				public enum SlotType
				{
					NONE,
					INT,
					FLOAT,
					STRING,
					BOOLEAN,
					SYMBOL,
					OBJECT
				}
			}
		}
	}
}
