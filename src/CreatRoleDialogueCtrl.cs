/*
 * Shows the village chief's text box during character creation, types each line in chunks and
 * waits for the player to advance. A step calls Init or InitAndName, which loads the lines by ID
 * and starts BeginSpeaking. When a line is finished the next arrow appears; GoNextDialogue then
 * replays the box's scale tween, and DialogueTsOver types the current line. After the last line
 * the box hides and the owning step's OverDialogue runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CreatRoleDialogueCtrl : MonoBehaviour
{
	public static CreatRoleDialogueCtrl Instance;

	public GameObject DialogueRoot;
	public UILabel DialogueContent;
	public GameObject NextArrows;
	public TweenScale DialogueTs;
	public UITexture CunZhangIcon;
    public TweenAlpha Ta_CunZhang;
    //  村长黑色背景
    public GameObject BG_Hui;
	


	private bool isSpeaking;
	public float SpeakSpeed = 0.1f;
	private string CurrText = string.Empty;
	private List<ClientDialogCtrl> List_Dialogs;
	private int DialogueIndex;
	private bool isEnd;
	private CreatRoleStepBase CurrStep;
	public string EvenOverFunctionName;
	public GameObject Target;

	/// <summary>
	/// Number of characters added per typing tick.
	/// </summary>
	private int addStep = 6;

	


	void Awake()
	{
		Instance = this;

		NextArrows.SetActive(false);

		DialogueRoot.SetActive(false);

		List_Dialogs = new List<ClientDialogCtrl>();

		DialogueIndex = 0;

	}

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public void Init(string dialogueId, CreatRoleStepBase step, bool ismoveIcon)
	{
		// A call while a line is still typing is refused with an error log.
		if (isSpeaking)
		{
			Debug.LogError("dialogue is error");
			return;
		}

        // The icon starts transparent and fades in through Ta_CunZhang.
        CunZhangIcon.color = (new Color(1, 1, 1, 0));
        Ta_CunZhang.Reset();
        Ta_CunZhang.Play(true);

		// ismoveIcon raises the box's parent to y = 377 and sets the icon to its pixel size;
		// otherwise the box is centred and the icon gets a fixed scale of 681 x 608.
		if(ismoveIcon)
		{
			DialogueTs.transform.parent.localPosition = new Vector3(0,377,0);
			CunZhangIcon.MakePixelPerfect();
		}
		else
		{
			DialogueTs.transform.parent.localPosition = new Vector3(0,0,0);			
			CunZhangIcon.transform.localScale = new Vector3(681,608,0);
		}

		CurrStep = step;

		DialogueRoot.SetActive(true);

		List_Dialogs = new List<ClientDialogCtrl>(ClientDialogData.Instance.GetDialogById(dialogueId));

		DialogueIndex = 0;

		StartCoroutine(BeginSpeaking(List_Dialogs[DialogueIndex].info));
	}

	public void InitAndName(string dialogueId, CreatRoleStepBase step, string roleName)
	{
		if (isSpeaking)
		{
			Debug.LogError("dialogue is error");
			return;
		}
        CunZhangIcon.color = (new Color(1, 1, 1, 0));
        Ta_CunZhang.Reset();
        Ta_CunZhang.Play(true);
		
		CurrStep = step;

		DialogueRoot.SetActive(true);

		List_Dialogs = new List<ClientDialogCtrl>(ClientDialogData.Instance.GetDialogById(dialogueId));

		DialogueIndex = 0;
		
		// Each '#' becomes a format placeholder filled by roleName, so "Hi #" becomes "Hi {0}" and
		// then "Hi " followed by the name.
		string text = List_Dialogs[DialogueIndex].info.Replace("#", "{0}");

		StartCoroutine(BeginSpeaking(string.Format(text, roleName)));
	}

	IEnumerator BeginSpeaking(string text)
	{
		int index = 0;

		// Adds addStep characters per SpeakSpeed tick and clamps at the end; a 14-character line
		// shows 6, 12 and then 14 characters. isSpeaking stays true until the loop ends.
		while (index < text.Length)
		{
			index += addStep;
			if (index > text.Length)
			{
				index = text.Length;
			}

			DialogueContent.text = text.Substring(0, index);

			isSpeaking = true;

			yield return new WaitForSeconds(SpeakSpeed);
		}

		isSpeaking = false;

		DoNextDialogueEnter();

	}




	/// <summary>
	/// Both press handlers set the same 0.01 s tick and 6-character step.
	/// </summary>
	public void ClickOnPress()
	{
		SpeakSpeed = 0.01f;
		addStep = 6;
	}

	public void ClickOnRepress()
	{
		SpeakSpeed = 0.01f;
		addStep = 6;
	}

	public void DoNextDialogueEnter()
	{
		NextArrows.SetActive(true);
	}

	public void GoNextDialogue()
	{
		NextArrows.SetActive(false);
		DialogueIndex++;


		// More lines remain, so the box animates again instead of closing.
		if (DialogueIndex < List_Dialogs.Count)
		{
			DialogueTs.Reset();
			DialogueTs.Play(true);
		}
		else
		{
			DialogueRoot.SetActive(false);
			CurrStep.OverDialogue();
		}
	}

	public void DialogueTsOver()
	{
		StartCoroutine(BeginSpeaking(List_Dialogs[DialogueIndex].info));
	}
}
