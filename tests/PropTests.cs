/*
 * Builds small scenes around single props and stage scripts, either on an empty engine or in level
 * 2. It triggers them by sending physics messages or by stepping frames. The checks cover where a
 * door sends things, when a platform breaks, the spike-trap and boss-wave timings, guide and
 * boss-door switches, saving on a stage win, canvas scaling and the stat panel.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;
using Xunit;

public class PropTests
{
    static Collider2D Feet => Play.Get<Collider2D>("Player");

    [Fact]
    public void DoorMovesAnArrivalOnceUntilItLeavesAndLeavesNearOnesAlone()
    {
        Host.Reset();
        DoorEnter door = Scenes.Make<DoorEnter>("Door");
        door.transforms = new GameObject("Target").transform;
        door.transforms.position = new Vector2(20, 0);
        BoxCollider2D crate = Scenes.Make<BoxCollider2D>("Crate", 3);
        Scenes.Run(1);
        door.gameObject.SendMessage("OnTriggerEnter2D", crate);
        // An arrival is sent to the target at x 20, and the same crate entering again before it
        // leaves is not moved.
        Assert.Equal(20, crate.transform.position.x);
        crate.transform.position = new Vector2(3, 0);
        door.gameObject.SendMessage("OnTriggerEnter2D", crate);
        Assert.Equal(3, crate.transform.position.x);
        door.gameObject.SendMessage("OnTriggerExit2D", crate);
        // After leaving, a crate that enters at 0.9, close to the door, stays put, while one at 3
        // is sent on again.
        crate.transform.position = new Vector2(0.9f, 0);
        door.gameObject.SendMessage("OnTriggerEnter2D", crate);
        Assert.Equal(0.9f, crate.transform.position.x);
        crate.transform.position = new Vector2(3, 0);
        door.gameObject.SendMessage("OnTriggerEnter2D", crate);
        Assert.Equal(20, crate.transform.position.x);
    }

    [Fact]
    public void PlatformBreaksUnderAPlayerOnTopNotOneAtItsSide()
    {
        Host.Reset();
        BoxCollider2D platform = Scenes.Make<BoxCollider2D>("Platform");
        platform.size = new Vector2(2, 0.8f);
        Animator anim = platform.gameObject.AddComponent<Animator>();
        // The mask bit 1 << 10 matches the player's layer 10.
        platform.gameObject.AddComponent<PlatFormBreak>().playerLayer = 1 << 10;
        BoxCollider2D player = Scenes.Make<BoxCollider2D>("Player", 1.5f, 0);
        player.gameObject.layer = 10;
        Scenes.Run(1);
        // Beside the platform at x 1.5 the player does not start the break animation. On top, the
        // collider's bottom at 0.4 + 1 - 1 = 0.4 meets the platform top at 0.8 / 2 = 0.4, and the
        // animation starts.
        Assert.False(anim.enabled);
        player.transform.position = new Vector2(0.6f, 0.4f);
        player.size = new Vector2(1, 2);
        player.offset = new Vector2(0, 1);
        Scenes.Run(1);
        Assert.True(anim.enabled);
        // Sending destory removes the platform by the next frame.
        platform.gameObject.SendMessage("destory");
        Scenes.Run(1);
        Assert.False(Play.Shown("Platform"));
    }

    [Fact]
    public void SpikeTrapWarnsThenRaisesEachSpikeForThreeSeconds()
    {
        Play.Open(2);
        GameObject trap = Scenes.Make<SpriteRenderer>("Trap").gameObject;
        trap.AddComponent<Sarh>();
        Transform[] spikes = { Scenes.Make<Sarh2>("Spike1", 1).transform, Scenes.Make<Sarh2>("Spike2", 2).transform };
        foreach (Transform spike in spikes)
        {
            spike.SetParent(trap.transform);
        }
        Scenes.Run(1);
        trap.SendMessage("OnTriggerEnter2D", Feet);
        // Nine frames after the player enters, only the warning shows; on the tenth both spikes
        // are up near 1 and the sound plays.
        Scenes.Run(9);
        Assert.True(trap.GetComponent<SpriteRenderer>().color.a > 0);
        Assert.All(spikes, s => Assert.Equal(0, s.position.y));
        Scenes.Run(1);
        Assert.All(spikes, s => Assert.InRange(s.position.y, 0.9f, 1f));
        Assert.True(Play.Audio.stubAudio.isPlaying);
        // The spikes hold at least 0.9 for 29 more frames and are back near 0 on the 30th.
        Scenes.Run(29);
        Assert.All(spikes, s => Assert.True(s.position.y >= 0.9f));
        Scenes.Run(1);
        Assert.All(spikes, s => Assert.InRange(s.position.y, 0, 0.1f));
    }

    [Fact]
    public void GuideSignShowsItsGuideWhileThePlayerIsInside()
    {
        Play.Open(2);
        GameObject sign = GameObject.Find("Sign");
        // A crate is not the player, so the guide stays hidden.
        sign.SendMessage("OnTriggerEnter2D", Scenes.Make<BoxCollider2D>("Crate"));
        Assert.False(Play.Shown("Guide0"));
        sign.SendMessage("OnTriggerEnter2D", Feet);
        Assert.True(Play.Shown("Guide0"));
        sign.SendMessage("OnTriggerExit2D", Feet);
        Assert.False(Play.Shown("Guide0"));
    }

    [Fact]
    public void BossDoorStartsItsTimelineAndSoundForThePlayer()
    {
        Play.Open(2);
        BossTimeLine entry = Scenes.Make<BossTimeLine>("Entry");
        entry.door = new GameObject("BossDoor");
        entry.door.AddComponent<PlayableDirector>().enabled = false;
        entry.door.AddComponent<AudioSource>().enabled = false;
        entry.sssd = new GameObject("Sssd");
        entry.sssd.SetActive(false);
        // The player's entry switches on the door's timeline and sound and activates the second
        // object.
        entry.gameObject.SendMessage("OnTriggerEnter2D", Feet);
        Assert.True(entry.door.GetComponent<PlayableDirector>().enabled);
        Assert.True(entry.door.GetComponent<AudioSource>().enabled);
        Assert.True(entry.sssd.activeSelf);
    }

    [Fact]
    public void BossWavesComeEveryFiveThenThreeThenOneSecondAndTheWinFollowsTheLast()
    {
        Host.Reset();
        BossLevel boss = Scenes.Make<BossLevel>("Boss");
        boss.boss1 = Host.Prefab("Boss1");
        boss.boss1.tag = "boss_o";
        boss.left = new GameObject("Left").transform;
        boss.left.position = new Vector2(-9, 0);
        boss.right = new GameObject("Right").transform;
        boss.right.position = new Vector2(9, 0);
        boss.win = new GameObject("BossWin");
        boss.win.SetActive(false);
        var spawns = new System.Collections.Generic.List<float>();
        float winAt = 0;
        // Each frame is half a second, and the loop stops at 130 frames or at the win. A spawn is
        // recorded when the count of boss_o objects grows, and the newest one must sit at x -9 or
        // 9.
        for (int frame = 1; frame <= 130 && winAt == 0; frame++)
        {
            Host.Frame(0.5f);
            GameObject[] bosses = GameObject.FindGameObjectsWithTag("boss_o");
            if (bosses.Length > spawns.Count)
            {
                spawns.Add(frame * 0.5f);
                Assert.Equal(9, System.Math.Abs(bosses[^1].transform.position.x));
            }
            winAt = boss.win.activeSelf ? frame * 0.5f : 0;
        }
        // Six waves 5 s apart run to 30, five waves 3 s apart run to 45, then ten waves 1 s apart
        // run to 55. That makes 21 in all, with the win one frame after the last.
        Assert.Equal(new float[] { 5, 10, 15, 20, 25, 30, 33, 36, 39, 42, 45, 46, 47, 48, 49, 50, 51, 52, 53, 54, 55 }, spawns);
        Assert.Equal(55.5f, winAt);
    }

    [Fact]
    public void BossStageIsWonOnceNoBossIsLeft()
    {
        Play.Open(2);
        GameObject last = new GameObject("Boss") { tag = "boss_o" };
        Scenes.Make<Sc4_0_guide>("Stage");
        // While any boss_o object remains there is no win.
        Scenes.Run(2);
        Assert.False(Play.Shown("Win"));
        Object.Destroy(last);
        Scenes.Run(2);
        Assert.True(Play.Shown("Win"));
        // Winning saves level 2 and money 100, and two frames later the GameManager holds 100 as
        // well.
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.Equal(100, PlayerPrefs.GetInt("money"));
        Scenes.Run(2);
        Assert.Equal(100, GameManager.money);
    }

    [Fact]
    public void CanvasScalesToScreenHeight()
    {
        Host.Reset();
        Screen.height = 720;
        CanvasScaler scaler = Scenes.Make<CanvasScaler>("Canvas");
        scaler.gameObject.AddComponent<SetUI>();
        Scenes.Run(1);
        // A screen height of 720 gives a scale factor of 0.667, which is 720 / 1080 to three
        // places.
        Assert.Equal(0.667f, scaler.scaleFactor, 3);
    }

    [Fact]
    public void StatPanelRaisesALiveStatAndShowsIt()
    {
        Play.Open(2);
        Numtest panel = Scenes.Make<Numtest>("Numtest");
        for (int i = 0; i < 4; i++)
        {
            panel.texts[i] = Scenes.Make<Text>("Stat" + i);
        }
        // Raising slot 2 takes jumps from 0 to 1, and raising slot 0 shows speed 4, one step above
        // the base of 3.
        panel.PlusNum(2);
        Assert.Equal(1, GameManager.jumpNum);
        Assert.Equal("跳跃次数：1", panel.texts[2].text);
        panel.PlusNum(0);
        Assert.Equal("速度：4", panel.texts[0].text);
    }
}
