/*
 * Same flow as step 2 with the centred box layout: the NPC slides in, talks, slides from 0 to
 * -600, and leaving also hides the chief title.
 */
using UnityEngine;
using System.Collections;

public class CreatRoleStep3 : CreatRoleStepBase
{

	public GameObject Npc;
	public TweenPosition Tp;
	public GameObject Title_CunZhang;


	public override void DoBeforeEntering()
	{
		base.DoBeforeEntering();
		

		Npc.SetActive(true);
		Tp.Play(true);
	}

	public void MoveInOver()
	{
		StartCoroutine(WaitBegin());
	}
	IEnumerator WaitBegin()
	{
		yield return new WaitForSeconds(0.5f);
		CreatRoleDialogueCtrl.Instance.Init(System.Enum.GetName(typeof(DialogueType), this.Dtype),this,false);
	}



	public void MoveOutOver()
	{
		isOver = true;
	}

	public override void DoBeforeLeaving()
	{
		base.DoBeforeLeaving();
		
		
		Npc.SetActive(false);
		Title_CunZhang.SetActive(false);
	}

	public override void Act()
	{
	}

	public override void OverDialogue()
	{
		// Reset before reusing the slide-in tween for the slide-out path.
		Tp.Reset();
		Tp.from = new Vector3(0, 0, 0);
		Tp.to = new Vector3(-600, 0, 0);
		Tp.callWhenFinished = "MoveOutOver";
		Tp.Play(true);
	}
}
