/*
 * Serializable enum of six values, Resume (0) through Next_half (5).
 */
using System;

[System.Serializable]
public enum PauseStatus
{
	Resume,
	Pause,
	Mainmenu,
	Next,
	Replay,
	Next_half,
}
