/*
 * Absorbs meteors that enter the shield's trigger. Each hit deactivates the meteor, calls its
 * MonsterDie, plays a sound and spawns smoke that is destroyed after one second.
 */
using UnityEngine;

public class Shield : MonoBehaviour {
    public GameObject player;
    Meteor meteor;
    public int shieldHP = 5;
    public GameObject smokePrefab;

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Meteor")
        {
            collider.gameObject.SetActive(false);
            meteor = collider.GetComponent<Meteor>();
            Vector3 meteorPos = meteor.transform.position;

            SoundMgr.inst.ShotSound(2);

            meteor.MonsterDie();
            GameObject objSmoke = Instantiate(smokePrefab, meteorPos, Quaternion.identity);

            Destroy(objSmoke, 1);

            shieldHP = shieldHP - 1;

            // After five hits the shield deactivates itself and resets to 5 HP, so it is full when
            // reactivated.
            if (shieldHP <= 0)
            {
                this.gameObject.SetActive(false);
                shieldHP = 5;
            }
        }
    }
}
