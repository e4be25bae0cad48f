using System;

/// <summary>
/// The player's settings: camera, music, effects and the input panels.
/// </summary>
[Serializable]
public class SettingsData
{
    public CameraMode cameraMode;
    public AudioMode musicMode;
    public AudioMode sfxsMode;
    public InputMode inputMode;
    public GasInputMode gasInputMode;
}
