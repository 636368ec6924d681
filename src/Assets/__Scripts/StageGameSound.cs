//SoundMgr.seSound 번호
public enum StageGameSound
{
    ConfirmButton = 4,
    RewardGet = 14,
}
