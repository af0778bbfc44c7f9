/*
 * Checks the game end to end by sending the same typed commands the console host reads, then
 * reading scene objects, the shared store and the state line. Host and Engine keep static state,
 * so tests run one at a time and each begins with Host.Start, which reloads the menu with a fresh
 * store. Walking, the clock, hunger, items, doors, milestones, dialogue, the teacher and both
 * endings are each covered.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game in Menu as example/ does, drives it with the same typed commands, then reads the objects.
public class JobTests
{
    /// <summary>
    /// Only the last command's state line comes back; with no commands the result is null.
    /// </summary>
    static string Run(params string[] commands)
    {
        string state = null;
        foreach (string command in commands) state = Host.Run(command);
        return state;
    }

    /// <summary>
    /// After this the active scene is Plan2, with the Player at the position the menu stored.
    /// </summary>
    static void Play()
    {
        Host.Start();
        Run("click PlayGame");
    }

    /// <summary>
    /// GameObject.Find gives null for a missing or inactive object, so this throws a
    /// NullReferenceException there.
    /// </summary>
    static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
    static PlayerMovement Player => Find<PlayerMovement>("Player");
    static string Scene => SceneManager.GetActiveScene().name;
    static string Clock => Find<Text>("timeText").text;
    static Vector3 At(string name) => GameObject.Find(name).transform.position;
    static DialogueManager Box => Find<DialogueManager>("DialogueBox");
    static bool Open => Box.animator.GetBool("IsOpen");

    [Fact]
    public void MenuResetsAPlayedRunStartsPlan2AndQuits()
    {
        Play();
        // Collects all three items and goes through DoorM21 before going back to the menu, so the
        // values asserted next are ones the menu has reset.
        Run("touch Pencil", "touch Laptop", "touch Book", "touch DoorM21", "wait 2", "key Escape");
        Assert.Equal("Menu", Scene);
        VectorValue store = Host.store;
        // day is a fraction of 24 hours, as the deadline test builds it: 0.334 × 24 ≈ 8.02 hours,
        // just after 08:00.
        Assert.Equal((-27f, -6f, 100, 0.334f, 0), (store.initialValue.x, store.initialValue.y, store.health, store.day, store.milestone));
        Assert.False(store.pen || store.laptop || store.book);
        Run("click PlayGame");
        Assert.Equal(("Plan2", -27f, -6f), (Scene, At("Player").x, At("Player").y));
        Run("key Escape");
        // Debug.Log and print write to Console, so the log is captured here and restored in
        // finally to keep later tests printing.
        TextWriter output = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            Run("click QuitGame");
        }
        finally
        {
            Console.SetOut(output);
        }
        Assert.Contains("QUIT!", log.ToString());
        Assert.True(Engine.quit);
    }

    [Fact]
    public void AxesWalkThePlayerWithAnimationAndFootsteps()
    {
        Play();
        // One second is 60 frames; x goes from -27 to about -22, about five units a second.
        Assert.Contains("footsteps on", Run("axis Horizontal 1", "wait 1"));
        Assert.InRange(At("Player").x, -22.2f, -21.8f);
        Animator animator = Find<Animator>("Player");
        Assert.Equal((1f, 1f), (animator.GetFloat("Horizontal"), animator.GetFloat("Speed")));
        Assert.Contains("footsteps off", Run("axis Horizontal 0", "wait 0.1"));
        Assert.Equal(0f, animator.GetFloat("Speed"));
        Assert.Contains("footsteps on", Run("axis Vertical -1", "wait 1"));
        Assert.InRange(At("Player").y, -11.2f, -10.8f);
        Assert.Equal(-1f, animator.GetFloat("Vertical"));
    }

    [Fact]
    public void ClockTurnsOneMinuteEach125Seconds()
    {
        Play();
        // The clock starts about a minute past eight; 12.5 s adds ten minutes, one per 1.25 s, so
        // it reads 08:10 and not 08:11.
        Run("wait 12.5");
        Assert.Equal("08:10", Clock);
        Transform clock = GameObject.Find("Clock").transform;
        // The ranges fit 15 degrees per hour and 6 per minute: 8.18 hours × 15 ≈ 122.7, and 10.9
        // minutes × 6 ≈ 65.
        Assert.InRange(clock.Find("hourHand").eulerAngles.z, -123f, -122.5f);
        Assert.InRange(clock.Find("minuteHand").eulerAngles.z % 360, -66.5f, -60f);
    }

    [Fact]
    public void HungerLowersHealthByMilestoneAndTheBarFollows()
    {
        Play();
        // One frame is enough for the first drop to 95; the next drop to 90 comes between 2.5 and
        // 2.6 s later.
        Run("wait 0.02");
        Assert.Equal(95, Player.getHealth());
        Run("wait 2.5");
        Assert.Equal(95, Player.getHealth());
        Run("wait 0.1");
        Assert.Equal(90, Player.getHealth());
        Assert.Equal(90f, Find<Slider>("HealthBar").value);
        Color fill = Find<Image>("HealthBar").color;
        // 90 of 100 evaluates the bar's gradient at 0.9, blending yellow and green with t 0.8, so
        // red is 0.2 and green stays 1.
        Assert.Equal((0.2f, 1f), ((float)Math.Round(fill.r, 3), fill.g));

        // With milestone 1 reached the drop takes a quarter, in integers, every 2.5 s: 90 would
        // become 90 − 22 = 68.
        Run("touch Pencil", "touch Laptop", "touch Book", "touch DoorM21", "wait 0.1");
        int health = Player.getHealth();
        Run("wait 1.25");
        Assert.Equal(health, Player.getHealth());
        Run("wait 1.25");
        Assert.Equal(health - health / 4, Player.getHealth());
    }

    [Fact]
    public void TouchedItemsFillTheirSlotsAndFoodHeals()
    {
        Play();
        Run("touch Laptop");
        Assert.Null(GameObject.Find("Laptop"));
        inventorynew inventory = Player.inventory;
        Assert.Equal((false, true, false), (inventory.hasObject(0), inventory.hasObject(1), inventory.hasObject(2)));
        Run("touch Pencil", "touch Book");
        Assert.True(inventory.hasObject(0) && inventory.hasObject(2));
        Run("touch DoorMatsalen", "wait 5");
        Assert.True(Player.getHealth() < 100);
        Run("touch Food");
        Assert.Equal(100, Player.getHealth());
        // Food is removed at the end of the frame it is touched, so Find gives null afterwards.
        Assert.Null(GameObject.Find("Food"));
    }

    [Fact]
    public void DoorsCarryTheRunBetweenScenes()
    {
        Play();
        // A door touched by the Teacher instead of the Player loads nothing.
        Run("touch DoorM21 Teacher");
        Assert.Equal("Plan2", Scene);
        Run("axis Horizontal 1", "wait 1", "axis Horizontal 0", "touch Pencil", "wait 5");
        Vector3 before = At("Player");
        (float day, int health) = (Find<ClockUI>("Clock").day, Player.getHealth());
        Run("touch DoorM21");
        VectorValue store = Host.store;
        Assert.Equal(("M21", 0f, 4f), (Scene, At("Player").x, At("Player").y));
        // The store keeps a return point 0.7 right of where the Player touched DoorM21, plus
        // health, items and the clock's day.
        Assert.Equal((before.x + 0.7f, before.y, health, true, day), (store.initialValue.x, store.initialValue.y, store.health, store.pen, store.day));
        Run("wait 5");
        day = Find<ClockUI>("Clock").day;
        Run("touch Door");
        Assert.Equal(("Plan2", before.x + 0.7f, before.y, day), (Scene, At("Player").x, At("Player").y, Find<ClockUI>("Clock").day));
        Assert.True(Player.inventory.hasObject(0));
        before = At("Player");
        Run("touch DoorMatsalen");
        Assert.Equal(("Matsalen", -16.44f, 0.86f), (Scene, At("Player").x, At("Player").y));
        // For DoorMatsalen the return point lies 0.7 above the Player instead.
        Assert.Equal((before.x, before.y + 0.7f), (store.initialValue.x, store.initialValue.y));
        Run("touch Door", "touch Exit");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void MilestonesFollowItemsLunchAndLastLesson()
    {
        Play();
        Run("touch DoorM21");
        Assert.Equal(0, Player.getMilestone());
        // ?? gives null only if neither NPC is found, that is, both are inactive at milestone 0.
        Assert.Null(GameObject.Find("Tomten") ?? GameObject.Find("Lars"));
        Run("touch Door", "touch Pencil", "touch Laptop", "touch Book", "touch DoorM21", "wait 0.1");
        Assert.Equal((1, "11:00"), (Player.getMilestone(), Clock));
        Assert.Null(GameObject.Find("Tomten"));
        Assert.NotNull(GameObject.Find("Lars"));
        Run("touch Door", "touch DoorMatsalen", "wait 0.1");
        Assert.Equal((2, "12:00"), (Player.getMilestone(), Clock));
        Run("touch Door", "touch DoorM21", "wait 0.1");
        Assert.Equal(3, Player.getMilestone());
        Assert.NotNull(GameObject.Find("Tomten"));
        Assert.Null(GameObject.Find("Lars"));
        Run("touch Door", "wait 0.02");
        // Leaving M21 at milestone 3 loads Victory within one frame.
        Assert.Equal("Victory", Scene);
    }

    [Fact]
    public void HungerEndsTheRunAt0851()
    {
        Play();
        // At 08:50 health is 15, and one more second of hunger ends the run.
        Run("wait 62");
        Assert.Equal(("Plan2", "08:50", 15), (Scene, Clock, Player.getHealth()));
        Run("wait 1");
        Assert.Equal("Death", Scene);
    }

    [Fact]
    public void EachMilestoneEndsTheRunAtItsOwnDeadlineHour()
    {
        foreach ((int milestone, int hour) in new[] { (0, 9), (1, 12), (2, 13) })
        {
            // The store is set after Host.Start has loaded the menu, so the menu's reset has
            // already run and the values reach Plan2.
            Host.Start();
            Host.store.milestone = milestone;
            // Starts 0.02 hours, 1.2 clock minutes, before the deadline: one second adds 0.8
            // minutes and leaves the run alive, the second passes the hour.
            Host.store.day = (hour - 0.02f) / 24;
            Run("click PlayGame", "wait 1");
            Assert.Equal("Plan2", Scene);
            Run("wait 1");
            Assert.Equal("Death", Scene);
        }
    }

    [Fact]
    public void DeathAndVictoryReturnToTheMenu()
    {
        foreach ((string end, string scene) in new[] { ("GameOver", "Death"), ("GameWin", "Victory") })
        {
            Play();
            // The end scenes wait about 35 s: still there at 34.9, back in the menu by 35.1.
            Run("click " + end, "wait 34.9");
            Assert.Equal(scene, Scene);
            Run("wait 0.2");
            Assert.Equal("Menu", Scene);
            Run("click PlayGame", "click " + end, "key Escape");
            Assert.Equal("Menu", Scene);
        }
        Play();
        // quitGame on the Death scene also goes back to the menu.
        Run("click GameOver", "click quitGame");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void StudentTalksSentenceBySentence()
    {
        Play();
        Run("touch Student");
        Assert.Equal((true, "Elev"), (Open, Box.nameText.text));
        Run("key Space");
        // The sentence appears one letter per frame: H in the key's frame, Hej! after three more.
        Assert.Equal("H", Box.dialogueText.text);
        Run("wait 0.05");
        Assert.Equal("Hej!", Box.dialogueText.text);
        Run("key Space", "wait 1");
        Assert.Equal("Den låg vid trappan.", Box.dialogueText.text);
        Run("key Space");
        Assert.False(Open);
        // A second touch does not reopen the box; only the TriggerDialogues button does.
        Run("touch Student");
        Assert.False(Open);
        Run("click TriggerDialogues");
        Assert.True(Open);
    }

    [Fact]
    public void TeacherSlowsThePlayerForSevenSecondsAndScolds()
    {
        Play();
        Run("touch Teacher", "axis Horizontal 1", "wait 6.9");
        Assert.Equal((true, "Läraren", ""), (Open, Box.nameText.text, Box.dialogueText.text));
        float x = At("Player").x;
        // While slowed the Player covers about 7 units in 6.9 s, roughly one a second, against
        // five at full speed.
        Assert.InRange(x, -20.3f, -19.9f);
        Run("wait 1.1");
        // Once the seven seconds end, full speed gives 5 to 5.3 units in the remaining 1.1 s, and
        // the scolding text starts.
        Assert.InRange(At("Player").x - x, 5f, 5.3f);
        Assert.StartsWith("Här", Box.dialogueText.text);

        foreach ((int milestone, string line) in new[] { (1, "till matsalen"), (2, "till M21") })
        {
            Host.Start();
            Host.store.milestone = milestone;
            Run("click PlayGame", "touch Teacher");
            // With a later milestone the teacher's line names the next place to go.
            Assert.Contains(line, Box.dialogueText.text);
        }
    }

    [Fact]
    public void TeacherPatrolsARectangle()
    {
        Play();
        // From (-20, -10) the teacher goes up, right, down, left and up again, two units a second:
        // 10 units in 5 s, 4 in 2 s.
        foreach ((string wait, float x, float y) in new[] { ("wait 5", -20f, 0f), ("wait 2", -16f, 0f), ("wait 5", -16f, -10f), ("wait 2", -20f, -10f), ("wait 1", -20f, -8f) })
        {
            Run(wait);
            Assert.InRange(At("Teacher").x, x - 0.1f, x + 0.1f);
            Assert.InRange(At("Teacher").y, y - 0.1f, y + 0.1f);
        }
    }

    [Fact]
    public void EscapeInAGameSceneLoadsTheMenu()
    {
        Play();
        Run("touch DoorMatsalen", "key Escape");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void IKeyShowsThenHidesTheBag()
    {
        Play();
        Assert.Contains("bag shown", Run("key I"));
        Assert.Contains("bag hidden", Run("key I"));
    }

    [Fact]
    public void AWrongCommandSaysWhatIsWrongAndTheGameGoesOn()
    {
        Play();
        Assert.StartsWith("unknown command: axis Sideways 1", Host.Run("axis Sideways 1"));
        Assert.Equal("no such object here: Nope", Host.Run("touch Nope"));
        // Wrong commands run no frame; wait 0 runs none either but still answers with the Plan2
        // state line.
        Assert.StartsWith("Plan2 |", Host.Run("wait 0"));
    }
}
