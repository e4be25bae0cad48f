using System;

/// <summary>
/// One step of a tutorial scene: who speaks and the text shown when no translation is found.
/// </summary>
[Serializable]
public class TutorialEntry
{
    public CharacterID characterID;
    public string content;
}
