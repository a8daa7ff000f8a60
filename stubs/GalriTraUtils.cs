// A plain stand-in for the ad service, which is not rebuilt: it writes each ad it shows to the console,
// and every rewarded video is watched to its end.
using System;
using UnityEngine;

namespace ZALDATO
{
    public class GalriTraUtils : MonoBehaviour
    {
        public static GalriTraUtils THIS;

        public event Action acVideoRewarded;

        void Awake()
        {
            if (THIS == null)
            {
                THIS = this;
            }
        }

        public void ShowAdsInterstitial()
        {
            Debug.Log("GalriTraUtils: interstitial shown");
        }

        public void CallShowVideoReward(int id)
        {
            Debug.Log("GalriTraUtils: rewarded video " + id + " watched");
            if (acVideoRewarded != null)
            {
                acVideoRewarded();
            }
        }
    }
}
