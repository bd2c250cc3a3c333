using UnityEngine;

public class RandomColor : MonoBehaviour {

	public static int colorsCount = 10; // we need to change this value from outside.
	public Color[] colors;
	public Color color;
	
	void OnEnable () {
		// Only the first min(colors.Length, colorsCount) colours are used. The tag is set to the
		// colour index, which is how ComboMaker matches bubbles.
		var randId = Random.Range(0, int.MaxValue)%Mathf.Min(colors.Length, colorsCount);
		var col = colors[randId];
		(renderer as SpriteRenderer).color = col;
		color = col;
		tag = randId.ToString();
	}

}
