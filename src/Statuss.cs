/*
 * Serializable enum of six values; it is a separate type from Status despite the shared names.
 */
using System;

[System.Serializable]
public enum Statuss
{
	Play_quick_match,
	Play_Status,
	Play_Tmatch,
	Play_Qmatch,
	Back,
	New_tounament,
}
