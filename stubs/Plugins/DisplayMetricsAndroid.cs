// Stand-in for the DisplayMetricsAndroid helper (Android's screen size and density): read from the
// settings SCREEN_WIDTH, SCREEN_HEIGHT and SCREEN_DPI (environment; defaults 1080, 1920, 420).
using System;
using System.Globalization;

public static class DisplayMetricsAndroid
{
    public static int WidthPixels
    {
        get { return (int)Setting("SCREEN_WIDTH", 1080); }
    }

    public static int HeightPixels
    {
        get { return (int)Setting("SCREEN_HEIGHT", 1920); }
    }

    public static float XDPI
    {
        get { return Setting("SCREEN_DPI", 420); }
    }

    public static float YDPI
    {
        get { return Setting("SCREEN_DPI", 420); }
    }

    private static float Setting(string name, float defaultValue)
    {
        float value;
        string text = Environment.GetEnvironmentVariable(name);
        return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) && value > 0 ? value : defaultValue;
    }
}
