/*
 * Serializable enum naming the three axes X, Y and Z, valued 0 to 2.
 */
using System;

[System.Serializable]
public enum ConstraintAxis
{
	X,
	Y,
	Z,
}
