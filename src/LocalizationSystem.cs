/*
 * Wraps LocalizationManager: Init loads the Localization resource and picks a language, and must
 * run before any lookup. Tutorial lookups turn errors into an empty string, while the plain
 * Localize calls let errors propagate to the caller.
 */
using UnityEngine;
using Assets.SimpleLocalization;

public class LocalizationSystem : MonoBehaviourSingleton<LocalizationSystem> {

	public void Init (User user) {

        LocalizationManager.Read("Localization");
        SetSystemLanguage(user, string.Empty);
    }

    public string LocalizeTutorialSceneEntry (TutorialSceneID tutorialSceneID, int entryIndex) {

        string localizedEntry;

        // The key has the form Tutorial.<scene name>.<index>, so index 2 gives Tutorial.<name>.2;
        // a lookup that throws is logged as a warning and yields an empty string.
        try {

            localizedEntry = LocalizationManager.Localize(
                "Tutorial." + 
                tutorialSceneID.ToString() + 
                "." + 
                entryIndex.ToString());
        }
        catch (System.Exception exception) {

            localizedEntry = string.Empty;
            Debug.LogWarning(exception.Message);
        }

        return localizedEntry;
    }

    public string Localize (string localizationKey) {

        return LocalizationManager.Localize(localizationKey);
    }

    public string Localize (string localizationKey, params object[] args) {

        string localizedString = LocalizationManager.Localize(localizationKey);

        return string.Format(localizedString, args);
    }

    void SetSystemLanguage (User user, string language = "") {

        string systemLanguage = Application.systemLanguage.ToString();

        // An Unknown device language is replaced only for users whose country code is IN, who get
        // Hindi.
        if (systemLanguage.Equals(SystemLanguageID.Unknown.ToString())) {

            if (string.Equals(user.location.countryCode, CountryCode.IN.ToString())) { 

                systemLanguage = SystemLanguageID.Hindi.ToString(); 
            }
        }

        LocalizationManager.Language = systemLanguage;

        // Common.Return serves as a probe key: if looking it up throws, the chosen language counts
        // as unavailable and AutoLanguage picks one.
        try {

            LocalizationManager.Localize("Common.Return");
        } 
        catch {

            LocalizationManager.AutoLanguage();
            Debug.LogWarning("System language not found in localization files, using default language");
        }
    }
}
