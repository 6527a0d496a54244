/*
 * Wraps the TGSDK ad service. Awake picks the app and scene IDs for the store type, then Start
 * initializes the SDK with the app ID and preloads ads, so the IDs must be set before Start runs.
 * Game-over ads are paced by a counter kept in PlayerPrefs, which persists between sessions. The
 * revive ad rewards the player through a callback that revives the scene and resets that counter.
 */
using System;
using UnityEngine;
using Together;

public class Ads : MonoBehaviour
{
    private string adsID;
    private string adsID_Revive;
    private string adsID_Force;
    private string adsID_Force2;
    /// <summary>
    /// This is static and fixed to ChinaStore, so SetAdsID always takes the first branch unless
    /// this initializer changes.
    /// </summary>
    private static StoreType storeType = StoreType.ChinaStore;

    #region UnityFunctions
    void Awake()
    {
        SetAdsID();
    }

    void Start()
    {
        TGSDK.Initialize(adsID);
        TGSDK.PreloadAd();
    }
    #endregion

    #region PublicFunctions
    // 死亡后广告
    public void ShowGameoverAD()
    {
        // 3次后弹一次广告
        PlayerPrefs.SetInt("GameoverAD", PlayerPrefs.GetInt("GameoverAD") + 1);
        if (PlayerPrefs.GetInt("GameoverAD") == 3)
        {
            if (TGSDK.CouldShowAd(adsID_Force))
            {
                TGSDK.ShowAd(adsID_Force);
            }
        }

        // 6次后弹一次广告，然后清0，以实现3、6、3、6、3、6……
        if (PlayerPrefs.GetInt("GameoverAD") == 6)
        {
            if (TGSDK.CouldShowAd(adsID_Force2))
            {
                TGSDK.ShowAd(adsID_Force2);
            }
            // Resetting here makes the next cycle count from 0. A rewarded revive also resets the
            // counter, which pushes the next forced ad further away.
            PlayerPrefs.SetInt("GameoverAD", 0);
        }
    }

    // 死亡前广告
    public void ShowReviveAD(SceneControl sceneControl)
    {
        // The scene is reported as reached even when no ad can be shown.
        TGSDK.ShowAdScene(adsID_Revive);

        // 能够展示广告
        if (TGSDK.CouldShowAd(adsID_Revive))
        {
            // The callbacks are assigned after ShowAd and replace any set by an earlier call, so a
            // reward revives the sceneControl passed most recently.
            TGSDK.ShowAd(adsID_Revive);

            // 观看结束
            TGSDK.AdRewardSuccessCallback = (ret) =>
            {
                PlayerPrefs.SetInt("GameoverAD", 0);
                sceneControl.Revive();
            };

            TGSDK.AdShowFailedCallback = (error) =>
            {
            };
        }
    }

    public void ShowTest()
    {
        TGSDK.ShowTestView(adsID_Revive);
    }

    // 前端拒绝观看广告
    public void RejectReviveAD()
    {
        TGSDK.ReportAdRejected(adsID_Revive);
    }
    #endregion

    #region PrivateFunctions
    // 设置广告ID
    private void SetAdsID()
    {
        switch (storeType)
        {
            case StoreType.ChinaStore:
                adsID = "YOUR_TGSDK_APP_ID";
                adsID_Revive = "YOUR_TGSDK_REVIVE_SCENE_ID";
                adsID_Force = "YOUR_TGSDK_FORCE_SCENE_ID";
                adsID_Force2 = "YOUR_TGSDK_FORCE2_SCENE_ID";
                break;
            case StoreType.GooglePlay:
                adsID = String.Empty;
                adsID_Revive = String.Empty;
                adsID_Force = String.Empty;
                break;
            case StoreType.iOS:
                adsID = String.Empty;
                adsID_Revive = String.Empty;
                adsID_Force = String.Empty;
                break;
        }
    }
    #endregion
}
