using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The missions in order, as set in the inspector. MissionPanel works on the first one that is not
/// completed. Task names must match the case labels of MissionPanel.AssignPowerUpInitialCount.
/// </summary>
public class Mission : MonoBehaviour {

	public static Mission instance;

	public enum Task { Coins, Magnets, Jetpacks, Shields, CoinDoublers, ScoreDoublers, Jumps, Slides, SwipeRight, SwipeLeft }

	[System.Serializable]
	public class MissionTask {
		public string MissionStatement;
		public Task Task;
		public int toCollectCount;
		public bool taskCompleted;
	}

	[System.Serializable]
	public class MissionData {
		public bool isCompleted;
		public List<MissionTask> TasksCount;
	}

	// The last mission holds four tasks, so that every task type is used once.
	public List<MissionData> MissionsCount = new List<MissionData> {
		new MissionData { TasksCount = new List<MissionTask> {
			new MissionTask { MissionStatement = "Jump 2 times", Task = Task.Jumps, toCollectCount = 2 },
			new MissionTask { MissionStatement = "Roll once", Task = Task.Slides, toCollectCount = 1 },
			new MissionTask { MissionStatement = "Swipe right once", Task = Task.SwipeRight, toCollectCount = 1 } } },
		new MissionData { TasksCount = new List<MissionTask> {
			new MissionTask { MissionStatement = "Collect 10 coins", Task = Task.Coins, toCollectCount = 10 },
			new MissionTask { MissionStatement = "Swipe left once", Task = Task.SwipeLeft, toCollectCount = 1 },
			new MissionTask { MissionStatement = "Collect a magnet", Task = Task.Magnets, toCollectCount = 1 } } },
		new MissionData { TasksCount = new List<MissionTask> {
			new MissionTask { MissionStatement = "Collect a jetpack", Task = Task.Jetpacks, toCollectCount = 1 },
			new MissionTask { MissionStatement = "Collect a shield", Task = Task.Shields, toCollectCount = 1 },
			new MissionTask { MissionStatement = "Collect a coin doubler", Task = Task.CoinDoublers, toCollectCount = 1 },
			new MissionTask { MissionStatement = "Collect a 2x score", Task = Task.ScoreDoublers, toCollectCount = 1 } } }
	};

	void Awake () {
		// The first instance wins, as in MissionPanel.
		if (instance == null) {
			instance = this;
		}
	}
}
