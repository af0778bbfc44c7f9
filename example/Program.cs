// The start: does the host's part that the Unity engine and its editor played. It holds the build settings,
// builds each scene in code with its inspector fields set, reads typed commands for keys, mouse clicks and
// contacts, runs frames and prints one line for what the screen would show.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Loads build index 0, the menu, and prints its state line before any command is read.
Host.Start();
Console.WriteLine(Host.State());
string line;
// The loop ends at end of input or once a script has called Application.Quit, which sets
// Engine.quit; the command that quits therefore prints nothing.
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    string shown = Host.Run(line);
    if (!Engine.quit) Console.WriteLine(shown);
}

/// <summary>
/// Plays the part of editor and player: builds each scene's objects when it loads, turns typed
/// commands into input, contacts or button calls, and reports the state line.
/// </summary>
public static class Host
{
    /// <summary>The one VectorValue asset that every scene shares.</summary>
    public static VectorValue store;

    public static void Start()
    {
        // Makes float.TryParse in wait and the 0.00 positions in At use a dot, whatever the
        // machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Made anew on every Start, so a restart begins with a fresh store; every scene builder
        // hands this one instance to its scripts, which is how values survive a scene load.
        store = ScriptableObject.CreateInstance<VectorValue>();
        // Array order is the build index: Menu, at 0, is what Engine.Start loads, and
        // SceneManager.LoadScene by name looks the name up here.
        Engine.buildList = new (string, Action)[]
        {
            ("Menu", Menu), ("Plan2", Plan2), ("M21", M21), ("Death", Death), ("Victory", Victory), ("Matsalen", Matsalen),
        };
        Engine.Start();
    }

    /// <summary>Carries out one command and returns the state line, or what is wrong with the command.</summary>
    public static string Run(string command)
    {
        // RemoveEmptyEntries lets extra spaces pass; an empty line gives no words, FirstOrDefault
        // yields null and the default case answers.
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            // One frame is 1/60 s, so seconds become rounded frames: wait 2.5 runs 150 frames,
            // wait 0.02 runs one (1.2 rounds to 1), wait 0 runs none; a quit stops the loop early.
            case "wait" when words.Length == 2 && float.TryParse(words[1], out float seconds) && seconds >= 0:
                for (int i = 0; i < Math.Round(seconds * 60) && !Engine.quit; i++) Engine.RunFrame();
                break;
            // An axis keeps its value until set again and runs no frame by itself, so only a later
            // wait moves anything.
            case "axis" when words.Length == 3 && words[1] is "Horizontal" or "Vertical" && words[2] is "-1" or "0" or "1":
                Engine.axes[words[1]] = int.Parse(words[2]);
                break;
            // IsDefined rejects numbers that TryParse accepts but that name no key; the key is
            // down for exactly one frame, since RunFrame clears keysDown at its end.
            case "key" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key) && Enum.IsDefined(key):
                Engine.keysDown.Add(key);
                Engine.RunFrame();
                break;
            // With one name the other side is the Player; contact messages are delivered at once,
            // and the frame after lets destroys and scene loads take effect.
            case "touch" when words.Length is 2 or 3:
                GameObject a = GameObject.Find(words[1]), b = GameObject.Find(words.Length == 3 ? words[2] : "Player");
                if (a == null || b == null) return "no such object here: " + (a == null ? words[1] : words[2]);
                Engine.Contact(a, b);
                Engine.RunFrame();
                break;
            case "click" when words.Length == 2:
                // Looks at the first script of each active object in creation order and takes the
                // first whose class itself declares a public parameterless method of that name;
                // the method is called directly, as a UI button would, then one frame runs.
                MonoBehaviour button = Engine.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<MonoBehaviour>())
                    .FirstOrDefault(m => Button(m, words[1]) != null);
                if (button == null) return "no button here: " + words[1];
                Button(button, words[1]).Invoke(button, null);
                Engine.RunFrame();
                break;
            default:
                return "unknown command: " + command + " (wait S, axis Horizontal|Vertical -1|0|1, key K, touch A [B], click M)";
        }
        return State();
    }

    /// <summary>
    /// DeclaredOnly keeps inherited methods such as StopAllCoroutines from counting as buttons; a
    /// null script gives null.
    /// </summary>
    static MethodInfo Button(MonoBehaviour m, string name) =>
        m?.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);

    /// <summary>The scene, and in a game scene what its screen shows.</summary>
    public static string State()
    {
        // Menu, Death and Victory have no Player, so their state is just the scene name.
        string state = SceneManager.GetActiveScene().name;
        GameObject body = GameObject.Find("Player");
        if (body == null) return state;
        PlayerMovement player = body.GetComponent<PlayerMovement>();
        DialogueManager box = UnityEngine.Object.FindObjectOfType<DialogueManager>();
        // The order matches the slot indices hasObject takes and the slot names Floor gives the
        // inventory's children.
        string[] items = { "pen", "laptop", "book" };
        state += $" | {GameObject.Find("timeText").GetComponent<Text>().text} | health {player.getHealth()} | milestone {player.getMilestone()}"
            + $" | player {At(body)} | items [{string.Join(" ", items.Where((item, i) => player.inventory.hasObject(i)))}]"
            + $" | bag {(player.inventory.GetComponent<Image>().enabled ? "shown" : "hidden")}"
            + $" | dialogue {(box.animator.GetBool("IsOpen") ? $"open {box.nameText.text}: {box.dialogueText.text}" : "closed")}"
            + $" | footsteps {(UnityEngine.Object.FindObjectOfType<AudioManager>().sounds[0].source.isPlaying ? "on" : "off")}";
        // In Plan2 this lists the Teacher, the only object built with the Enemy tag.
        foreach (GameObject enemy in Engine.objects.Where(o => o.activeSelf && o.CompareTag("Enemy")))
            state += $" | {enemy.name} {At(enemy)}";
        return state;
    }

    static string At(GameObject o) => $"({o.transform.position.x:0.00}, {o.transform.position.y:0.00})";

    static void Menu() => new GameObject("MainMenu").AddComponent<MainMenu>().playerStorage = store;

    static void Plan2()
    {
        PlayerMovement player = Floor();
        Thing("Pencil", "Pencil");
        Thing("Laptop", "Laptop");
        Thing("Book", "Book");
        // A trigger, so a touch by the Player sends OnTriggerEnter2D rather than a collision
        // message.
        GameObject teacher = Thing("Teacher", "Enemy", true);
        teacher.transform.position = new Vector3(-20, -10, 0);
        teacher.AddComponent<EnemyMovment>();
        // The Student, like the NPCs in M21, has a solid collider, so a touch with the Player
        // sends OnCollisionEnter2D with a Collision2D.
        Thing("Student").AddComponent<NpcInteract>().dialogues = Talk("Elev", "Hej! Har du sett min penna?", "Den låg vid trappan.");
        // Each door gets the player, inventory, clock and store so that its script can write the
        // run into the store before a load.
        LoadSceneToM21 toM21 = Thing("DoorM21", trigger: true).AddComponent<LoadSceneToM21>();
        toM21.playerm = player;
        toM21.inventory = player.inventory;
        toM21.playerStorage = store;
        toM21.clock = player.clock;
        LoadSceneToMatsal toMatsal = Thing("DoorMatsalen", trigger: true).AddComponent<LoadSceneToMatsal>();
        toMatsal.playerm = player;
        toMatsal.inventory = player.inventory;
        toMatsal.playerStorage = store;
        toMatsal.clock = player.clock;
        Thing("Exit", trigger: true).AddComponent<LoadScenetoMenu>();
    }

    static void M21()
    {
        PlayerMovement player = Floor();
        Thing("Tomten").AddComponent<NpcInteract>().dialogues = Talk("Tomten", "God jul! Sista lektionen börjar nu.");
        Thing("Lars").AddComponent<NpcInteract>().dialogues = Talk("Lars", "Kom tillbaka efter lunch.");
        Back(player);
    }

    static void Matsalen()
    {
        PlayerMovement player = Floor();
        Thing("Food", "Heal");
        Back(player);
    }

    /// <summary>The door back to Plan2, which saves the clock and items.</summary>
    static void Back(PlayerMovement player)
    {
        BackToPlan2 back = Thing("Door", trigger: true).AddComponent<BackToPlan2>();
        back.playerStorage = store;
        back.inventory = player.inventory;
        back.clock = player.clock;
    }

    static void Death()
    {
        new GameObject("GameOver").AddComponent<gameOver>();
        new GameObject("QuitButton").AddComponent<quitMenu>();
    }

    static void Victory() => new GameObject("Victory").AddComponent<victory>();

    /// <summary>What Plan2, M21 and Matsalen share: the clock, health bar, inventory, sound, dialogue box and player.</summary>
    static PlayerMovement Floor()
    {
        // The clock's children are found by name: State looks up timeText, and tests look up
        // hourHand and minuteHand through the clock's transform.
        ClockUI clock = new GameObject("Clock").AddComponent<ClockUI>();
        clock.position = store;
        Child(clock.gameObject, "hourHand");
        Child(clock.gameObject, "minuteHand");
        Child(clock.gameObject, "timeText").AddComponent<Text>();

        healthbar1 bar = new GameObject("HealthBar").AddComponent<healthbar1>();
        bar.slider = bar.gameObject.AddComponent<Slider>();
        // The slider clamps its value to 0..100; the gradient runs red at 0, yellow at 0.5, green
        // at 1, so 90 health, 0.9 of the way, blends yellow into green with t 0.8, giving red 0.2.
        bar.slider.maxValue = 100;
        bar.fill = bar.gameObject.AddComponent<Image>();
        bar.gradient = new Gradient { colorKeys = new[] {
            new GradientColorKey(new Color(1, 0, 0), 0), new GradientColorKey(new Color(1, 1, 0), 0.5f), new GradientColorKey(new Color(0, 1, 0), 1) } };
        bar.playerStorage = store;

        inventorynew inventory = new GameObject("Inventory").AddComponent<inventorynew>();
        // The bag image starts disabled, so State reports the bag hidden until a script enables
        // it.
        inventory.gameObject.AddComponent<Image>().enabled = false;
        foreach (string item in new[] { "pen", "laptop", "book" }) Child(inventory.gameObject, item).AddComponent<Image>();

        new GameObject("AudioManager").AddComponent<AudioManager>().sounds = new[] {
            new Sound { name = "Footsteps", clip = new AudioClip(), volume = 1, pitch = 1, loop = true } };

        DialogueManager box = new GameObject("DialogueBox").AddComponent<DialogueManager>();
        box.nameText = Child(box.gameObject, "nameText").AddComponent<Text>();
        box.dialogueText = Child(box.gameObject, "dialogueText").AddComponent<Text>();
        // An Animator with no IsOpen set reads false, so the box reports closed until a script
        // opens it.
        box.animator = box.gameObject.AddComponent<Animator>();

        // Named and tagged Player: State and a one-name touch find it by that name, and its
        // collider is solid.
        GameObject body = Thing("Player", "Player");
        PlayerMovement player = body.AddComponent<PlayerMovement>();
        player.rb = body.AddComponent<Rigidbody2D>();
        player.animator = body.AddComponent<Animator>();
        player.healthBar = bar;
        player.clock = clock;
        player.inventory = inventory;
        player.position = store;
        player.dialogues = Talk("Läraren", "Här går vi, vi springer inte.", "Nu får du gå vidare.");
        player.dialogueText = box.dialogueText;
        // Clock and player point at each other, and both also read the shared store.
        clock.playerm = player;
        return player;
    }

    /// <summary>
    /// Every Thing gets a Collider2D because Engine.Contact ignores a pair where either side lacks
    /// one; trigger decides between trigger and collision messages.
    /// </summary>
    static GameObject Thing(string name, string tag = "Untagged", bool trigger = false)
    {
        GameObject thing = new GameObject(name) { tag = tag };
        thing.AddComponent<Collider2D>().isTrigger = trigger;
        return thing;
    }

    /// <summary>
    /// The child also joins the scene's object list, so GameObject.Find reaches it by name;
    /// SetParent only records it and does not move it.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    static Dialogues Talk(string name, params string[] sentences) => new Dialogues { name = name, sentences = sentences };
}
