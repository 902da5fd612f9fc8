/*
 * Holds a fixed, hand-built table that maps each shade code to the shade codes accepted in its
 * place, and answers whether one shade may stand in for another. Init fills the static table once,
 * and isSimilar only reads it. Any call made before Init therefore returns false for every pair.
 * The table is shared by every caller through static members, and the component instance itself
 * holds no state.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Inherits MonoBehaviour, but every member is static, so the lookup works without an instance
/// being attached to a GameObject.
/// </summary>
public class ColorShadesData : MonoBehaviour {
    /// <summary>
    /// Each key is a required shade code, and its value lists the used shade codes accepted for it.
    /// Matching is exact and case-sensitive string comparison, so "1-a" would not match "1-A".
    /// </summary>
    private static Dictionary<string,List<string>> SimilarShadesData = new Dictionary<string, List<string>>(); 
    /// <summary>
    /// Loads the table and can be called repeatedly, because the Count check below makes every call
    /// after the first do nothing.
    /// </summary>
    public static void Init(){
        // Dictionary.Add throws on a duplicate key, so without this emptiness check a second call
        // to Init would throw on its first Add.
        if (SimilarShadesData.Count == 0) {
            SimilarShadesData.Add("1-A", new List<string> {"1-F", "1-E"});
            SimilarShadesData.Add("1-B", new List<string> {"1-I", "1-H", "10-A", "10-I"});
            SimilarShadesData.Add("1-F", new List<string> {"1-A","1-G","6-I","1-D","1-C"});
            SimilarShadesData.Add("1-H", new List<string> {"1-I","1-B","10-A","10-I"});
            SimilarShadesData.Add("1-D", new List<string> {"1-C"});
            SimilarShadesData.Add("1-C", new List<string> {"2-D","1-I","2-E","1-A","1-G","6-I","1-F","1-D"});
            SimilarShadesData.Add("1-I", new List<string> {"1-H","1-G","1-C","1-A","10-I","2-F","2-D"});
            SimilarShadesData.Add("1-G", new List<string> {"1-H","1-I","1-C","1-A","10-I","2-F","2-D"});
            SimilarShadesData.Add("1-E", new List<string> {"1-F","1-A","1-H","6-D","6-H","6-I","1-G"});
            // Codes in the 7 series, such as 7-I here, appear only inside value lists and never as
            // keys. A required 7-series shade therefore has no accepted substitutes.
            SimilarShadesData.Add("2-G", new List<string> {"1-G","2-I","2-E","2-D","3-I","7-I"});
            SimilarShadesData.Add("2-B", new List<string> {"3-D","2-A","2-C","2-H","2-F","3-A","3-E","3-G","7-A","7-G","7-H","10-C"});
            SimilarShadesData.Add("2-H", new List<string> {"2-G","2-I","2-A","2-B","3-A","3-B","3-G","3-I","9-E"});
            SimilarShadesData.Add("2-F", new List<string> {"2-A","2-B","2-C","1-I","10-C","10-I","9-C"});
            SimilarShadesData.Add("2-I", new List<string> {"2-E","2-D"});
            SimilarShadesData.Add("2-C", new List<string> {"2-B","1-B","2-F","3-D","10-C","10-I"});
            SimilarShadesData.Add("2-D", new List<string> {"1-G","2-I","2-E","2-G","3-I","7-I"});
            SimilarShadesData.Add("2-A", new List<string> {"2-H"});
            SimilarShadesData.Add("2-E", new List<string> {"1-D","2-G"});
            SimilarShadesData.Add("3-A", new List<string> {"3-C","3-G","9-E"});
            SimilarShadesData.Add("3-B", new List<string> {"3-A","3-D","3-E","3-F","3-H","4-E","4-D","4-I","9-E"});
            SimilarShadesData.Add("3-C", new List<string> {"2-C","2-B","4-E"});
            // The relation is one-directional, because each entry only says which used shades
            // count for its own required shade. For example, 3-D lists 3-I, yet 3-I does not list
            // 3-D. So isSimilar("3-I","3-D") is true while isSimilar("3-D","3-I") is false.
            SimilarShadesData.Add("3-D", new List<string> {"3-I"});
            SimilarShadesData.Add("3-G", new List<string> {"2-H","2-A","3-A","3-C","3-I","9-E"});
            SimilarShadesData.Add("3-H", new List<string> {"2-B"});
            SimilarShadesData.Add("3-E", new List<string> {"3-A","3-B","3-H","4-E","4-D","4-I","9-E"});
            SimilarShadesData.Add("3-F", new List<string> {"4-D","4-E"});
            SimilarShadesData.Add("3-I", new List<string> {"2-I","3-G","3-C","3-A","7-D","9-E","7-A","7-B","7-F"});
            SimilarShadesData.Add("4-D", new List<string> {"4-A","4-C","4-E","4-I","3-B","3-I","3-F","10-B","9-E","5-B","9-A","9-G","10-D"});
            SimilarShadesData.Add("4-A", new List<string> {"4-B","4-C","4-G","9-F","9-A","9-G"});
            SimilarShadesData.Add("4-B", new List<string> {"4-A","4-C","4-G","9-F","9-A","9-G"});
            SimilarShadesData.Add("4-G", new List<string> {"4-A","4-C","4-B","4-D","9-F","10-D","10-B","10-F"});
            SimilarShadesData.Add("4-H", new List<string> {"5-C","5-D"});
            // The empty list keeps 4-I as a known key while accepting no substitute, so isSimilar
            // returns false for it just as it would for an unknown key. 8-D below works the same
            // way.
            SimilarShadesData.Add("4-I", new List<string> ());
            SimilarShadesData.Add("4-C", new List<string> {"4-A","4-B","4-D","4-G","9-F","10-F","10-B"});
            SimilarShadesData.Add("4-F", new List<string> {"5-E"});
            SimilarShadesData.Add("4-E", new List<string> {"4-D","4-I","3-E","3-F","3-H","3-B","7-C","9-E","10-B","10-F"});
            SimilarShadesData.Add("5-A", new List<string> {"5-E"});
            SimilarShadesData.Add("5-D", new List<string> {"5-A","5-G"});
            SimilarShadesData.Add("5-B", new List<string> {"4-A","4-C","4-D","4-F","4-G","9-A","9-F","9-G","10-D"});
            SimilarShadesData.Add("5-E", new List<string> {"5-A","9-H","9-G"});
            SimilarShadesData.Add("5-C", new List<string> {"5-G"});
            SimilarShadesData.Add("5-I", new List<string> {"5-H","5-F","5-A","5-E","9-H"});
            SimilarShadesData.Add("5-F", new List<string> {"5-H","5-I","10-D"});
            SimilarShadesData.Add("5-H", new List<string> {"5-F","5-I","10-D","5-A"});
            SimilarShadesData.Add("5-G", new List<string> {"5-C","5-E","5-A","5-D"});
            SimilarShadesData.Add("6-A", new List<string> {"6-C"});
            SimilarShadesData.Add("6-B", new List<string> {"6-A","6-E","9-I","10-E","10-G"});
            SimilarShadesData.Add("6-F", new List<string> {"6-A","6-C"});
            SimilarShadesData.Add("6-E", new List<string> {"6-B","9-I","10-G","10-E"});
            SimilarShadesData.Add("6-I", new List<string> {"6-D","6-H"});
            SimilarShadesData.Add("6-D", new List<string> {"6-H","6-I"});
            SimilarShadesData.Add("6-G", new List<string> {"1-A","6-I","6-F","1-F","1-H"});
            SimilarShadesData.Add("6-H", new List<string> {"6-I","6-D"});
            SimilarShadesData.Add("6-C", new List<string> {"6-A","6-F"});
            SimilarShadesData.Add("8-A", new List<string> {"8-B"});
            SimilarShadesData.Add("8-B", new List<string> {"8-C"});
            SimilarShadesData.Add("8-C", new List<string> {"8-B","10-H"});
            SimilarShadesData.Add("8-D", new List<string> ());
            SimilarShadesData.Add("8-E", new List<string> {"8-H"});
            SimilarShadesData.Add("8-F", new List<string> {"8-C"});
            SimilarShadesData.Add("8-G", new List<string> {"8-C"});
            SimilarShadesData.Add("8-H", new List<string> {"8-E"});
            SimilarShadesData.Add("8-I", new List<string> {"8-C"});
            SimilarShadesData.Add("9-A", new List<string> {"4-A","4-B","4-C","9-F","9-G"});
            SimilarShadesData.Add("9-D", new List<string> {"9-B","9-C","2-F"});
            SimilarShadesData.Add("9-F", new List<string> {"9-A","9-G","4-A","4-C","4-G","10-F"});
            SimilarShadesData.Add("9-B", new List<string> {"9-C","9-D","1-A","1-H"});
            SimilarShadesData.Add("9-C", new List<string> {"9-B","9-D","1-A","1-H"});
            SimilarShadesData.Add("9-G", new List<string> {"9-F","9-H","9-A","10-D","5-B","4-C","4-G"});
            SimilarShadesData.Add("9-H", new List<string> {"5-B","5-I","5-H","9-G"});
            SimilarShadesData.Add("9-E", new List<string> {"3-A","3-B","3-E","9-H","4-I"});
            SimilarShadesData.Add("9-I", new List<string> {"10-G","10-E","6-B","6-E"});
            SimilarShadesData.Add("10-A", new List<string> {"2-C","10-C"});
            SimilarShadesData.Add("10-B", new List<string> {"4-A","4-D","10-D"});
            SimilarShadesData.Add("10-C", new List<string> {"2-F","2-C","9-C"});
            SimilarShadesData.Add("10-D", new List<string> {"10-B","4-B","4-G"});
            SimilarShadesData.Add("10-E", new List<string> {"10-G","9-I","6-B"});
            SimilarShadesData.Add("10-F", new List<string> {"10-D","9-F","4-A","4-B","4-C","4-D", "4-G"});
            SimilarShadesData.Add("10-H", new List<string> {"8-C","2-B"});
            SimilarShadesData.Add("10-I", new List<string> {"10-A","1-I","1-H","1-B","2-C"});
            SimilarShadesData.Add("10-G", new List<string> {"10-E","9-I","6-B","6-E"});
        }
    }

    /// <summary>
    /// Returns true only when usedShade appears in the list stored under requiredShade. Argument
    /// order matters because the table is not symmetric. No list contains its own key, so
    /// isSimilar("1-A","1-A") is false, and an exact match needs a separate equality test.
    /// </summary>
    public static bool isSimilar(string usedShade, string requiredShade){
        // Unknown required shades fall through to false, and so does every shade before Init has
        // run. A null requiredShade makes ContainsKey throw ArgumentNullException.
        if (SimilarShadesData.ContainsKey (requiredShade)) {
            // Does a linear search through the list. For example, required "1-A" with used "1-E"
            // finds "1-E" in {"1-F","1-E"} and returns true.
            return SimilarShadesData [requiredShade].Contains (usedShade);
        }
        return false;
    }
}
