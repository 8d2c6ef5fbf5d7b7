/*
 * Plays the new-game opening in timed frames: movie, field dialogue typed letter by letter, then
 * the first fight's three dialogues before role creation. Tests build the opening through Scenes,
 * call PlayOpening and advance time with TestWorld.Run. Expected text comes from ClientDialogData
 * through Lines, so the checks follow the dialog data rather than fixed strings. Next waits 0.6
 * seconds before each tap, giving each line time to type or animate before it advances.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The opening of a new game: movie, typed field dialogue, first fight in three dialogues.
/// </summary>
public class OpeningTests
{
    static string[] Lines(string id)
    {
        // The info text of each entry of one dialog, in order.
        return ClientDialogData.Instance.GetDialogById(id).Select(d => d.info).ToArray();
    }

    static void Next(string tap)
    {
        TestWorld.Run(0.6f);
        TestWorld.Tap("OpeningDialogue " + tap);
    }

    [Fact]
    public void MovieHidesThenCameraOpensAndFieldDialogueStarts()
    {
        using (new TestWorld())
        {
            Scenes.BuildOpening();
            BeginAnimationCon.Ins.PlayOpening();
            // At 0.05 seconds the movie still shows and the 3D camera is off; by 0.15 the movie is
            // hidden, the camera on and the field dialogue root active.
            TestWorld.Run(0.05f);
            Assert.True(BeginMovieCtrl.Ins.gameObject.activeSelf);
            Assert.False(Camera3D.Ins.cameraObj.activeSelf);

            TestWorld.Run(0.1f);
            Assert.False(BeginMovieCtrl.Ins.gameObject.activeSelf);
            Assert.True(Camera3D.Ins.cameraObj.activeSelf);
            Assert.True(BeginAnimationDialogue.Ins.fieldFontRoot.activeInHierarchy);
            Assert.Empty(PlayerLoop.errors);
        }
    }

    [Fact]
    public void SkipDuringMovieEndsOpeningBeforeFieldDialogue()
    {
        using (new TestWorld())
        {
            Scenes.BuildOpening();
            Scenes.BuildRoleCreation();
            BeginAnimationCon.Ins.PlayOpening();
            TestWorld.Run(0.05f);
            // Skipping during the movie goes straight to role creation; the field dialogue never
            // opens.
            TestWorld.Tap("BeginAnimation ClickSkipAnimation");
            TestWorld.Run(1f);
            Assert.False(BeginMovieCtrl.Ins.gameObject.activeSelf);
            Assert.False(BeginAnimationCon.Ins.animationDialogue.gameObject.activeSelf);
            Assert.True(CreatRoleSystem.Instance.root.activeSelf);
            Assert.Empty(PlayerLoop.errors);
        }
    }

    [Fact]
    public void FieldDialogueTypesLettersTapsCompleteOrGoOnThenFirstFightOpens()
    {
        using (new TestWorld())
        {
            Scenes.BuildOpening();
            BeginAnimationCon.Ins.PlayOpening();
            TestWorld.Run(0.2f);
            string[] lines = Lines("Opening_Field");
            UILabel label = BeginAnimationDialogue.Ins.label_FieldFont;
            // Letters typed so far; half a second later between 5 and 11 more are expected,
            // leaving slack for frame timing.
            int typed = label.text.Length;
            TestWorld.Run(0.5f);
            Assert.InRange(label.text.Length - typed, 5, 11);
            // xUnit's StartsWith takes the prefix first, so this checks the typed text is a prefix
            // of the line.
            Assert.StartsWith(label.text, lines[0]);

            // Mid-line: the whole line at once, and it waits there.
            TestWorld.Tap("OpeningDialogue ClickFiledLabel");
            Assert.Equal(lines[0], label.text);
            TestWorld.Run(1.5f);
            Assert.Equal(lines[0], label.text);
            // At its end: the next line starts.
            TestWorld.Tap("OpeningDialogue ClickFiledLabel");
            // The next line begins again from its first letter.
            Assert.Equal(lines[1].Substring(0, 1), label.text);

            // A tap during the hold after a typed-out line goes on to the next line only.
            Assert.True(TestWorld.RunUntil(() => label.text == lines[1]));
            TestWorld.Run(0.2f);
            TestWorld.Tap("OpeningDialogue ClickFiledLabel");
            TestWorld.Run(1f);
            Assert.StartsWith(label.text, lines[2]);
            Assert.False(BeginFirstFightCtrl.Ins.root.activeSelf);

            // After the last line: FieldMapMoveOver opens the first fight with dialogue 1.
            Assert.True(TestWorld.RunUntil(() => BeginFirstFightCtrl.Ins.root.activeSelf, 10f));
            Assert.False(BeginAnimationDialogue.Ins.fieldFontRoot.activeSelf);
            Assert.Equal(lines[2], label.text);
            Assert.Equal(Lines("Opening_Fight1")[0], BeginAnimationDialogue.Ins.base_Npc.label.text);
            // The player model's first animation plays Idle_1 when the fight opens.
            Assert.Equal("Idle_1", BeginFirstFightCtrl.Ins.playerRoot.GetComponentsInChildren<Animation>()[0].clip.name);
            Assert.Empty(PlayerLoop.errors);
        }
    }

    [Fact]
    public void FirstFightPlaysThreeDialoguesWithCameraCutsThenRoleCreation()
    {
        using (new TestWorld())
        {
            Scenes.BuildOpening();
            Scenes.BuildRoleCreation();
            BeginAnimationCon.Ins.PlayOpening();
            TestWorld.Run(0.2f);
            BeginAnimationDialogue d = BeginAnimationDialogue.Ins;
            BeginFirstFightCtrl fight = BeginFirstFightCtrl.Ins;
            // At most six taps through the field lines, stopping as soon as the fight opens.
            for (int i = 0; i < 6 && !fight.root.activeSelf; i++)
            {
                Next("ClickFiledLabel");
            }
            Assert.True(fight.root.activeSelf);
            // The fight starts at field of view 60; dialogue 1 ends with a cut to 80 at near_Obj,
            // dialogue 2 with a cut back to 60 at far_Obj.
            Assert.Equal(60f, fight.Camera_3D.fieldOfView);

            // Dialogue 1: player and NPC boxes; the NPCs arrive and the player turns at its third line.
            string[] one = Lines("Opening_Fight1");
            Next("RootNextDialogue");
            Assert.False(d.base_Npc.gameObject.activeSelf);
            Assert.Equal(one[1], d.base_Player.label.text);
            Next("RootNextDialogue");
            Assert.Equal(one[2], d.base_Player.label.text);
            Assert.False(fight.npcRoot.activeSelf);
            Next("RootNextDialogue");
            Assert.Equal(one[3], d.base_Npc.label.text);
            // On the third line the NPCs start coming on stage, npcRoot shows 0.6 seconds later,
            // and the player faces y 0.
            Assert.True(fight.npcComeOnStageRoot.activeSelf);
            TestWorld.Run(0.6f);
            Assert.True(fight.npcRoot.activeSelf);
            Assert.Equal(0f, fight.playerRoot.transform.localRotation.eulerAngles.y, 1);
            Next("RootNextDialogue");
            Next("RootNextDialogue");
            Assert.True(TestWorld.RunUntil(() => fight.Camera_3D.fieldOfView == 80f));
            Assert.Equal(fight.near_Obj.position, fight.Camera_3D.transform.position);
            // DialogueRoot stays hidden between dialogues.
            Assert.False(d.DialogueRoot.activeSelf);

            // Dialogue 2: Npc_19 left, Npc_17 right, then miaomiao.
            string[] two = Lines("Opening_Fight2");
            Assert.True(TestWorld.RunUntil(() => d.dialogue2Root.activeSelf));
            Assert.Equal(two[0], d.dialogue2_Left.label.text);
            Next("ClickDialgoue2");
            Assert.False(d.dialogue2_Left.gameObject.activeSelf);
            Assert.Equal(two[1], d.dialogue2_Right.label.text);
            for (int i = 2; i <= 6; i++)
            {
                Next("ClickDialgoue2");
            }
            Assert.Equal(two[6], d.dialogue2_Left.label.text);
            Next("ClickDialgoue2");
            Assert.True(d.miaomiao.activeSelf);
            Assert.Equal(two[7], d.dialogue2_Left.label.text);
            Next("ClickDialgoue2");
            Assert.Equal(two[8], d.dialogue2_Left.label.text);
            Next("ClickDialgoue2");
            Assert.True(TestWorld.RunUntil(() => fight.Camera_3D.fieldOfView == 60f));
            Assert.Equal(fight.far_Obj.position, fight.Camera_3D.transform.position);

            // Dialogue 3, then the opening ends and role creation starts.
            string[] three = Lines("Opening_Fight3");
            Assert.True(TestWorld.RunUntil(() => d.DialogueRoot.activeSelf));
            Assert.Equal(three[0], d.base_Npc.label.text);
            Next("RootNextDialogue");
            Next("RootNextDialogue");
            Assert.Equal(three[2], d.base_Npc.label.text);
            Next("RootNextDialogue");
            // The whole dialogue object hides when dialogue 3 ends.
            Assert.True(TestWorld.RunUntil(() => !d.gameObject.activeSelf));
            Assert.False(fight.root.activeSelf);
            Assert.True(CreatRoleSystem.Instance.root.activeSelf);
            Assert.Empty(PlayerLoop.errors);
        }
    }
}
