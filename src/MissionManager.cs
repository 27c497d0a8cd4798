/*
 * Builds the missions screen. Start loads every mission and sorts it into the destroyer, pilot or
 * pacifist list. While sorting, it counts completed missions, meaning those whose PlayerPrefs
 * entry "mission"+key equals 1. Then it shows the destroyer list. fillList reads those sorted
 * lists, so it needs countMissionReached to have run first. It clears the panel, highlights the
 * chosen category and adds one row per mission.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MissionManager : MonoBehaviour {
	public GameObject rowMission;
	public Transform listPanel;

	public Text TotalText;
	public Text CountDestroyerText;
    public Text CountPacifistText;
    public Text CountPilotText;

	public Image destroyerPanel;
	public Image pacifistPanel;
	public Image pilotPanel;

	List<Mission> allMissions;
	List<Mission> destroyerMissions;
	List<Mission> pacifistMissions;
	List<Mission> pilotMissions;

	void Start () {
		allMissions = MissionGenerator.getAllMissions();
		destroyerMissions = new List<Mission>();
		pacifistMissions = new List<Mission>();
		pilotMissions = new List<Mission>();
		countMissionReached();
		fillList(0);
	}

	/// <summary>
	/// A type of 0 shows destroyer, 1 shows pilot and 2 shows pacifist; any other value falls back
	/// to destroyer. The chosen panel gets alpha 1 and the other two get 0.3.
	/// </summary>
	public void fillList(int type){
		clearList();
		List<Mission> missions;
		switch (type) {
			case 0:
				missions = destroyerMissions;
				ImageUtils.setAlpha(destroyerPanel, 1f);
				ImageUtils.setAlpha(pilotPanel, .3f);
				ImageUtils.setAlpha(pacifistPanel, .3f);
				break;

			case 1:
				missions = pilotMissions;
				ImageUtils.setAlpha(pilotPanel, 1f);
				ImageUtils.setAlpha(destroyerPanel, .3f);
				ImageUtils.setAlpha(pacifistPanel, .3f);
				break;

			case 2:
				missions = pacifistMissions;
				ImageUtils.setAlpha(pacifistPanel, 1f);
				ImageUtils.setAlpha(destroyerPanel, .3f);
				ImageUtils.setAlpha(pilotPanel, .3f);
				break;

			default:
				missions = destroyerMissions;
				ImageUtils.setAlpha(destroyerPanel, 1f);
				ImageUtils.setAlpha(pilotPanel, .3f);
				ImageUtils.setAlpha(pacifistPanel, .3f);
				break;
		}

		foreach (Mission mission in missions) {
			GameObject row = Instantiate(rowMission);
			MissionUI missionUI = row.GetComponent<MissionUI>();
			// Only completed missions get their name and full alpha; other rows keep the prefab's
			// look.
			if (PlayerPrefs.GetInt("mission" +mission.getMissionKey()) == 1) {
				missionUI.DescriptionText.text = mission.name;
				ImageUtils.setAlpha(missionUI.StatusImage, 1f);
				ImageUtils.setAlpha(missionUI.DescriptionText, 1f);	
	        }

	        // Passing false keeps the row's local layout values instead of preserving its world
	        // position.
	        row.transform.SetParent(listPanel, false);
		}

	}

	private void countMissionReached(){
		int totalDestroyer = 0;
		int totalPilot = 0;
		int totalPacifist = 0;

		// Destroy missions are counted as destroyer, Evade as pilot and Pacific as pacifist.
		foreach (Mission mission in allMissions) {
			if (PlayerPrefs.GetInt("mission" + mission.getMissionKey()) == 1) {
				if(mission.missionType == Mission.mType.Destroy){
					totalDestroyer++;
				} else if(mission.missionType == Mission.mType.Evade){
					totalPilot++;
				} else if(mission.missionType == Mission.mType.Pacific){
					totalPacifist++;
				}
	        }
			// Every mission is sorted here, completed or not, so each list's Count is that
			// category's total. A mission of any other type lands in no list but still counts in
			// allMissions.Count.
			if(mission.missionType == Mission.mType.Destroy){
				destroyerMissions.Add(mission);
			} else if(mission.missionType == Mission.mType.Evade){
				pilotMissions.Add(mission);
			} else if(mission.missionType == Mission.mType.Pacific){
				pacifistMissions.Add(mission);
			}
		}

		int total = totalDestroyer + totalPilot + totalPacifist;

		TotalText.text = total + "/" + allMissions.Count;
        CountDestroyerText.text = totalDestroyer + "/" + destroyerMissions.Count;
        CountPacifistText.text = totalPacifist + "/" + pacifistMissions.Count;
        CountPilotText.text = totalPilot + "/" + pilotMissions.Count;
	}

	private void clearList() {
        int childs = listPanel.childCount;
        // Counting down from the last index visits each child exactly once.
        for (int i = childs - 1; i >= 0; i--)
        {
            Destroy(listPanel.GetChild(i).gameObject);
        }
    }
}
