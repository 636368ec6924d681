/*
 * Drives the player character. Touch dragging moves it within a clamped area, and lifting the
 * finger pauses play. Trigger contacts with meteors, houses and items change health, score, coins
 * and timed effects. Most timed effects end through BoxTime, one coroutine that waits and then
 * runs the branch picked by its choice code. Coins and best score are kept in PlayerPrefs as
 * strings and read back from the on-screen texts. Five bonus slots fill through BonusCharge and
 * then start BonusEvent.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
 
public class Player : MonoBehaviour {
 
	//컨트롤값 설정
	public float skillMagnet;
	public float skillShield;
	public float skillAttack;
 
	private int bonusTimer;
	private float penaltyTime;
	/// <summary>
	/// Stopping the previous timer before starting a new one keeps an older timer from switching an
	/// effect off early when the effect is picked up again.
	/// </summary>
	Coroutine magnetTimer, shieldTimer, laserShot, feverTimer, failTimer;
 
	public float speed;
	public Spine.Unity.SkeletonAnimation take;
 
	//거리 측정 점수기
	public DistanceMachine disMachine;
	//인게임 재화 및 점수 키값
	public Key key;
	//플레이어 프리팹 배열
	public GameObject[] player;
	//펫메인 캐릭터 연결
	public Pet pet;
	//플레이어 캐릭터 인트값
	int playerNum;
 
	//목숨
	public int player_hp;
 
	//점수
	public Text scoreText;
	public Text bestScoreText; 
	public int score; 
	private int scoreTemp;
 
	//재화
	public Text coinText;
	public int coin;
 
	//효과 연출 프리셋
	public GameObject smokePrefab;
	public GameObject bonusPrefab;
	public GameObject damagePrefab;
	public GameObject sweepPrefab;
	public Spine.Unity.SkeletonAnimation supportUsa;
	public Spine.Unity.SkeletonAnimation supportSpace;
 
	//보너스 획득 연출
	public Spine.Unity.SkeletonGraphic[] bonusImg;
	public GameObject bonusTime;
 
	//효과 연출
	public GameObject magnet;
	public GameObject shield;
	public GameObject failEffect;
	public GameObject touchPause;
	public House house;
	public Menu menu;
 
	//물체 풀
	public ObjPool objpool;
	public int bonusCount;
	public int bonusEvent;
 
	//보너스 상자 카운트 용
	public int bonusNum;
 
	//인게임 도전과제
	public int achievement_DeadCount;
	public int achievement_Coin;
 
	//위치 연산용
	Vector3 mPositionTemp;
	Vector3 targetPos; 
	Vector3 offSet;
	Vector3 endPos; 
	Vector3 startPos;
 
	//레이저테스트
	public GameObject laser; //발사체
	public Transform firePos;
	List<GameObject> bullets;
	public bool feverTime;
	string laserNum;
 
	// Use this for initialization
	void Start () {
		//도전과제
		achievement_DeadCount = PlayerPrefs.GetInt("achievement_DeadCount");
 
		coinText.text = PlayerPrefs.GetString("Coin", "0");
		// int.Parse throws if the stored coin string is not a number; from here on the text, not
		// the field, holds the running total, since CoinAdd parses it again.
		coin= int.Parse(coinText.text);
 
		bestScoreText.text = PlayerPrefs.GetString("BestScore","0");
		// scoreTemp holds the best score so ScoreAdd can tell when it has been beaten.
		scoreTemp= int.Parse(bestScoreText.text);
 
		Bullet(); //총알 생성
	}
 
	public void ScoreTextStart(){
		disMachine.gameObject.SetActive(true); 
	}
 
	/// <summary>
	/// Coin multiplier: a plain coin adds coinSum and a gold pile adds coinSum * 5, so 1 and 5
	/// normally, 2 and 10 after CoinDouble.
	/// </summary>
	int coinSum = 1;
	public void CoinDouble(){
		coinSum = 2;
	}
	public void PlayerSelect(int playerValue){
		for(int i = 0; i < player.Length; i++){
			if(playerValue == i){
				player[i].SetActive(true);
			}
			else{
				player[i].SetActive(false);
			}
		}
		playerNum = playerValue;
	}
 
	void Bullet(){
		// Runs from Start, so the first animation uses whatever playerNum was set then;
		// CreateLaser sets it again on every shot to match the current character.
		laserNum = playerNum.ToString();
		bullets = new List<GameObject>();
		for(int i = 0; i < 8; i ++){
			GameObject bullet = Instantiate(laser);
			bullet.GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "atk_" + laserNum, true);
			bullets.Add(bullet);
			bullet.SetActive(false);
		}
	}
 
	/// <summary>
	/// Fires while feverTime is true. Every 0.2 seconds it activates the first inactive one of the
	/// eight bullets at firePos, so it fires at most five shots a second and none while all eight
	/// are active.
	/// </summary>
	IEnumerator CreateLaser(){
		laserNum = playerNum.ToString();

		while(feverTime == true){
			yield return new WaitForSeconds(0.2f);

			for(int i = 0; i < bullets.Count; i ++){
				// feverTime is checked again because it may have turned false during the wait,
				// which stops a last shot after fever ends.
				if(!bullets[i].activeSelf & feverTime){
					bullets[i].SetActive(true);
					bullets[i].GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "atk_" + laserNum, true);
					bullets[i].transform.position = firePos.position;
					SoundMgr.inst.ShotSound(0);
					break;
				}
			}
		}
	}
 
	public bool control;
	bool stop;
 
	// Update is called once per frame
	void Update () {
		// Only the first touch counts, and only while control is true; PlayerPosCo sets control
		// and a fatal hit clears it.
		if(Input.touchCount > 0 && control == true){
			 switch(Input.GetTouch(0).phase){ 
				case TouchPhase.Began: 
					offSet = Camera.main.ScreenToWorldPoint(Input.touches[0].position);
					startPos = offSet;
					 //조이스틱 
					if(stop == true && menu.btnCode == 3){
						Time.timeScale = 1f;
						touchPause.gameObject.SetActive(false);
						stop = false; 
					}
					
					break; 
				 case TouchPhase.Moved:
					if(menu.btnCode >= 3 && menu.Pause.activeSelf == false){
						endPos = Camera.main.ScreenToWorldPoint(Input.touches[0].position);
						// Moves by the finger's world-space change since the last Moved frame,
						// scaled by speed: a 0.4 unit drag at speed 1.25 moves the player 0.5
						// units.
						targetPos = endPos - startPos;
						startPos = endPos; 
						targetPos = new Vector3(targetPos.x * speed, targetPos.y * speed, 0); 
						transform.position += targetPos;
					}
					break;
				 case TouchPhase.Stationary:
					break;
				 case TouchPhase.Ended: //손가락을 화면에서 떼었을 때
					// Lifting the finger freezes time and shows touchPause, unless the continue or
					// result panel is open.
					if(stop == false && menu.btnCode == 3 && menu.ContinuePanel.activeSelf == false && menu.ResultPanel.activeSelf == false){
							Time.timeScale = 0;
							touchPause.gameObject.SetActive(true);
							stop = true;
					}
					break;
			}
		}
 
		//움직 임
		Vector3 pos = transform.position;
 
 
		if(pos.x < -8.7f){ 
		 pos.x = -8.7f;
		}
 
		if(pos.x > 8.7f){ 
			pos.x = 8.7f; 
		}
 
		// The y limits snap back to -4.2 and 6.2 rather than to the tested -4.5 and 6.5, so y =
		// -4.6 becomes -4.2 while y = -4.4 is left as is.
		if(pos.y < -4.5f){
			pos.y = -4.2f;
		}
 
		if(pos.y > 6.5f) {
			pos.y = 6.2f;
		}
 
		transform.position = pos;
	}
 
 
 
	//방해돌 폭발 후 효과	
	public void FailEffect(){
		failEffect.SetActive(true);
		// A lower speed shrinks drag movement; BoxTime choice 6 restores 1.25 after penaltyTime
		// seconds, which is 0 until PenaltyTime is called.
		speed = 0.96000004f;
		if(failTimer != null) StopCoroutine(failTimer);
		failTimer = StartCoroutine(BoxTime(penaltyTime, 6));
	}
	public void PenaltyTime(float penaltyValue){
		penaltyTime = penaltyValue;
	}
	public void EnemySweep(){
		SoundMgr.inst.ShotSound(5);
		GameObject smoke = Instantiate(sweepPrefab, sweepPrefab.transform.position, Quaternion.identity);
		Destroy(smoke, 1.0f);
 
		// MonsterDie pops a replacement from the same pool at x 30 to 50, so each sweep swaps
		// every visible meteor for one placed off to the right.
		GameObject[] inMonster = GameObject.FindGameObjectsWithTag("Meteor");
		foreach(GameObject monster in inMonster){
			if(monster.activeSelf == true){
				mPositionTemp = monster.GetComponent<Transform>().position;
 
				GameObject smokeS = Instantiate(smokePrefab, mPositionTemp, Quaternion.identity);
				Destroy(smokeS, 1.0f);
 
				monster.GetComponent<Meteor>().MonsterDie();
			}
		}
	}
	
	public void PlayerResurrection(){
		player[playerNum].SetActive(true);
		pet.PetOn(); //펫도 활성화 시키기
	}

	public void PlayerPosSet(){
		StartCoroutine(PlayerPosCo());
	}

	/// <summary>
	/// Glides to (-5, 1.25) at five units a second, recycling every active meteor each frame on the
	/// way, then hands control back to touch input.
	/// </summary>
	IEnumerator PlayerPosCo(){
		while(true){
			transform.position = Vector3.MoveTowards(transform.position, new Vector3(-5, 1.25f,0), Time.deltaTime*5);
			if(transform.position == new Vector3(-5, 1.25f,0)){
				control = true;
				break;
			}
			for(int i = 0; i < 3; i ++){
				GameObject[] inMonster = GameObject.FindGameObjectsWithTag("Meteor");
				foreach(GameObject monster in inMonster){
					if(monster.activeSelf == true){
						monster.GetComponent<Meteor>().MonsterDie();
					}
				}
			}
			yield return 0;
		}
	}
 
 
 
	void OnTriggerEnter2D(Collider2D collider){ 
		if(collider.tag == "Meteor"){
			collider.gameObject.SetActive(false); //충돌 후 몬스터 지우기
			SoundMgr.inst.ShotSound(2);
 
			Meteor monsterScript = collider.GetComponent<Meteor>();
			// The position is read before MonsterDie because its Pop may reactivate this same
			// object somewhere else.
			mPositionTemp = monsterScript.GetComponent<Transform>().position;
			monsterScript.MonsterDie();
 
			GameObject smoke = Instantiate(smokePrefab, mPositionTemp, Quaternion.identity);
			Destroy(smoke, 1.0f);  
 
			player_hp -= monsterScript.damage; //damage를 메테오스크립트에서 정한 값을 지웠다가 보여줌
			// At zero or below, input and effects stop, and the death count and best records are
			// saved. BoxTime choice 0 then plays the death sequence and opens the continue menu.
			if(player_hp <= 0){
				SoundMgr.inst.ShotSound(1);
				control = false;
				touchPause.SetActive(false);
				EffectOut();
				//도전과제
				achievement_DeadCount += 1; 
				PlayerPrefs.SetInt("achievement_DeadCount",achievement_DeadCount);
				PlayerPrefs.Save();
				house.SaveBestDelivery();
				disMachine.SaveBestDis();
				StartCoroutine(BoxTime(0f, 0));
			}
		}
 
		else if(collider.tag == "House"){ //그릇 부딪혔을 때 and 폭탄그릇이 아닐 시
			// bonusNum, set by the last bonus box or bonus charge, tells the house which box is
			// being delivered.
			take.state.SetAnimation(0, pet.petNum.ToString()+"_idle_5", false);
			house.TakeBox(bonusNum); 
		}
 
		else if(collider.tag == "Items" || collider.tag == "Bonus" || collider.tag == "Fever"){ //아이템 부딪혔을 때, 코인이면 획득하고, 이펙트면 아이템 효과
			collider.gameObject.SetActive(false);
			SoundMgr.inst.ShotSound(3);
 
			GameObject boom = Instantiate(bonusPrefab, transform.position, Quaternion.identity);
			Destroy(boom, 1.0f);
 
			Item itemScript = collider.GetComponent<Item>(); //아이템 오브젝트 스크립트 가져옴
 
			if(itemScript.itemCode == 0)
			{	//재화 획득
				CoinAdd(coinSum);
			}
			else if(itemScript.itemCode == 1)
			{	/////////아이템 획득
				// The integer range 0 to 3 picks one of four effects with equal chance: sweep,
				// magnet, shield or fever laser.
				int rand = Random.Range(0,4);
 
				if(rand == 0){
					EnemySweep(); //NONE일때 방해돌 삭제
				}
				if(rand == 1){
					if(magnetTimer != null) StopCoroutine(magnetTimer);		//효과 중첩을 방지목적(중첩되면 먼저 생성한 이펙트가 time기능 기능을 상실)
					magnet.SetActive(true);
					magnetTimer = StartCoroutine(BoxTime(3f + skillMagnet, 1));
					
					StartCoroutine(MagnetChange()); 
				}
				if(rand == 2){
					if(shieldTimer != null) StopCoroutine(shieldTimer);
					shield.SetActive(true);
					shieldTimer = StartCoroutine(BoxTime(3f + skillShield, 2));
				}
				if(rand == 3){
					if(laserShot != null) StopCoroutine(laserShot); //효과 중첩을 방지 목적
					if(feverTimer != null) StopCoroutine(feverTimer);
					player[playerNum].GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "attack",true); 
					feverTime = true;
					laserShot = StartCoroutine(CreateLaser());
					feverTimer = StartCoroutine(BoxTime(3f + skillAttack, 3));
				}
			}
			else if(itemScript.itemCode == 2)
			{	//Bonus상자
				SoundMgr.inst.ShotSound(3);
 
				// Matches the box animation against pet-specific names: with pet 1 and box
				// 1_idle2, bonusNum becomes 2 and take plays 1_idle_2. An idle5 box, which
				// BonusEvent paints, gives 6. A box that matches neither adds one point.
				for(int i = 0; i < bonusImg.Length; i ++){
					if(itemScript.GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName == pet.petNum.ToString() + "_idle"+i.ToString()){ 
						bonusNum = i;
						take.state.SetAnimation(0, pet.petNum.ToString()+"_idle_"+bonusNum.ToString(), false);
						break;
					}
					else if(itemScript.GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName == "idle5"){
						bonusNum = 6; //보너스 획득 넘버6~6
						take.state.SetAnimation(0, pet.petNum.ToString()+"_idle_6", false);
					} 
					else if(i == bonusImg.Length - 1){
						ScoreAdd(1);
					}
				}
			}
			else if(itemScript.itemCode == 3)
			{ //5번 특별 보너스 획득
				SoundMgr.inst.ShotSound(3);
				bonusNum = 6;
				take.state.SetAnimation(0, pet.petNum.ToString()+"_idle_6", false);
			}
			else if(itemScript.itemCode == 4)
			{ //황금 재화더미 획득
				CoinAdd(coinSum * 5);
				
				GameObject effect = Instantiate(bonusPrefab, transform.position, Quaternion.identity);
					effect.GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "idle2",false);
					Destroy(effect, 1.0f);
			}
			else if(itemScript.itemCode == 5)
			{ //보급품 획득시
				// Support supplies act after one second through BoxTime choice 7.
				StartCoroutine(BoxTime(1f, 7));
			}
			itemScript.ItemDie();	
		}
	}
 
	/// <summary>
	/// Once a second while the magnet is on, repaints each active bonus box that is not showing the
	/// box the house wants (pet number plus house.menuTemp). idle6 plays once, then the wanted
	/// animation loops. Nothing is repainted while bonusNum is 5, and the loop ends on the first
	/// check after the magnet object turns off.
	/// </summary>
	IEnumerator MagnetChange(){
		while(true){ //일정 시간마다 실행되는 함수
			GameObject[] inBonus = GameObject.FindGameObjectsWithTag("Bonus"); //하위에 있는 오브젝트를 찾아야하므로 (하위명), Bonus tag를 가진 오브젝트를 찾는다.
			foreach(GameObject bonus in inBonus){
			 if(bonus.activeSelf == true){ 
					if(bonusNum != 5 && bonus.GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName != pet.petNum.ToString() + "_idle" + house.menuTemp.ToString()){ //해당 상자의 넘버 번호가 필요로 하는 번호와 다른 경우,,보너스상자 출력
						bonus.GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "idle6", false);
						bonus.GetComponent<Spine.Unity.SkeletonAnimation>().state.AddAnimation(0,pet.petNum.ToString()+"_idle"+house.menuTemp.ToString(), true, 0f); //create하고 cotinue하니까 꺼짐
					}
				}
			}
 
			if(magnet.activeSelf == false){ 
			StopCoroutine(MagnetChange()); //while true라는 영구함수의 끄기
			break;
			}
			yield return new WaitForSeconds(1f);
    	}
	}
 
	/// <summary>
	/// Each call lights the next slot and saves it. The fifth call (bonusCount 4 to 5) starts the
	/// bonus event after one second, and lighting is skipped once the count reaches five, which
	/// keeps the index inside the five slots.
	/// </summary>
	public void BonusCharge(){
		bonusNum = 5;
		take.state.SetAnimation(0, pet.petNum.ToString()+"_idle_5", false);
		
		if(bonusCount < 5){
			bonusImg[bonusCount].color = new Color(1f, 1f, 1f, 1f); //5칸 슬롯의 채워질 숫자에 따라 떨어짐
		}
		key.SaveBonusStatus(bonusCount);
		bonusCount += 1;
		if(bonusCount >= 5)
		{
			StartCoroutine(BoxTime(1f, 5));
		}
	}
 
	public void EffectOut(){ //다른 효과 제거
		house.HouseOut();
		take.state.SetAnimation(0, pet.petNum.ToString()+"_idle_5", false); //->배달통 없는 상태로 리셋
		failEffect.SetActive(false);
		magnet.SetActive(false);
		shield.SetActive(false);
		feverTime = false;
		player[playerNum].GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "move_idle", true);
	}
 
	/// <summary>
	/// Waits time seconds, then runs the branch for choice: 0 death, 1 magnet off, 2 shield off, 3
	/// fever off, 4 bonus slots back, 5 start bonus event, 6 slip off, 7 support helper.
	/// </summary>
	IEnumerator BoxTime(float time, int choice){
		yield return new WaitForSeconds(time);
		if(choice == 1){
			magnet.SetActive(false);
		}
		else if(choice == 2){
			shield.SetActive(false);
		}
		else if(choice == 3){
			player[playerNum].GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "move_idle", true);
			feverTime = false;
		}
		else if(choice == 4){
			bonusImg[0].gameObject.SetActive(true);
			bonusImg[1].gameObject.SetActive(true);
			bonusImg[2].gameObject.SetActive(true);
			bonusImg[3].gameObject.SetActive(true);
			bonusImg[4].gameObject.SetActive(true);
			bonusTime.SetActive(false);
		}
		else if(choice == 5){
			bonusCount = 0;
			house.HouseOut();
			StartCoroutine(BonusEvent());
		}
		else if(choice == 6){
			speed = 1.25f; //미끄러짐 초기화
			failEffect.SetActive(false);
		}
		else if(choice == 7){
			// The support item's animation name selects the helper. The coroutine holds until its
			// Spine animation finishes, then hides the helper, and the support item is moved to x
			// -12 in every case.
			if(menu.supportItem.AnimationName == "idle9"){
				SoundMgr.inst.ShotSound(15);
				supportUsa.gameObject.SetActive(true); //쇼핑견 생성
				supportUsa.gameObject.transform.position = transform.position; //캐릭터 위치로 옮기기
				supportUsa.gameObject.SetActive(true); //게임플레이어 활성화
				supportUsa.state.SetAnimation(0, "idle", false); //실행시키기
				Spine.TrackEntry track = supportUsa.AnimationState.SetAnimation(0, "idle", false); //스파인 만큼 시간 멈추기
				yield return new Spine.Unity.WaitForSpineAnimationComplete(track);
				supportUsa.gameObject.SetActive(false); //이펙트 먹으면 꺼짐
			}
			else if(menu.supportItem.AnimationName == "idle10"){ 
				SoundMgr.inst.ShotSound(16);
				supportSpace.gameObject.transform.position = new Vector3 (transform.position.x-10,transform.position.y, 0);
				supportSpace.gameObject.SetActive(true); 
				supportSpace.state.SetAnimation(0, "idle", false); //실행시키기
				Spine.TrackEntry track = supportSpace.AnimationState.SetAnimation(0, "idle", false); //스파인 만큼 시간 멈추기
				yield return new Spine.Unity.WaitForSpineAnimationComplete(track);
				supportSpace.gameObject.SetActive(false); //이펙트 먹으면 꺼짐
			}
			menu.supportItem.gameObject.transform.position = new Vector3 (-12,0,0);
		}
		else if(choice == 0){
			player[playerNum].SetActive(false);
			pet.PetOff(); //펫도 비활성화 시키기
			
			GameObject boom = Instantiate(damagePrefab, transform.position, Quaternion.identity);
			Destroy(boom, 1.0f);
 
			menu.ContinuePlay(coin);
			
			GameObject.Find("Ads").GetComponent<Ads>().CheckAds();
		}
	}
 
	/// <summary>
	/// Every 0.2 seconds it recycles active meteors and items, turns bonus boxes to idle5 and
	/// sprays bonus coins. It stops when bonusEvent exceeds bonusTimer: with bonusTimer 10 that is
	/// the twelfth pass, about 2.2 seconds in. The slots are then dimmed and come back two seconds
	/// later through choice 4.
	/// </summary>
	IEnumerator BonusEvent(){
		SoundMgr.inst.ShotSound(9);
		EnemySweep();
		bonusImg[0].gameObject.SetActive(false);
		bonusImg[1].gameObject.SetActive(false);
		bonusImg[2].gameObject.SetActive(false);
		bonusImg[3].gameObject.SetActive(false);
		bonusImg[4].gameObject.SetActive(false);
		bonusTime.SetActive(true);
		while(true){
			GameObject[] inMonster = GameObject.FindGameObjectsWithTag("Meteor");
			foreach(GameObject monster in inMonster){
				if(monster.activeSelf == true){
					monster.GetComponent<Meteor>().MonsterDie();
				}
			}
			GameObject[] inItem = GameObject.FindGameObjectsWithTag("Items");
			foreach(GameObject itemObj in inItem){
				if(itemObj.activeSelf == true){
					itemObj.GetComponent<Item>().ItemDie();
				}
			}
			GameObject[] inBonus = GameObject.FindGameObjectsWithTag("Bonus");
			foreach(GameObject bonusObj in inBonus)
			{
				if(bonusObj.activeSelf == true && bonusObj.GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName != "idle5"){
					bonusObj.GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0,"idle5", true);  //보너스 상자 안쪽 재화 출력
				}
			}
 
			objpool.bonusPool.BonusPop();
 
			if(bonusEvent > bonusTimer){
				StartCoroutine(BoxTime(2f, 4));
				bonusEvent = 0;
				bonusReset();
				break;
			}
			bonusEvent ++;
			yield return new WaitForSeconds(0.2f);
		}
	}
	public void BonusTimer(int timerValue){
		bonusTimer = timerValue;
	}
	public void bonusReset(){ //상자 채우고 카운팅 초기화하고 아이템 초기화
		for(int i = 0; i < bonusImg.Length; i ++){
			bonusImg[i].color = new Color(1f, 1f, 1f, 0.11764706f);
		}
		key.BonusStatusReset();
	}
 
	//재화 획득
	public void CoinAdd(int price){
		// Reparses the on-screen text so it stays the running total: text 120 plus price 2 shows
		// and saves 122. achievement_Coin only grows here and is not saved.
		coin = int.Parse(coinText.text);
		coin += price;
		achievement_Coin += price;
		coinText.text = coin.ToString();
		PlayerPrefs.SetString("Coin",coinText.text);
		PlayerPrefs.Save();
	}
 
	//점수 획득
	public void ScoreAdd(int scoreObj){
		// Points are ignored once health is gone; a new best is saved immediately.
		if(player_hp > 0){
			score = int.Parse(scoreText.text);
			score += scoreObj;
			scoreText.text = score.ToString();
			if(scoreTemp < score){
				scoreTemp = score;
				bestScoreText.text = score.ToString();
				PlayerPrefs.SetString("BestScore",bestScoreText.text);
				PlayerPrefs.Save();
			}
		}
		else{
			return;
		}
	}

}
