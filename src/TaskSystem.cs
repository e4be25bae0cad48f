using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TaskSystem : MonoBehaviourSingleton<TaskSystem>
{
	public List<Task> tasks = new List<Task>();
	
	void OnApplicationPause(bool pauseStatus)
	{
		// Snapshot the matching tasks with ToList so an action that calls Run, which adds to
		// tasks, does not change the list being enumerated. On pause (not on resume) this runs
		// the OnApplicationQuit tasks, the same set as on quit.
		if (!pauseStatus) return;
		tasks
			.Where(task => task.type == TaskType.OnApplicationQuit)
			.ToList()
			.ForEach(task =>
			{
				if(task.action != null)
				{
					task.action();
				}
			});
	}

	void OnApplicationQuit()
	{
		tasks
			.Where(task => task.type == TaskType.OnApplicationQuit)
			.ToList()
			.ForEach(task =>
			{
				if(task.action != null)
				{
					task.action();
				}
			});
	}

	/// <summary>
	/// Every task is added and marked Running. Recurrent tasks repeat on a coroutine,
	/// OnApplicationQuit tasks wait for pause or quit, and any other type runs once immediately.
	/// </summary>
	public void Run(Task task)
	{
		tasks.Add(task);
		task.state = TaskState.Running;

		switch(task.type)
		{
			case TaskType.Recurrent:
				StartCoroutine(RecurrentRoutine(task));

				break;
			case TaskType.OnApplicationQuit:

				break;
			default:
				if(task.action != null)
				{
					task.action();
				}

				break;
		}
	}

	public void Stop(Task task)
	{
		tasks.FirstOrDefault(t => t.id == task.id).state = TaskState.Stopped;
	}
	
	IEnumerator RecurrentRoutine(Task task)
	{
		// Runs the action first, then waits task.time seconds. After Stop, the loop ends at the
		// next check.
		while(task.state == TaskState.Running)
		{
			if(task.action != null)
			{
				task.action();
			}

			yield return new WaitForSeconds(task.time);
		}
	}
}
