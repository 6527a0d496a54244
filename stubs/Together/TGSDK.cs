// Stand-in for the TGSDK ad SDK (no ad service here): Initialize then PreloadAd make ads ready; an
// ad whose scene was offered before it showed counts as watched on the next frame and rewards.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Together;

public static class TGSDK
{
    public static Action<string> AdRewardSuccessCallback;
    public static Action<string> AdShowFailedCallback;
    public static string AppId { get; private set; }
    static bool ready;
    static HashSet<string> offered = new HashSet<string>();

    public static void Initialize(string appId)
    {
        AppId = appId;
    }

    public static void PreloadAd()
    {
        ready = AppId != null;
    }

    public static bool CouldShowAd(string sceneId) => ready;

    public static void ShowAd(string sceneId)
    {
        Console.WriteLine("ad " + sceneId);
        if (offered.Remove(sceneId)) Engine.nextFrame += () => AdRewardSuccessCallback?.Invoke(sceneId);
    }

    public static void ShowAdScene(string sceneId)
    {
        offered.Add(sceneId);
        Console.WriteLine("ad scene " + sceneId);
    }

    public static void ShowTestView(string sceneId)
    {
        Console.WriteLine("ad test view " + sceneId);
    }

    public static void ReportAdRejected(string sceneId)
    {
        Console.WriteLine("ad rejected " + sceneId);
    }

    internal static void Reset()
    {
        AdRewardSuccessCallback = AdShowFailedCallback = null;
        AppId = null;
        ready = false;
        offered.Clear();
    }
}
