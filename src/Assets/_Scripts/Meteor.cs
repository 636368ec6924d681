/*
 * Moves a pooled enemy left at a random speed, scores one point when it passes x = -21, and
 * recycles it through ObjectGenerator's pool for its code: 0 uses monsterPool1, anything else
 * monsterPool2.
 */
using UnityEngine;

public class Meteor : MonoBehaviour {

	public float speed;
	public int meteor_Hp;
	public int damage;
	public int code;
	public int newHp;
	private int spd_Min;
	private int spd_Max;
	private Player player;
	private Timer timer;
 
	void Start () {
		player = GameObject.Find("Player").GetComponent<Player>() ;
		timer = GameObject.Find("LevelTimer").GetComponent<Timer>() ;
		Reset();
	}
 
	void Reset(){
		spd_Min = timer.enemy2_Min;
		spd_Max = timer.enemy2_Max;
		newHp = meteor_Hp;
 
		if(code==0){
			// Integer Random.Range excludes the maximum: 6 to 14 here, enemy2_Min to enemy2_Max
			// minus one below.
			speed = UnityEngine.Random.Range(6, 15);
		}
		else{
			speed = UnityEngine.Random.Range(spd_Min, spd_Max);
		}
	}
 
	void Update () {
		transform.Translate(-Vector2.right * speed * Time.deltaTime);
 
		if(transform.position.x < -21){
			player.ScoreAdd(1);
			MonsterDie();
		}
	}
 
	public void MonsterDie(){
		gameObject.SetActive(false);
		if(code == 0){
			Reset();
			ObjectGenerator.instance.monsterPool1.Pop();
		}
		else{
			Reset();
			ObjectGenerator.instance.monsterPool2.Pop();
		}
	}
	public void offMode(){
		gameObject.SetActive(false);
	}
}
