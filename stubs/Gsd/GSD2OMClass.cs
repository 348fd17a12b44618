// Stand-in for the vendor COM library GSD_PARSERLib (GSD2OM): parses a PROFIBUS device
// description (GSD) file and gives it as a tree of ISOBJECTMODELLib objects. Each `Key = Value`
// is a parameter of the object it stands in; each `Key(n) = Value` is parameter n of the child
// object Key; a block (`Key = ...` closed by `End_Key`, `EndKey` or `X_End_...`) is an object in
// the object collection of the child object Key, and a bit range `first-last` as its value gives
// it the parameters First_Bit and Last_Bit. Quoted values are strings, numbers below 0x10000 are
// ushort, larger ones uint, anything else the text as written.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using ISOBJECTMODELLib;

namespace GSD_PARSERLib
{
    public class GSD2OMClass
    {
        private static readonly Regex s_rxLine = new Regex(@"^(#?\w+)\s*(?:\(\s*([^)]*?)\s*\))?\s*(?:=\s*(.*))?$");
        private static readonly Regex s_rxEnd = new Regex(@"^(\w*?_)?End_?(\w+)$", RegexOptions.IgnoreCase);
        private static readonly Regex s_rxRange = new Regex(@"^(\w+)\s*-\s*(\w+)$");

        private GsdObject m_model;

        /// <summary>
        /// Throws for a file that cannot be read or has no #Profibus_DP line; the model is then
        /// null.
        /// </summary>
        public void ParseFile(string bstrFileName)
        {
            m_model = null;
            List<string> lines = new List<string>();
            string sLine = "";
            foreach (string sRaw in File.ReadAllLines(bstrFileName, Encoding.GetEncoding(28591)))
            {
                sLine += StripComment(sRaw).Trim();
                if (sLine.EndsWith("\\"))
                {
                    sLine = sLine.Substring(0, sLine.Length - 1);
                    continue;
                }
                if (sLine.Length > 0) lines.Add(sLine);
                sLine = "";
            }
            if (sLine.Length > 0) lines.Add(sLine);
            if (!lines.Exists(l => l.Equals("#Profibus_DP", StringComparison.OrdinalIgnoreCase)))
            {
                throw new FormatException(bstrFileName + " is no GSD file: #Profibus_DP is missing.");
            }

            HashSet<string> blockKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string l in lines)
            {
                Match m = s_rxEnd.Match(l);
                if (m.Success) blockKeys.Add(m.Groups[1].Value + m.Groups[2].Value);
            }

            GsdObject root = new GsdObject();
            Stack<GsdObject> blocks = new Stack<GsdObject>();
            blocks.Push(root);
            foreach (string l in lines)
            {
                Match m = s_rxLine.Match(l);
                if (!m.Success) continue;
                string sKey = m.Groups[1].Value;
                GsdObject current = blocks.Peek();
                if (s_rxEnd.IsMatch(l) && blocks.Count > 1)
                {
                    blocks.Pop();
                }
                else if (m.Groups[2].Success)
                {
                    uint n;
                    string sIndex = ParseNumber(m.Groups[2].Value, out n) ? n.ToString() : m.Groups[2].Value;
                    current.Child(sKey).m_params.Add(new GsdParameter(sIndex, ParseValue(m.Groups[3].Value)));
                }
                else if (blockKeys.Contains(sKey))
                {
                    string sValue = m.Groups[3].Value;
                    GsdObject block = new GsdObject();
                    Match range = s_rxRange.Match(sValue);
                    uint first, last;
                    if (range.Success && ParseNumber(range.Groups[1].Value, out first) && ParseNumber(range.Groups[2].Value, out last))
                    {
                        block.m_params.Add(new GsdParameter("First_Bit", (ushort)first));
                        block.m_params.Add(new GsdParameter("Last_Bit", (ushort)last));
                    }
                    else if (m.Groups[3].Success)
                    {
                        block.m_params.Add(new GsdParameter(sKey, ParseValue(sValue)));
                    }
                    current.Child(sKey).m_objects.Add(sValue, block);
                    blocks.Push(block);
                }
                else if (m.Groups[3].Success)
                {
                    current.m_params.Add(new GsdParameter(sKey, ParseValue(m.Groups[3].Value)));
                }
            }
            m_model = root;
        }

        /// <summary>
        /// Gives the model of the file parsed last, or null.
        /// </summary>
        public void GetModel(ref object ppModel)
        {
            ppModel = m_model;
        }

        private static string StripComment(string sLine)
        {
            bool bQuoted = false;
            for (int i = 0; i < sLine.Length; i++)
            {
                if (sLine[i] == '"') bQuoted = !bQuoted;
                else if (sLine[i] == ';' && !bQuoted) return sLine.Substring(0, i);
            }
            return sLine;
        }

        private static bool ParseNumber(string sText, out uint n)
        {
            if (sText.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                return uint.TryParse(sText.Substring(2), System.Globalization.NumberStyles.AllowHexSpecifier, null, out n);
            }
            return uint.TryParse(sText, System.Globalization.NumberStyles.None, null, out n);
        }

        private static object ParseValue(string sText)
        {
            uint n;
            if (sText.Length >= 2 && sText[0] == '"' && sText.IndexOf('"', 1) == sText.Length - 1)
            {
                return sText.Substring(1, sText.Length - 2);
            }
            if (ParseNumber(sText, out n))
            {
                return n <= 0xFFFF ? (object)(ushort)n : n;
            }
            return sText;
        }
    }

    internal class GsdParameter : ISParameter
    {
        public GsdParameter(string sName, object value)
        {
            Name = sName;
            Value = value;
        }

        public string Name { get; set; }

        public object Value { get; set; }

        public void PathName(out string pPathName) { throw new NotSupportedException(); }

        public void RelativePathName(object pPosition, out string pRelPathName) { throw new NotSupportedException(); }

        public void Init(string AccessPath, int AccessRights, ushort DataType, object DefaultValue) { throw new NotSupportedException(); }

        public void ParInfo(out string AccessPath, out int AccessRights, out ushort DataType, out object DefaultValue) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// Parameters or objects in file order, found by name regardless of case (GSD keywords are).
    /// </summary>
    internal class GsdCollection : ParamCollection, ObjectCollection
    {
        private readonly List<KeyValuePair<string, object>> m_items = new List<KeyValuePair<string, object>>();

        public int Count
        {
            get { return m_items.Count; }
        }

        public object Item(int Index)
        {
            return m_items[Index].Value;
        }

        public void GetItemByName(string PathName, out object ppObj)
        {
            ppObj = Find(PathName);
        }

        internal object Find(string sName)
        {
            foreach (KeyValuePair<string, object> item in m_items)
            {
                if (string.Equals(item.Key, sName, StringComparison.OrdinalIgnoreCase)) return item.Value;
            }
            return null;
        }

        internal void Add(GsdParameter param)
        {
            Add(param.Name, param);
        }

        internal void Add(string sName, object item)
        {
            m_items.Add(new KeyValuePair<string, object>(sName, item));
        }

        public void Add(object pObj, out int pInd) { throw new NotSupportedException(); }

        public void Insert(string PathName, string bstrClsid, out object ppObj) { throw new NotSupportedException(); }

        public void DeleteParameterByName(string PathName) { throw new NotSupportedException(); }

        public void DeleteParameterByIndex(int Index) { throw new NotSupportedException(); }

        public void DeleteObjectByIndex(int Index) { throw new NotSupportedException(); }

        public void DeleteObjectByName(string PathName) { throw new NotSupportedException(); }

        public void DeleteAll() { throw new NotSupportedException(); }
    }

    internal class GsdObject : ISModelObject
    {
        internal readonly GsdCollection m_params = new GsdCollection();
        internal readonly GsdCollection m_objects = new GsdCollection();

        /// <summary>
        /// The child object of that name, made when it is not there yet.
        /// </summary>
        internal GsdObject Child(string sName)
        {
            GsdObject child = (GsdObject)m_objects.Find(sName);
            if (child == null)
            {
                child = new GsdObject();
                m_objects.Add(sName, child);
            }
            return child;
        }

        public void ParameterColl(ref ParamCollection ppPars)
        {
            ppPars = m_params;
        }

        public void ObjectColl(ref ObjectCollection ppObjs)
        {
            ppObjs = m_objects;
        }

        public void Parameter(string PathName, ref object ppPar)
        {
            ppPar = m_params.Find(PathName);
        }

        public void Object(string PathName, ref object ppObj)
        {
            ppObj = m_objects.Find(PathName);
        }

        public void InsertParameter(string PathName, string bstrClsid, out object ppPar) { throw new NotSupportedException(); }

        public void RemoveParameter(string PathName) { throw new NotSupportedException(); }

        public void InsertObject(string PathName, string bstrClsid, out object ppObj) { throw new NotSupportedException(); }

        public void PathName(out string pPathName) { throw new NotSupportedException(); }

        public void Clear() { throw new NotSupportedException(); }
    }
}
