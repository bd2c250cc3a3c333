/*
 * Moves level balance data between LevelController.levels and a JSON string. Record serializes it,
 * and LoadLevels parses a JSON array item by item through LevelController.ParseLevelInfo. Debug
 * builds not on Android fetch the string from loadUrl at Start. Until it arrives, loaded stays
 * false, and Ball checks that flag before it accepts clicks.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using MiniJSON;
using System.Linq;

public class BalanceFormer : MonoBehaviour {

 	public LevelController levelCtrl;
	public Multiplyer multiplyer;
	public string levelsBalance;
	public string saveUrl = string.Empty;
	public string loadUrl = string.Empty;
	public static bool loaded {get; private set;}
	[ContextMenu("RecordBalance")]
	void Record(){
		levelsBalance = Json.Serialize(levelCtrl.levels);
	}
	void Start(){
		loaded = true;
		if(Application.platform != RuntimePlatform.Android && Debug.isDebugBuild){
			Load();
		}
	}

	[ContextMenu("LoadBalance_Runtime")]
	void Load(){
		loaded = false;
		Time.timeScale = 0;
		Debug.Log("LoadBalanc");
		StartCoroutine(LoadBalance());
	}
	IEnumerator LoadBalance(){
		Time.timeScale = 1;
		Debug.Log("LoadBalance: coroutine");
		var www = new WWW(loadUrl);
		yield return www;
		Debug.Log(www.error);
		levelsBalance = www.text;
		Debug.Log(www.text);
		LoadLevels(www.text);
		loaded = true;
	}

	[ContextMenu("LoadBalance_Editor")]
	void LoadMenu(){
		LoadLevels(this.levelsBalance);
	}

	void LoadLevels(string lvlDataStr){
		// Each item's ToString text goes to ParseLevelInfo, which reads its semicolon-separated
		// fields by position.
		var lvlDataArray = Json.Deserialize(lvlDataStr) as IEnumerable;
		var data = new List<LevelController.LevelInfo>();
		foreach(var lvl in lvlDataArray){
			data.Add(LevelController.ParseLevelInfo(lvl.ToString()))	;
		}
		levelCtrl.levels = data.ToArray();
	}
}
