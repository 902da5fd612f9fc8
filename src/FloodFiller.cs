using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//Create class
public static class FloodFiller {

    //Variables
    public static Color targetColor;
    /// <summary>
    /// The counter and index dictionaries are keyed by colour and track how many areas currently
    /// hold each colour. The two parallel arrays, indexed through colorIndexer, hold each colour's
    /// palette and ID for scoring. An entry of -1 or null marks a colour that is no longer on the
    /// canvas.
    /// </summary>
    public static Dictionary<Color, int> multipleColorEntryCounter = new Dictionary<Color, int>();  //Will keep track of the number of fills with a certain color
    public static Dictionary<Color, int> colorAndIndexDict = new Dictionary<Color, int>();  //Will keep track of the index where fill colors have been added
    public static int[] colorPalettes = new int[3000];  //keep track of which palettes have been used in my object to calculate stars
    public static string[] colorStringIds = new string[3000];  //Keep track of which colors have been filled in my object to calculate colorPoints
    public static int colorIndexer = 0;  //Acting purely as an int, but this is what will be passed along

    /// <summary>
    /// Coordinates are cast to short, so textures wider or taller than 32767 would wrap around.
    /// </summary>
    public struct Point //Save memory by using shorts, which supports numbers less than 32,767
    {
        public short x;
        public short y;

        public Point(short aX, short aY) {
            x = aX;
            y = aY;
        }

        public Point(int aX, int aY) : this((short)aX, (short)aY) { //Calls Point(short, short)
        }
    }

    /// <summary>
    /// This is a scanline flood fill from (hitX, hitY). It returns -1 when the seed already has the
    /// replace colour, 1 when at least one run was filled, and 0 otherwise. The seed must lie
    /// inside the texture, otherwise the cols index throws.
    /// </summary>
    public static int RevisedQueueFloodFill(Texture2D targetTex, int hitX, int hitY, Color replaceColor, bool dontPush) {
        Color32[] cols = targetTex.GetPixels32(); // Grab the colours from the texture.

        int w = targetTex.width;
        int h = targetTex.height;

        Color sourceCol = cols[hitX + (hitY * w)];  // What colour was clicked on on the texture.
        // Alpha is forced to 1, so filled pixels end up with alpha 255 and count as coloured.
        replaceColor = new Color(replaceColor.r, replaceColor.g, replaceColor.b, 1f);
        Color32 sourceCol32 = sourceCol;
        Color32 replaceColor32 = replaceColor;

        // Only a seed that the fill below can colour (not black, alpha 0 or 255) changes the counts.
        bool seedFillable = sourceCol != Color.black && (sourceCol32.a == 0 || sourceCol32.a == 255);
        //To prevent multiple entries of the same color from being added to final color list and keeping the color's final count value up to date
        if (seedFillable && sourceCol.a <= 1f && multipleColorEntryCounter.ContainsKey(sourceCol32)) {
            if (multipleColorEntryCounter[sourceCol32] > 1) {  //If this is not the first entry of our color
                multipleColorEntryCounter[sourceCol32] -= 1;
            }
            else {
                int colorIndex = colorAndIndexDict[sourceCol32];  //grab the colorIndex for this color
                multipleColorEntryCounter.Remove(sourceCol32);
                colorAndIndexDict.Remove(sourceCol32);
                colorPalettes[colorIndex] = -1;
                colorStringIds[colorIndex] = null;
            }
            ManageFinalColors(replaceColor32);
        }
        else if (seedFillable && sourceCol.a <= 1f && !multipleColorEntryCounter.ContainsKey(sourceCol32)) {

            ManageFinalColors(replaceColor);
        }

        // The clicked colour is kept so that other scripts can read it.
        targetColor = sourceCol;

        //If target color and replace color are the same, there is no reason to continue with the algorithm
        if (sourceCol == replaceColor || (sourceCol32.r == replaceColor32.r && sourceCol32.g == replaceColor32.g && sourceCol32.b == replaceColor32.b && sourceCol32.a == replaceColor32.a)) {
            return -1;
        }

        bool anyRunFilled = false;  //To use in conjuction with border pixels

        //Create a queue of the pixels we need to color and determine adjacent pixels until we have hit the edge
        Queue<Point> pixels = new Queue<Point>();
        pixels.Enqueue(new Point(hitX, hitY));

        while (pixels.Count > 0) {  //While we have pixels in our queue
            Point currentPixel = pixels.Dequeue();  //Grab ithem

            if (cols[currentPixel.x + (currentPixel.y * w)] == sourceCol) {  //If the color we picked originally, and the color at the pixel we picked is the same, continue
                // Black outline pixels are never filled, so they act as the borders between areas.
                if (cols[currentPixel.x + (currentPixel.y * w)] != Color.black) {
                    //On flood completion level, when the drawing part is all complete, if any pixels with an Alpha of 0 or 255 still remains, it means there is a part of the texture that is uncolored
                    if (cols[currentPixel.x + (currentPixel.y * w)].a == 0 || cols[currentPixel.x + (currentPixel.y * w)].a == 255) {

                        anyRunFilled = true;

                        Point temp = currentPixel;  //Save the current pixel in a temporary var temp

                        //Determine all the pixels to the left side of our currentPixel
                        while (temp.x >= 0 && cols[temp.x + temp.y * w] == sourceCol && cols[temp.x + temp.y * w] != Color.black) {  //Inner loop set to traverse this row and determine adjacent pixels
                            cols[temp.x + (temp.y * w)] = replaceColor;  //Replace the temp pixel's color with the color that was originally set to
                            temp.x -= 1;  //Traverse to the next left pixel
                        }
                        int startPointX = temp.x + 1;  //Determine the starting point of our right branch

                        //Now determine all the pixels on the right side of our currentPixel
                        temp = currentPixel;  //Reset temp back to currentPixel
                        temp.x += 1;  //Traverse to the next pixel on the right
                        while (temp.x < w && cols[temp.x + temp.y * w] == sourceCol && cols[temp.x + temp.y * w] != Color.black) {  //Inner loop set to traverse this row and determine adjacent pixels until we hit a different color
                            cols[temp.x + (temp.y * w)] = replaceColor;  //Replace the temp pixel's color with the color that was originally set to
                            temp.x += 1;  //Traverse to the next right pixel
                        }
                        int endPointX = temp.x - 1;  //Determine the end point of our right branch, and thus also end of the loop

                        temp = currentPixel;
                        // Matching pixels in the rows above and below the run are queued. Rows 0
                        // and h - 1 themselves are still filled, but the checks here keep the scan
                        // from stepping beyond them.
                        temp.y += 1;  //Traverse to the next row if we are on top, and skip the row if we are on the bottom
                        Point otherTemp = currentPixel;
                        otherTemp.y -= 1;
                        for (int i = startPointX; i <= endPointX; i++) {  //Loop while there are still pixels to go
                                                                          //If we are not on the top row of pixels and if the pixel we are on is equal to the same color as our starting color
                            temp.x = (short)i;
                            otherTemp.x = (short)i;
                            if (temp.y < h && cols[temp.x + (temp.y * w)] == sourceCol) {
                                pixels.Enqueue(temp);  //Add it to the queue
                            }

                            if (otherTemp.y >= 0 && cols[otherTemp.x + (otherTemp.y * w)] == sourceCol) {
                                pixels.Enqueue(otherTemp);
                            }
                        }
                    }
                }
            }
        }

        targetTex.SetPixels32(cols); //Update final targetTex with cols, which is the new colors
        // The pixels are uploaded to the GPU once, after the whole fill.
        targetTex.Apply();
        if (anyRunFilled) {
            return 1;
        }
        return 0;
    }

    //RESETS ALL THE DATA
    public static void ResetData() {
        // The arrays are filled with -1 rather than 0, since FinalColorsUsed skips negative
        // palette entries.
        colorAndIndexDict.Clear();
        if (colorPalettes != null) {
            for (int i = 0; i < colorPalettes.Length; i++) {
                colorPalettes[i] = -1;
            }

            for (int i = 0; i < colorStringIds.Length; i++) {
                colorStringIds[i] = null;
            }
        }
        colorIndexer = 0;
        multipleColorEntryCounter.Clear();
    }

    //Gets the data of our created arrays and a dictionary with a palette as a key and colors used in that palette as values
    public static Dictionary<int, List<string>> FinalColorsUsed() {
        // Palettes are grouped from slots 0 to colorIndexer. Slots cleared to -1, for colours that
        // were fully painted over, are skipped.
        Dictionary<int, List<string>> colorsByPalette = new Dictionary<int, List<string>>();

        for (int i = 0; i < colorIndexer; i++) {
            if (colorPalettes[i] >= 0) {
                if (!colorsByPalette.ContainsKey(colorPalettes[i])) {  //if the dictionary data doesn't contain the key=palette value
                    List<string> dummyColorList = new List<string>() { colorStringIds[i] };  //Create a new list with this color as the data. I do this because we are unable to do an .add on a dictionary
                    colorsByPalette.Add(colorPalettes[i], dummyColorList);  //the dictionary will store the key:palette value and list of colors used based on the index
                }
                else {  //if the dictionary already stores the value
                    colorsByPalette[colorPalettes[i]].Add(colorStringIds[i]);  //use this as the list that will be added to
                }
            }
        }

        // Reading the results also clears all fill bookkeeping, so this can only be called once
        // per drawing.
        ResetData();  //This will reset the multi color entry data and color palette data as well

        return colorsByPalette;  //return dictionary file
    }

    public static Dictionary<Color, int> GetMultipleColorEntries() {
        return multipleColorEntryCounter;
    }

    public static void SetMultipleColorEntries(Dictionary<Color,int> multiColorsData) {
        // The dictionary passed in is stored by reference rather than copied.
        multipleColorEntryCounter = multiColorsData;
    }

    public static void ManageFinalColors(Color32 replaceColor32) {
        if (!colorAndIndexDict.ContainsKey(replaceColor32)) {  //determine if we already colored this color previously
            colorAndIndexDict.Add(replaceColor32, colorIndexer); //note down that we're coloring this color the first time and the index colorIndexer

            // There are 3000 slots, and a 3001st distinct colour would go past the end of the
            // array.
            colorPalettes[colorIndexer] = GameplayConstants.currentPalette;  //Add currentPalette to this array
            colorStringIds[colorIndexer] = GameplayConstants.currentColorID;  //Add String ID of currentColor to this array

            multipleColorEntryCounter.Add(replaceColor32, 1); //start throwing out how many times each color has been used
            colorIndexer += 1;  //Up the color index counter
        }
        else {  //We have already colored at least once of this color previously
            multipleColorEntryCounter[replaceColor32] += 1;  //Add to the counter
        }
    }

    public static void ManageFinalColors(Color32 replaceColor32, int indexerForColorArrays) {
        // This overload sets the shared index directly and, unlike the other one, does not fill
        // the palette or ID arrays.
        colorIndexer = indexerForColorArrays;  //When we are dealing with multiple colors, pass in the light colors so it is the same number as the other color. Then start indexing by one

        if (!colorAndIndexDict.ContainsKey(replaceColor32)) {  //If this is the first time we are coloring 

            colorAndIndexDict.Add(replaceColor32, colorIndexer); //note down that we're coloring this color the first time and the index colorIndexer
            multipleColorEntryCounter.Add(replaceColor32, 1); //start throwing out how many times each color has been used

        }
        else {  //We have already colored at least once of this color previously
            multipleColorEntryCounter[replaceColor32] += 1;  //Add to the counter
        }
    }
}
