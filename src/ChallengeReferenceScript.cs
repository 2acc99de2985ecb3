using UnityEngine;

/// <summary>
/// Daily challenge times in seconds, one entry per level (index level - 1). GetTimer gives the
/// level's three tiers (wood, iron, gold), entry 0 the easiest, or null past the last level.
/// </summary>
public class ChallengeReferenceScript : MonoBehaviour {

	public int[] timerEasy;
	public int[] timerMedium;
	public int[] timerHard;

	public int[] GetTimer(int level){
		if (level > timerHard.Length)
			return null;
		return new int[] { timerEasy[level - 1], timerMedium[level - 1], timerHard[level - 1] };
	}
}
