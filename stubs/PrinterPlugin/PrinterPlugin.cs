// Stand-in for the vendor's PrinterPlugin (the native printer bridge): instead of a printer it writes each page it is
// given as a PNG into the "PrintedPages" folder under Application.persistentDataPath and logs where.
using System;
using System.IO;
using UnityEngine;

public static class PrinterPlugin
{
    public enum PrintScaleMode
    {
        FIT_PAGE
    }

    static int printed;

    public static void print(Texture2D texture, bool landscape, PrintScaleMode scaleMode)
    {
        string folder = Path.Combine(Application.persistentDataPath, "PrintedPages");
        Directory.CreateDirectory(folder);
        string file = Path.Combine(folder, "page-" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + "-" + (++printed) + ".png");
        File.WriteAllBytes(file, texture.EncodeToPNG());
        Debug.Log("PrinterPlugin: printed a " + texture.width + "x" + texture.height + " page (" + scaleMode +
                  (landscape ? ", landscape" : "") + ") to " + file);
    }
}
