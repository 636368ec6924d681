/*
 * Scrolls the sky left each physics step, wrapping from x = -41.5 back to 41.5.
 */
using UnityEngine;

public class CsSky : MonoBehaviour
{
	private float speed = 2.0f;

	void FixedUpdate()
	{
		transform.Translate(Vector2.left.normalized * speed * Time.deltaTime);

		if(transform.position.x < -41.5f){
			transform.position = new Vector2(41.5f, transform.position.y);
		}
	}
}
