/*
 * Each frame plays the running clip, faces ball1 and steps toward it, looking both balls up by
 * name while ball1 is unset.
 */
using UnityEngine;

[System.Serializable]
public class Rehearsal_player : MonoBehaviour {
	
	public int Speed = 1;

	public GameObject ball1;
	public GameObject ball2;
		
	// Use this for initialization
	public virtual void Start () {
	
}
		// Update is called once per frame
		public virtual void Update () {
	
	// Speed 1 at a 0.02 s frame gives a 0.02 unit step.
	var mover = Speed*Time.deltaTime;
	animation.Play("corriendo");
	if(ball1==null){
		ball2 =GameObject.Find("soccer_ball2c");
		ball1 =GameObject.Find("soccer_ballc");
		
	}
	
		animation.Play("corriendo");
		transform.LookAt(ball1.transform);
		transform.position = Vector3.MoveTowards(transform.position,ball1.transform.position,mover);
	 }
}
