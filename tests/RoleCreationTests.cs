/*
 * Drives role creation through the chief's typed dialogue, step 4's role choice and the naming
 * buttons, checking both the UI and what the TestWorld server stores. Helpers wrap shared lookups:
 * Chief and Step4 fetch singletons, with step 4 at index 3 of the steps list. TalkUntil taps the
 * chief's arrow whenever a line finishes, StartToStep4 runs the steps before it, and Name types
 * into the input and taps a button. Names refused on the client show a confirm text, and names the
 * server refuses open the message box.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Role creation: the chief's dialogue (steps 1, 2, 3, 5), choosing one of four roles (step 4) and naming it.
/// </summary>
public class RoleCreationTests
{
    static CreatRoleDialogueCtrl Chief { get { return CreatRoleDialogueCtrl.Instance; } }
    static CreatRoleStep4 Step4 { get { return (CreatRoleStep4)CreatRoleSystem.Instance.steps[3]; } }
    static string Confirm { get { return GameUI_Confirm.Ins.label.text; } }

    static string Lang(GameLanguage lang)
    {
        return ClientLanguageData.Instance.GetLanguage(lang);
    }

    // Taps the arrow at each line's end until done.
    static void TalkUntil(Func<bool> done)
    {
        // At most ten rounds; each waits up to 10 seconds for a line end or for done, and taps
        // only while done is false, so no extra tap skips past the target.
        for (int i = 0; i < 10 && !done(); i++)
        {
            TestWorld.RunUntil(() => done() || Chief.NextArrows.activeSelf, 10f);
            if (!done())
            {
                TestWorld.Tap("CreatRoleDialogue GoNextDialogue");
            }
        }
        Assert.True(done());
    }

    static CreatRoleStep4 StartToStep4()
    {
        Scenes.BuildRoleCreation();
        CreatRoleSystem.Instance.StartCreatRole();
        TalkUntil(() => Step4.Root.activeSelf);
        // Half a second for step 4 to settle before it is used.
        TestWorld.Run(0.5f);
        return Step4;
    }

    static void Name(string name, string tap)
    {
        Step4.uiInput.text = name;
        TestWorld.Tap("CreatRoleStep4 " + tap);
        TestWorld.Run(0.2f);
    }

    static void AssertRole(int id, GameLanguage name, GameLanguage interest, string age)
    {
        CreatRoleStep4 step = Step4;
        Assert.Equal(id, step.CurSelect.Select_Role_ID);
        // Exactly one role model is shown, the selected one.
        Assert.Equal(1, step.Array_Role.Count(r => r.Role_Rota.gameObject.activeSelf));
        Assert.True(step.CurSelect.Role_Rota.gameObject.activeSelf);
        Assert.Equal(Lang(name), step.LabelName.text);
        Assert.Equal(Lang(interest), step.LabelInterest.text);
        Assert.Equal(age, step.LabelAge.text);
        // The icon texture name ends with "/" and the id, as "/3" for role 3.
        Assert.EndsWith("/" + id, step.PlayerIcon.mainTexture.name);
    }

    [Fact]
    public void ChiefTypesSixLettersATickThenArrowThenNextLineThenNextStep()
    {
        using (new TestWorld())
        {
            Scenes.BuildRoleCreation();
            CreatRoleSystem.Instance.StartCreatRole();
            string[] lines = ClientDialogData.Instance.GetDialogById("CreatRole_Step1").Select(d => d.info).ToArray();
            UILabel label = Chief.DialogueContent;
            Assert.True(TestWorld.RunUntil(() => label.text != ""));
            // Six letters per tick: first 6, then 12, and the arrow shows only once the whole line
            // is typed.
            Assert.Equal(lines[0].Substring(0, 6), label.text);
            Assert.True(TestWorld.RunUntil(() => label.text.Length > 6));
            Assert.Equal(lines[0].Substring(0, 12), label.text);
            Assert.False(Chief.NextArrows.activeSelf);
            Assert.True(TestWorld.RunUntil(() => Chief.NextArrows.activeSelf));
            Assert.Equal(lines[0], label.text);

            TestWorld.Tap("CreatRoleDialogue GoNextDialogue");
            // The tap hides the arrow, and the next line again starts with 6 letters.
            Assert.False(Chief.NextArrows.activeSelf);
            Assert.True(TestWorld.RunUntil(() => label.text == lines[1].Substring(0, 6)));
            Assert.True(TestWorld.RunUntil(() => Chief.NextArrows.activeSelf));
            Assert.Equal(lines[1], label.text);

            // After the last line the chief walks out, step 1 leaves and step 2 brings him in again.
            TestWorld.Tap("CreatRoleDialogue GoNextDialogue");
            // After the last line the box hides; Step2Npc appears and Step1Root is gone.
            Assert.False(Chief.DialogueRoot.activeSelf);
            Assert.True(TestWorld.RunUntil(() => GameObject.Find("Step2Npc") != null));
            Assert.Null(GameObject.Find("Step1Root"));
            string line2 = ClientDialogData.Instance.GetDialogById("CreatRole_Step2")[0].info;
            Assert.True(TestWorld.RunUntil(() => label.text == line2));
            TalkUntil(() => Step4.Root.activeSelf);
            Assert.Empty(PlayerLoop.errors);
        }
    }

    [Fact]
    public void Step4FillsRandomNameForSexAndMovesAmongFourRolesAndDragTurnsModel()
    {
        using (new TestWorld())
        {
            CreatRoleStep4 step = StartToStep4();
            // The random name comes from the sex_1 list, matching role 1 selected first.
            Assert.Contains(step.uiInput.text, ClientRoleNameData.Instance.dic["sex_1"]);
            AssertRole(1, GameLanguage.LANG_331, GameLanguage.LANG_328, "16");
            // ChooseNextRole cycles 1, 2, 3, 4 and back to 1, with a second allowed for each turn.
            TestWorld.Tap("CreatRoleStep4 ChooseNextRole");
            TestWorld.Run(1f);
            AssertRole(2, GameLanguage.LANG_332, GameLanguage.LANG_329, "15");
            TestWorld.Tap("CreatRoleStep4 ChooseNextRole");
            TestWorld.Run(1f);
            TestWorld.Tap("CreatRoleStep4 ChooseNextRole");
            TestWorld.Run(1f);
            AssertRole(4, GameLanguage.LANG_330, GameLanguage.LANG_327, "14");
            TestWorld.Tap("CreatRoleStep4 ChooseNextRole");
            TestWorld.Run(1f);
            AssertRole(1, GameLanguage.LANG_331, GameLanguage.LANG_328, "16");

            // Tapping a role selects it directly; next from 3 goes to 4.
            TestWorld.Tap("CreatRoleStep4 ChooseRole Role3");
            AssertRole(3, GameLanguage.LANG_333, GameLanguage.LANG_326, "17");
            TestWorld.Tap("CreatRoleStep4 ChooseNextRole");
            TestWorld.Run(1f);
            AssertRole(4, GameLanguage.LANG_330, GameLanguage.LANG_327, "14");

            // A drag of 30 to the right in one frame turns the model 10 degrees against it.
            GameObject.Find("CreatRoleStep4").SendMessage("SetRotation", new Vector2(30, 0));
            // 30 to the right gives -10 degrees, read back from eulerAngles as 350.
            Assert.Equal(350f, step.CurSelect.Role_Rota.localRotation.eulerAngles.y, 2);
            Assert.Empty(PlayerLoop.errors);
        }
    }

    [Fact]
    public void SetNickNameRefusesEmptyAndSensitiveThenServerCreatesRoleAndChiefGreetsByName()
    {
        using (TestWorld w = new TestWorld())
        {
            CreatRoleStep4 step = StartToStep4();
            // An empty name is ignored without any confirm.
            Name("", "SetNickName");
            Assert.False(GameUI_Confirm.Ins.root.activeSelf);
            Name("TheAdmin", "SetNickName");
            Assert.True(GameUI_Confirm.Ins.root.activeSelf);
            // TheAdmin is refused: the confirm shows the matched word "admin" in lower case
            // followed by LANG_115, and step 4 stays open.
            Assert.Equal("admin" + Lang(GameLanguage.LANG_115), Confirm);
            Assert.True(step.Root.activeSelf);

            // A valid name creates the role on the server with sex 1 and role 1 from the default
            // selection.
            Name("Arlo", "SetNickName");
            Assert.True(TestWorld.RunUntil(() => !step.Root.activeSelf));
            Assert.Equal("Arlo", w.Player.name);
            Assert.Equal(1, w.Player.sex);
            Assert.Equal(1, w.Player.role);
            Assert.Equal("Arlo", GamePlayer.Instance.data.name);

            // The step 5 greeting replaces # with the chosen name.
            string line = ClientDialogData.Instance.GetDialogById("CreatRole_Step5")[0].info.Replace("#", "Arlo");
            Assert.True(TestWorld.RunUntil(() => Chief.NextArrows.activeSelf));
            Assert.Equal(line, Chief.DialogueContent.text);
            TestWorld.Tap("CreatRoleDialogue GoNextDialogue");
            Assert.True(TestWorld.RunUntil(() => Application.loadedLevelName == "City"));
        }
    }

    [Fact]
    public void SetNextStepOutsideTitleRefusesSensitiveSpaceAndTakenNameThenSavesThroughChooseRoleScreen()
    {
        using (TestWorld w = new TestWorld())
        {
            Scenes.BuildMessageBox();
            // Another player already named Cleo, so the server refuses that name.
            w.server.players["other"] = new PlayerState { name = "Cleo" };
            CreatRoleStep4 step = StartToStep4();
            TestWorld.Tap("CreatRoleStep4 ChooseRole Role2");
            Name("Official", "SetNextStep");
            // Official is refused with LANG_116 and a name with a space with LANG_117.
            Assert.Equal(Lang(GameLanguage.LANG_116), Confirm);
            Name("Ayla Rose", "SetNextStep");
            Assert.Equal(Lang(GameLanguage.LANG_117), Confirm);

            // Cleo reaches the server, which answers NAME_EXIST in the message box; the player
            // keeps an empty name and step 4 stays.
            Name("Cleo", "SetNextStep");
            Assert.True(TestWorld.RunUntil(() => GameUI_MessageBox.g_messageBox.root.activeSelf));
            Assert.Equal("NAME_EXIST", GameUI_MessageBox.g_messageBox.label.text);
            Assert.Equal("", w.Player.name);
            Assert.True(step.Root.activeSelf);

            // Brisa saves with role 2, chosen above, as sex 2 and role 2.
            Name("Brisa", "SetNextStep");
            Assert.True(TestWorld.RunUntil(() => !step.Root.activeSelf));
            Assert.Equal("Brisa", w.Player.name);
            Assert.Equal(2, w.Player.sex);
            Assert.Equal(2, w.Player.role);
        }
    }

    [Fact]
    public void SetNextStepInTitleSavesThroughBeginAnimationCon()
    {
        using (TestWorld w = new TestWorld())
        {
            // In the Title scene the skip leads into role creation without BuildRoleCreation, and
            // naming saves from there.
            Application.LoadLevel("Title");
            Assert.True(TestWorld.RunUntil(() => Application.loadedLevelName == "Title"));
            TestWorld.Tap("BeginAnimation ClickSkipAnimation");
            TalkUntil(() => Step4.Root.activeSelf);
            TestWorld.Run(0.5f);
            Name("Dane", "SetNextStep");
            Assert.True(TestWorld.RunUntil(() => !Step4.Root.activeSelf));
            Assert.Equal("Dane", w.Player.name);
        }
    }
}
