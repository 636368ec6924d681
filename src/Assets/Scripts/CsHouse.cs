using UnityEngine;

public class CsHouse : MonoBehaviour
{
	private float speed = 5.0f;
	// Update is called once per frame
	void Update()
	{
		transform.Translate(Vector2.left.normalized * speed * Time.deltaTime);

		// Moves left 5 units per second; past -26 it jumps to 26, a 52-unit loop.
		if(transform.position.x < -26.0f){
			transform.position = new Vector2(26.0f, transform.position.y);
		}
	}
}
