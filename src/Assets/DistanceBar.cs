/*
 * BestOn sets the label and starts the bar scrolling left at speed; past x = -10 it hides.
 */
using UnityEngine;
using UnityEngine.UI;

public class DistanceBar : MonoBehaviour
{
	public DistanceMachine disMachine;
	public float speed;
	public bool bestOn;
	public int bestDis;
	public Text bestNum;
	Vector3 disBarTemp;

	// Use this for initialization
	void Start()
	{
		disBarTemp = transform.position;
	}
	public void BestOn(int bestDisValue){
		bestOn = true;
		bestNum.text = bestDisValue.ToString() + "M";
		

	}
	// Update is called once per frame
	void Update()
	{
		if(bestOn){
			transform.Translate(Vector2.left.normalized * speed * Time.deltaTime);
			if(transform.position.x < -10.0f){
				// Restoring the Start position lets the next BestOn run from the same place.
				transform.position = disBarTemp;
				gameObject.SetActive(false);
			}
		}

	}
	
}
