using UnityEngine;

[System.Serializable]
public class rehearsal_separate_player : MonoBehaviour {
	
	// Use this for initialization

	public virtual void Start () {
		animation.Play("colocar_balon");
	}
	
	// Update is called once per frame

	public virtual void Update () {

		// While colocar_balon plays, nothing changes; after it stops, reposo is played every frame
		// as the idle.
		if( animation["colocar_balon"].enabled ){
			print("funnywalk is playing.");
		}else{
			animation.Play("reposo");
		}

	}
	}
