/*
 * Holds a serializable pair of float values named left and right.
 */
using UnityEngine;

[System.Serializable]
public class Limits {
	public float left;
	public float right;
}
