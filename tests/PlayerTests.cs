/*
 * Plays the character in a fresh level through the joystick, direct calls to its movement and
 * attack methods, and SendMessage for the physics callbacks. Each test then reads velocity,
 * facing, animator flags, collider size, health, sounds and spawned clones. Play.Lasts checks how
 * many frames an object survives.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests
{
    static GameObject Player => GameObject.Find("Player");
    static Joystick Stick => Play.Get<Joystick>("Joystick");
    static Animator Anim => Player.GetComponent<Animator>();
    static Rigidbody2D Body => Player.GetComponent<Rigidbody2D>();
    static BoxCollider2D Feet => Player.GetComponent<BoxCollider2D>();

    static bool Flag(string name)
    {
        return Anim.GetBool(Animator.StringToHash(name));
    }

    /// <summary>
    /// Added to the scene's enemy so the test can see the stone's blast call explosion by name.
    /// </summary>
    class Target : MonoBehaviour
    {
        public bool exploded;

        void explosion()
        {
            exploded = true;
        }
    }

    [Fact]
    public void StickWalksAndTurnsPastTheDeadZoneAndStandsInsideIt()
    {
        Play.Open(2);
        // A drag of 21 to the left walks at speed 3 and turns the sprite left. A drag of 19 to the
        // right falls inside the dead zone, so the player stops, keeps facing left and the walk
        // sound ends.
        Stick.Drag(new Vector2(-21, 0));
        Scenes.Run(1);
        Assert.Equal(new Vector2(-3, 0), Body.velocity);
        Assert.Equal(-1, Player.transform.localScale.x);
        Assert.True(Flag("walk"));
        Player.SendMessage("WalkAudio");
        Stick.Drag(new Vector2(19, 0));
        Scenes.Run(1);
        Assert.Equal(Vector2.zero, Body.velocity);
        Assert.Equal(-1, Player.transform.localScale.x);
        Assert.False(Flag("walk"));
        Assert.False(Play.Audio.walkAudio.isPlaying);
    }

    [Fact]
    public void JumpUsesUpForceOnTheGroundAndOnlyRemainingJumpsInTheAir()
    {
        Play.Open(14);
        Player.GetComponent<PlayerMovement>().Jump0();
        Scenes.Run(1);
        // A ground jump sets vertical speed to the up force of 10 and passes that value to the
        // animator.
        Assert.Equal(10, Body.velocity.y);
        Assert.True(Play.Audio.jumpAudio.isPlaying);
        Assert.Equal(10, Anim.GetFloat(Animator.StringToHash("y_Velocity")));
        // Once off the ground, the first air jump spends the one extra jump and gives 10 again.
        // The second has no jumps left and leaves speed at 0, though the jump flag stays set.
        Player.transform.position = new Vector2(0, 5);
        Scenes.Run(1);
        for (int air = 0; air < 2; air++)
        {
            Body.velocity = Vector2.zero;
            Player.GetComponent<PlayerMovement>().Jump0();
            Scenes.Run(1);
            Assert.True(Flag("jump"));
            Assert.Equal(air == 0 ? 10 : 0, Body.velocity.y);
        }
    }

    [Fact]
    public void CrouchHalvesTheColliderAndALowCeilingKeepsIt()
    {
        Play.Open(2);
        Stick.Drag(new Vector2(0, -100));
        Scenes.Run(1);
        Assert.True(Flag("Crouch"));
        Assert.Equal(new Vector2(1, 1), Feet.size);
        // A ground-layer ceiling at height 2.5 keeps the player crouched after the stick is let
        // go.
        Scenes.Make<BoxCollider2D>("Ceiling", 0, 2.5f).gameObject.layer = Scenes.GroundLayer;
        Stick.Release();
        Scenes.Run(1);
        Assert.True(Flag("Crouch"));
        Object.Destroy(GameObject.Find("Ceiling"));
        // Destroy takes effect at frame end, so a second frame is needed before the player stands
        // and the collider returns to height 2.
        Scenes.Run(2);
        Assert.False(Flag("Crouch"));
        Assert.Equal(new Vector2(1, 2), Feet.size);
    }

    [Fact]
    public void FirePulsesAttackUnlessShootingIsOff()
    {
        Play.Open(2);
        PlayerMovement movement = Player.GetComponent<PlayerMovement>();
        movement.Fire0();
        Scenes.Run(1);
        // Attack is a one-frame pulse: it is set on the frame after firing and cleared on the
        // next.
        Assert.True(Flag("attack"));
        Scenes.Run(1);
        Assert.False(Flag("attack"));
        movement.Canshoot(false);
        movement.Fire0();
        Scenes.Run(1);
        Assert.False(Flag("attack"));
    }

    [Fact]
    public void HarmContactsHurtUntilTheLossPanelShowsAndThePlayerGoes()
    {
        Play.Open(2);
        GameObject spike = GameObject.Find("Spike");
        // Contact from the starting spot leaves health at 3; only after moving onto the spike does
        // contact cost one point.
        Player.SendMessage("OnCollisionEnter2D", new Collision2D(spike));
        Assert.Equal(3, PlayerHealth.hp);
        Player.transform.position = spike.transform.position;
        Player.SendMessage("OnCollisionEnter2D", new Collision2D(spike));
        Assert.Equal(2, PlayerHealth.hp);
        Assert.True(Play.Audio.bloodAudio.isPlaying && Play.Audio.harmAudio.isPlaying);
        Assert.True(Flag("harm"));
        Assert.False(Play.Audio.dieAudio.isPlaying);
        // A trigger touch and another contact take the last 2 points. At 0 the loss panel and
        // death sound appear, further contact keeps health at 0, and the stick no longer moves the
        // body.
        Player.SendMessage("OnTriggerEnter2D", spike.GetComponent<Collider2D>());
        Player.SendMessage("OnCollisionEnter2D", new Collision2D(spike));
        Assert.Equal(0, PlayerHealth.hp);
        Assert.True(Play.Shown("Loss"));
        Assert.True(Play.Audio.dieAudio.isPlaying);
        Player.SendMessage("OnCollisionEnter2D", new Collision2D(spike));
        Assert.Equal(0, PlayerHealth.hp);
        Stick.Drag(new Vector2(100, 0));
        Scenes.Run(1);
        Assert.Equal(Vector2.zero, Body.velocity);
        // The player object is still there 13 frames on and gone at the 14th.
        Play.Lasts("Player", 14);
    }

    [Fact]
    public void BombPickupFeedsAThrowAheadOfThePlayer()
    {
        Play.Open(2);
        PlayerAttack attack = Player.GetComponent<PlayerAttack>();
        attack.StoneAttack();
        Assert.False(Play.Shown("Stone(Clone)"));
        GameObject.Find("BombPickup").SendMessage("OnTriggerEnter2D", Feet);
        Scenes.Run(1);
        Assert.False(Play.Shown("BombPickup"));
        Assert.Equal("1", Play.Get<Text>("Bombs").text);
        Stick.Drag(new Vector2(-100, 0));
        Scenes.Run(1);
        // Facing left, the stone appears at (-0.6, 2) with velocity (-5, 15) and uses up the
        // single bomb.
        attack.StoneAttack();
        GameObject stone = GameObject.Find("Stone(Clone)");
        Assert.Equal(new Vector3(-0.6f, 2, 0), stone.transform.position);
        Assert.Equal(new Vector2(-5, 15), stone.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(0, attack.bomb);
        Play.Lasts("Stone(Clone)", 55);
        attack.Blood();
        Assert.Equal(new Vector3(0, 1.6f, 0), GameObject.Find("Blood(Clone)").transform.position);
        Play.Lasts("Blood(Clone)", 4);
    }

    [Fact]
    public void StoneBlastExplodesEnemiesRemovesBigAxesAndHurtsAPlayerInside()
    {
        Play.Open(2);
        PlayerAttack attack = Player.GetComponent<PlayerAttack>();
        Target enemy = GameObject.Find("Enemy").AddComponent<Target>();
        GameObject ax = new GameObject("Ax") { tag = "Big ax" };
        attack.bomb = 2;
        attack.StoneAttack();
        Scenes.Run(1);
        GameObject stone = GameObject.Find("Stone(Clone)");
        stone.SendMessage("OnCollisionEnter2D", new Collision2D(enemy.gameObject));
        Assert.True(enemy.exploded);
        Assert.True(Play.Shown("Explosion(Clone)"));
        Assert.True(Play.Audio.explosionAudio.isPlaying);
        // After hitting an enemy the stone freezes and becomes a trigger circle of radius 1.4 that
        // lasts 2 frames.
        Assert.Equal(RigidbodyType2D.Static, stone.GetComponent<Rigidbody2D>().bodyType);
        CircleCollider2D blast = stone.GetComponent<CircleCollider2D>();
        Assert.True(blast.isTrigger);
        Assert.Equal(1.4f, blast.radius);
        Play.Lasts("Stone(Clone)", 2);
        attack.StoneAttack();
        Scenes.Run(1);
        stone = GameObject.Find("Stone(Clone)");
        stone.SendMessage("OnCollisionEnter2D", new Collision2D(ax));
        // The second blast removes an object tagged Big ax and takes the player standing inside it
        // from 3 health to 0.
        stone.SendMessage("OnTriggerStay2D", Feet);
        Scenes.Run(1);
        Assert.False(Play.Shown("Ax"));
        Assert.Equal(0, PlayerHealth.hp);
    }
}
