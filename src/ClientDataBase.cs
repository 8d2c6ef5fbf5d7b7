/*
 * Base class for client data with empty overridable Init and LoadConfig hooks. InitCallBack wires
 * the confirm dialog so that confirming increments and stores the config version, then quits.
 */
using UnityEngine;

#region 客户端数据基类
public class ClientDataBase
{
	public ClientDataBase()
	{
			
	}

    public virtual void Init()
    {
        
    }

    public virtual void LoadConfig()
    {

    }


    #region 回调事件
    private void ConfirmCallBack()
    {
        InitData.Instance.configVersion++;
        PlayerPrefs.SetInt(InitData.Instance.configVetKey, InitData.Instance.configVersion);
        // Writes the preferences out before Application.Quit so that the new version is kept.
        PlayerPrefs.Save();
        Debug.Log("Quit");
        Application.Quit();
      
    }

    public void InitCallBack()
    {
        GameUI_Confirm.Ins.clickConfirmCallBack += ConfirmCallBack;
    }
    #endregion
}
#endregion
