/*
 * Applies the same meteor hit logic from a moving object. Update drives it right at speed units
 * per second, and on a kill the smoke appears at this object's position rather than the meteor's.
 */
using UnityEngine;

public class SupportItem2 : MonoBehaviour
{
    public float speed;
    public int damage;
    public GameObject smokePrefab;
    Player player;
    private void Start(){
        player = GameObject.Find("Player").GetComponent<Player>();
    }
    void Update() {
        // Translate uses local space by default, so a rotated object travels along its own x axis.
        transform.Translate(Vector2.right * speed * Time.deltaTime);
    }
    void OnTriggerEnter2D (Collider2D collider) {
        if (collider.tag == "Meteor")
        {
           Meteor meteor = collider.GetComponent<Meteor>();
           Vector3 position = collider.transform.position;
           position.Set(position.x + 0.25f, position.y, position.z);
           meteor.transform.position = position;
           meteor.meteor_Hp -= damage;
            if(meteor.meteor_Hp <= 0){
                SoundMgr.inst.ShotSound(2);
                collider.gameObject.SetActive(false);
                meteor.MonsterDie();
                GameObject smokeEffect = Instantiate(smokePrefab, transform.position, Quaternion.identity);
                Destroy(smokeEffect, 1f);
                player.ScoreAdd(2);
            }
        }
    }
}
