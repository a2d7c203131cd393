/*
 * Keeps drawing-frame attributes in a dictionary keyed by each attribute's Ident, so one ident
 * maps to at most one attribute. Every add goes through Add(DrawingFrameAttribute, bool), which
 * either keeps the first entry for an ident or replaces it. Lookups by ident go through
 * Contains(string), which treats null or empty idents as absent. Most members swallow exceptions
 * and answer with a neutral value (null, "", false or no change) instead of throwing.
 * RemoveUserDefined drops only user-defined entries, while Remove needs the caller's UserDefined
 * flag to match the stored one.
 */
using System; 
using System.Collections; 
using System.Collections.Generic;

namespace ValdeVan.EvviVan.Table.Base 
{ 
    public class DrawingFrameAttributeCollection : IEnumerable<DrawingFrameAttribute> 
    { 
        #region fields 
 
        /// <summary>
        /// Holds the attributes by Ident. Get hands out the stored instances themselves, so edits
        /// made through them change the collection.
        /// </summary>
        private readonly Dictionary<string, DrawingFrameAttribute> m_Attributes = 
            new Dictionary<string, DrawingFrameAttribute>(); 
 
        #endregion

        #region public methods

        /// <summary>
        /// Builds a new attribute from the parts and passes it on. With overwriteExistingEntry
        /// false, an ident that is already present keeps its old attribute and these values are
        /// dropped.
        /// </summary>
        public void Add(string ident, string name, string value, bool userDefined, bool overwriteExistingEntry) 
        { 
            Add(new DrawingFrameAttribute() 
                    { 
                        Ident = ident, 
                        Name = name, 
                        Value = value, 
                        UserDefined = userDefined 
                    }, overwriteExistingEntry); 
        } 
        /// <summary>
        /// Only updates an attribute that already exists; an unknown, null or empty ident leaves
        /// the collection unchanged and adds nothing.
        /// </summary>
        public void ChangeAttributeValue(string ident, string value) 
        { 
            try 
            { 
                if (!string.IsNullOrEmpty(ident)) 
                    if (m_Attributes != null) 
                        if (m_Attributes.ContainsKey(ident)) 
                            m_Attributes[ident].Value = value; 
            } 
            catch (Exception) 
            { 
            } 
        } 
        /// <summary>
        /// Returns the stored instance, not a copy, or null when the ident is null, empty or
        /// unknown.
        /// </summary>
        public DrawingFrameAttribute Get(string ident) 
        { 
            try 
            { 
                if (Contains(ident)) 
                    return m_Attributes[ident]; 
            } 
            catch (Exception) 
            { 
            } 
            return null; 
        } 
        /// <summary>
        /// Also yields "" for an unknown ident, so callers cannot tell a missing attribute from one
        /// whose value is empty.
        /// </summary>
        public string GetAttributeValue(string ident) 
        { 
            try 
            { 
                if (Contains(ident)) 
                    return m_Attributes[ident].Value; 
            } 
            catch (Exception) 
            { 
            } 
            return ""; 
        } 
        public bool Contains(string ident) 
        { 
            try 
            { 
                if (m_Attributes != null) 
                    if (!string.IsNullOrEmpty(ident)) 
                        return m_Attributes.ContainsKey(ident); 
            } 
            catch (Exception) 
            { 
            } 
            return false; 
        } 
        /// <summary>
        /// Removes the entry only when it is marked user-defined. An entry without that flag stays,
        /// and false is returned, just as for an unknown ident.
        /// </summary>
        public bool RemoveUserDefined(string ident) 
        { 
            try 
            { 
                if (Contains(ident)) 
                    if (m_Attributes[ident].UserDefined) 
                        return m_Attributes.Remove(ident); 
            } 
            catch (Exception) 
            { 
            } 
            return false; 
        }

        #endregion 
   
        #region IEnumerable<DrawingFrameAttribute> Members

        /// <summary>
        /// Walks the live dictionary values in the dictionary's own order; adding entries during
        /// the loop makes the enumeration throw.
        /// </summary>
        public IEnumerator<DrawingFrameAttribute> GetEnumerator() 
        { 
            foreach (DrawingFrameAttribute item in m_Attributes.Values) 
                yield return item; 
        } 
 
        IEnumerator IEnumerable.GetEnumerator() 
        { 
            return GetEnumerator(); 
        }

        #endregion

        #region collection members

        /// <summary>
        /// Keyed on newAttribute.Ident. When overwriteExistingEntry is false the first attribute
        /// stored for an ident wins; when true the newest replaces it. A null Ident makes the
        /// dictionary throw, the exception is swallowed, and the attribute is not stored.
        /// </summary>
        public void Add(DrawingFrameAttribute newAttribute, bool overwriteExistingEntry) 
        { 
            try 
            { 
                if (newAttribute != null) 
                    if (m_Attributes != null) 
                        if (overwriteExistingEntry || !m_Attributes.ContainsKey(newAttribute.Ident)) 
                            m_Attributes[newAttribute.Ident] = newAttribute; 
            } 
            catch (Exception) 
            { 
            } 
        }

        /// <summary>
        /// Uses replace semantics, so adding an attribute whose ident is already present swaps in
        /// the new instance.
        /// </summary>
        public void Add(DrawingFrameAttribute item)
        {
            Add(item, true);
        }

        public void Clear()
        {
            try
            {
                if (m_Attributes != null) 
                    m_Attributes.Clear(); 
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Matches by Ident only, so a different instance with the same ident counts as contained.
        /// </summary>
        public bool Contains(DrawingFrameAttribute item)
        {
            try
            {
                if (m_Attributes == null) return false;
                if (item == null) return false;
                if (string.IsNullOrEmpty(item.Ident)) return false;
                return m_Attributes.ContainsKey(item.Ident);
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Copies values from arrayIndex onward and stops when the array is full, dropping the
        /// surplus. For example, 5 attributes copied into a 4-slot array at index 2 fill only slots
        /// 2 and 3. An index at or past the end copies nothing.
        /// </summary>
        public void CopyTo(DrawingFrameAttribute[] array, int arrayIndex)
        {
            if (array != null)
                if (arrayIndex < array.Length)
                    if (m_Attributes != null)
                    {
                        int pos = arrayIndex; 
                        foreach (DrawingFrameAttribute item in m_Attributes.Values) 
                        { 
                            if (pos >= array.Length) 
                                break; 
                            array[pos] = item; 
                            pos++; 
                        } 
                    }
        }

        public int Count
        {
            get 
            {
                if (m_Attributes == null)
                    return 0;
                return m_Attributes.Count;
            }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Removes by ident, but only when the stored entry's UserDefined flag equals the given
        /// item's. For example, an item flagged user-defined does not remove a stored entry that
        /// lacks the flag.
        /// </summary>
        public bool Remove(DrawingFrameAttribute item)
        {
            try
            {
                if (m_Attributes == null)
                    return false;
                if (item == null)
                    return false;
                if (string.IsNullOrEmpty(item.Ident)) 
                    return false; 
                if (m_Attributes.ContainsKey(item.Ident))
                    if (m_Attributes[item.Ident].UserDefined == item.UserDefined)
                        return m_Attributes.Remove(item.Ident); 
            }
            catch (Exception)
            {
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Reports false both for unknown idents and for entries not marked user-defined.
        /// </summary>
        public bool IsUserDefined(string ident) 
        { 
            try 
            { 
                if (m_Attributes == null) 
                    return false; 
                if (string.IsNullOrEmpty(ident)) 
                    return false; 
                if (m_Attributes.ContainsKey(ident)) 
                    return m_Attributes[ident].UserDefined; 
            } 
            catch (Exception) 
            { 
            } 
            return false; 
        } 
    } 
}
