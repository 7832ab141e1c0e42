/// <summary>
/// Wraps text as the color prefix, then the text, then "[-]".
/// </summary>
public static class UnityEngineExtends
{
    public static string FormatColorString(this string _text, string _color)
    {
        return _color + _text + "[-]";
    }
}
