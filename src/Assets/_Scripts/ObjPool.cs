/*
 * Keeps a list of prefab copies parented under one object and reuses them by toggling active
 * state. Create fills the list with inactive copies. The pop methods activate the first inactive
 * entry at a random x to the right and a y from -4.2 to 6.2, and DisPose deactivates them all.
 * StarPop and BigPop are gated by static flags shared by every pool, set through OnStarStatus and
 * OnBigStatus. On Start the component also builds a twenty-item bonus pool that Player's bonus
 * event draws from.
 */
using UnityEngine;
using System.Collections.Generic;
 
public class ObjPool : MonoBehaviour {
	public Timer timer;
	public ObjPool bonusPool;
 
	public List<GameObject> pooler = new List<GameObject>();
	private GameObject identity;
	private GameObject obj;

	public GameObject bonusMoney;
	public Pet pet;
 
	public ObjPool(GameObject parent){
		identity = parent;
	}
 
	void Start (){
		bonusPool = new ObjPool(this.gameObject);
		bonusPool.Create(20, bonusMoney);
	}
 
	public void Create(short count, GameObject InsertObj){
		for(int i = 0; i < count; i++){
			obj = Instantiate(InsertObj);
			obj.transform.SetParent(identity.transform);
			// The index is the list size before adding, so numbering continues across calls: two
			// Item1 copies become Item1-0 and Item1-1, then Item3 copies become Item3-2 and
			// Item3-3.
			obj.transform.name = InsertObj.name + "-" + pooler.Count;
			pooler.Add(obj);
			obj.SetActive(false);
		}
	}

	public void RePop(int stageNum){
		for(int i = 0; i < pooler.Count; i++){
			// Stage numbers other than 1 to 3 leave the animations unchanged.
			if(stageNum == 1){
				pooler[i].GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "idle",true); 
			}
			else if(stageNum == 2){
				pooler[i].GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "idle2",true); 
			}
			else if(stageNum == 3){
				pooler[i].GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "idle3",true); 
			}
		}
	}

	/// <summary>
	/// Spawns at most one object per call, and does nothing when no entry is inactive; the float
	/// literal makes x a float from 30 to 50.
	/// </summary>
	public void Pop(){
		for(int i = 0; i < pooler.Count; i++){
			if(!pooler[i].activeSelf){
				pooler[i].SetActive(true);
				Vector3 invec = pooler[i].transform.position;
				invec.Set(Random.Range(30, 50f),Random.Range(-4.2f, 6.2f),0);
				pooler[i].transform.position = invec;
				break;
			} 
		}
	}
	public void MenuPop(){
		for(int i = 0; i < pooler.Count; i++){
			if(!pooler[i].activeSelf){
				pooler[i].SetActive(true);
				Vector3 invec = pooler[i].transform.position;
				invec.Set(Random.Range(10f,20f),Random.Range(-4.2f, 6.2f),0);
				pooler[i].transform.position = invec;
				break;
			} 
		}
	}

	public static bool starOn; 

	public void StarPop(){
		if(starOn == false){
			return;
		}
		for(int i = 0; i < pooler.Count; i++){
			if(!pooler[i].activeSelf){
				pooler[i].SetActive(true);
				Vector3 invec = pooler[i].transform.position;
				invec.Set(Random.Range(10f,20f),Random.Range(-4.2f, 6.2f),0);
				pooler[i].transform.position = invec;
				break;
			} 
		}
	}
	public void OnStarStatus(int statusValue){
		// Zero turns stars on and any other value turns them off, for all pools at once.
		if(statusValue == 0){ 
			starOn = true;
		}
		else{ 
			starOn = false;
		}
	}
	public static bool bigOn;

	public void BigPop(){
		if(bigOn == false){
			return;
		}
		for(int i = 0; i < pooler.Count; i++){
			if(!pooler[i].activeSelf){
				pooler[i].SetActive(true);
				Vector3 invec = pooler[i].transform.position;
				invec.Set(Random.Range(20f,30f),Random.Range(-4.2f, 6.2f),0);
				pooler[i].transform.position = invec;
				break;
			} 
		}
	}
	public void OnBigStatus(int statusValue){
		if(statusValue == 0){ 
			bigOn = true;
		}
		else{ 
			bigOn = false;
		}
	}
 
	public void BonusPop(){
		for(int i = 0; i < pooler.Count; i ++){
			// Unlike the other pops, speed and tag are reset on every entry, active or not, and
			// all inactive entries spawn at once.
			pooler[i].GetComponent<Item>().speed = Random.Range(20,25);
			pooler[i].gameObject.tag = "Fever";
 
			if(!pooler[i].activeSelf){
				pooler[i].SetActive(true);
				Vector3 invec = pooler[i].transform.position;
				invec.Set(Random.Range(12, 72f), Random.Range(-4.2f, 6.2f), 0);
				pooler[i].transform.position = invec;
			}
		}
	}
 
	//몬스터들의 활성화 비활성화
	public void DisPose(){
		for(int i = 0; i < pooler.Count; i ++)
			pooler[i].SetActive(false);
	}
}
