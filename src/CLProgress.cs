using UnityEngine;

public class CLProgress : MonoBehaviour
{
	/// <summary>
	/// Saves progress after a cleared level: the next level, level + 1, is stored under key.
	/// </summary>
	public void updateLevel(string key, int level)
	{
		PlayerPrefs.SetInt(key, level + 1);
		PlayerPrefs.Save();
	}
}
