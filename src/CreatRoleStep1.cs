/*
 * The first creation step shows the chief NPC and title, then after 0.5 s starts the dialogue
 * named after Dtype; when the dialogue ends it plays tween tp, and NpcMoveOutOver marks the step
 * over.
 */
using UnityEngine;
using System.Collections;

public class CreatRoleStep1 : CreatRoleStepBase
{

	public GameObject root;
	public GameObject Npc;
	public GameObject Title_Cunzhang;
	public GameObject Title_SelectRole;
	public TweenPosition tp;
	// Use this for initialization
	void Start()
	{

	}

	public void NpcMoveOutOver()
	{
		isOver = true;
	}

	public override void DoBeforeEntering()
	{
		Npc.SetActive(true);

		root.SetActive(true);
		Title_Cunzhang.SetActive(true);
		Title_SelectRole.SetActive(false);

		// The dialogue starts only if the dialogue controller already exists.
		if (CreatRoleDialogueCtrl.Instance != null)
		{
			StartCoroutine(WaitBegin());
		}
	}


	IEnumerator WaitBegin()
	{
		yield return new WaitForSeconds(0.5f);
		// The dialogue ID is the enum name of Dtype.
		CreatRoleDialogueCtrl.Instance.Init(System.Enum.GetName(typeof(DialogueType), this.Dtype),this,false);

	}


	public override void DoBeforeLeaving()
	{
		base.DoBeforeLeaving();
		
		
		Npc.SetActive(false);

		root.SetActive(false);

	}

	public override void Act()
	{

	}

	public override void OverDialogue()
	{
		tp.Play(true);
	}
}
