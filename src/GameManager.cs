using UnityEngine;

public static class GameManager
{
	// The player is the active object carrying the hero tag that Selector gives.
	public static GameObject GetPlayer()
	{
		return GameObject.FindWithTag(Localization.TextTable.GetText61());
	}
}
