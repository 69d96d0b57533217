/*
 * Serializable enum with three values: oddefault (0), oplayer_in (1) and oplayer_out (2).
 */
using System;

[System.Serializable]
public enum atn_oplayermation
{
	oddefault,
	oplayer_in,
	oplayer_out,
}
