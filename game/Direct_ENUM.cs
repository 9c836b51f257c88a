/*
 * Declares four directions as an enum marked serializable for Unity.
 */
using UnityEngine;

[System.Serializable]
public enum Direct_ENUM{
	up,
	down,
	left,
	right
}
