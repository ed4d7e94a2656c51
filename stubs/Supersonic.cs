// Stand-in for the Supersonic ad SDK: a rewarded video is always available; once shown, it has ended
// on the next step, when SupersonicEvents raises its reward event.
using System;
using UnityEngine;

public class Supersonic
{
    public static Supersonic Agent { get; } = new Supersonic();
    internal bool showing;

    public bool isRewardedVideoAvailable()
    {
        return true;
    }

    public void showRewardedVideo()
    {
        Debug.Log("Supersonic: rewarded video started");
        showing = true;
    }
}

/// <summary>The SDK's event script, on the "SupersonicEvents" object.</summary>
public class SupersonicEvents : MonoBehaviour
{
    public static event Action onRewardedVideoAdRewardedEvent;

    void Update()
    {
        if (!Supersonic.Agent.showing) return;
        Supersonic.Agent.showing = false;
        Debug.Log("Supersonic: rewarded video ended, reward paid");
        if (onRewardedVideoAdRewardedEvent != null) onRewardedVideoAdRewardedEvent();
    }
}
