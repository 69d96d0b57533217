/*
 * Serializable enum with two values, next (0) and back (1).
 */
using System;

[System.Serializable]
public enum Key
{
	next,
	back,
}
