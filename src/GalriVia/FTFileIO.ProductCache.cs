/*
 * Saves a list of catalogue records to an XML cache file and reads it back. The writer uses
 * reflection to pick the record's simple-typed public fields and read-write properties, and writes
 * each one as an attribute of an item element in invariant text form; rows become row/cell child
 * elements and info objects become info elements. The reader streams the XML and builds one record
 * per item, matching attribute names against the same member list. It passes each finished record
 * to a filter that drops empty or repeated part numbers. The version reader looks only at the root
 * element, so a caller can check the version before reading the whole file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

namespace GalriVia
{
  public partial class FTFileIO
  {
    // The product database cache: one element per catalogue record, its values as attributes.
    private const string product_db = "product-db";
    /// <summary>
    /// Element and attribute names are shared by the writer and the reader, so renaming one stops
    /// files that already exist from being read back fully.
    /// </summary>
    private const string product_db_version = "version";
    private const string product_item = "item";
    private const string product_row = "row";
    private const string product_cell = "cell";
    private const string product_info = "info";

    /// <summary>
    /// Writes a product list (parsed catalogue) to the cache file, with the version string it
    /// was built for (null for none). Existing files are replaced.
    /// </summary>
    public bool _f3807_(List<CatalogArticle> list, string version, string filename)
    {
      // On a null list or filename this returns false and leaves the file alone; null records
      // inside the list are skipped.
      if (list == null || filename == null) return false;
      XmlWriterSettings settings = new XmlWriterSettings();
      settings.Indent = true;
      using (XmlWriter writer = XmlWriter.Create(filename, settings))
      {
        writer.WriteStartDocument();
        writer.WriteStartElement(product_db);
        if (version != null) writer.WriteAttributeString(product_db_version, version);
        foreach (CatalogArticle rec in list)
        {
          if (rec == null) continue;
          writer.WriteStartElement(product_item);
          // Each attribute is named after its member, which lets the reader find the member again;
          // null values produce no attribute, so that member keeps whatever the new record has
          // after _fb42_.
          foreach (MemberInfo m in _f3808_())
          {
            object v = m is FieldInfo ? ((FieldInfo)m).GetValue(rec) : ((PropertyInfo)m).GetValue(rec, null);
            string s = _f3809_(v);
            if (s != null) writer.WriteAttributeString(m.Name, s);
          }
          if (rec._f14c5_ != null)
            foreach (string[] row in rec._f14c5_)
            {
              writer.WriteStartElement(product_row);
              // A null row still writes an empty row element, and null cells are written as empty
              // text, so they read back as "" rather than null.
              if (row != null) foreach (string cell in row) writer.WriteElementString(product_cell, cell ?? "");
              writer.WriteEndElement();
            }
          if (rec._fbf7_ != null)
            foreach (CatalogArticle._c1f2_ info in rec._fbf7_)
            {
              writer.WriteStartElement(product_info);
              // Null info values get no attribute, and GetAttribute returns null for them when the
              // file is read.
              if (info._f37d8_ != null) writer.WriteAttributeString("_f37d8_", info._f37d8_);
              if (info._f37d9_ != null) writer.WriteAttributeString("_f37d9_", info._f37d9_);
              if (info._f940_ != null) writer.WriteAttributeString("_f940_", info._f940_);
              writer.WriteEndElement();
            }
          writer.WriteEndElement();
        }
        writer.WriteEndElement();
        writer.WriteEndDocument();
      }
      return true;
    }

    /// <summary>
    /// The version string a product cache file was written for; null when it has none or cannot
    /// be read.
    /// </summary>
    public string _f3803_(string filename)
    {
      try
      {
        using (XmlReader reader = XmlReader.Create(filename))
        {
          // Only the first element is checked, and a first element that is not the product-db root
          // gives null; any exception, such as a missing file or malformed XML, is swallowed and
          // also gives null.
          while (reader.Read())
            if (reader.NodeType == XmlNodeType.Element)
              return reader.Name == product_db ? reader.GetAttribute(product_db_version) : null;
        }
      }
      catch { }
      return null;
    }

    /// <summary>
    /// Reads a product list written by _f3807_. Records without a part number are skipped when
    /// skip_empty is set; when unique is set a part number that came before is not added again.
    /// Returns null when the file cannot be read or the worker asks to stop.
    /// </summary>
    public List<CatalogArticle> _f38fe_(string filename, bool skip_empty, bool unique, BackgroundWorker worker)
    {
      List<CatalogArticle> list = new List<CatalogArticle>();
      // When unique is false, seen stays null and _f380c_ skips the duplicate check.
      Dictionary<string, bool> seen = unique ? new Dictionary<string, bool>() : null;
      Dictionary<string, MemberInfo> members = new Dictionary<string, MemberInfo>();
      // Attributes whose names match no member are ignored.
      foreach (MemberInfo m in _f3808_()) members[m.Name] = m;
      // No exception is caught here, so a missing file or malformed XML throws to the caller.
      using (XmlReader reader = XmlReader.Create(filename))
      {
        CatalogArticle rec = null;
        List<string> row = null;
        while (reader.Read())
        {
          if (reader.NodeType == XmlNodeType.Element)
          {
            if (reader.Name == product_item)
            {
              // Cancellation is checked once per item, before the item is built, and it discards
              // every record read so far.
              if (worker != null && worker.CancellationPending) return null;
              rec = new CatalogArticle();
              rec._fb42_();
              if (reader.MoveToFirstAttribute())
              {
                do
                {
                  MemberInfo m;
                  if (members.TryGetValue(reader.Name, out m)) _f380b_(rec, m, reader.Value);
                } while (reader.MoveToNextAttribute());
                // The attribute loop leaves the reader on the last attribute, and moving back to
                // the element makes IsEmptyElement refer to the item again.
                reader.MoveToElement();
              }
              // A self-closing item gets no end element, so it is finished here; any other item is
              // finished in the end-element branch below.
              if (reader.IsEmptyElement) { _f380c_(list, rec, skip_empty, seen); rec = null; }
            }
            else if (reader.Name == product_row && rec != null)
            {
              row = new List<string>();
              if (rec._f14c5_ == null) rec._f14c5_ = new List<string[]>();
              // An empty row element becomes a zero-length array.
              if (reader.IsEmptyElement) { rec._f14c5_.Add(row.ToArray()); row = null; }
            }
            else if (reader.Name == product_cell && row != null)
              row.Add(reader.IsEmptyElement ? "" : reader.ReadElementContentAsString());
            else if (reader.Name == product_info && rec != null)
            {
              CatalogArticle._c1f2_ info = new CatalogArticle._c1f2_();
              info._f37d8_ = reader.GetAttribute("_f37d8_");
              info._f37d9_ = reader.GetAttribute("_f37d9_");
              info._f940_ = reader.GetAttribute("_f940_");
              if (rec._fbf7_ == null) rec._fbf7_ = new List<CatalogArticle._c1f2_>();
              rec._fbf7_.Add(info);
            }
          }
          else if (reader.NodeType == XmlNodeType.EndElement)
          {
            // The cells collected in order become the row's array; the list was created when the
            // row started.
            if (reader.Name == product_row && row != null && rec != null) { rec._f14c5_.Add(row.ToArray()); row = null; }
            else if (reader.Name == product_item && rec != null) { _f380c_(list, rec, skip_empty, seen); rec = null; }
          }
        }
      }
      return list;
    }

    /// <summary>
    /// With skip_empty set, a null or empty part number drops the record. With seen present, only
    /// the first record with a given part number is kept. For example, part numbers "A", "A", ""
    /// with both options set leave only the first "A". With skip_empty off, null part numbers never
    /// enter seen, so every such record is kept.
    /// </summary>
    private static void _f380c_(List<CatalogArticle> list, CatalogArticle rec, bool skip_empty, Dictionary<string, bool> seen)
    {
      if (skip_empty && string.IsNullOrEmpty(rec.partno)) return;
      if (seen != null && rec.partno != null)
      {
        if (seen.ContainsKey(rec.partno)) return;
        seen.Add(rec.partno, true);
      }
      list.Add(rec);
    }

    /// <summary>
    /// The values of a catalogue record that the cache keeps: its public fields and settable
    /// properties of simple types (the upper-case keys are derived again when the properties are
    /// set).
    /// </summary>
    private static List<MemberInfo> _f3808_()
    {
      // Fields come before properties, and this order sets the attribute order in the file.
      List<MemberInfo> result = new List<MemberInfo>();
      foreach (FieldInfo f in typeof(CatalogArticle).GetFields(BindingFlags.Public | BindingFlags.Instance))
        if (_f380d_(f.FieldType)) result.Add(f);
      foreach (PropertyInfo p in typeof(CatalogArticle).GetProperties(BindingFlags.Public | BindingFlags.Instance))
        if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && _f380d_(p.PropertyType)) result.Add(p);
      return result;
    }

    private static bool _f380d_(Type t)
    {
      // Only exact type matches count, and they must stay in step with the conversions in _f3809_
      // and _f380b_.
      return t == typeof(string) || t == typeof(double) || t == typeof(int) || t == typeof(uint) || t == typeof(bool)
        || t == typeof(System.Drawing.Color) || t == typeof(List<int>);
    }

    private static string _f3809_(object v)
    {
      if (v == null) return null;
      // The "R" format makes the text parse back to the same double value.
      if (v is double) return ((double)v).ToString("R", CultureInfo.InvariantCulture);
      // A Color is stored as its ARGB integer, so reading it back restores the value but not a
      // named colour.
      if (v is System.Drawing.Color) return ((System.Drawing.Color)v).ToArgb().ToString(CultureInfo.InvariantCulture);
      if (v is List<int>)
      {
        List<string> s = new List<string>();
        foreach (int i in (List<int>)v) s.Add(i.ToString(CultureInfo.InvariantCulture));
        // For example, {3, 10} becomes "3 10"; an empty list gives an empty attribute, which reads
        // back as an empty list.
        return string.Join(" ", s.ToArray());
      }
      return Convert.ToString(v, CultureInfo.InvariantCulture);
    }

    private static void _f380b_(CatalogArticle rec, MemberInfo m, string s)
    {
      // A parse or set failure is swallowed, and the member keeps its previous value.
      try
      {
        Type t = m is FieldInfo ? ((FieldInfo)m).FieldType : ((PropertyInfo)m).PropertyType;
        object v;
        if (t == typeof(string)) v = s;
        else if (t == typeof(System.Drawing.Color)) v = System.Drawing.Color.FromArgb(int.Parse(s, CultureInfo.InvariantCulture));
        else if (t == typeof(List<int>))
        {
          List<int> l = new List<int>();
          foreach (string p in s.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)) l.Add(int.Parse(p, CultureInfo.InvariantCulture));
          v = l;
        }
        else v = Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
        if (m is FieldInfo) ((FieldInfo)m).SetValue(rec, v); else ((PropertyInfo)m).SetValue(rec, v, null);
      }
      catch { }
    }
  }
}
