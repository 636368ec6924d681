/*
 * Moves a pooled pickup left at a random speed and recycles it when it leaves the screen or is
 * collected. itemCode picks the recycle path in ItemDie: codes 0 and 1 return to itemPool1, code 2
 * rerolls its menu image and returns to itemPool2, codes 3 and 4 ask ObjectGenerator for a
 * replacement after a delay, and code 5 reappears by itself off screen. In magnet state, set by
 * Magnet, Update pulls the item toward the player.
 */
using UnityEngine;

public class Item : MonoBehaviour
{
    public enum ItemState { normal, magnet }
    public ItemState itemState;
    
    Transform player;
    Pet pet;
    
    int house;
    int selectPet;

    public float speed;
    public int itemCode;

    void Start()
    {
        // Integer Random.Range gives 8 to 17.
        speed = Random.Range(8, 18);
        player = GameObject.Find("Player").GetComponent<Transform>();
        pet = GameObject.Find("Pet").GetComponent<Pet>();
        selectPet = pet.petNum;

        if (itemCode ==2)
        {
            house = GameObject.Find("House").GetComponent<House>().noticeNum2;
            speed = Random.Range(8, 18);
            // rndMenu is 0 to 4, and values 0 to 2 are replaced by the ordered menu noticeNum2, so
            // at least three in five menu items show the ordered menu. Pet 1 with menu 3 plays
            // "1_idle3".
            int rndMenu = Random.Range(0, 5);
            if(rndMenu<3)
            {
                rndMenu = house;
            }
            gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, selectPet.ToString()+"_idle" + rndMenu, true);
        }
        else if(itemCode==5)
        {
            // Code 5 is hidden at once, so its first appearance comes from the delayed
            // SupportDelay.
            ItemDie();
        }
    }

    void Update()
    {
        transform.Translate(-Vector2.right * speed * Time.deltaTime);

        // ItemDie deactivates the object, so Update stops running for it.
        if (transform.position.x < -15)
        {
            ItemDie();
        }

        if (itemState == ItemState.magnet)
        {
            // More than 3 units behind the player, the item gets a second leftward step, doubling
            // its speed. Otherwise it moves toward the player at 18 units per second.
            if (transform.position.x < player.transform.position.x - 3)
            {
                transform.Translate(-Vector2.right * speed * Time.deltaTime);
            }
            else
            {
                transform.position = Vector3.MoveTowards(transform.position, player.transform.position, Time.deltaTime * 18);
            }

            // Objects tagged "Items" switch to "idle2" unless already on it, "idle9" or "idle10".
            // The check keeps the looping animation from restarting every frame.
            if (this.gameObject.tag== "Items" && this.gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName!= "idle9" 
                && this.gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName != "idle10"
                && this.gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName != "idle2")
            {
                this.gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "idle2", true);
            }
        }
    }

    public void ItemDie()
    {
        gameObject.SetActive(false);

        // Recycled items start unmagnetized.
        itemState = ItemState.normal;

        if (itemCode == 0)
        {
            gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "idle", true);
            speed = Random.Range(8, 18);
            ObjectGenerator.instance.itemPool1.Pop();
        }
        else if (itemCode == 1)
        {
            gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "idle", true);
            speed = Random.Range(8, 18);
            ObjectGenerator.instance.itemPool1.Pop();
        }
        else if (itemCode == 2)
        {
            selectPet = pet.petNum;
            house = GameObject.Find("House").GetComponent<House>().noticeNum2;
            speed = Random.Range(8, 18);
            int rndMenu = Random.Range(0, 5);
            // Unlike Start, only rndMenu 0 is forced to the ordered menu here, one chance in five.
            if (rndMenu < 1)
            {
                rndMenu = house;
            }
            gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, selectPet.ToString() + "_idle" + rndMenu, true);            
            ObjectGenerator.instance.itemPool2.MenuPop();
        }
        else if (itemCode == 3)
        {
            gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "idle5", true);
            speed = Random.Range(8, 18);            
            // Delays are integer draws: 3 to 9 s here, 20 to 29 s for code 4, 20 to 24 s for code
            // 5.
            Invoke("StarDelay", Random.Range(3, 10));
        }
        else if (itemCode == 4)
        {
            gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0, "idle8", true);
            speed = Random.Range(8, 18);
            int rnd = Random.Range(20,30);
            Invoke("BigDelay", rnd);
        }
        else if (itemCode == 5)
        {
            speed = Random.Range(8, 18);
            int rnd = Random.Range(20, 25);
            Invoke("SupportDelay", rnd);
        }
    }

    void StarDelay()
    {
        ObjectGenerator.instance.GoPop5();
    }

    void BigDelay()
    {
        ObjectGenerator.instance.GoPop6();
    }

    void SupportDelay()
    {
        Vector3 pos = transform.position;
        // Places the item between 20 and 30 along x and between -4.2 and 6.2 along y, then shows
        // it.
        pos.Set(Random.Range(20f, 30f), Random.Range(-4.2f, 6.2f), 0);
        transform.position = pos;
        gameObject.SetActive(true);
    }

    public void Magnet()
    {
        itemState=ItemState.magnet;
    }

    public void Normal()
    {
        itemState=ItemState.normal;
    }

    public void OffMode()
    {
        gameObject.SetActive(false);
        if(itemCode==5)
        {
            transform.position = new Vector3(-12, 0, 0);
        }
    }
}
