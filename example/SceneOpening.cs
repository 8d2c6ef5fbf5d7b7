/*
 * Builds the Title scene's opening in code: the movie, a 3D camera, the field and fight dialogue
 * boxes, the first-fight stage, and the BeginAnimationCon that links them. The controller gets the
 * dialogue object and the objects to hide on skip. The fight gets the Camera component and its
 * near and far view points.
 */
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Builds the Title scene's opening: movie, field dialogue, first fight.
    /// Taps: "OpeningDialogue ClickFiledLabel" / "RootNextDialogue" / "ClickDialgoue2", "BeginAnimation ClickSkipAnimation".
    /// </summary>
    public static void BuildOpening()
    {
        BeginMovieCtrl movie = Add<BeginMovieCtrl>("Movie");
        // The camera object starts with the false flag and Camera3D.Open switches it on later. Its
        // Camera component goes straight to the fight controller.
        GameObject camera = Obj("Camera_3D", null, false);
        Camera camera3D = camera.AddComponent<Camera>();
        Add<Camera3D>("Camera3D").cameraObj = camera;

        // Inactive until the movie is over: its Start plays the field dialogue.
        GameObject dialogueObj = Obj("OpeningDialogue", null, false);
        BeginAnimationDialogue dialogue = dialogueObj.AddComponent<BeginAnimationDialogue>();
        dialogue.FieldDialogueID = "Opening_Field";
        dialogue.fightDialgoueID_1 = "Opening_Fight1";
        dialogue.fightDialgoueID_2 = "Opening_Fight2";
        dialogue.fightDialgoueID_3 = "Opening_Fight3";
        dialogue.fieldFontRoot = Obj("FieldFont", dialogueObj, false);
        dialogue.label_FieldFont = Add<UILabel>("FieldText", dialogue.fieldFontRoot);
        dialogue.tempTexs = new UITexture[] { Add<UITexture>("PreloadPhoto", dialogueObj) };
        dialogue.DialogueRoot = Obj("DialogueRoot", dialogueObj, false);
        // The player and NPC boxes share DialogueRoot. Dialogue2Root holds two NPC-type boxes,
        // left and right.
        dialogue.base_Player = DialogueBox("Player", dialogue.DialogueRoot, DialogueBase.DialogueType.player);
        dialogue.base_Npc = DialogueBox("Npc", dialogue.DialogueRoot, DialogueBase.DialogueType.npc);
        dialogue.dialogue2Root = Obj("Dialogue2Root", dialogueObj, false);
        dialogue.dialogue2_Left = DialogueBox("Left", dialogue.dialogue2Root, DialogueBase.DialogueType.npc);
        dialogue.dialogue2_Right = DialogueBox("Right", dialogue.dialogue2Root, DialogueBase.DialogueType.npc);
        dialogue.miaomiao = Obj("Miaomiao", dialogue.dialogue2Root, false);

        BeginFirstFightCtrl fight = Add<BeginFirstFightCtrl>("FirstFight");
        fight.root = Obj("FightRoot", fight.gameObject, false);
        fight.npcRoot = Obj("Npcs", fight.root, false);
        fight.npcComeOnStageRoot = Obj("Smoke", fight.root, false);
        fight.playerRoot = Obj("PlayerRoot", fight.root);
        fight.playerRoot.layer = 8;
        // The player faces away from the camera until the NPCs arrive.
        fight.playerRoot.transform.localRotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
        fight.tr_Player = fight.playerRoot.AddComponent<TweenRotation>();
        fight.tr_Player.duration = 0.5f;
        fight.Camera_3D = camera3D;
        fight.near_Obj = Obj("NearView", fight.root).transform;
        // The near view sits 1.5 up and 3 back. The far view is 6 up and 14 back, pitched 20
        // degrees down toward the stage.
        fight.near_Obj.position = new Vector3(0f, 1.5f, -3f);
        fight.far_Obj = Obj("FarView", fight.root).transform;
        fight.far_Obj.position = new Vector3(0f, 6f, -14f);
        fight.far_Obj.localRotation = Quaternion.Euler(new Vector3(20f, 0f, 0f));

        BeginAnimationCon con = Add<BeginAnimationCon>("BeginAnimation");
        con.animationDialogue = dialogue;
        // Passed to BeginFirstFightCtrl.Open when the field dialogue ends.
        con.playerIndex = 1;
        // ClickSkipAnimation hides exactly these: the movie object and the fight root.
        con.openingObjs = new GameObject[] { movie.gameObject, fight.root };
    }

    /// <summary>
    /// Builds one box, created with the false flag, with Text, Name and Photo children named from
    /// the prefix, e.g. "PlayerText".
    /// </summary>
    static DialogueBase DialogueBox(string name, GameObject parent, DialogueBase.DialogueType type)
    {
        DialogueBase box = Add<DialogueBase>(name + "Box", parent, false);
        box.type = type;
        box.label = Add<UILabel>(name + "Text", box.gameObject);
        box.nameLabel = Add<UILabel>(name + "Name", box.gameObject);
        box.photo = Add<UITexture>(name + "Photo", box.gameObject);
        return box;
    }
}
