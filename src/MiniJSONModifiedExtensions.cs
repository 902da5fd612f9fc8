/*
 * Extension methods wrap MiniJSONModified so a Hashtable or string dictionary becomes JSON text,
 * and JSON text becomes an ArrayList or Hashtable, with null when the decoded root has another
 * type.
 */
using System.Collections;
using System.Collections.Generic;


public static class MiniJSONModifiedExtensions
{
	
	
	public static string toJson( this Hashtable obj )
	{
		return MiniJSONModified.jsonEncode( obj );
	}


	public static string toJson( this Dictionary<string,string> obj )
	{
		return MiniJSONModified.jsonEncode( obj );
	}


	public static ArrayList arrayListFromJson( this string json )
	{
		return MiniJSONModified.jsonDecode( json ) as ArrayList;
	}


	public static Hashtable hashtableFromJson( this string json )
	{
		return MiniJSONModified.jsonDecode( json ) as Hashtable;
	}

}
