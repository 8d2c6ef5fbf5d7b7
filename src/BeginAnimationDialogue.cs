/*
 * Drives the opening cutscene's text: a greeting typed out one character every 0.05 s, then three
 * fight dialogues whose IDs come from inspector fields and whose lines are fetched from
 * ClientDialogData. The shared fields dataIndex, DialogueNumber, currentDialogue, dialogueIndex
 * and isBegin track which scene and which line is on screen. Clicks arrive through
 * RootNextDialogue for scenes 1 and 3 and through ClickDialgoue2 for scene 2, and both accept at
 * most one click per 0.5 s. When scene 1 ends, BeginFirstFightCtrl moves the camera and opens
 * scene 2; when scene 2 ends, it opens scene 3 the same way.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//将剧情对话lable显示每个文字由左到右打出来效果，的控制类

public class BeginAnimationDialogue : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so BeginFirstFightCtrl can call back into whichever instance woke last.
    /// </summary>
    public static BeginAnimationDialogue Ins;

    /// <summary>
    /// Dialogue ID for the greeting that Start plays through PlayFieldFont.
    /// </summary>
    public string FieldDialogueID;
    //战斗对话ID
    public string fightDialgoueID_1;
    public string fightDialgoueID_2;
    public string fightDialgoueID_3;

    //----------给Npc打招呼对话
    public GameObject fieldFontRoot;
    public UILabel label_FieldFont;

    public GameObject DialogueRoot;

    //--------------给Npc报信对话
    public GameObject dialogue2Root;

    //预加载纹理值
    public UITexture[] tempTexs;

    public DialogueBase base_Player;
    public DialogueBase base_Npc;
    //具体第一场对话的
    public DialogueBase dialogue2_Left;
    public DialogueBase dialogue2_Right;

    //NPC报信喵喵的对话框
    public GameObject miaomiao;

    /// <summary>
    /// Index into dialogueData of the fight line now on screen; each BeginFightDialgoue method
    /// resets it to 0.
    /// </summary>
    private int dataIndex;

    /// <summary>
    /// Lines of the greeting; currentDialgoueIndex is the position of the line being typed.
    /// </summary>
    private ClientDialogCtrl[] arry_CurrentDialogue;
    private int currentDialgoueIndex;

    void Awake()
    {
        Ins = this;
    }

    void Start()
    {
        PlayFieldFont();

        // Seeds the click throttle, so fight-dialogue clicks within 0.5 s of Start are ignored.
        currentTime = Time.time;

        //安卓不做一次离线包保护加长对话NPC头像显示加载时间
        if (!HHC_Helper.GetKeyLock())
        {
            // Only when GetKeyLock returns false, each preload texture is given the result of
            // LoadPhoto.
            foreach (UITexture t in tempTexs)
            {
                t.mainTexture = HxSingleton<HxIO>.Ins.LoadPhoto(string.Empty);
            }
        }

    }

    /// <summary>
    /// Lines of the running fight scene, replaced by each BeginFightDialgoue method.
    /// </summary>
    List<ClientDialogCtrl> dialogueData = new List<ClientDialogCtrl>();

    private DialogueBase currentDialogue;
    private int DialogueNumber;
    /// <summary>
    /// True while a fight dialogue accepts clicks; the HideLastDialogue coroutines clear it.
    /// </summary>
    private bool isBegin;
    //具体是哪一场对话
    private int dialogueIndex;

    //给Npc打招呼对话
    public void PlayFieldFont()
    {
        arry_CurrentDialogue = ClientDialogData.Instance.GetDialogById(FieldDialogueID);
        currentDialgoueIndex = 0;

        // Started by name so that ClickFiledLabel can stop it with
        // StopCoroutine("BeginFieldDialgoue").
        StartCoroutine("BeginFieldDialgoue");

        fieldFontRoot.SetActive(true);
    }

    private IEnumerator BeginFieldDialgoue()
    {
        int wordIndex = 0;

        // wordIndex grows from 1 up to the line length; a 4-character line shows 1, 2, 3 and then
        // 4 characters over 0.2 s, and is followed by a 0.8 s pause.
        while (arry_CurrentDialogue[currentDialgoueIndex].info.Length > wordIndex)
        {
            wordIndex++;
            label_FieldFont.text = arry_CurrentDialogue[currentDialgoueIndex].info.Substring(0, wordIndex);

            yield return new WaitForSeconds(0.05f);
        }

        yield return new WaitForSeconds(0.8f);

        DialgoueWordDisplyOver();
    }

    
    /// <summary>
    /// Advances to the next greeting line, or after the last line hides the greeting and hands
    /// control to BeginAnimationCon.FieldMapMoveOver.
    /// </summary>
    public void DialgoueWordDisplyOver()
    {
        currentDialgoueIndex++;
        if (currentDialgoueIndex < arry_CurrentDialogue.Length)
        {
            StartCoroutine("BeginFieldDialgoue");
        }
        else
        {
            fieldFontRoot.SetActive(false);
            BeginAnimationCon.Ins.FieldMapMoveOver();
        }
    }

    private void ClickFiledLabel()
    {
        // Stops typing first so the coroutine can neither overwrite the label nor advance a second
        // time after this click.
        StopCoroutine("BeginFieldDialgoue");
        //文字读完直接读下一段
        if (label_FieldFont.text.Length == arry_CurrentDialogue[currentDialgoueIndex].info.Length)
        {
            DialgoueWordDisplyOver();
        }
        else
        {
            label_FieldFont.text = arry_CurrentDialogue[currentDialgoueIndex].info;
        }
    }

    //NPC报信领头人邱庄长对话
    public void BeginFightDialgoue1()
    {
        dialogueIndex = 1;
        isBegin = true;
        dialogueData.Clear();
        dataIndex = 0;

        ClientDialogCtrl[] dialgoues = ClientDialogData.Instance.GetDialogById(fightDialgoueID_1);
        dialogueData = new List<ClientDialogCtrl>(dialgoues);

        DialogueNumber = dialogueData.Count;
        if (DialogueNumber > 0)
        {
            // npcId "0" marks the player as speaker, which selects the player box; any other ID
            // selects the NPC box.
            if (dialogueData[0].npcId.Equals("0"))
            {
                currentDialogue = base_Player;
            }
            else
            {
                currentDialogue = base_Npc;
            }
        }

        DialogueRoot.SetActive(true);
        // Scenes 1 and 3 open with DisplayFirstFightDialogue3, which takes the speaker ID, name
        // and text.
        currentDialogue.DisplayFirstFightDialogue3(dialogueData[dataIndex].npcId, dialogueData[dataIndex].npcName, dialogueData[dataIndex].info);
    }

    //村长向小黑报信
    public void BeginFightDialgoue2()
    {
        dialogueIndex = 2;
        isBegin = true;
        dialogueData.Clear();
        dataIndex = 0;

        ClientDialogCtrl[] dialgoues = ClientDialogData.Instance.GetDialogById(fightDialgoueID_2);
        dialogueData = new List<ClientDialogCtrl>(dialgoues);

        DialogueNumber = dialogueData.Count;

        // Scene 2 uses the left/right box pair and always opens on the left box.
        dialogue2Root.SetActive(true);
        currentDialogue = dialogue2_Left;
        currentDialogue.DisplayFirstFightDialogue(dialogueData[dataIndex].info);
    }

    //邱庄长领队骆驼
    public void BeginFightDialgoue3()
    {
        dialogueIndex = 3;
        isBegin = true;
        dialogueData.Clear();
        dataIndex = 0;

        ClientDialogCtrl[] dialgoues = ClientDialogData.Instance.GetDialogById(fightDialgoueID_3);
        dialogueData = new List<ClientDialogCtrl>(dialgoues);

        DialogueNumber = dialogueData.Count;
        if (DialogueNumber > 0)
        {
            if (dialogueData[0].npcId.Equals("0"))
            {
                currentDialogue = base_Player;
            }
            else
            {
                currentDialogue = base_Npc;
            }
        }

        DialogueRoot.SetActive(true);
        currentDialogue.DisplayFirstFightDialogue3(dialogueData[dataIndex].npcId, dialogueData[dataIndex].npcName, dialogueData[dataIndex].info);
    }

    //显示并设置当前对话框
    private void DisplayAndSetCurDialogue()
    {
        // Advances to the next line and picks the box from the speaker type of that line.
        dataIndex++;
        bool isSameNpc = false;

        if (dataIndex < DialogueNumber)
        {
            //玩家
            if (dialogueData[dataIndex].npcId == "0")
            {
                //续对话
                if (currentDialogue.type == DialogueBase.DialogueType.player)
                {
                    // The same speaker type as the previous line keeps the box and refreshes it
                    // through DisplayFirstFightSameDialogue; a change of type hides the old box
                    // first.
                    isSameNpc = true;
                }
                else
                {
                    //隐藏上一个对话框
                    currentDialogue.HideDialogue();
                }
                currentDialogue = base_Player;
            }
            //NPC
            else
            {
                //续对话
                if (currentDialogue.type == DialogueBase.DialogueType.npc)
                {
                    isSameNpc = true;
                }
                else
                {
                    //隐藏上一个对话框
                    currentDialogue.HideDialogue();
                }
                currentDialogue = base_Npc;
            }
        }

        if (isSameNpc)
        {
            currentDialogue.DisplayFirstFightSameDialogue(dialogueData[dataIndex].npcId, dialogueData[dataIndex].npcName, dialogueData[dataIndex].info);
        }
        else
        {
            currentDialogue.DisplayFirstFightDialogue3(dialogueData[dataIndex].npcId, dialogueData[dataIndex].npcName, dialogueData[dataIndex].info);
        }

        //第一场NPC报信赶骆驼
        if (dialogueIndex == 1 && dataIndex == 3)
        {
            //骆驼去
            BeginFirstFightCtrl.Ins.PlaySomkeComOnStage();
            //小黑对话过后旋转
            BeginFirstFightCtrl.Ins.PlayerRotate();
        }
    }

    float currentTime;

    /// <summary>
    /// Click handler for scenes 1 and 3; currentTime is reset only when a click passes, so with
    /// clicks at 10.0 and 10.3 the second is ignored and the next accepted click is at 10.5 or
    /// later.
    /// </summary>
    void RootNextDialogue()
    {
        //播放对话动画时，点击对话框无响应
        if (Time.time < currentTime + 0.5f)
        {
            return;
        }
        currentTime = Time.time;

        if (!isBegin)
        {
            return;
        }

        //剧情对话结束
        if (dataIndex >= DialogueNumber - 1)
        {
            StartCoroutine(HideLastDialogue());
        }
        else
        {
            DisplayAndSetCurDialogue();
        }
    }

    /// <summary>
    /// Clears isBegin before the 0.3 s wait so that clicks during the hide animation are ignored,
    /// then deactivates the root and runs the follow-up for the scene.
    /// </summary>
    IEnumerator HideLastDialogue()
    {
        currentDialogue.HideDialogue();
        isBegin = false;

        yield return new WaitForSeconds(0.3f);

        DialogueRoot.SetActive(false);

        //开始镜头切换，播放1的骆驼
        if (dialogueIndex == 1)
        {
            BeginFirstFightCtrl.Ins.CameraMoveNear();
        }
        //战斗对话邱庄长对话
        if (dialogueIndex == 3)
        {
            BeginAnimationCon.Ins.ClickSkipAnimation();
        }
    }

    /// <summary>
    /// Deactivates the scene-2 root at once; after 0.3 s CameraMoveFar runs, and it opens scene 3
    /// half a second later.
    /// </summary>
    IEnumerator HideLastDialogue2()
    {
        dialogue2Root.SetActive(false);
        isBegin = false;

        yield return new WaitForSeconds(0.3f);

        BeginFirstFightCtrl.Ins.CameraMoveFar();
    }

    /// <summary>
    /// Click handler for scene 2, with the same 0.5 s throttle and end check as RootNextDialogue.
    /// </summary>
    void ClickDialgoue2()
    {
        //播放对话动画时，点击对话框无响应
        if (Time.time < currentTime + 0.5f)
        {
            return;
        }
        currentTime = Time.time;

        if (!isBegin)
        {
            return;
        }

        //剧情对话结束
        if (dataIndex >= DialogueNumber - 1)
        {
            StartCoroutine(HideLastDialogue2());
        }
        else
        {
            if (dataIndex == 7)
            {
                dataIndex++;
                currentDialogue.label.text = dialogueData[dataIndex].info;
                return;
            }

            // Only lines before index 6 hide the current box; from then on the previous box stays
            // visible.
            if (dataIndex < 6)
            {
                currentDialogue.HideDialogue();
            }

            dataIndex++;
            // Npc_19 speaks in the left box and Npc_17 in the right; any other speaker shows
            // miaomiao and writes into the current box's label.
            if (dialogueData[dataIndex].npcId == "Npc_19")
            {
                currentDialogue = dialogue2_Left;
                currentDialogue.DisplayFirstFightDialogue(dialogueData[dataIndex].info);
            }
            else if (dialogueData[dataIndex].npcId == "Npc_17")
            {
                currentDialogue = dialogue2_Right;
                currentDialogue.DisplayFirstFightDialogue(dialogueData[dataIndex].info);
            }
            else
            {
                miaomiao.SetActive(true);

                currentDialogue.label.text = dialogueData[dataIndex].info;
            }
        }
    }
}
