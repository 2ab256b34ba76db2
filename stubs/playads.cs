// Stand-in for the Android ad plugin com.example.googleplayplugin.playads, an ad service that is not rebuilt:
// a requested interstitial loads at once, and showing it prints a line.
using System;

namespace com.example.googleplayplugin
{
    public class playads
    {
        string unitId;

        public void playintads(string unitId)
        {
            this.unitId = unitId;
            Console.WriteLine("Interstitial requested " + unitId);
        }

        public bool isInterstitialLoaded() => unitId != null;

        public void displayInterstitial() => Console.WriteLine("Interstitial shown " + unitId);
    }
}
