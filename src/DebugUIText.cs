/*
 * Builds a text object near the screen's top-left corner when constructed, then lets callers
 * replace its text with a formatted string.
 */
using UnityEngine;

public class DebugUIText 
{
    public DebugUIText()
    {
        var gameObject = new GameObject("zzDebugUIText", typeof(GUIText));
        GuiText = gameObject.guiText;

        // GUIText reads x and y as viewport fractions, so 0.01, 0.99 sits just inside the top-left
        // corner.
        GuiText.transform.position = new Vector3(0.01f, 0.99f);
    }

    public GUIText GuiText { get; private set; }

    public void SetText(string format, params object[] args)
    {
        GuiText.text = string.Format(format, args);
    }
}
