/*
 * Drives the title menu, level select and shop by calling their handlers directly. It runs frames
 * so scene loads finish, then reads PlayerPrefs, the GameManager statics and the rebuilt scene
 * objects. Scene 0 is the title and scene 1 is level select with the shop, and each test seeds
 * saved values before the call it checks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuAndShopTests
{
    /// <summary>
    /// Looked up on every use because each load of scene 1 builds a new level-select object.
    /// </summary>
    static ChooseLevel Choose => Play.Get<ChooseLevel>("ChooseLevel");

    [Fact]
    public void TitleBeginLoadsLevelSelectAndQuitAsksToQuit()
    {
        Play.Open(0);
        bool quit = false;
        Application.quitting += () => quit = true;
        Play.Get<MenuContral>("Menu").QuitGame();
        Assert.True(quit);
        Play.Get<MenuContral>("Menu").Begin();
        // The load only takes effect on a later frame, so frames run before the active scene is
        // checked.
        Scenes.Run(1);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void NewGameZeroesBonusesAndMoneyAndSavesLevelOne()
    {
        Play.Open(1);
        GameManager.addMoney(300);
        GameManager.Upgrade(0);
        PlayerPrefs.SetInt("level", 6);
        Choose.NewGamestart();
        Scenes.Run(1);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(0, GameManager.money);
        Assert.Equal(0, PlayerPrefs.GetInt("money"));
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Choose.ButtonLevel(2);
        Scenes.Run(2);
        // Level 2 starts at base speed 3, so the speed bought before the new game no longer
        // counts.
        Assert.Equal(3, GameManager.playerMoveSpeed);
    }

    [Fact]
    public void ContinueUnlocksLevelsBelowTheSavedOneOrDisablesItselfWithNoSave()
    {
        Play.Open(1);
        Choose.ContinueGame();
        Assert.False(Play.Get<Button>("Button_con").interactable);
        PlayerPrefs.SetInt("level", 3);
        Choose.ContinueGame();
        // Saved level 3 unlocks the indexes below it: index 2 opens, and index 3 stays locked.
        Assert.True(Choose.level[2].interactable);
        Assert.Equal("open", Play.Get<Image>("Level2").sprite.name);
        Assert.False(Choose.level[3].interactable);
        Assert.Equal("locked", Play.Get<Image>("Level3").sprite.name);
    }

    [Fact]
    public void PlayingALevelReadsTheSavedBonusesIntoTheNewScene()
    {
        Play.Open(1);
        // Bonuses add to base values when a level starts: speed 3 + 1 = 4, up force 10 + 0.5 =
        // 10.5, health 3 + 0.4 = 3.4.
        PlayerPrefs.SetFloat("speed", 1);
        PlayerPrefs.SetFloat("UpForce", 0.5f);
        PlayerPrefs.SetFloat("Thehp", 0.4f);
        Choose.ButtonLevel(2);
        Scenes.Run(2);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(4, Play.Get<PlayerMovement>("Player").moveSpeed);
        Assert.Equal(10.5f, GameManager.playerUpForce);
        Assert.Equal(3.4f, PlayerHealth.hp);
        Assert.Equal(0, GameManager.jumpNum);
    }

    [Fact]
    public void Scene14GrantsAJumpOnlyWhenNoneWasBought()
    {
        Play.Open(1);
        Choose.ButtonLevel(14);
        Scenes.Run(2);
        Assert.Equal(1, GameManager.jumpNum);
        SceneManager.LoadScene(1);
        Scenes.Run(2);
        // With a jump bought the count stays 1, so the free jump is not added on top.
        PlayerPrefs.SetFloat("jump", 1);
        Choose.ButtonLevel(14);
        Scenes.Run(2);
        Assert.Equal(1, GameManager.jumpNum);
    }

    [Fact]
    public void SavedLevelIsNeverLoweredAndMoneyIsSavedAtOnce()
    {
        Play.Open(2);
        PlayerPrefs.SetInt("level", 5);
        // Storing from scene 2 must not lower a saved level of 5.
        GameManager.storeInput();
        Assert.Equal(5, PlayerPrefs.GetInt("level"));
        GameManager.addMoney(30);
        GameManager.decreaseMoney(10);
        // Money is written through on each change, so 30 - 10 = 20 is saved without a separate
        // save call.
        Assert.Equal(20, PlayerPrefs.GetInt("money"));
    }

    [Fact]
    public void BuyingAnUpgradeAddsItsBonusPaysItsPriceAndTheScreenFollows()
    {
        Play.Open(1);
        GameManager.addMoney(250);
        Scenes.Run(1);
        // Buying health from zero adds 0.4 and costs 100, leaving 250 - 100 = 150.
        Choose.UpLevel(2);
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("Thehp"));
        Assert.Equal(150, PlayerPrefs.GetInt("money"));
        Scenes.Run(1);
        Assert.Equal("150卡", Play.Get<Text>("Money").text);
        // The health slider shows 3.4 over a maximum of 5, which is 0.68.
        Assert.Equal(3.4f / 5, Play.Get<Slider>("Slider2").value, 4);
        Assert.Equal(0.3f, Play.Get<Slider>("Slider0").value, 4);
        // A new GameManager must read the bonus back from PlayerPrefs, so the slider still reads
        // 0.68 and a second purchase reaches 0.8.
        Object.Destroy(GameObject.Find("GameManager"));
        SceneManager.LoadScene(0);
        Scenes.Run(2);
        SceneManager.LoadScene(1);
        Scenes.Run(2);
        Assert.Equal(3.4f / 5, Play.Get<Slider>("Slider2").value, 4);
        Choose.UpLevel(2);
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("Thehp"), 4);
    }

    [Fact]
    public void PricesStepWithTheSavedBonus()
    {
        Play.Open(1);
        // Each row gives a saved bonus key, its value, the shop slot and the price that slot
        // shows; for example, speed at 2 shows 400 in slot 0.
        var table = new (string key, float bonus, int slot, int price)[]
        {
            ("speed", 0.5f, 0, 100), ("speed", 1, 0, 200), ("speed", 2, 0, 400), ("speed", 3, 0, 600), ("speed", 5, 0, 1000),
            ("UpForce", 0.5f, 1, 100), ("UpForce", 1, 1, 200), ("UpForce", 2, 1, 400), ("UpForce", 3, 1, 800),
            ("Thehp", 0.4f, 2, 100), ("Thehp", 0.5f, 2, 200), ("Thehp", 1, 2, 400), ("Thehp", 1.5f, 2, 800),
        };
        foreach (var row in table)
        {
            PlayerPrefs.SetFloat(row.key, row.bonus);
            Scenes.Run(1);
            Assert.Equal("强化（" + row.price + ")", Play.Get<Text>("Price" + row.slot).text);
        }
    }

    [Fact]
    public void ShortMoneyAndMaxedStatsTurnTheButtonsOff()
    {
        Play.Open(0);
        GameManager.addMoney(150);
        PlayerPrefs.SetFloat("speed", 1);
        SceneManager.LoadScene(1);
        Scenes.Run(2);
        // The next speed price of 200 exceeds 150, so slot 0 is off; up force with no bonus costs
        // 100, so slot 1 stays on.
        Assert.False(Choose.buttons_Update[0].interactable);
        Assert.True(Choose.buttons_Update[1].interactable);
        // Live stats at their caps, up force 15 and health 5, switch slots 1 and 2 to the maxed
        // label, while speed still shows 200.
        GameManager.playerUpForce = 15;
        GameManager.playerAllHp = 5;
        Scenes.Run(1);
        Assert.Equal("已满级", Play.Get<Text>("Price1").text);
        Assert.False(Choose.buttons_Update[1].interactable);
        Assert.Equal("已满级", Play.Get<Text>("Price2").text);
        Assert.Equal("强化（200)", Play.Get<Text>("Price0").text);
    }
}
