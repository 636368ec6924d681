/*
 * Shows a random diary entry and then labels it with the picked index; DiaryIndex reads num, so
 * DiaryList must run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class Diary : MonoBehaviour
{
	public GameObject diaryIndex;
	int num;
	public string[] diaryList;

	public string[] diaryList2;

	

	public void DiaryList()
	{
		num = UnityEngine.Random.Range(0,diaryList.Length);
		GetComponent<Text>().text = diaryList[num];
	}
	public void DiaryIndex()
	{
		string text = num.ToString();
		diaryIndex.GetComponent<Text>().text = "<김닌자's 다이어리 #"+text+"/365>";
	}
}
