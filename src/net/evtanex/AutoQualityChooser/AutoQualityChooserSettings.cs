using UnityEngine;

namespace net.evtanex.AutoQualityChooser
{
    /// <summary>
    /// Settings for the <see cref="AutoQualityChooser"/>
    /// </summary>
    [System.Serializable]
    public class AutoQualityChooserSettings
    {
        /// <summary>
        /// If this is set to true the auto quality changer will be disabled if the player manually
        /// changes the quality level.
        /// </summary>
        public bool disableAfterManualQualityChange = true;

        /// <summary>
        /// The quality level, that the game should use on startup. Set to -1 to use the current quality level.
        /// </summary>
        public int startQuality = -1;

        /// <summary>
        /// Same as <see cref="startQuality"/> but when playing in the editor.
        /// </summary>
        public int startQualityInUnityEditor = -1;

        /// <summary>
        /// This is the framerate below which the game will lower the quality by one level after
        /// <see cref="timeBeforeQualityDowngrade"/> seconds.
        /// </summary>
        public float minAcceptableFramerate = 20;

        /// <summary>
        /// The time the game waits after startup before attempting to change quality levels.
        /// </summary>
        public int timeBeforeQualityDowngrade = 5;
    }
}
