/*
 * Handles character selection and naming across four SelectRole_Bt_UI entries, the info labels,
 * the portrait and the nickname input. ChooseRole selects a role directly. ChooseNextRole slides
 * the side panels out; ItweenHideOver then moves CurrentIndex on within 1..4 and slides the panels
 * back, and ItweenDisplayOver brings in the name, age and interest labels. SetNextStep checks the
 * name and passes it to BeginAnimationCon in the "Title" scene, or otherwise to
 * GameUI_GameChooseRole.
 */
using UnityEngine;

public class CreatRoleStep4 : CreatRoleStepBase 
{
	
	public SelectRole_Bt_UI CurSelect;
	public SelectRole_Bt_UI[] Array_Role;
    public GameObject Root;

    //选角色名字
    public UILabel Label_Name;
    public UIInput uiInput;

	public TweenPosition Tp_Dialogue;
	public TweenScale Ts_Dialogue;
	public GameObject Role_Dialogue;

    public UILabel LabelName;
    public UILabel LabelAge;
    public UILabel LabelInterest;

	public TweenPosition Tp_Left;
	public TweenPosition Tp_Right;
	public TweenPosition Tp_Age;
	public TweenPosition Tp_Name;
	public TweenPosition Tp_Interent;

    
    //选角色形象
    public UITexture PlayerIcon;
    public UITexture PlayerIcon_hui;

    public GameObject modPet;

    /// <summary>
    /// 1-based role index; it picks the Array_Role entry and names the portrait loaded by
    /// SetPlayerIcon.
    /// </summary>
    int CurrentIndex = 1;

	/// <summary>
	/// With delta.x 20, deltaTime 0.02 and -10, SetRotation turns the model by -4 degrees about Y.
	/// </summary>
	public float RotationSeed = -10f;

	

    public override void DoBeforeEntering()
    {
        base.DoBeforeEntering();
		
        Root.SetActive(true);

        Root.GetComponent<TweenPosition>().Play(true);

        BeginDisplay();

        ClickRandomRoleName();

        // The pet model is hidden unless ModelKeyLock is set.
        if (InitData.Instance.ModelKeyLock == false)
        {
            modPet.SetActive(false);
        }
    }

	public override void DoBeforeLeaving()
	{
		base.DoBeforeLeaving();
		
		
		Root.SetActive(false);
	}

    public void SetNickName()
    {
        // Empty input does nothing; a non-empty result from CheckSensitiveKeywords blocks saving
        // and is shown with message LANG_115.
        if (!uiInput.text.Equals(string.Empty))
        {
            string checkN = ClientRoleNameData.Instance.CheckSensitiveKeywords(uiInput.text);
            if (!checkN.Equals(string.Empty))
            {
                GameUI_Con_Other_Confirm.Ins.SetConfirm(GameConfirmType.SHOW, checkN + ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_115));
                GameUI_Con_Other_Confirm.Ins.InstanceUIObj();
                return;
            }

            string nickname = uiInput.text;
            int selectRole = CurSelect.Select_Role_ID;

            CreatRoleSystem.Instance.SaveRoleInfo(nickname, CurSelect.Sex, selectRole);
            CreatRoleSystem.Instance.SetNickName();

        }
    }

	//选择角色
	public void ChooseRole(GameObject ob)
	{
		CurSelect.UnSelectRole();

		CurSelect = ob.GetComponent<SelectRole_Bt_UI>();
		CurSelect.SelectRole();
		// Keeps CurrentIndex in line with the chosen role so ChooseNextRole continues from it.
		CurrentIndex = CurSelect.Select_Role_ID;
		SetRoleInfo();
		Role_Dialogue.SetActive(false);
	}

	//选择人
	public void ChooseNextRole()
	{
		ItweenHide();
	}

	public void SetRotation(Vector2 delta)
	{
		CurSelect.Role_Rota.transform.Rotate(0, delta.x * Time.deltaTime * RotationSeed, 0);
	}

	//选择人TS播放动画和对白，喜怒哀乐，
	public void PlayerAnim()
	{
		CurSelect.PlayerAnim();
		PlayRoleDialogue();
	}

	public void PlayRoleDialogue()
	{
		// Replays the speech tweens only while the bubble is hidden, so repeated taps don't
		// restart them.
		if (!Role_Dialogue.activeSelf)
		{
			Role_Dialogue.SetActive(true);

			Tp_Dialogue.Reset();
			Tp_Dialogue.Play(true);

			Ts_Dialogue.Reset();
			Ts_Dialogue.Play(true);
		}
	}

	//TS中间小人吧及其名字出来的动画
	public void BeginDisplay()
	{
		CurSelect.SelectRole();
		SetRoleInfo();
		Role_Dialogue.SetActive(false);
	}



	void ItweenDisplay()
	{
		Tp_Left.from = new Vector3(-320, -230, 0);
		Tp_Left.to = new Vector3(320, -230, 0);
		// Its finish calls ItweenDisplayOver, which brings in the small labels.
		Tp_Left.callWhenFinished = "ItweenDisplayOver";
		Tp_Left.duration = 0.3f;
		Tp_Left.Reset();
		Tp_Left.Play(true);

		Tp_Right.from = new Vector3(300, -230, 0);
		Tp_Right.to = new Vector3(-155, -230, 0);
		Tp_Right.duration = 0.3f;
		Tp_Right.Reset();
		Tp_Right.Play(true);
	}

	void ItweenHide()
	{
		Tp_Left.to = new Vector3(-320, -230, 0);
		Tp_Left.from = new Vector3(320, -230, 0);
		// Its finish calls ItweenHideOver, which switches the role and slides the panels back in.
		Tp_Left.callWhenFinished = "ItweenHideOver";
		Tp_Left.duration = 0.2f;
		Tp_Left.Reset();
		Tp_Left.Play(true);

		Tp_Right.to = new Vector3(300, -230, 0);
		Tp_Right.from = new Vector3(-155, -230, 0);
		Tp_Right.duration = 0.2f;
		Tp_Right.Reset();
		Tp_Right.Play(true);
	}

	void ItweenSmallWidgetDisplay()
	{
		Tp_Name.from = new Vector3(-570, 140, 0);
		Tp_Name.to = new Vector3(-285, 140, 0);
		// Each label is put at its start point before playing, so it slides in from off to the
		// left.
		Tp_Name.transform.localPosition = Tp_Name.from;
		Tp_Name.Reset();
		Tp_Name.Play(true);

		Tp_Age.from = new Vector3(-570, 45, 0);
		Tp_Age.to = new Vector3(-285, 45, 0);
		Tp_Age.transform.localPosition = Tp_Age.from;
		Tp_Age.Reset();
		Tp_Age.Play(true);

		Tp_Interent.from = new Vector3(-570, -20, 0);
		Tp_Interent.to = new Vector3(-285, -20, 0);
		Tp_Interent.transform.localPosition = Tp_Interent.from;
		Tp_Interent.Reset();
		Tp_Interent.Play(true);
	}

	public void ItweenSmallWidgetReset()
	{
		Tp_Name.transform.localPosition = Tp_Name.from;
		Tp_Age.transform.localPosition = Tp_Age.from;
		Tp_Interent.transform.localPosition = Tp_Interent.from;
	}

	public void ItweenDisplayOver()
	{
		ItweenSmallWidgetDisplay();
	}
	public void ItweenHideOver()
	{
		ItweenSmallWidgetReset();

		ResetPlayerInfo();

		ItweenDisplay();
	}

	void ResetPlayerInfo()
	{
		// Wraps after the fourth role, so 4 goes back to 1.
		CurrentIndex += 1;
		if(CurrentIndex > 4)
		{
			CurrentIndex = 1;
		}
		CurSelect.UnSelectRole();
		CurSelect = Array_Role[CurrentIndex-1];
		CurSelect.SelectRole();

		SetRoleInfo();
		Role_Dialogue.SetActive(false);
	}

	void SetRoleInfo()
	{
		// An ID outside 1 to 4 leaves the name and interest labels unchanged.
		switch (CurSelect.Select_Role_ID)
		{
			case 1:
				LabelName.text = ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_331);
                LabelInterest.text = ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_328);
				break;
			case 2:
				LabelName.text = ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_332);
                LabelInterest.text = ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_329);
				break;
			case 3:
                LabelName.text = ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_333);
                LabelInterest.text = ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_326);
				break;
			case 4:
				LabelName.text = ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_330);
                LabelInterest.text = ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_327);
				break;
		}

		LabelAge.text = CurSelect.ValueAge;
        SetPlayerIcon();
	}

    //设置玩家形象
    void SetPlayerIcon()
    {
        PlayerIcon.mainTexture = HxSingleton<HxIO>.Ins.LoadPhoto(CurrentIndex.ToString());
        PlayerIcon.MakePixelPerfect();
        PlayerIcon_hui.mainTexture = PlayerIcon.mainTexture;
        PlayerIcon_hui.MakePixelPerfect();
    }

    void ClickRandomRoleName()
    {
        // The whole seconds of Time.time are passed along with the sex to pick a name.
        string nickname = ClientRoleNameData.Instance.GetPlayerName(CurSelect.Sex, (int)Time.time);

        uiInput.text = nickname;
    }

    void SetNextStep()
    {
        if (!uiInput.text.Equals(string.Empty))
        {
            string checkN = ClientRoleNameData.Instance.CheckSensitiveKeywords(uiInput.text);
            if (!checkN.Equals(string.Empty))
            {
                GameUI_Con_Other_Confirm.Ins.SetConfirm(GameConfirmType.SHOW,  ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_116));
                GameUI_Con_Other_Confirm.Ins.InstanceUIObj();
                return;
            }

            string nickname = uiInput.text;

            // Names containing a space are rejected with message LANG_117.
            if (nickname.Contains(" "))
            {
                GameUI_Con_Other_Confirm.Ins.SetConfirm(GameConfirmType.SHOW, ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_117));
                GameUI_Con_Other_Confirm.Ins.InstanceUIObj();
                return;
            }

            int selectRole = CurSelect.Select_Role_ID;

            // The saving target depends on the loaded scene.
            if (Application.loadedLevelName.Equals("Title"))
            {
                BeginAnimationCon.Ins.SaveRoleInfo(nickname, CurSelect.Sex, selectRole);
                BeginAnimationCon.Ins.SetNickName();
            }
            else if (GameUI_GameChooseRole.Ins != null)
            {
                GameUI_GameChooseRole.Ins.SaveRoleInfo(nickname, CurSelect.Sex, selectRole);
                GameUI_GameChooseRole.Ins.SetNickName();
            }
        }
    }

    void OnDestroy()
    {
        uiInput = null;

        PlayerIcon.mainTexture = null;
        PlayerIcon_hui.mainTexture = null;
    }
}
