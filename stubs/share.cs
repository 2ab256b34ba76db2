// Stand-in for the Android share plugin com.example.googleplayplugin.share, the device's share sheet, which is
// not rebuilt: sharing prints a line.
using System;

namespace com.example.googleplayplugin
{
    public class share
    {
        public void sharetext(string text) => Console.WriteLine("Share " + text);
    }
}
