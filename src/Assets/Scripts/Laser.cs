/*
 * Moves a shot right each frame and hides it once it is 12 units ahead of the player or touches
 * any trigger. A meteor hit pushes the meteor 0.25 units right and subtracts damage. At 0 hp or
 * below the meteor is killed, a smoke effect lives for 1 s, and the player scores 2.
 */
using UnityEngine;

public class Laser : MonoBehaviour
{
    public float speed;
    public int damage;
    Player player;

    public GameObject smokePrefab;
    void Start()
    {
        player = GameObject.Find("Player").GetComponent<Player>();
    }

    void Update()
    {
        transform.Translate(Vector2.right * speed * Time.deltaTime);

        if (transform.position.x > player.transform.position.x + 12f)
        {
            gameObject.SetActive(false);
        }
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        // The shot is hidden on every contact, not only with meteors.
        gameObject.SetActive(false);


        if (collider.tag == "Meteor")
        {
            Meteor meteor = collider.GetComponent<Meteor>();
            Vector3 collPos = collider.transform.position;
            collPos.Set(collPos.x + 0.25f, collPos.y, collPos.z);
            meteor.transform.position = collPos;

            meteor.meteor_Hp -= damage;
            if (meteor.meteor_Hp <= 0)
            {
                SoundMgr.inst.ShotSound(2);

                collider.gameObject.SetActive(false);
                meteor.MonsterDie();
                GameObject smokePrefab1 = Instantiate(smokePrefab, transform.position, Quaternion.identity);
                Destroy(smokePrefab1, 1.0f);
                player.ScoreAdd(2);
            }
        }
    }
}
