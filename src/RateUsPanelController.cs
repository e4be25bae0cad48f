/*
 * Two-step rating prompt: the like panel's yes opens the store link, and its no switches to the
 * why panel, whose yes opens the mail link and whose no closes everything. Each yes saves a flag
 * in player data and hides the panel. ShouldShow combines a day reminder, a session reminder and a
 * one-shot event flag that Show clears. Init() and Init(publisherData, playerData) wire different
 * buttons, so both are needed for all four to respond.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RateUsPanelController : BaseMonoBehaviour
{
    [Header("LikePanel")]
    [SerializeField]
    private BaseMonoBehaviour likePanel;
    [SerializeField]
    private Button likeYesButton;
    [SerializeField]
    private Button likeNoButton;
    [Header("WhyPanel")]
    [SerializeField]
    private BaseMonoBehaviour whyPanel;
    [SerializeField]
    private Button whyYesButton;
    [SerializeField]
    private Button whyNoButton;

    public bool hasBeenShown;
    private RateUsPanelData rateUsPanelData;
    /// <summary>
    /// Set by SetEventPrompt; keeps ShouldShow true until the next Show.
    /// </summary>
    private bool eventPrompt;

    public bool HasEventPrompt
    {
        get
        {
            return eventPrompt;
        }
    }

    public override void Init()
    {
        likeNoButton.onClick.AddListener(
            () =>
                {
                    whyPanel.Show();
                    likePanel.Hide();
                }
        );

        whyNoButton.onClick.AddListener(Hide);

        // Starts hidden, with both sub-panels hidden too.
        Hide();
    }

    public void Init(PublisherData publisherData, PlayerData playerData)
    {
        rateUsPanelData = publisherData.rateUsPanelData;
        likeYesButton.onClick.AddListener(
            () =>
                {
                    Application.OpenURL(publisherData.storeURL);
                    playerData.userData.hasRatedUs = true;
                    PlayerDataService.SetPlayerData(playerData);
                    Hide();
                }
        );

        whyYesButton.onClick.AddListener(
            () =>
                {
                    Application.OpenURL(publisherData.mailUsURL);
                    playerData.userData.hasMailedUs = true;
                    PlayerDataService.SetPlayerData(playerData);
                    Hide();
                }
        );
    }

    public override void Show()
    {
        base.Show();
        eventPrompt = false;
        hasBeenShown = true;
        likePanel.Show();
        whyPanel.Hide();
    }

    public override void Hide()
    {
        base.Hide();
        likePanel.Hide();
        whyPanel.Hide();
    }

    public bool ShouldShow(PlayerUserData playerUserData)
    {
        return IsDayToShow(playerUserData) || IsSessionToShow(playerUserData) || eventPrompt;
    }

    public void SetEventPrompt()
    {
        eventPrompt = true;
    }

    public bool IsDayToShow(PlayerUserData playerUserData)
    {
        //First time
        if (playerUserData.LastRateUsReminderDate == playerUserData.CreatedAt)
        {
            return false;
        }

        //Day passed
        if ((DateTime.Now - playerUserData.LastRateUsReminderDate).TotalDays >= rateUsPanelData.remindDays)
        {
            return true;
        }

        return false;
    }

    public bool IsSessionToShow(PlayerUserData playerUserData)
    {
        // With initialSession 5, remindSessions 10 and a last reminder at session 5: sessions 1–4
        // give false, 5 gives true, 6–14 give false, and 15 gives true.
        if (playerUserData.totalSessions < rateUsPanelData.initialSession)
        {
            return false;
        }

        if (playerUserData.totalSessions == rateUsPanelData.initialSession)
        {
            return true;
        }

        if ((playerUserData.totalSessions - playerUserData.lastRateUsReminderTotalSessions) >= rateUsPanelData.remindSessions)
        {
            return true;
        }

        return false;
    }
}

/// <summary>
/// Session and day thresholds used by IsSessionToShow and IsDayToShow.
/// </summary>
[Serializable]
public class RateUsPanelData
{
    public int initialSession;
    public int remindSessions;
    public int remindDays;
}
