/*
 * Serializable pair of a tutorial icon ID and its 2D position, with a parameterless constructor
 * beside the full one.
 */
using UnityEngine;

[System.Serializable]
public class TutorialIconData
{
	public TutorialIconID iconID;
	public Vector2 position;

	public TutorialIconData()
	{
		
	}

	public TutorialIconData(TutorialIconID iconID, Vector2 position)
	{
		this.iconID = iconID;
		this.position = position;
	}
}
