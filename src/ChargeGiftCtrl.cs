/// <summary>
/// 充值送礼活动：第三方充值获得的积分。
/// </summary>
public class ChargeGiftCtrl
{
    public int score;
}
