/*
 * Cross-fades between background sets: each collision with a "Bg"-tagged collider fades the next
 * bg and houseBg pair in over the current one, then hides the old pair and advances both indices,
 * wrapping at the array end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BgCheck : MonoBehaviour
{
	bool changeBg;
    bool changeTime;
	int bgNum;
	int bgNum2;
	Vector3 bgTemp;
	Vector3 bgTemp2;
	Vector3 bgHouseTemp;
	Vector3 bgHouseTemp2;
	public GameObject[] bg;
	public GameObject[] houseBg;
	float speedHouse = 5;
	// Use this for initialization
    void Start()
    {
		int ranValue = UnityEngine.Random.Range(0,bg.Length);
		bgNum = ranValue;
		// bgNum2 is the set after bgNum, wrapping: with 3 sets and bgNum 2, bgNum2 is 0.
		bgNum2 = ranValue + 1;
		if(bgNum2 == bg.Length){
			bgNum2 =0;
		}
		bg[bgNum].SetActive(true);
		houseBg[bgNum].SetActive(true);
    }
	void OnTriggerEnter2D(Collider2D collider) {
			if(collider.tag== "Bg"){
				StartCoroutine(BG_In());
			}
	}

	IEnumerator BG_In(){
	
		// Copies the current set's child positions onto the incoming set so it fades in exactly
		// where the scrolling layers are.
		bgTemp =bg[bgNum].gameObject.transform.Find("test_bg_a").transform.position;
		bgTemp2 = bg[bgNum].gameObject.transform.Find("test_bg_b").transform.position;
		bgHouseTemp =houseBg[bgNum].gameObject.transform.Find("bg_houses_a").transform.position;
		bgHouseTemp2 = houseBg[bgNum].gameObject.transform.Find("bg_houses_b").transform.position;
		bg[bgNum2].SetActive(true);
		houseBg[bgNum2].SetActive(true);
		bg[bgNum2].gameObject.transform.Find("test_bg_a").transform.position = bgTemp;
		bg[bgNum2].gameObject.transform.Find("test_bg_b").transform.position = bgTemp2;
		houseBg[bgNum2].gameObject.transform.Find("bg_houses_a").transform.position = bgHouseTemp;
		houseBg[bgNum2].gameObject.transform.Find("bg_houses_b").transform.position = bgHouseTemp2;
		// Raised to -3 and -1 for the fade, then dropped to -4 and -2 once the old set is hidden.
		bg[bgNum2].gameObject.transform.Find("test_bg_a").GetComponent<SpriteRenderer>().sortingOrder = -3;
		bg[bgNum2].gameObject.transform.Find("test_bg_b").GetComponent<SpriteRenderer>().sortingOrder = -3;
		houseBg[bgNum2].gameObject.transform.Find("bg_houses_a").GetComponent<SpriteRenderer>().sortingOrder = -1;
		houseBg[bgNum2].gameObject.transform.Find("bg_houses_b").GetComponent<SpriteRenderer>().sortingOrder = -1;

		// Alpha rises by 0.002 per frame, so the fade lasts about 500 frames regardless of frame
		// rate.
		for(float i = 0.0f; i <= 1.0f; ) {
			bg[bgNum2].gameObject.transform.Find("test_bg_b").GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, i);
			bg[bgNum2].gameObject.transform.Find("test_bg_a").GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, i);
			houseBg[bgNum2].gameObject.transform.Find("bg_houses_b").GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, i);
			houseBg[bgNum2].gameObject.transform.Find("bg_houses_a").GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, i);
			yield return 0;
			i += 0.002f;
		}
		bg[bgNum].SetActive(false);
		houseBg[bgNum].SetActive(false);

		bg[bgNum2].gameObject.transform.Find("test_bg_a").GetComponent<SpriteRenderer>().sortingOrder = -4;
		bg[bgNum2].gameObject.transform.Find("test_bg_b").GetComponent<SpriteRenderer>().sortingOrder = -4;
		houseBg[bgNum2].gameObject.transform.Find("bg_houses_a").GetComponent<SpriteRenderer>().sortingOrder = -2;
		houseBg[bgNum2].gameObject.transform.Find("bg_houses_b").GetComponent<SpriteRenderer>().sortingOrder = -2;
		// Advancing both indices makes the set just faded in the current one; houseBg is indexed
		// with bgNum, so it needs at least as many entries as bg.
		bgNum++;
		if(bgNum == bg.Length){
			bgNum = 0;
		}
		bgNum2++;
		if(bgNum2 == bg.Length){
			bgNum2 =0;
		}
	}
}
