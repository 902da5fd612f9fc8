namespace SimpleJSON
{
	/// <summary>
	/// Leaf node. Every value, numbers and booleans included, is kept as its text, and ToString
	/// writes it as a quoted JSON string.
	/// </summary>
	public class JSONData : JSONNode
	{
		private string m_Data;

		public JSONData(string aData)
		{
			m_Data = aData;
		}

		public override string Value
		{
			get { return m_Data; }
		}

		public override string ToString()
		{
			return "\"" + JSONNode.Escape(m_Data) + "\"";
		}

		public override string ToString(string aPrefix)
		{
			return "\"" + JSONNode.Escape(m_Data) + "\"";
		}

		/// <summary>
		/// Layout: Value tag byte, then the text as a length-prefixed string.
		/// </summary>
		public override void Serialize(System.IO.BinaryWriter aWriter)
		{
			aWriter.Write((byte)JSONBinaryTag.Value);
			aWriter.Write(m_Data ?? "");
		}
	}
}
