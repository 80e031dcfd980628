/*
 * Cycles the displayed character through Prefabs at a spawn point found in OnEnable, which also
 * registers the forward and backward steps with GameGUI. Start adopts GameManager's player as the
 * first object, and each step destroys the current object, instantiates the next prefab and copies
 * the spawn pose and a tag.
 */
using UnityEngine;

public class Selector : MonoBehaviour {

	public GameObject[] Prefabs;
	GameObject currentSelection;
	int position;
	Transform spawnpoint;

	void OnEnable () {
		spawnpoint = GameObject.Find(Localization.TextTable.GetText65()).transform;
		GameGUI.RegisterP(Localization.TextTable.GetText75(), new GameGUI.GUIVal.valwithparam(knight_next));
		GameGUI.RegisterP(Localization.TextTable.GetText76(), new GameGUI.GUIVal.valwithparam(knight_previous));
	}

	void Start () {
		currentSelection = GameManager.GetPlayer();
	}

	void knight_next(object[] a) {
		position++;
		// Wraps forward: with three prefabs, position 2 steps to 0.
		if(position >= Prefabs.Length) position = 0;
		Destroy(currentSelection);
		currentSelection = Instantiate<GameObject>(Prefabs[position]);
		currentSelection.transform.position = spawnpoint.position;
		currentSelection.transform.rotation = spawnpoint.rotation;
		currentSelection.tag = Localization.TextTable.GetText61();
	}

	void knight_previous(object[] a) {
		position--;
		// Wraps backward: position 0 steps to the last index.
		if(position < 0) position = Prefabs.Length - 1;
		Destroy(currentSelection);
		currentSelection = Instantiate<GameObject>(Prefabs[position]);
		currentSelection.transform.position = spawnpoint.position;
		currentSelection.transform.rotation = spawnpoint.rotation;
		currentSelection.tag = Localization.TextTable.GetText61();
	}

	void Update () {
	
	}
}
