/*
 * Loads a named text asset from Resources and turns its "Tiling:x,y;Rotation:r" entries into two
 * float lists handed back through out parameters. Entries are cut on ';' and newlines, then each
 * entry on ':' and ','.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class TxtReader : MonoBehaviour
{
    string[] textLines;

    public void ReadData(string fileName, out List<float> rotationVals, out List<float> scaleVals)
    {
        TextAsset file = Resources.Load("DynamicData/TattooTransformDetails/" + fileName) as TextAsset;

        textLines = file.text.Split('\n');     //Split text values based on new line

        //Remove Empty lines from List 
        List<string> tempLines = new List<string>();

        foreach (string line in textLines)
        {
            tempLines.Add(line);
        }

        for(int i =0; i < tempLines.Count; i++)
        {
            if(tempLines[i] == string.Empty || tempLines[i] == null)
            {
                tempLines.Remove(tempLines[i]);
            }
        }

        //------------------------------------------------------------------
        string filePath = "DynamicData/TattooTransformDetails/" + fileName;
        TextAsset textAsset = Resources.Load(filePath) as TextAsset;

        // A line such as "Tiling:1.5,2;Rotation:90" yields "Tiling:1.5,2" and "Rotation:90", so
        // each key lands in its own entry.
        string[] data = textAsset.text.Split(new string[] { ";", "\n" }, System.StringSplitOptions.None);

        List<float> scalingValues = new List<float>();
        List<float> rotationValues = new List<float>();

        foreach(string stringVal in data)
        {
            string[] lineSplit = stringVal.Split(new char[] { ':' , ','});

            if (lineSplit[0] == "Tiling")
            {
                float temp = 0.0f;
                // Only the first number after "Tiling" is kept, so 1.5 is stored and 2 is dropped;
                // invariant culture reads dot decimals on any device, and a failed parse adds
                // nothing.
                if (float.TryParse(lineSplit[1], NumberStyles.Float, CultureInfo.InvariantCulture, out temp))
                {
                    scalingValues.Add(temp);
                }
            }
            else if (lineSplit[0] == "Rotation")
            {
                float temp = 0.0f;
                if(float.TryParse(lineSplit[1], NumberStyles.Float, CultureInfo.InvariantCulture, out temp))
                {
                    rotationValues.Add(temp);
                }
            }
            else
            {
                // Any other entry, including the empty one after a trailing newline, adds 0 to
                // both lists.
                scalingValues.Add(0.0f);
                rotationValues.Add(0.0f);
            }
        }

        rotationVals = rotationValues;
        scaleVals = scalingValues;
    }
}
