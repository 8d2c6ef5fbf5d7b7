/*
 * SelectRole and UnSelectRole show or hide the model. PlayerAnim cross-fades it to AnimName, which
 * needs an Animation component on the model.
 */
using UnityEngine;

/// <summary>
/// 选角按钮：四个角色之一（编号、性别、年龄、可转动的模型）。
/// </summary>
public class SelectRole_Bt_UI : MonoBehaviour
{
    public int Select_Role_ID;
    // 1 男 2 女
    public int Sex;
    public string ValueAge;
    // 角色模型，拖动时转它
    public Transform Role_Rota;
    public string AnimName = "show";

    public void SelectRole()
    {
        Role_Rota.gameObject.SetActive(true);
    }

    public void UnSelectRole()
    {
        Role_Rota.gameObject.SetActive(false);
    }

    public void PlayerAnim()
    {
        Role_Rota.GetComponent<Animation>().CrossFade(AnimName);
    }
}
