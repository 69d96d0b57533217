/*
 * Loads the scene named mainmenu when this component starts; its Update does nothing.
 */
using System;
using UnityEngine;

[System.Serializable]
public class splash : MonoBehaviour
{
	
	public virtual void Start()
	{
		Application.LoadLevel("mainmenu");
	}
	
	public virtual void Update()
	{
	}
}
