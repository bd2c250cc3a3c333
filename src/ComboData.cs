/*
 * Holds one combo's result: how many balls, the points, a colour and a position.
 */
using UnityEngine;

public class ComboData {
	public int score;
	public int size;
	public Color color;
	public Vector3 pos;
}
