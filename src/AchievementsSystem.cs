/*
 * Tracks achievements built from progression data and unlocks each one when its condition holds.
 * Init stores the player and catalog, builds one Achievement per supported data entry, then starts
 * a recurring task that calls Apply every 0.1 seconds. Unlocked state lives in the player's
 * achievement state data: the ActiveAchievements filter reads it, UnlockAchievement writes it, and
 * unlocking raises the static AchievementUnlockedEvent with the achievement id.
 */
using System.Linq;
using System.Collections.Generic;
public class AchievementsSystem : Singleton<AchievementsSystem>
{
	#region Delegates
	public delegate void AchievementUnlockedEventHandler(string id);
	#endregion

	#region Events
	/// <summary>
	/// Starts as an empty delegate, so raising it with no subscribers does not throw.
	/// </summary>
	public static event AchievementUnlockedEventHandler AchievementUnlockedEvent = delegate { };
	#endregion

	#region Public properties
	/// <summary>
	/// Recomputed on each read as a new list of achievements whose id has no Done entry in the
	/// player's state data.
	/// </summary>
	public List<Achievement> ActiveAchievements => achievements.Where(achievement => !AchievementIsUnlocked(achievement.id)).ToList();
	#endregion

	#region Non public members
	List<Achievement> achievements;	   
	Player player;
	Catalog catalog;
	Task task;
	#endregion

	#region Public methods
    public void Init(ProgressionData progressionData, Player player, Catalog catalog)
	{		
		// player and catalog must be set before InitAchievements runs, because the achievement
		// constructors read them.
		this.player = player;
		this.catalog = catalog;
		achievements = new List<Achievement>();
		InitAchievements(progressionData.totalDistanceAchievementsData);
		InitAchievements(progressionData.initialTutorialAchievementsData);
		task = new Task("AchievementSystem", TaskType.Recurrent, 0.1f, Apply);
		TaskSystem.Instance.Run(task);
	}

    public void Apply()
    {
		ActiveAchievements.ForEach(achievement => 
		{
			if(achievement.condition() && !AchievementIsUnlocked(achievement.id))
			{
				UnlockAchievement(achievement.id);
			}
		});
    }
	#endregion

	#region Non public methods
	void InitAchievements(List<AchievementData> achievementsData)
	{
		achievementsData.ForEach(data => 
		{
			Achievement achievement = null;
			// A data entry whose type matches no case is skipped, and no achievement is created
			// for it.
			switch (data.Type)
			{
				case AchievementType.TotalDistance:
					achievement = new TotalDistanceAchievement(data, player.statistics.TotalDistance);
					achievements.Add(achievement);
					break;
				case AchievementType.TotalSessions:
					achievement = new TotalSessionsAchievement(data, player.data.userData);
					achievements.Add(achievement);
					break;
				case AchievementType.InventoryVehiclesCount:
					achievement = new InventoryVehiclesCountAchievement(data, player);
					achievements.Add(achievement);
					break;
				case AchievementType.InventoryUpgradedVehicleCount:
					achievement = new InventoryUpgradedVehicleCount(data, player, catalog);
					achievements.Add(achievement);
					break;
				case AchievementType.InventoryCustomizedVehicleCount:
					achievement = new InventoryCustomizedVehicleCount(data, player, catalog);
					achievements.Add(achievement);
					break;
				case AchievementType.PreviousVersionPlayerTutorialComplete:
					achievement = new PreviousVersionPlayerTutorialCompleteAchievement(data, player.data);
					achievements.Add(achievement);	
					break;					
			}			
		});        
	}

	void UnlockAchievement(string id)
	{
		// State is recorded before the event fires, so handlers that check AchievementIsUnlocked
		// already see the achievement as done.
		player.data.achievementsStateData.SetAchievementStateData(id);
		AchievementUnlockedEvent(id);
	}

    bool AchievementIsUnlocked(string id)
	{
		return player.data.achievementsStateData.values.Any
		(
			stateData => stateData.id == id && stateData.State == AchievementState.Done
		);
	}
	#endregion
}
