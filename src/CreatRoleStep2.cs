/*
 * The NPC slides in through Tp; MoveInOver starts the dialogue 0.5 s later with the raised box
 * layout, and OverDialogue reuses the same tween to slide the NPC out, after which MoveOutOver
 * marks the step over.
 */
using UnityEngine;
using System.Collections;

public class CreatRoleStep2 : CreatRoleStepBase
{
	public GameObject Npc;
	public TweenPosition Tp;

	public void MoveInOver()
	{
		StartCoroutine(WaitBegin());
	}
	IEnumerator WaitBegin()
	{
		yield return new WaitForSeconds(0.5f);
		CreatRoleDialogueCtrl.Instance.Init(System.Enum.GetName(typeof(DialogueType), this.Dtype),this,true);
	}


	public void MoveOutOver()
	{
		isOver = true;
	}

	public override void DoBeforeEntering()
	{
		base.DoBeforeEntering();
		

		Npc.SetActive(true);
		Tp.Play(true);
	}

	public override void DoBeforeLeaving()
	{
		base.DoBeforeLeaving();
		
		
		Npc.SetActive(false);
	}

	public override void Act()
	{
	}

	public override void OverDialogue()
	{
		Tp.Reset();
        Tp.from = new Vector3(-150, 0, 0);
		Tp.to = new Vector3(-600, 0, 0);
		// The finish callback now leads to MoveOutOver, which sets isOver.
		Tp.callWhenFinished = "MoveOutOver";
		Tp.Play(true);
	}
}
