using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using UnityEngine.UI;

public class WriteTattoosToFile : MonoBehaviour
{
    public InputField inputFileName;

    public List<Renderer> tattooObjects = new List<Renderer>();

    //Script is used for the purpose of generating the file data to be read in the next script

    public void WriteToFile()
    {
        if (inputFileName.text == null || inputFileName.text == string.Empty)
            return;

            // An existing file is never overwritten; a new name must be entered.
            if(File.Exists("Assets/Resources/DataFiles/" + inputFileName.text + ".txt"))
            {
                Debug.LogWarning("File already exists: " + inputFileName.text + ".txt");
                return;
            }

        StreamWriter sw = File.CreateText("Assets/Resources/DataFiles/" + inputFileName.text + ".txt");

        for (int i = 0; i < tattooObjects.Count; i++)
        {
            // Reading material gives each renderer its own material instance.
            Vector2 scaleValue = tattooObjects[i].material.mainTextureScale;
            float rotationValue = tattooObjects[i].material.GetFloat("_RotationDegrees");

            // One line per renderer, in list order, in the format TxtReader splits on ';', ':' and
            // ','. Numbers are written with a dot on every device, so a decimal comma cannot
            // clash with the separator.
            sw.WriteLine("Tiling:" + scaleValue.x.ToString(CultureInfo.InvariantCulture) + "," + scaleValue.y.ToString(CultureInfo.InvariantCulture) + ";" + "Rotation:" + rotationValue.ToString(CultureInfo.InvariantCulture));
        }

        sw.Close();
    }
}
