/*
 * Holds the monster and item pools in a singleton set in Awake, so Meteor can reach them by the
 * time Start runs. Start fills the pools, and each GoPop method pops its pool num times.
 */
using UnityEngine;
 
public class ObjectGenerator : MonoBehaviour {
 
	public static ObjectGenerator instance = null;
 
	public ObjPool monsterPool1;
	public ObjPool monsterPool2;
	public ObjPool itemPool1;
	public ObjPool itemPool2;
	public ObjPool itemPool3;	// 3번 별
	public ObjPool itemPool4;
 
	public GameObject monster1;
	public GameObject monster2;
	public GameObject Item1; //allStarGold
	public GameObject Item2; //moneyGold
	public GameObject Item3; //specialGold
	public GameObject Item4; //casperShooting
	public GameObject Item5; //bomDumping
 
	public int num;
	// Use this for initialization
	void Awake(){
		instance = this;
	}
 
	void Start(){
		monsterPool1 = new ObjPool(this.gameObject);
		monsterPool2 = new ObjPool(this.gameObject);
		itemPool1 = new ObjPool(this.gameObject);
		itemPool2 = new ObjPool(this.gameObject);
		itemPool3 = new ObjPool(this.gameObject);	//3번 별
		itemPool4 = new ObjPool(this.gameObject);
		// Sizes cap how many can be out at once: 17 and 7 meteors, four in itemPool1 (two of each
		// prefab), then three, one and one; a Pop with no inactive entry does nothing.
		monsterPool1.Create(17, monster1);
		monsterPool2.Create(7, monster2);
		itemPool1.Create(2, Item1);
		itemPool1.Create(2, Item3);
		itemPool2.Create(3, Item2);
		itemPool3.Create(1, Item4); //4번 스페셜 생성 1로 설정
		itemPool4.Create(1, Item5);
	}
 
	public void GoPop1(){
		for(int i=0; i<num; i++){
			monsterPool1.Pop();
		}
	}
 
	public void GoPop2(){
		for(int i=0; i<num; i++){
			monsterPool2.Pop();
		}
	}
 
	public void GoPop3(){
		for(int i=0; i<num; i++){
			itemPool1.Pop();
		}
	}
 
	public void GoPop4(){
		for(int i=0; i<num; i++){
			itemPool2.MenuPop();
		}
	}
	/// <summary>
	/// Star and big pops also need the static flags set through ObjPool.OnStarStatus and
	/// OnBigStatus.
	/// </summary>
	public void GoPop5(){
		for(int i=0; i<num; i++){ // 3번 별
			itemPool3.StarPop(); // 3번 별
		}
	}
	public void GoPop6(){
			for(int i=0; i<num; i++){
			itemPool4.BigPop();
		}
	}
 
	public void GoPop7(int stageNum){
		for(int i=0; i<num; i++){
			monsterPool1.RePop(stageNum);
			monsterPool2.RePop(stageNum);
		}
	}
}
