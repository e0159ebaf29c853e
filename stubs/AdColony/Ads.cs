// Stand-in for the ad network's SDK (not the real SDK): configuration reports the configured zones,
// a request fills with an ad, and showing it prints `ad ZONE` and grants the zone's fixed reward.
// Only what src/AdColony (six SDK enums kept in the game assembly) lacks is defined here.
// As with the real network, callbacks arrive later, not inside the call that caused them: they are
// queued and delivered on the next frame by a hidden behaviour.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AdColony
{
    /// <summary>App-wide options for Configure; the stand-in needs none of them.</summary>
    public class AppOptions { }

    public class Zone
    {
        /// <summary>The reward every zone of the stand-in grants per ad watched.</summary>
        public const int StandInRewardAmount = 1000;
        public const string StandInRewardName = "bucks";

        internal Zone(string identifier)
        {
            Identifier = identifier;
        }

        public string Identifier { get; }
        public string RewardName => StandInRewardName;
        public int RewardAmount => StandInRewardAmount;
    }

    public class InterstitialAd
    {
        private static int s_NextId = 1;

        internal InterstitialAd(string zoneId)
        {
            ZoneId = zoneId;
            Id = "ad" + (s_NextId++);
        }

        public string ZoneId { get; }
        public string Id { get; }
        /// <summary>True once the ad was shown or expired; it cannot be shown again.</summary>
        public bool Expired { get; internal set; }
    }

    public static class Ads
    {
        public static event Action<List<Zone>> OnConfigurationCompleted;
        public static event Action<InterstitialAd> OnRequestInterstitial;
        public static event Action<string> OnRequestInterstitialFailedWithZone;
        public static event Action<InterstitialAd> OnOpened;
        public static event Action<InterstitialAd> OnClosed;
        public static event Action<InterstitialAd> OnExpiring;
        public static event Action<string, bool, string, int> OnRewardGranted;

        private static readonly Dictionary<string, Zone> s_Zones = new Dictionary<string, Zone>();
        private static string s_AppId;
        internal static bool s_FailNextRequest;
        private static readonly Queue<Action> s_Pending = new Queue<Action>();
        private static AdsDispatcher s_Dispatcher;

        /// <summary>Sets up the app's zones and reports them through OnConfigurationCompleted.</summary>
        public static void Configure(string appId, AppOptions options, params string[] zoneIds)
        {
            if (string.IsNullOrEmpty(appId)) throw new ArgumentException("empty app id", nameof(appId));
            s_AppId = appId;
            s_Zones.Clear();
            var zones = new List<Zone>();
            if (zoneIds != null)
                foreach (string id in zoneIds)
                    if (!string.IsNullOrEmpty(id) && !s_Zones.ContainsKey(id))
                    {
                        var z = new Zone(id);
                        s_Zones[id] = z;
                        zones.Add(z);
                    }
            Post(() => OnConfigurationCompleted?.Invoke(zones));
        }

        /// <summary>
        /// Fills with a new ad through OnRequestInterstitial, or reports the zone through
        /// OnRequestInterstitialFailedWithZone when it is not configured (or a test asked for a failure).
        /// </summary>
        public static void RequestInterstitialAd(string zoneId)
        {
            bool fail = s_FailNextRequest || s_AppId == null || zoneId == null || !s_Zones.ContainsKey(zoneId);
            s_FailNextRequest = false;
            if (fail)
            {
                Post(() => OnRequestInterstitialFailedWithZone?.Invoke(zoneId));
                return;
            }
            var ad = new InterstitialAd(zoneId);
            Post(() => OnRequestInterstitial?.Invoke(ad));
        }

        /// <summary>
        /// Plays the ad: prints `ad ZONE`, then raises OnOpened, OnRewardGranted with the zone's
        /// reward, and OnClosed. An ad plays once; showing it again does nothing.
        /// </summary>
        public static void ShowAd(InterstitialAd ad)
        {
            if (ad == null) throw new ArgumentNullException(nameof(ad));
            if (ad.Expired || !s_Zones.TryGetValue(ad.ZoneId, out Zone zone))
            {
                Debug.Log("AdColony: ad " + ad.Id + " of zone " + ad.ZoneId + " can no longer be shown");
                return;
            }
            ad.Expired = true;
            Console.Out.WriteLine("ad " + ad.ZoneId);
            Post(() => OnOpened?.Invoke(ad));
            Post(() => OnRewardGranted?.Invoke(zone.Identifier, true, zone.RewardName, zone.RewardAmount));
            Post(() => OnClosed?.Invoke(ad));
        }

        private static void Post(Action a)
        {
            s_Pending.Enqueue(a);
            if (!s_Dispatcher)
            {
                var go = new GameObject("AdColony");
                s_Dispatcher = go.AddComponent<AdsDispatcher>();
                UnityEngine.Object.DontDestroyOnLoad(go);
            }
        }

        /// <summary>Delivers the callbacks queued so far; ones they queue wait for the next call.</summary>
        internal static int Dispatch()
        {
            int n = s_Pending.Count;
            for (int i = 0; i < n; i++) s_Pending.Dequeue()();
            return n;
        }

        internal static void Reset()
        {
            s_Zones.Clear();
            s_AppId = null;
            s_FailNextRequest = false;
            s_Pending.Clear();
            OnConfigurationCompleted = null;
            OnRequestInterstitial = null;
            OnRequestInterstitialFailedWithZone = null;
            OnOpened = null;
            OnClosed = null;
            OnExpiring = null;
            OnRewardGranted = null;
        }
    }

    /// <summary>Hidden behaviour that delivers the queued callbacks once a frame.</summary>
    internal class AdsDispatcher : MonoBehaviour
    {
        void Update()
        {
            Ads.Dispatch();
        }
    }

    /// <summary>Test hooks of the stand-in ad network. Nothing in the game calls these; a test does.</summary>
    public static class AdsTestHooks
    {
        /// <summary>Makes the next RequestInterstitialAd fail (OnRequestInterstitialFailedWithZone).</summary>
        public static void FailNextRequest() { Ads.s_FailNextRequest = true; }

        /// <summary>Forgets configuration, queued callbacks and every handler (for tests that start over).</summary>
        public static void Reset() { Ads.Reset(); }
    }
}
