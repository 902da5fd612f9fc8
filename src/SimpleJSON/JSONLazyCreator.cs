using System;

namespace SimpleJSON
{
	/// <summary>
	/// Stands in for a key or index that is not there. It equals null, reads as "", 0 or false,
	/// and any further lookup on it is missing too. Writing through its indexer creates a
	/// JSONClass (string key) or JSONArray (int index) and attaches that to the parent under the
	/// remembered key, or appends it when there is no key.
	/// </summary>
	public class JSONLazyCreator : JSONNode
	{
		private JSONNode m_Node;
		private string m_Key;
		private JSONNode m_Created;

		public JSONLazyCreator(JSONNode aNode)
		{
			m_Node = aNode;
			m_Key = null;
		}

		public JSONLazyCreator(JSONNode aNode, string aKey)
		{
			m_Node = aNode;
			m_Key = aKey;
		}

		/// <summary>
		/// Attaches aContainer to the parent the first time; later writes reuse the same node.
		/// A parent that is itself missing is created in turn.
		/// </summary>
		private JSONNode Materialize(JSONNode aContainer)
		{
			if (m_Created is null)
			{
				m_Created = aContainer;
				if (m_Node is not null)
				{
					if (m_Key == null)
						m_Node.Add(m_Created);
					else
						m_Node[m_Key] = m_Created;
				}
			}
			return m_Created;
		}

		public override JSONNode this[int aIndex]
		{
			get
			{
				if (m_Created is not null)
					return m_Created[aIndex];
				return new JSONLazyCreator(this);
			}
			set
			{
				Materialize(new JSONArray())[aIndex] = value;
			}
		}

		public override JSONNode this[string aKey]
		{
			get
			{
				if (m_Created is not null)
					return m_Created[aKey];
				return new JSONLazyCreator(this, aKey);
			}
			set
			{
				Materialize(new JSONClass())[aKey] = value;
			}
		}

		/// <summary>
		/// An empty key means an array element, any other key an object member.
		/// </summary>
		public override void Add(string aKey, JSONNode aItem)
		{
			if (string.IsNullOrEmpty(aKey))
				Materialize(new JSONArray()).Add(aKey, aItem);
			else
				Materialize(new JSONClass()).Add(aKey, aItem);
		}

		public override bool Equals(object obj)
		{
			return obj == null || ReferenceEquals(this, obj) || obj is JSONLazyCreator;
		}

		public override int GetHashCode()
		{
			return 0;
		}

		public override string ToString()
		{
			return "";
		}

		public override string ToString(string aPrefix)
		{
			return "";
		}
	}
}
