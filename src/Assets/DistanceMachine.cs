/*
 * Counts run distance: the object scrolls left, and each pass below x = 950 snaps it back and adds
 * one metre; it also shows the best-distance bar near the record and schedules delivery orders for
 * House.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class DistanceMachine : MonoBehaviour
{
	public House house;
	public Text distanceText;
	public Text bestDistanceText;
	public float speed;
	public int distance;
	public int disBest;
	public DistanceBar disBar;
	public Vector3 disTemp;
	public int orderMeter;
	
	public bool orderOn;
	int orderMeterMin;
	int orderMeterMax;
	// Use this for initialization
	void Start()
	{
		transform.position = new Vector3(1200,transform.position.y,transform.position.z);
		disTemp = transform.position;
		// Integer Range excludes the maximum, so this is always 0 and the first order triggers
		// once distance passes 0.
		orderMeter = UnityEngine.Random.Range(0,1);
	}

	// Update is called once per frame
	void Update()
	{
		transform.Translate(Vector2.left.normalized * speed * Time.deltaTime);

		if(transform.position.x < 950.0f){
			transform.position = disTemp;
			distance++;
			distanceText.text = distance.ToString() + "M";
			if(disBest < distance ){
				bestDistanceText.text = distance.ToString() + "M";
			}
		}
		// With disBest 10 the bar appears at distance 8; records of 5 m or less never show it, and
		// while this holds no order is scheduled.
		if(distance == disBest - 2 && disBest > 5){
			disBar.gameObject.SetActive(true);
			disBar.BestOn(disBest);
		}else if(distance > orderMeter){
			// Moving orderMeter past distance stops this branch firing every frame; Range(2, 4)
			// gives a delay of 2 or 3 seconds.
			orderMeter += UnityEngine.Random.Range(orderMeterMin,orderMeterMax);
			house.noticeNum2 = UnityEngine.Random.Range(0, 5);
			int orderTime = UnityEngine.Random.Range(2,4);
			StartCoroutine(OrderDelay(orderTime));
		}
		if(orderOn){
			// Sends the metres left each frame; at zero or below it calls SelectHouse and clears
			// orderOn so this runs once per order.
			house.noticeDistance(orderMeter - distance);
			if(orderMeter - distance <= 0 ){
				house.SelectHouse();//주문 배달지점 결정함수호출
				orderOn = false;
			}
		}
	}
	IEnumerator OrderDelay(float time){
		yield return new WaitForSeconds(time);
		orderOn = true;
			house.noticePopup();
	}
	public void SaveBestDis(){
		if(disBest < distance){
			disBest = distance;
		}
		gameObject.SetActive(false);
		disBar.gameObject.SetActive(false);
	}
	public void LoadDis(int disvalue){
		disBest = disvalue;
		bestDistanceText.text = disvalue.ToString() + "M";
	}
	public void OrderMeterNum(int minValue, int maxValue){
		orderMeterMin = minValue;
		orderMeterMax = maxValue;
	}
}
