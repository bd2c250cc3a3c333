/*
 * Handles a clicked ball. ApplyCombo spreads outward through overlapping colliders that share its
 * tag, sends Remove to the whole group or to the single ball, adds points to the static score,
 * then fires Combo and ScoreUp. The static mult, which Multiplyer sets, scales those points.
 * RegisterCombo and RemoveFromCombo keep explicitly paired objects in combos.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ComboMaker : MonoBehaviour {


	public static ComboMaker current;
	public List<List<GameObject>> combos = new List<List<GameObject>>();
	public float radius = 0.6f;

	public static int mult = 1;

	/// <summary>
	/// Each enable resets the static score and multiplier and makes this instance current.
	/// </summary>
	void OnEnable () {
		score = 0;
		mult = 1;
		combos.Clear();
		current = this;
	}

	public void RegisterCombo(GameObject obj1, GameObject obj2){
		var comboList1 = combos.FirstOrDefault(e => e.Contains(obj1));
		var comboList2 = combos.FirstOrDefault(e => e.Contains(obj2));
		// When the two objects sit in different groups, those groups merge; otherwise both join
		// whichever group holds either one, or a new group.
		if(comboList1 != null && comboList2 != null && comboList1 != comboList2){
			comboList2.AddRange(comboList1);
			this.combos.Remove(comboList1);
		}else{
			var list = combos.FirstOrDefault(e => e.Contains(obj1) || e.Contains(obj2));
			if(list == null){
				list = new List<GameObject>();
				combos.Add(list);
			}
			if(!list.Contains(obj1)){
				list.Add(obj1);
			}
			if(!list.Contains(obj2)){
				list.Add(obj2);
			}
		}
	}

	public void RemoveFromCombo(GameObject obj){
		var list = combos.FirstOrDefault(e => e.Contains(obj));
		if(list != null){
			list.Remove(obj);
			if(list.Count <= 1){
				this.combos.Remove(list);
			}
		}
	}

	public int ApplyCombo(GameObject obj){

		return ApplyPhysCheck(obj);
	}

	int ApplyLists(GameObject obj){
		var list = combos.FirstOrDefault(e => e.Contains(obj));

		int score = 1;
		if(list != null){
			score = list.Count;
			var data = new ComboData();
			data.score = (int)Mathf.Pow(score, score - 1) + 1;
			data.size = score;
			data.color = (obj.renderer as SpriteRenderer).color;
			EventDispatcher.InvokeEvent("Combo", data);
			for(int i = 0; i < list.Count; i++){
				list[i].SendMessage("Remove");
			}
			this.combos.Remove(list);
		}else{
			obj.SendMessage("Remove");
			ComboMaker.score +=1;
		}
			
		EventDispatcher.InvokeEvent("ScoreUp", score);
		return score;

	}

	public static int score;
	int ApplyPhysCheck(GameObject obj){
		
		// The clicked ball's own collider is dropped here, but a neighbour's search finds it
		// again, so it joins list whenever any same-tag ball touches it.
		var ally = new List<Collider2D>(Physics2D.OverlapCircleAll(obj.transform.position, radius));
		var list = new List<GameObject>();
		ally.Remove(obj.collider2D);
		while(ally.Count > 0){
			var newAlly = new List<Collider2D>();
			for(int i = 0; i < ally.Count; i++){
				// list doubles as the visited set, so the loop ends on the first pass that adds no
				// new same-tag ball.
				if(ally[i].tag == obj.tag && !list.Contains(ally[i].gameObject)){
					list.Add(ally[i].gameObject);
					newAlly.AddRange(Physics2D.OverlapCircleAll(ally[i].transform.position, radius));
				}
			}
			ally = newAlly;
		}

		int s = 0;
		if(list.Count > 1){
			var data = new ComboData();
			// e.g. 4 balls at multiplier 3 score 24.
			data.score = s = list.Count * 2 * mult;
			data.size = list.Count;
			data.color = (obj.renderer as SpriteRenderer).color;
			data.pos = obj.transform.position;
			EventDispatcher.InvokeEvent("Combo", data);
			for(int i = 0; i < list.Count; i++){
				list[i].SendMessage("Remove");
			}
			ComboMaker.score += s;
		}else{
			obj.SendMessage("Remove");
			s = 1 * mult;
			ComboMaker.score += s;
		}
		EventDispatcher.InvokeEvent("ScoreUp", list.Count > 1? list.Count : 1);
		return list.Count;
	}
}
