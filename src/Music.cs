using UnityEngine;

/// <summary>
/// Background music of the Music object; the ground buttons of mainmenu pause it before a match loads.
/// </summary>
[System.Serializable]
public class Music : MonoBehaviour
{
	public virtual void pauseMusic()
	{
		GetComponent<AudioSource>().Pause();
	}
}
