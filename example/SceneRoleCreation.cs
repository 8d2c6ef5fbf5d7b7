/*
 * Builds the role-creation flow in code: a CreatRoleSystem with five step objects under one hidden
 * root, the chief's dialogue box, and the role-choice screen. The steps array sets the order in
 * which CreatRoleSystem.Update runs them. Each step's NPC tween reports back to that step by
 * message name when it ends. Titles are shared objects: the chief's title goes to steps 1, 3 and
 * 5, and the select-role title to steps 1 and 5.
 */
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Builds the Title scene's role creation, hidden until CreatRoleSystem.StartCreatRole.
    /// Taps: "CreatRoleDialogue GoNextDialogue"; "CreatRoleStep4" ChooseRole with a role button (Role1..Role4),
    /// ChooseNextRole, PlayerAnim, SetNickName, SetNextStep, SetRotation (the drag on the model, a Vector2); the
    /// name is NameInput's text.
    /// </summary>
    public static void BuildRoleCreation()
    {
        CreatRoleSystem system = Add<CreatRoleSystem>("CreatRole");
        GameObject root = system.root = Obj("CreatRoleRoot", system.gameObject, false);
        root.AddComponent<GameUI_GameChooseRole>();
        GameObject titleChief = Obj("Title_CunZhang", root, false);

        CreatRoleDialogueCtrl dialogue = Add<CreatRoleDialogueCtrl>("CreatRoleDialogue", root);
        dialogue.DialogueRoot = Obj("ChiefDialogueRoot", dialogue.gameObject);
        dialogue.BG_Hui = Obj("BG_Hui", dialogue.DialogueRoot);
        dialogue.CunZhangIcon = Add<UITexture>("CunZhangIcon", dialogue.DialogueRoot);
        // The chief's portrait is loaded once here through HxIO, the same loader DialogueBase uses
        // for NPC photos.
        dialogue.CunZhangIcon.mainTexture = HxSingleton<HxIO>.Ins.LoadPhoto("CunZhang");
        dialogue.Ta_CunZhang = dialogue.CunZhangIcon.gameObject.AddComponent<TweenAlpha>();
        dialogue.Ta_CunZhang.from = 0f;
        dialogue.Ta_CunZhang.duration = 0.3f;
        // The box grows from 0.2 scale and, when it finishes, sends DialogueTsOver to the dialogue
        // controller's object.
        dialogue.DialogueTs = Add<TweenScale>("DialogueBox", Obj("DialogueFrame", dialogue.DialogueRoot));
        dialogue.DialogueTs.from = new Vector3(0.2f, 0.2f, 1f);
        dialogue.DialogueTs.duration = 0.2f;
        dialogue.DialogueTs.eventReceiver = dialogue.gameObject;
        dialogue.DialogueTs.callWhenFinished = "DialogueTsOver";
        dialogue.DialogueContent = Add<UILabel>("DialogueContent", dialogue.DialogueTs.gameObject);
        dialogue.NextArrows = Obj("NextArrows", dialogue.DialogueTs.gameObject);

        CreatRoleStep1 step1 = Add<CreatRoleStep1>("CreatRoleStep1", root);
        step1.Dtype = DialogueType.CreatRole_Step1;
        step1.root = Obj("Step1Root", step1.gameObject, false);
        step1.Npc = Obj("Step1Npc", step1.gameObject, false);
        // Step 1's NPC starts at zero and leaves to x -600, calling NpcMoveOutOver. Steps 2, 3 and
        // 5 instead enter from -600 and call MoveInOver.
        step1.tp = Npc(step1.Npc, step1, Vector3.zero, new Vector3(-600, 0, 0), "NpcMoveOutOver");
        step1.Title_Cunzhang = titleChief;

        CreatRoleStep2 step2 = Add<CreatRoleStep2>("CreatRoleStep2", root);
        step2.Dtype = DialogueType.CreatRole_Step2;
        step2.Npc = Obj("Step2Npc", step2.gameObject, false);
        step2.Tp = Npc(step2.Npc, step2, new Vector3(-600, 0, 0), new Vector3(-150, 0, 0), "MoveInOver");

        CreatRoleStep3 step3 = Add<CreatRoleStep3>("CreatRoleStep3", root);
        step3.Dtype = DialogueType.CreatRole_Step3;
        step3.Npc = Obj("Step3Npc", step3.gameObject, false);
        step3.Tp = Npc(step3.Npc, step3, new Vector3(-600, 0, 0), Vector3.zero, "MoveInOver");
        step3.Title_CunZhang = titleChief;

        CreatRoleStep4 step4 = BuildChooseRole(root);
        // Created after step 4 but stored on step 1, then reused by step 5, so both steps point at
        // one object.
        step1.Title_SelectRole = Obj("Title_SelectRole", root, false);

        CreatRoleStep5 step5 = Add<CreatRoleStep5>("CreatRoleStep5", root);
        step5.Dtype = DialogueType.CreatRole_Step5;
        step5.Npc = Obj("Step5Npc", step5.gameObject, false);
        step5.Tp = Npc(step5.Npc, step5, new Vector3(-600, 0, 0), Vector3.zero, "MoveInOver");
        step5.Title_CunZhang = titleChief;
        step5.Title_SelectRole = step1.Title_SelectRole;

        // Array order is run order: StartCreatRole enters index 0 first, and once index 4 is over
        // the system loads City.
        system.steps = new CreatRoleStepBase[] { step1, step2, step3, step4, step5 };
    }

    // The chief walking in or out: a tween on the NPC that tells its step when done.
    static TweenPosition Npc(GameObject npc, CreatRoleStepBase step, Vector3 from, Vector3 to, string over)
    {
        // Every NPC move lasts 0.4 seconds; only the positions and the callback name differ from
        // step to step.
        TweenPosition tp = npc.AddComponent<TweenPosition>();
        tp.from = from;
        tp.to = to;
        tp.duration = 0.4f;
        tp.eventReceiver = step.gameObject;
        tp.callWhenFinished = over;
        return tp;
    }

    /// <summary>
    /// Builds step 4, where the player names and picks a role. It has a root that slides up from y
    /// -640, the name input, the role speech bubble, left and right role panels, and four role
    /// buttons.
    /// </summary>
    static CreatRoleStep4 BuildChooseRole(GameObject root)
    {
        CreatRoleStep4 step4 = Add<CreatRoleStep4>("CreatRoleStep4", root);
        step4.Root = Obj("Step4Root", step4.gameObject, false);
        TweenPosition rootTp = step4.Root.AddComponent<TweenPosition>();
        rootTp.from = new Vector3(0, -640, 0);
        rootTp.duration = 0.3f;
        step4.uiInput = Add<UIInput>("NameInput", step4.Root);
        step4.Label_Name = Add<UILabel>("Label_Name", step4.Root);
        step4.Role_Dialogue = Obj("RoleDialogue", step4.Root, false);
        step4.Tp_Dialogue = step4.Role_Dialogue.AddComponent<TweenPosition>();
        step4.Tp_Dialogue.from = new Vector3(0, -40, 0);
        step4.Tp_Dialogue.duration = 0.2f;
        step4.Ts_Dialogue = step4.Role_Dialogue.AddComponent<TweenScale>();
        step4.Ts_Dialogue.from = new Vector3(0.2f, 0.2f, 1f);
        step4.Ts_Dialogue.duration = 0.2f;
        step4.Tp_Left = Add<TweenPosition>("RoleLeft", step4.Root);
        step4.Tp_Left.eventReceiver = step4.gameObject;
        step4.Tp_Right = Add<TweenPosition>("RoleRight", step4.Root);
        // The left panel holds the selected role's icon plus its name, age and interest labels,
        // each with its own position tween. The right panel holds only PlayerIcon_hui.
        step4.PlayerIcon = Add<UITexture>("PlayerIcon", step4.Tp_Left.gameObject);
        step4.PlayerIcon_hui = Add<UITexture>("PlayerIcon_hui", step4.Tp_Right.gameObject);
        step4.LabelName = Add<UILabel>("RoleName", step4.Tp_Left.gameObject);
        step4.LabelAge = Add<UILabel>("RoleAge", step4.Tp_Left.gameObject);
        step4.LabelInterest = Add<UILabel>("RoleInterest", step4.Tp_Left.gameObject);
        step4.Tp_Name = step4.LabelName.gameObject.AddComponent<TweenPosition>();
        step4.Tp_Age = step4.LabelAge.gameObject.AddComponent<TweenPosition>();
        step4.Tp_Interent = step4.LabelInterest.gameObject.AddComponent<TweenPosition>();
        step4.modPet = Obj("ModPet", step4.Root);

        // Index i sets up button Role(i+1): Role1 has sex 1 and age "16", Role2 has sex 2 and
        // "15". The sex values match the "sex_1" and "sex_2" name lists in ClientRoleNameData.
        int[] sexes = { 1, 2, 1, 2 };
        string[] ages = { "16", "15", "17", "14" };
        step4.Array_Role = new SelectRole_Bt_UI[4];
        for (int i = 0; i < 4; i++)
        {
            SelectRole_Bt_UI role = Add<SelectRole_Bt_UI>("Role" + (i + 1), step4.Root);
            role.Select_Role_ID = i + 1;
            role.Sex = sexes[i];
            role.ValueAge = ages[i];
            // Each role's model object is created with the false flag and gets an Animation
            // component.
            role.Role_Rota = Obj("RoleModel" + (i + 1), step4.Root, false).transform;
            role.Role_Rota.gameObject.AddComponent<Animation>();
            step4.Array_Role[i] = role;
        }
        // Role1 is selected before the player taps anything.
        step4.CurSelect = step4.Array_Role[0];
        return step4;
    }
}
