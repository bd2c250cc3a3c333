/*
 * Tracks one achievement's progress as a fraction. SetAchivement seeds it from the platform and
 * ProgressUp raises it. Crossing 1 reports it and starts nextAchievement with a head start of
 * nextProgress. Each GameOver event re-reports the current progress.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
public class Achivement : MonoBehaviour {
	public string googleId = string.Empty;
	public string appleId = string.Empty;
	public IAchievement achievement;
	public ISocialPlatform platform;
	float progress;
	bool opened;
	bool hidden;
	public float nextProgress;
	public Achivement nextAchievement;
	// Use this for initialization
	void Start () {
			EventDispatcher.RegisterEvent("GameOver", this.gameObject, (a)=>{UpdateProgress();});

	}
	

	public void SetAchivement(IAchievement achievement, ISocialPlatform platform){
		Debug.Log ("Achievement Loaded: " + achievement.id + ":" + progress);
		this.achievement = achievement;
		this.platform = platform;
		hidden = achievement.hidden;
		// iOS gives percentCompleted in percent, as its reports send it (progress*100); elsewhere it is
		// read as a fraction.
		progress = (float)achievement.percentCompleted / (Application.platform == RuntimePlatform.IPhonePlayer? 100: 1);
		opened = progress >= 1.0f;
	}
	/// <summary>
	/// Reports only the first time progress reaches 1; later calls just let progress grow past 1.
	/// </summary>
	public void ProgressUp(float delta){
		progress += delta;
		if(progress >= 1.0f && !opened){
			opened = true;
			UpdateProgress();
			if(nextAchievement){
				nextAchievement.ProgressUp(nextProgress);
				// This is unhidden only after its ProgressUp call, so any report made inside that
				// call is skipped, and the UpdateProgress call below sends it instead.
				nextAchievement.hidden = false;
				nextAchievement.UpdateProgress();
			}
		}
	}
	
	public void UpdateProgress(){
		Debug.Log ("Achievement try to report " + progress);
		// Hidden achievements and a missing platform send nothing; in debug mode the report call
		// is skipped but the opened check below still runs.
		if(GlobalScores.current.platform != null && !hidden){
			var id = Application.platform == RuntimePlatform.IPhonePlayer? appleId: Application.platform == RuntimePlatform.Android? googleId: string.Empty;
			var proc = Application.platform == RuntimePlatform.IPhonePlayer? progress*100: Application.platform == RuntimePlatform.Android? progress: 0;
			if(!GlobalScores.current.debug){
				GlobalScores.current.platform.ReportProgress(id, proc, (bool res)=>{Debug.Log (res?"Achievement update Success": "Achievement update Failed");});
			}
			if(progress > 1){
				opened = true;
			}
		}
	}
}
