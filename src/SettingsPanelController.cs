/*
 * Settings screen for graphics quality, camera mode, music, sound effects and unlinking a Facebook
 * account. The parameterless `Init` connects the buttons and toggle groups. The second `Init`
 * supplies the user and a callback that runs on every hide, and it must be called before `Show`,
 * which reads the user's type. `Show` sets each toggle group to the current setting. A toggle
 * click writes the new index straight into `QualitySettings` or the shared `Config` asset.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SettingsPanelController : BaseMonoBehaviour
{
    #region PROPERTIES
    [SerializeField]
    Button returnButton;
    [SerializeField]
    ToggleGroupController qualityToggleGroupController;
    [SerializeField]
    ToggleGroupController camToggleGroupController;
    [SerializeField]
    ToggleGroupController musicToggleGroupController;
    [SerializeField]
    ToggleGroupController sfxsToggleGroupController;
    [SerializeField]
    Button unlinkFacebookAccountButton;

    User user;
    /// <summary>
    /// Runs on every `Hide`, including hides caused by the return and unlink buttons.
    /// </summary>
    Action OnHide;

    public delegate void UnlinkFacebookAccountButtonClickEventHandler();
    public static event UnlinkFacebookAccountButtonClickEventHandler UnlinkFacebookAccountButtonClickEvent = delegate { };

    #endregion

    #region METHODS
    public override void Init()
    {
        base.Init();

        // The return button only hides the panel. Settings are already applied when each toggle is
        // clicked.
        returnButton.onClick.AddListener(Hide);

        qualityToggleGroupController.Init(index => OnQualityToggleGroupController(index));
        camToggleGroupController.Init(index => OnCamToggleGroupClickEvent(index));
        musicToggleGroupController.Init(index => OnMusicToggleGroupClickEvent(index));
        sfxsToggleGroupController.Init(index => OnSFXsToggleGroupClickEvent(index));

        // Raises the unlink event before hiding, so the `OnHide` callback runs after the unlink
        // subscribers.
        unlinkFacebookAccountButton.onClick.AddListener(() => 
        {
            UnlinkFacebookAccountButtonClickEvent();
            Hide();
        });
    }

    public void Init(User user, Action OnHide)
    {
        this.user = user;
        this.OnHide = OnHide;
    }

    public override void Show()
    {
        base.Show();

        // Toggle indices equal the integer values of the enums, so the order of toggles in each
        // group must match the order of its enum members.
        qualityToggleGroupController.Show(QualitySettings.GetQualityLevel());
        camToggleGroupController.Show((int)SingletonScriptableObject<Config>.Instance.settingsData.cameraMode);
        musicToggleGroupController.Show((int)SingletonScriptableObject<Config>.Instance.settingsData.musicMode);
        sfxsToggleGroupController.Show((int)SingletonScriptableObject<Config>.Instance.settingsData.sfxsMode);

        // Unlinking can only be pressed for a Facebook user.
        unlinkFacebookAccountButton.interactable = user.Type == UserType.Facebook;
    }

    public override void Hide()
    {
        base.Hide();

        if (OnHide != null)
            OnHide();
    }

    public void OnQualityToggleGroupController(int index)
    {
        // The index is used directly as the Unity quality level, so toggle 0 selects quality level
        // 0.
        QualitySettings.SetQualityLevel(index);
    }

    public void OnCamToggleGroupClickEvent(int index)
    {
        SingletonScriptableObject<Config>.Instance.settingsData.cameraMode = (CameraMode)index;
    }

    public void OnMusicToggleGroupClickEvent(int index)
    {
        SingletonScriptableObject<Config>.Instance.settingsData.musicMode = (AudioMode)index;

        // Only `Off` and `On` change playback. Any other mode value is stored with no audio call.
        if (SingletonScriptableObject<Config>.Instance.settingsData.musicMode == AudioMode.Off)
        {
            MonoBehaviourSingleton<AudioSystem>.Instance.MuteMusic();
        }
        else if (SingletonScriptableObject<Config>.Instance.settingsData.musicMode == AudioMode.On)
        {
            MonoBehaviourSingleton<AudioSystem>.Instance.UnMuteMusic();
        }
    }

    public void OnSFXsToggleGroupClickEvent(int index)
    {
        SingletonScriptableObject<Config>.Instance.settingsData.sfxsMode = (AudioMode)index;

        // Only Off needs a call, to stop the effects playing now; the audio system reads the mode
        // before each effect, so On plays them again.
        if (SingletonScriptableObject<Config>.Instance.settingsData.sfxsMode == AudioMode.Off)
        {
            MonoBehaviourSingleton<AudioSystem>.Instance.MuteSFXs();
        }
    }
    #endregion
}
