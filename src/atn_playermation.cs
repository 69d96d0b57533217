/*
 * Serializable enum with three values: ddefault (0), player_in (1) and player_out (2).
 */
using System;

[System.Serializable]
public enum atn_playermation
{
	ddefault,
	player_in,
	player_out,
}
