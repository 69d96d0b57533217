/*
 * Once the camera_move clip stops, waits two seconds, then turns the gameplay and main camera
 * objects back on and destroys the other two.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class rehearsal_destroy : MonoBehaviour {
	
	public GameObject gamePlayobject;
	public GameObject ActionModeobject;
	public GameObject Cameraobject;
	public GameObject CameraMainobject;

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if( animation["camera_move"].enabled ){	
			return;
		}
		// Reached on each frame after the clip ends, starting a new coroutine each time.
		StartCoroutine(RestoreGameplay());
	}

	public virtual IEnumerator RestoreGameplay () {
		yield return new WaitForSeconds(2);
		print("destroy");
			gamePlayobject.active = true;
			Destroy(ActionModeobject);
			CameraMainobject.active = true;
			Destroy(Cameraobject);

	}

	}
