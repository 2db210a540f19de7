// Stand-in for xasset's libx.NetworkMonitor: watches Application.internetReachability every frame and reports changes.
using System;
using UnityEngine;

namespace libx
{
    public class NetworkMonitor : MonoBehaviour
    {
        static NetworkMonitor instance;
        NetworkReachability reachability;

        public Action<NetworkReachability> onReachabilityChanged;

        public static NetworkMonitor Instance
        {
            get
            {
                if (instance == null)
                    instance = Assets.Runner.gameObject.AddComponent<NetworkMonitor>();
                return instance;
            }
        }

        void Awake()
        {
            reachability = Application.internetReachability;
        }

        void Update()
        {
            var now = Application.internetReachability;
            if (now == reachability) return;
            reachability = now;
            onReachabilityChanged?.Invoke(now);
        }
    }
}
