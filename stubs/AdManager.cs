// Stand-in for the native dialog and purchase plug-in (AdManager): not rebuilt. It prints the
// dialog it was asked for, shows nothing and buys nothing.
using UnityEngine;

public class AdManager
{
    public static bool Esc;

    public static void BuyConsume(string title, string message, string[] buttons, string product)
    {
        PlayerLoop.Out.WriteLine("dialog: " + title + ": " + message + " [" + string.Join("/", buttons) + "] (stand-in: nothing shown, nothing bought)");
    }
}
