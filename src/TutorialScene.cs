/*
 * Serializable tutorial scene with a location, ordered entries, an exit location and an icon.
 * currentEntryIndex tracks progress and Init resets it to zero. The scene counts as finished once
 * the index equals the entry count, so an empty entries list is finished right after Init.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TutorialScene
{
	public TutorialSceneID sceneID;
	public TutorialLocationID locationID;
	public List<TutorialEntry> entries;
	public TutorialLocationID exitLocationID;
    public TutorialIconData tutorialIconData;

    [HideInInspector]
	public int currentEntryIndex;

	public bool IsFinished
	{
		get
		{
			return currentEntryIndex == entries.Count;
		}
	}

	public void Init()
	{
		currentEntryIndex = 0;
	}
}
