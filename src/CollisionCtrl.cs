/*
 * Reacts to trigger contacts from colliders tagged "Item". If the Item's typeItem is one of the
 * listed creature types and Linedraw.instance.checkArrowCollision() returns true, the item starts
 * moving and GameWorld counts it by type. The CollideItem sound plays for every Item-tagged
 * contact, whether or not it was counted.
 */
using UnityEngine;

public class CollisionCtrl : MonoBehaviour {
    void Start() {
    }

    void OnTriggerEnter2D(Collider2D col) {
        if(col.tag == "Item") {
            // GetComponent<Item>() is dereferenced in each comparison, so any collider tagged
            // "Item" must also carry an Item component.
            if(col.GetComponent<Item>().typeItem == Item.TypeItem.BlueFish
                || col.GetComponent<Item>().typeItem == Item.TypeItem.GreenFish
                || col.GetComponent<Item>().typeItem == Item.TypeItem.GoldFish
                || col.GetComponent<Item>().typeItem == Item.TypeItem.Crab
                || col.GetComponent<Item>().typeItem == Item.TypeItem.Octopus
                || col.GetComponent<Item>().typeItem == Item.TypeItem.Shark
                ||	col.GetComponent<Item>().typeItem == Item.TypeItem.RedFish
                ||	col.GetComponent<Item>().typeItem == Item.TypeItem.PoisionFish
                ||	col.GetComponent<Item>().typeItem == Item.TypeItem.LtGreenFish
                ||	col.GetComponent<Item>().typeItem == Item.TypeItem.OrangeFish) {
                if(Linedraw.instance.checkArrowCollision()) {
                    col.GetComponent<Item>().StartMoveItem();
                    GameWorld.instance.countCollisionFish(col.GetComponent<Item>().typeItem);
                }
            }
            SoundCtrl.instance.PlayingSound("CollideItem");
        }
    }
}
