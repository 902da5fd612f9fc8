/*
 * Represents a JSON array as an ordered list of child nodes. Reads outside the list return a
 * JSONLazyCreator bound to this array instead of null. Writes outside the list append to it, and
 * so do any string-keyed write and Add. Text comes from ToString, compact or indented by a prefix,
 * and Serialize writes a binary form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace SimpleJSON
{
	public class JSONArray : JSONNode, IEnumerable
	{
		private List<JSONNode> m_List = new List<JSONNode>();
		public JSONArray()
		{
		}
		public override JSONNode this[int aIndex]
		{
			get
			{
				// Any index outside 0..Count-1, negative included, yields a lazy placeholder
				// instead of throwing.
				if( aIndex<0 || aIndex >= m_List.Count)
				{
					return new JSONLazyCreator(this);
				}
				return m_List[aIndex];
			}
			set
			{
				// A write outside the range appends: on a two-item list, setting index 7 or -1
				// adds the value at index 2.
				if (aIndex < 0 || aIndex >= m_List.Count)
				{
					m_List.Add(value);
				}
				else
				{
					m_List[aIndex] = value;
				}
			}
		}
		public override JSONNode this[string aKey]
		{
			get
			{
				// The key is ignored, so every string lookup on an array gives a placeholder.
				return new JSONLazyCreator(this);
			}
			set
			{
				m_List.Add(value);
			}
		}
		public override int Count
		{
			get
			{
				return m_List.Count;
			}
		}

		public override void Add(string aKey, JSONNode aItem)
		{
			m_List.Add(aItem);
		}

		public override JSONNode Remove(int aIndex)
		{
			if (aIndex < 0 || aIndex >= m_List.Count)
				return null;
			JSONNode tmp = m_List[aIndex];
			m_List.RemoveAt(aIndex);
			return tmp;
		}

		public override JSONNode Remove(JSONNode aNode)
		{
			// Returns aNode whether or not it was found in the list.
			m_List.Remove(aNode);
			return aNode;
		}

		public override IEnumerable<JSONNode> Childs
		{
			get
			{
				foreach(JSONNode N in m_List)
					yield return N;
			}
		}

		public new IEnumerator GetEnumerator()
		{
			foreach (JSONNode N in m_List)
				yield return N;
		}

		public override string ToString()
		{
			string tmp = "[ ";
			foreach (JSONNode N in m_List)
			{
				// Length 2 means only the opening "[ " is present, so no comma is written before
				// the first element.
				if (tmp.Length > 2)
					tmp += ", ";
				tmp += N.ToString();
			}
			tmp += " ]";
			return tmp;
		}

		public override string ToString(string aPrefix)
		{
			string tmp = "[ ";
			foreach (JSONNode N in m_List)
			{
				if (tmp.Length > 3)
					tmp += ", ";
				tmp += "\n" + aPrefix + "   ";
				tmp += N.ToString(aPrefix + "   ");
			}
			tmp += "\n" + aPrefix + "]";
			return tmp;
		}

		public override void Serialize (System.IO.BinaryWriter aWriter)
		{
			aWriter.Write((byte)JSONBinaryTag.Array);
			// The count goes before the children so a reader knows how many nodes follow.
			aWriter.Write(m_List.Count);
			for (int i = 0; i < m_List.Count; i++)
			{
				m_List[i].Serialize(aWriter);
			}
		}
	}
}
