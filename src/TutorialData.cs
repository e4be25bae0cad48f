/*
 * Asset holding the initial and regular tutorial scenes. Lookup by ID compares scene IDs as
 * strings and searches initialScenes before scenes, so an ID in both lists resolves to the initial
 * one and an unknown ID returns null.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[CreateAssetMenu(fileName = "TutorialData", menuName = "ScriptableObject/TutorialData", order = 1)]
public class TutorialData : ScriptableObject
{
	public List<TutorialScene> initialScenes;
	public List<TutorialScene> scenes;

	public TutorialScene GetTutorialSceneByID(TutorialSceneID tutorialSceneID)
	{
		return GetTutorialSceneByID(tutorialSceneID.ToString());
	}

	public TutorialScene GetTutorialSceneByID(string id)
	{
		TutorialScene tutorialScene = initialScenes.FirstOrDefault(scene => scene.sceneID.ToString() == id);

		if (tutorialScene == null)
		{
			tutorialScene = scenes.FirstOrDefault(scene => scene.sceneID.ToString() == id);
		}
		
		return tutorialScene;
	}

	public bool IsInitialTutorialScene(TutorialSceneID tutorialSceneID)
	{
		return initialScenes.Any(s => s.sceneID == tutorialSceneID);
	}
}
