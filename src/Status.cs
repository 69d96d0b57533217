/*
 * Serializable enum of thirteen values, Play_quick_match (0) through Ground_2 (12).
 */
using System;

[System.Serializable]
public enum Status
{
	Play_quick_match,
	Play_tounament,
	Quick_Match,
	Tournament,
	Back,
	New_tounament,
	MoreGames,
	Rating,
	Setting,
	Helps,
	AdFree,
	Ground_1,
	Ground_2,
}
