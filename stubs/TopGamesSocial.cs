// Stand-in for the native share sheet: each share (image and text) is recorded and logged; no
// sheet opens.
using System.Collections.Generic;
using UnityEngine;

public class SharedItem
{
    public Texture2D Image { get; internal set; }
    public string Text { get; internal set; }

    public override string ToString()
    {
        return Text;
    }
}

public static class TopGamesSocial
{
    private static readonly List<SharedItem> shares = new List<SharedItem>();

    public static IReadOnlyList<SharedItem> Shares
    {
        get { return shares; }
    }

    public static void PresentActivitySheetWithImageAndText(Texture2D image, string text)
    {
        shares.Add(new SharedItem { Image = image, Text = text });
        Debug.Log("Share sheet: " + text);
    }
}
