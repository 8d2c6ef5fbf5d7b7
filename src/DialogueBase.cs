/*
 * A dialogue box that shows text, and optionally a speaker name and photo, by switching its own
 * object on; HideDialogue switches it off.
 */
using UnityEngine;

//剧情对话框：玩家或NPC的头像、名字、文字

public class DialogueBase : MonoBehaviour
{
    public enum DialogueType
    {
        player,
        npc
    }

    public DialogueType type;
    public UILabel label;
    public UILabel nameLabel;
    public UITexture photo;

    //只换文字的对话框（名字和头像固定）
    public void DisplayFirstFightDialogue(string info)
    {
        gameObject.SetActive(true);
        label.text = info;
    }

    public void DisplayFirstFightDialogue3(string npcId, string npcName, string info)
    {
        gameObject.SetActive(true);
        nameLabel.text = npcName;
        // The photo is loaded by NPC id through HxIO each time this is called.
        photo.mainTexture = HxSingleton<HxIO>.Ins.LoadPhoto(npcId);
        label.text = info;
    }

    //同一人续说：对话框不重新打开，只换文字
    public void DisplayFirstFightSameDialogue(string npcId, string npcName, string info)
    {
        label.text = info;
    }

    public void HideDialogue()
    {
        gameObject.SetActive(false);
    }
}
