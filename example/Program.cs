// Plays the host's part that the Unity engine would: builds each scene when it loads, clicks the
// buttons, drags the stick, delivers contacts as the physics engine would and runs the frames.
// The game's scripts do the rest; each line shows what the game's own objects then hold.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Each finished load runs Scenes.Build with the new build index, so every scene's objects exist
// before that scene's first frame.
SceneManager.sceneLoaded += (scene, mode) => Scenes.Build(scene.buildIndex);
// The load is only pending here; nothing is built until the end of the next frame.
SceneManager.LoadScene(0);
// Two frames are needed: the first ends by finishing the pending load and building the scene, and
// the second runs Awake, then Start and Update, of the scripts just added.
Scenes.Run(2);
Scenes.Show("title");
// If Begin asks for a scene load, it takes effect at the end of the next frame, so the menu's own
// scene is still active until Run is called.
GameObject.Find("Menu").GetComponent<MenuContral>().Begin();
Scenes.Run(2);
Scenes.Show("Begin");
GameObject.Find("ChooseLevel").GetComponent<ChooseLevel>().NewGamestart();
Scenes.Run(2);
// PlayerPrefs.GetInt gives 0 for a key that was never set, so an unsaved level reads as 0.
Scenes.Show($"New game: saved level {PlayerPrefs.GetInt("level")}, money {GameObject.Find("Money").GetComponent<Text>().text}");
ChooseLevel choose = GameObject.Find("ChooseLevel").GetComponent<ChooseLevel>();
choose.ContinueGame();
// The five level buttons come from LevelSelect, so indexes 0 and 1 are the first two levels.
Scenes.Show($"Continue: level 1 button interactable {choose.level[0].interactable}, level 2 button {choose.level[1].interactable}");
// Build treats every index other than 0 and 1 as a level, so index 2 gets the objects from Level.
choose.ButtonLevel(2);
Scenes.Run(2);
Scenes.Show($"level 1: speed {GameManager.playerMoveSpeed}, up force {GameManager.playerUpForce}, jumps {GameManager.jumpNum}");
GameObject player = GameObject.Find("Player");
Rigidbody2D body = player.GetComponent<Rigidbody2D>();
Animator anim = player.GetComponent<Animator>();
// The stick is made at the origin with radius 100, so a drag to (100, 0) gives axes (1, 0), and a
// longer drag is scaled back to length 1.
Joystick stick = GameObject.Find("Joystick").GetComponent<Joystick>();
stick.Drag(new Vector2(100, 0));
Scenes.Run(1);
// Animator.StringToHash gives the same id for the same name within one run, so this reads the
// parameter the scripts set under "walk".
Scenes.Show($"stick right: velocity {body.velocity}, walk {anim.GetBool(Animator.StringToHash("walk"))}");
stick.Release();
Scenes.Run(1);
Scenes.Show($"stick released: velocity {body.velocity}, walk {anim.GetBool(Animator.StringToHash("walk"))}");
// Calling Jump0 directly stands in for the jump button; one frame then lets Update react before
// the velocity is read.
player.GetComponent<PlayerMovement>().Jump0();
Scenes.Run(1);
Scenes.Show($"Jump0: velocity {body.velocity}, jump sound {GameObject.Find("AudioManager").GetComponent<AudioManager>().jumpAudio.isPlaying}");
BoxCollider2D feet = player.GetComponent<BoxCollider2D>();
// The player's collider is passed as the trigger argument, as the physics engine passes the other
// collider; a handler without a parameter is called without it.
GameObject.Find("Sign").SendMessage("OnTriggerEnter2D", feet);
// GameObject.Find only sees objects active in the hierarchy, so the inactive Guide0 panel reads as
// null until something activates it.
Scenes.Show($"guide sign entered: guide shown {GameObject.Find("Guide0") != null}");
GameObject.Find("Sign").SendMessage("OnTriggerExit2D", feet);
Scenes.Show($"guide sign left: guide shown {GameObject.Find("Guide0") != null}");
GameObject.Find("BombPickup").SendMessage("OnTriggerEnter2D", feet);
Scenes.Run(1);
Scenes.Show($"bomb picked up: bombs {GameObject.Find("Bombs").GetComponent<Text>().text}, pickup left {GameObject.Find("BombPickup") != null}");
player.GetComponent<PlayerAttack>().StoneAttack();
Scenes.Run(1);
// Instantiate names each copy after its prefab with "(Clone)" appended and makes it live, so Find
// reaches the thrown stone but never the prefab.
GameObject stone = GameObject.Find("Stone(Clone)");
Scenes.Show($"StoneAttack: stone at {stone.transform.position}, velocity {stone.GetComponent<Rigidbody2D>().velocity}, bombs {GameObject.Find("Bombs").GetComponent<Text>().text}");
// The Collision2D carries the enemy object, which has the "amary" tag and no collider of its own.
stone.SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.Find("Enemy")));
Scenes.Show($"stone hits the enemy: blast radius {stone.GetComponent<CircleCollider2D>().radius}, explosion shown {GameObject.Find("Explosion(Clone)") != null}");
GameObject spike = GameObject.Find("Spike");
// Moving the player onto the spike at (8, 0.5) stands in for walking there; the contacts below are
// delivered by hand.
player.transform.position = spike.transform.position;
// Each pass sends one spike contact, and the loop stops once the static hp is no longer above 0.
while (PlayerHealth.hp > 0)
{
    player.SendMessage("OnCollisionEnter2D", new Collision2D(spike));
    Scenes.Show($"spike contact: hp {PlayerHealth.hp}, loss panel {GameObject.Find("Loss") != null}");
}
// Fifteen frames of 0.1 s move the clock 1.5 s, so timers and delayed destroys due within that
// time run, with a 1e-6 tolerance on the due time.
Scenes.Run(15);
Scenes.Show($"1.5 s later: player left {GameObject.Find("Player") != null}");

/// <summary>
/// The scenes by build index, with the objects and inspector values their scripts expect.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Layer numbers, not masks: a mask is 1 shifted left by the layer, so 8 gives 256 and 9 gives
    /// 512.
    /// </summary>
    public const int GroundLayer = 8;
    public const int HarmLayer = 9;

    /// <summary>
    /// Every frame advances Time.deltaTime and the host clock by 0.1 s.
    /// </summary>
    public static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Host.Frame(0.1f);
        }
    }

    /// <summary>
    /// The prefix is the build index of the active scene, which changes only at the end of a frame
    /// that finishes a load.
    /// </summary>
    public static void Show(string step)
    {
        System.Console.WriteLine($"[scene {SceneManager.GetActiveScene().buildIndex}] {step}");
    }

    /// <summary>
    /// The object is live when the component is added, so the component is queued for Awake in the
    /// next frame rather than woken here.
    /// </summary>
    public static T Make<T>(string name, float x = 0, float y = 0) where T : Component, new()
    {
        GameObject made = new GameObject(name);
        made.transform.position = new Vector2(x, y);
        return made.AddComponent<T>();
    }

    /// <summary>
    /// Index 0 is the title, 1 the level select, and any other index builds the same level.
    /// </summary>
    public static void Build(int index)
    {
        if (index == 0)
        {
            Make<GameManager>("GameManager");
            Make<MenuContral>("Menu");
        }
        else if (index == 1)
        {
            LevelSelect();
        }
        else
        {
            Level();
        }
    }

    static void LevelSelect()
    {
        ChooseLevel choose = Make<ChooseLevel>("ChooseLevel");
        // Each level button also carries an Image, whose sprite can take one of the two sprites
        // set below.
        choose.level = new Button[5];
        for (int i = 0; i < choose.level.Length; i++)
        {
            choose.level[i] = Make<Button>("Level" + i);
            choose.level[i].gameObject.AddComponent<Image>();
        }
        choose.sprites = new[] { new Sprite { name = "locked" }, new Sprite { name = "open" } };
        // Indexes 0 to 3 are written into ChooseLevel's own arrays, so those arrays must already
        // hold at least four slots.
        for (int i = 0; i < 4; i++)
        {
            choose.slidersUI[i] = Make<Slider>("Slider" + i);
            choose.upgradeMoney[i] = Make<Text>("Price" + i);
            choose.buttons_Update[i] = Make<Button>("Upgrade" + i);
        }
        choose.text_money = Make<Text>("Money");
        Make<Button>("Button_con");
    }

    /// <summary>
    /// A panel starts inactive, so Find misses it until a script calls SetActive(true).
    /// </summary>
    static GameObject Panel(string name)
    {
        GameObject panel = new GameObject(name);
        panel.SetActive(false);
        return panel;
    }

    static void Level()
    {
        // The canvas sits on an object named "Contral"; its Awake calls GameManager.startLoadScene
        // in the next frame.
        UICanvas canvas = Make<UICanvas>("Contral");
        canvas.win = Panel("Win");
        canvas.loss = Panel("Loss");
        canvas.guides = new[] { Panel("Guide0") };
        canvas.reward = 100;
        // Every static AudioManager call plays through the instance whose Awake ran last, so each
        // of the seven sources is set before that Awake runs.
        AudioManager audio = Make<AudioManager>("AudioManager");
        audio.walkAudio = audio.gameObject.AddComponent<AudioSource>();
        audio.jumpAudio = audio.gameObject.AddComponent<AudioSource>();
        audio.bloodAudio = audio.gameObject.AddComponent<AudioSource>();
        audio.harmAudio = audio.gameObject.AddComponent<AudioSource>();
        audio.dieAudio = audio.gameObject.AddComponent<AudioSource>();
        audio.explosionAudio = audio.gameObject.AddComponent<AudioSource>();
        audio.stubAudio = audio.gameObject.AddComponent<AudioSource>();

        // The tag is set at construction, before any component is added, so tag lookups find the
        // player from its first frame.
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Rigidbody2D>();
        BoxCollider2D body = player.AddComponent<BoxCollider2D>();
        // Size 1 by 2 with offset (0, 1) puts the box from (-0.5, 0) to (0.5, 2) for a player at
        // the origin, so its bottom edge lies exactly on the ground's top at y 0 and the overlap
        // test counts it as touching.
        body.size = new Vector2(1, 2);
        body.offset = new Vector2(0, 1);
        player.AddComponent<Animator>();
        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        movement.js = Make<Joystick>("Joystick");
        // Masks for the layers set on the ground and the spike below: 256 and 512.
        movement.groundLayer = 1 << GroundLayer;
        movement.harmLayer = 1 << HarmLayer;
        PlayerAttack attack = player.AddComponent<PlayerAttack>();
        // A prefab is kept out of the live list, so its components are never woken; Instantiate
        // copies them and runs Awake on the copies.
        attack.stone = Host.Prefab("Stone");
        attack.stone.AddComponent<Rigidbody2D>();
        attack.stone.AddComponent<CircleCollider2D>();
        attack.stone.AddComponent<Stone>().explosion = Host.Prefab("Explosion");
        attack.blood = Host.Prefab("Blood");
        attack.bi = Make<Text>("Bombs");
        player.AddComponent<PlayerHealth>();

        // The ground is centred at y -0.5 and is 40 by 1, so it spans x -20 to 20 and y -1 to 0.
        BoxCollider2D ground = Make<BoxCollider2D>("Ground", 0, -0.5f);
        ground.size = new Vector2(40, 1);
        ground.gameObject.layer = GroundLayer;
        // The spike keeps the default 1 by 1 size, so it spans x 7.5 to 8.5 and y 0 to 1.
        BoxCollider2D spike = Make<BoxCollider2D>("Spike", 8, 0.5f);
        spike.gameObject.layer = HarmLayer;
        // The sign at x 2 gets the canvas object and the pickup is at x 4, both between the
        // player's start and the spike.
        Make<PlayerGuide>("Sign", 2).uIcan = canvas.gameObject;
        Make<PlusBomb>("BombPickup", 4);
        new GameObject("Enemy") { tag = "amary" }.transform.position = new Vector2(12, 0);
    }
}
