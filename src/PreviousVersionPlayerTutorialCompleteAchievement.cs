using System;
using UnityEngine;

/// <summary>
/// Previous Version Player Tutorial Complete Achievement. Player already completed the tutorial on previous version.
/// </summary>
[Serializable]
public class PreviousVersionPlayerTutorialCompleteAchievement : Achievement
{
    /// <summary>
    /// Initializes a new instance of the <see cref="PreviousVersionPlayerTutorialCompleteAchievement"/> class.
    /// </summary>
    /// <param name="achievementData">Achievement data.</param>
    public PreviousVersionPlayerTutorialCompleteAchievement(AchievementData achievementData, PlayerData playerData)
    {
        id = achievementData.id;
        condition = () =>
        {
            // True only during the first session, with the tutorial flagged complete and a
            // PlayerPrefs key already present. The key is matched exactly as spelled.
            return playerData.achievementsStateData.IsInitialTutorialComplete && playerData.userData.IsFirstSession && PlayerPrefs.HasKey("PlayerConis");
        };
    }
}
