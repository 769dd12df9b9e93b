// Stand-in for NGUI's UIRoot (not NGUI's code): the top of a UI, which says how many virtual
// pixels high the screen is (activeHeight) and so how much a screen pixel is worth. The stand-in
// screen has no DPI reading, so adjustByDPI changes nothing.
using System;
using UnityEngine;

public partial class UIRoot : MonoBehaviour
{
    /// <summary>PixelPerfect: the screen's own height, kept between minimumHeight and maximumHeight; FixedSize: manualHeight.</summary>
    public enum Scaling { PixelPerfect = 0, FixedSize = 1, FixedSizeOnMobiles = 2 }

    public Scaling scalingStyle = Scaling.PixelPerfect;
    public int manualHeight = 720, minimumHeight = 320, maximumHeight = 1536;
    public bool adjustByDPI, shrinkPortraitUI;

    /// <summary>The UI's height in virtual pixels. The stand-in is no mobile, so FixedSizeOnMobiles goes as PixelPerfect.</summary>
    public int activeHeight
    {
        get
        {
            if (scalingStyle == Scaling.FixedSize) return manualHeight;
            int h = Screen.height;
            if (shrinkPortraitUI && Screen.height > Screen.width) h = (int)Math.Round(h * (float)Screen.width / Screen.height);
            return Math.Max(minimumHeight, Math.Min(maximumHeight, h));
        }
    }

    /// <summary>Virtual pixels to one screen pixel.</summary>
    public float pixelSizeAdjustment { get { return GetPixelSizeAdjustment(Screen.height); } }

    /// <summary>Virtual pixels to one pixel of a screen height pixels high.</summary>
    public float GetPixelSizeAdjustment(int height)
    {
        height = Math.Max(2, height);
        if (scalingStyle == Scaling.FixedSize) return (float)manualHeight / height;
        if (height < minimumHeight) return (float)minimumHeight / height;
        if (height > maximumHeight) return (float)maximumHeight / height;
        return 1f;
    }

    /// <summary>The pixel size adjustment of the UI that go is in, 1 outside any UI.</summary>
    public static float GetPixelSizeAdjustment(GameObject go)
    {
        UIRoot root = go == null ? null : NGUITools.FindInParents<UIRoot>(go);
        return root == null ? 1f : root.pixelSizeAdjustment;
    }

    public static void Broadcast(string funcName) { Broadcast(funcName, null); }

    /// <summary>Sends funcName (with param) to every object of every UI root, where it is received.</summary>
    public static void Broadcast(string funcName, object param)
    {
        foreach (UIRoot root in NGUITools.FindAll<UIRoot>())
            foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
                t.gameObject.SendMessage(funcName, param, SendMessageOptions.DontRequireReceiver);
    }
}
