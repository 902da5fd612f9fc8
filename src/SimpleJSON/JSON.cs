/*
 * Static entry point that passes a JSON string to JSONNode.Parse and returns the node it builds.
 */
namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string aJSON)
		{
			return JSONNode.Parse(aJSON);
		}
	}
}
