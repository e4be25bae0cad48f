/*
 * Holds the game's static configuration as a ScriptableObject loaded from Resources, together with
 * serializable license, stage and vehicle kit data and lookup helpers over them. Most lookups
 * return the first match by id, or null when none matches; leaderboards are the only list changed
 * at runtime, through Init and SetLeaderboard.
 */
using System.Linq;
using System.Collections.Generic;

using UnityEngine;
using Cinemachine;

[System.Serializable]
public class LicenseData
{
	public string licenseID;
	public string displayName;
	public int xp;
	public TrackDifficulty trackDifficulty;
	public Sprite trackIcon;

	/// <summary>
	/// Parsed from the string on every read; Enum.Parse throws when licenseID is not a LicenseID
	/// member name.
	/// </summary>
	public LicenseID LicenseID => (LicenseID)System.Enum.Parse(typeof(LicenseID), licenseID);
}

[System.Serializable]
public class StageData
{
	public StageID stageID;
	public string displayName;
	public List<TrackData> tracks;
	public List<ModeID> modes;

	public TrackData GetTrackDataByID(TrackID trackID)
	{
		return tracks.FirstOrDefault(track => track.id == trackID);
	}
}

[System.Serializable]
public class VehicleKitData
{
	public VehicleKitID id;
	public string displayName;
	public VehicleStats stats;	

	public bool UsesBattery => id != VehicleKitID.NitroKit;
}

[CreateAssetMenu(fileName = "DataSystem", menuName = "ScriptableObject/DataSystem", order = 1)]
public class DataSystem : ScriptableObject 
{
	public ProgressionData progressionData = new ProgressionData();
	public List<LicenseData> licensesData;
	public List<ModeData> modesData;
	public List<StageData> stagesData;	
	public List<VehicleKitData> vehicleKitsData;
	public TutorialData tutorialData;
	public List<Leaderboard> leaderboards = new List<Leaderboard>();

	static DataSystem instance;
	public static DataSystem Instance
	{
		get
		{
			// Loaded from a Resources asset named DataSystem and cached; a failed load leaves it
			// null and is retried on the next access.
			if(instance == null)
			{
				instance = Resources.Load("DataSystem") as DataSystem;
			}
			return instance;
		}
	}

	#region Public methods
	public void Init()
	{	
		leaderboards.Clear();
	}

	public LicenseData GetLicenseDataByID(LicenseID licenseID)
	{
		return licensesData.FirstOrDefault(data => data.LicenseID == licenseID);
	}
	
	public LicenseData GetLicenseDataByXP(Currency xp)
	{
		// Picks the license with the highest xp threshold not above the current value: thresholds
		// 0, 100 and 500 with 250 xp give the 100 license. First throws if every threshold exceeds
		// the value.
		return licensesData.Where(data => data.xp <= xp.value).OrderByDescending(data => data.xp).First();
	}
	
	public ModeData GetModeDataByID(ModeID modeID)
	{
		return modesData.FirstOrDefault(data => data.modeID == modeID);
	}
	
	public StageData GetStageDataByStageID(StageID stageID)
	{
		return stagesData.FirstOrDefault(data => data.stageID == stageID);
	}
	
	public TrackData GetTrackDataByTrackID(StageID stageID, TrackID trackID)
	{
		StageData stageData = GetStageDataByStageID(stageID);
		return stageData.tracks.FirstOrDefault(track => track.id == trackID);
	}

	public TrackData GetRandomTrackDataByStageID(StageID stageID)
	{
		var data = GetStageDataByStageID(stageID);
		// Random.Range with int arguments excludes the upper bound, so the index stays between 0
		// and Count minus 1.
		return data.tracks[Random.Range(0, data.tracks.Count)];
	}
	
	public AchievementData GetAchievementDataByID(string id)
	{
		// Distance achievements are searched first, then tutorial ones; returns null when neither
		// list has the id.
		AchievementData achievementData = progressionData.totalDistanceAchievementsData.FirstOrDefault(data => data.id == id);
		if(achievementData != null)
		{
			return achievementData;
		}

		achievementData = progressionData.initialTutorialAchievementsData.FirstOrDefault(data => data.id == id);
		return achievementData;
	}

	public Leaderboard GetLeaderboardByID(string id)
	{
		return leaderboards.FirstOrDefault(leaderboard => leaderboard.id == id);
	}

	public void SetLeaderboard(Leaderboard leaderboard)
	{
		// Keyed by id: a new id is added, while a known one keeps its stored object and only takes
		// the new entries.
		Leaderboard savedLeaderboard = GetLeaderboardByID(leaderboard.id);
		if(savedLeaderboard == null)
		{
			leaderboards.Add(leaderboard);
		}
		else
		{
			savedLeaderboard.entries = leaderboard.entries;
		}
	}

	public VehicleKitData GetVehicleKitDataByID(VehicleKitID vehicleKitID)
	{
		return vehicleKitsData.FirstOrDefault(data => data.id == vehicleKitID);
	}
	#endregion
}
