/*
 * The last chief dialogue puts the player's nickname in each '#' spot. Leaving does nothing, so
 * the NPC and titles stay on screen, and the end of the dialogue marks the step over at once.
 */
using UnityEngine;
using System.Collections;

public class CreatRoleStep5 : CreatRoleStepBase
{

	public GameObject Npc;
	public TweenPosition Tp;
	public GameObject Title_CunZhang;
	public GameObject Title_SelectRole;


	public override void DoBeforeEntering()
	{
		// Shows the chief title and hides the selection title while the NPC tweens in.
		Npc.SetActive(true);
		Tp.Play(true);

		Title_CunZhang.SetActive(true);
		Title_SelectRole.SetActive(false);
	}

	public override void DoBeforeLeaving()
	{
		//do nothing
	}

	public override void OverDialogue()
	{
		isOver = true;
	}


	//上一次对话框出现后,Why:补位上一次对话框隐藏后的字样清空,Why:两次对话时间短
	public void MoveInOver()
	{
		StartCoroutine(WaitBegin());
	}
	IEnumerator WaitBegin()
	{
		yield return new WaitForSeconds(0.5f);
		// The nickname comes from CreatRoleSystem, so it must be set before this step starts
		// talking.
		CreatRoleDialogueCtrl.Instance.InitAndName(System.Enum.GetName(typeof(DialogueType), this.Dtype), this, CreatRoleSystem.Instance.NickName);
	}
}
