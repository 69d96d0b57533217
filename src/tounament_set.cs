/*
 * MonoBehaviour whose Start and Update are both empty, so it does nothing at runtime.
 */
using System;
using UnityEngine;

[System.Serializable]
public class tounament_set : MonoBehaviour
{
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
}
