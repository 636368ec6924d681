/*
 * Holds inspector-assigned lists of character, pet and stage reward images and has no behaviour of
 * its own.
 */
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;

public class RewardImage : MonoBehaviour {

    public SkeletonGraphic[] rewardCharacterList;
    public SkeletonGraphic[] rewardPetList;
    public Image[] stageList;


}
