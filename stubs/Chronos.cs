// A small working replacement for the Chronos plug-in, written from this project's calls alone:
// a Timekeeper holding named clocks whose time scale can be eased over frames.
using System.Collections.Generic;
using UnityEngine;

namespace Chronos
{
    public class Timekeeper : MonoBehaviour
    {
        public static Timekeeper instance;
        readonly Dictionary<string, Clock> clocks = new Dictionary<string, Clock>();

        void Awake()
        {
            if (instance == null)
                instance = this;
        }

        public GlobalClock AddClock(string key)
        {
            var clock = gameObject.AddComponent<GlobalClock>();
            clocks.Add(key, clock);
            return clock;
        }

        public Clock Clock(string key) => clocks[key];
    }

    public class Clock : MonoBehaviour
    {
        public float localTimeScale = 1;
        float lerpTarget, lerpRate;

        public void LerpTimeScale(float timeScale, float duration, bool steady)
        {
            lerpTarget = timeScale;
            lerpRate = (timeScale - localTimeScale) / duration;
        }

        void Update()
        {
            if (lerpRate == 0)
                return;
            localTimeScale += lerpRate * Time.deltaTime;
            if ((lerpRate > 0) == (localTimeScale >= lerpTarget))
            {
                localTimeScale = lerpTarget;
                lerpRate = 0;
            }
        }
    }

    public class GlobalClock : Clock { }
}
