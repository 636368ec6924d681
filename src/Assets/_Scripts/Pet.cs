using UnityEngine;
using System.Collections;

public class Pet : MonoBehaviour {

	public Player player;
	public GameObject[] pet;
	/// <summary>
	/// Offset from the player that the pet heads toward.
	/// </summary>
	Vector3 playerPos; //펫이 따라가는 위치 지정용 벡터값
	int petX; 
	int petY;
 
	public int petNum; //플레이어가 고른 펫번호 넘버
 
	public void PetSelect(int petValue){
		for(int i = 0; i < pet.Length; i ++){
			if(petValue == i){
				pet[i].SetActive(true);
			}
			else{
				pet[i].SetActive(false);
			}
		}
		petNum = petValue;
 
		//처음 위치 지정 후 출발
		playerPos = player.transform.position; //탬플릿으로 세팅
		// The first target is always 2 left and 1 up. Later offsets come from posDelay.
		playerPos.x -= 2;
		playerPos.y += 1;
		// Stopping by name first keeps repeated selections from stacking extra movers.
		StopCoroutine("PetMove");
		StopCoroutine("posDelay");
		StartCoroutine("PetMove");
		StartCoroutine("posDelay");
	}
 
	IEnumerator PetMove(){
		while(true){
			yield return new WaitForSeconds(0.01f);

			//뒤따라가는 동안 플레이어 위치에 도달 하는 경우 재탐색
			if(transform.position == playerPos){
				playerPos = player.transform.position;
				playerPos.x -= petX;
				playerPos.y += petY;
			}
			transform.position = Vector3.MoveTowards(transform.position, playerPos, Time.deltaTime*4);
		}
	}
 
	IEnumerator posDelay(){

		while(true){
			// Integer ranges give petX 1 or 2 and petY 0 or 1, re-rolled every 2 seconds.
			petX = Random.Range(1,3);
			petY = Random.Range(0,2);

			yield return new WaitForSeconds(2f);
		}
	}
 
	public void PetOff(){
		pet[petNum].SetActive(false);
	}

	public void PetOn(){
		pet[petNum].SetActive(true);
	}
}
