using System.Collections.Generic;
using UnityEngine;

public class Mission {
	/// <summary>
	/// The number names the mission's literal: MISSION_{number}_run or MISSION_{number}_total.
	/// </summary>
	public enum TYPE { COLLECT_COINS, JUMP, USE_POWER }

	public TYPE type;
	public bool oneRun;
	public int number;
	public int current;
	/// <summary>
	/// A literal's key, or a single space for none.
	/// </summary>
	public string aux;
	public bool completed;
}

public class MissionControl {

	public static int missionLevel = 1;
	public static Mission[] activeMissions;

	/// <summary>
	/// Fills activeMissions with the missions of missionLevel, read from Resources/missions: one
	/// "level;type;run or total;number;aux" a line.
	/// </summary>
	public static void LoadMissions() {
		List<Mission> missions = new List<Mission>();
		foreach (string line in Resources.Load<TextAsset>("missions").text.Split('\n')) {
			string[] fields = line.TrimEnd('\r').Split(';');
			if (line.StartsWith("#") || fields.Length < 5 || int.Parse(fields[0]) != missionLevel) {
				continue;
			}
			Mission mission = new Mission();
			mission.type = (Mission.TYPE)int.Parse(fields[1]);
			mission.oneRun = fields[2] == "run";
			mission.number = int.Parse(fields[3]);
			mission.aux = fields[4];
			missions.Add(mission);
		}
		activeMissions = missions.ToArray();
	}
}
