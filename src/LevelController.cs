/*
 * Applies the current level's border speed, colour count and spawn interval. It advances a level
 * when the static score reaches that level's nextScore, then fires LevelUp with the 1-based level
 * number.
 */
using UnityEngine;


public class LevelController : MonoBehaviour {
	[System.Serializable]
	public struct LevelInfo{
		public int nextScore;
		public float borderDownSpeed;	
		public int colorsCount;
		public float spawnInterval;
		public override string ToString()
		{
			return "{" + string.Format("nextScore:{0};borderDownSpeed:{1};colorsCount:{2};spawnInterva:{3}", nextScore, borderDownSpeed, colorsCount, spawnInterval) + "}";
		}

	}
	public LevelInfo[] levels;
	public int current;
	public BorderStrip border;
	public BallSpawner spawner;

	void Awake(){
		EventDispatcher.RegisterEvent("ScoreUp", this.gameObject, OnScoreUp);
		border.dStep = levels[current].borderDownSpeed;
		RandomColor.colorsCount = levels[current].colorsCount;
		spawner.timeToSpawn = levels[current].spawnInterval;

	}
	

	void OnScoreUp(object obj){
		// A nextScore of 0 or less makes a level final. After the last entry, current stays pinned
		// to it and nothing is reapplied.
		if(levels[current].nextScore <= ComboMaker.score && levels[current].nextScore > 0){ 
			current += 1;
			if(current >= levels.Length){
				current = levels.Length - 1;
				return;
			}
			border.dStep = levels[current].borderDownSpeed;
			RandomColor.colorsCount = levels[current].colorsCount;
			spawner.timeToSpawn = levels[current].spawnInterval;
			EventDispatcher.InvokeEvent("LevelUp", current+1);
		}
	}
	
	void Update () {
	
	}

	public static LevelInfo ParseLevelInfo(string dataStr){
		// Fields are read by position, not by name: once the braces are stripped and the text is
		// split on ';', they must be in the order nextScore, borderDownSpeed, colorsCount,
		// spawnInterval, which is the order ToString writes.
		var data = dataStr.Replace("{", string.Empty).Replace("}", string.Empty).Split(';');
		return new LevelInfo(){
			nextScore = int.Parse(data[0].Split(':')[1]),
			colorsCount = int.Parse(data[2].Split(':')[1]),
			borderDownSpeed = float.Parse(data[1].Split(':')[1]),
			spawnInterval = float.Parse(data[3].Split(':')[1])
		};
	}
}
