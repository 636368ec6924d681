/*
 * Switches each item tagged Items, Bonus or Fever that enters this trigger to magnet state, which
 * makes Item.Update pull it toward the player; those colliders need an Item component.
 */
using UnityEngine;

public class Magnet : MonoBehaviour
{
    public GameObject player;
    Item item;
    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Items" | collider.tag == "Bonus" | collider.tag == "Fever")
        {
            item = collider.GetComponent<Item>();
            item.itemState = Item.ItemState.magnet;
        }
    }
}
