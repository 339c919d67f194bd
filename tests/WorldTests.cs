/*
 * Checks the island's smaller scripts one at a time on a fresh scene: spawner, health bar, crate,
 * shop, coin, swipe, forest tool, temperature zone, craft area, fish, flower, resource bar, hint
 * and phrase. Each test steps the clock with Island.Run and sends messages or sets touches
 * directly. A destroyed object is checked with == null instead of Assert.Null, because Unity
 * objects compare equal to null once destroyed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : IslandTest
{
    [Fact]
    public void MeleeAnimationEventSwitchesTheTriggerOff()
    {
        s.arms.gameObject.SendMessage("MeleeTriggerOff");
        // The animation event sent to the arms reaches the weapon and switches its melee trigger
        // off.
        Assert.False(s.weapon.meleeTrigger.enabled);
    }

    [Fact]
    public void SpawnerMakesABotEveryDelayUpToTheLimitInsideItsSquare()
    {
        Island.Run(9.9f);
        // Three bots means the scene's own bot plus two spawned ones. Each spawned bot must lie
        // within 8 of the spawner in x and z, at the same height.
        Assert.Equal(3, s.gc.bots.Count);
        foreach (var bot in s.gc.bots.Where(b => b != s.bot))
        {
            Vector3 offset = bot.transform.position + s.botAdder.transform.position * -1;
            Assert.True(Mathf.Abs(offset.x) <= 8 && offset.y == 0 && Mathf.Abs(offset.z) <= 8);
        }
        Object.Destroy(s.bot.gameObject);
        Island.Run(2);
        // With the scene bot destroyed, the spawner tops the count back up to three live bots
        // within 2 seconds.
        Assert.Equal(3, s.gc.bots.Count(b => b != null));
    }

    [Fact]
    public void SpawnerWithoutNewBotsMakesOneAtStart()
    {
        s.botAdder.makeNewBots = false;
        Island.Run(10);
        // With makeNewBots off, the spawner makes only one bot at start, so there are two bots
        // with the scene's own.
        Assert.Equal(2, s.gc.bots.Count);
    }

    [Fact]
    public void HealthBarFallsBackAndShowsHealthOnlyWhileVisible()
    {
        Island.Run(0.1f);
        Assert.Same(s.bot, s.hpBar.bot);
        Assert.Same(s.cam, s.hpBar.camTrf);
        Assert.Equal("BarMesh", s.hpBar.rend.name);
        // The red and white bars split the width between them, 0.3 plus 0.7.
        Assert.Equal(0.3f, s.hpBar.redBar.localScale.x, 4);
        Assert.Equal(0.7f, s.hpBar.whiteBar.localScale.x, 4);
        Assert.Equal(s.cam.rotation.eulerAngles, s.hpBar.transform.rotation.eulerAngles);

        s.hpBar.rend.isVisible = false;
        s.bot.healthCurrent = 80;
        Island.Run(0.1f);
        // While the renderer is hidden, the health change to 80 leaves the red bar at 0.3.
        Assert.Equal(0.3f, s.hpBar.redBar.localScale.x, 4);
    }

    [Fact]
    public void CrateBreaksApartOnlyOnAFastHit()
    {
        Rigidbody[] planks = s.crate.GetComponentsInChildren<Rigidbody>();
        s.crate.gameObject.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0.5f, 0, 0.5f) });
        Assert.True(s.crate != null);
        // A hit of speed about 0.71 leaves the crate whole and its planks still parented.
        Assert.Same(s.crate.transform, planks[0].transform.parent);

        s.crate.gameObject.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, -2, 0) });
        Assert.True(s.crate == null);
        Assert.Null(GameObject.Find("Nails"));
        Assert.All(planks, p => Assert.True(p != null && p.transform.parent == null));
        // A speed-2 hit destroys the crate and its nails, detaches each plank and pushes each one
        // down with a force of 50.
        Assert.All(planks, p => Assert.Equal(new Vector3(0, -50, 0), p.addedForce));
    }

    [Fact]
    public void ShopSellsOnlyWithEnoughScores()
    {
        Assert.Equal(new[] { "Wood", "x5", "10" }, new[] { s.shopItem.txtRes.text, s.shopItem.txtCount.text, s.shopItem.txtCost.text });
        Assert.Same(s.shopItem.sp, s.shopItem.imgRes.sprite);
        s.gc.scores = 9;
        s.gc.SetPause(true);
        Assert.Equal("", Logged(s.shopItem.BuyR));
        Assert.Equal(0, s.gc.playerData.items[(int)ItemType.Wood]);
        // Nine scores cannot pay the cost of 10, so nothing is logged, no wood is added and the
        // game stays paused.
        Assert.Equal(0, Time.timeScale);

        s.gc.scores = 12;
        string log = Logged(s.shopItem.BuyR);
        Assert.Equal(5, s.gc.playerData.items[(int)ItemType.Wood]);
        Assert.Equal(2, s.gc.scores);
        // With 12 scores the purchase adds five wood and leaves 2 scores. It also unpauses the
        // game.
        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("Mag"));
        Assert.Contains("buyitem", log);
        Assert.Contains("Buy Item = Wood", log);
    }

    [Fact]
    public void CoinBobsSpinsAndPaysIntoWhatTheShopSpends()
    {
        float[] heights = Enumerable.Range(0, 40).Select(_ => { Island.Run(0.1f); return s.coin.transform.position.y; }).ToArray();
        Assert.InRange(heights.Min(), 0.875f, 0.88f);
        Assert.InRange(heights.Max(), 1.12f, 1.125f);
        // Forty 0.1-second steps make four seconds of play. In that time the coin bobs 0.125
        // either side of height 1 and spins 600 degrees in total, which wraps to 240.
        Near(new Vector3(90, 0, 600 % 360), s.coin.transform.rotation.eulerAngles);

        s.coin.addMoney = 10;
        Enter(s.coin, s.playerCol);
        Assert.True(s.coin == null);
        Assert.Equal("10", s.pc.txtScore.text);
        Assert.True(GameObject.Find("sndCoin").GetComponent<AudioSource>().isPlaying);
        s.shopItem.BuyR();
        // The coin's 10 scores are exactly what the wood costs, so the purchase goes through.
        Assert.Equal(5, s.gc.playerData.items[(int)ItemType.Wood]);
    }

    [Fact]
    public void SwipeIsMeasuredFromWhereEachTouchBeganToWhereItEnded()
    {
        Island.Run(0.1f);
        Assert.Equal("", Logged(() => Touch(TouchPhase.Ended, 0, 0)));
        Touch(TouchPhase.Began, 100, 100);
        Assert.Equal("", Logged(() => Touch(TouchPhase.Ended, 300, 100)));
        Touch(TouchPhase.Began, 800, 500);
        Assert.Contains("Left Swipe", Logged(() => Touch(TouchPhase.Ended, 500, 520)));
        // A release with no touch begun logs nothing, and neither does a rightward move of 200.
        // The logged offset is end minus start: (500-800, 520-500) = (-300, 20).
        Assert.Equal(new Vector2(-300, 20), s.swipe.dv);
    }

    static void Touch(TouchPhase phase, float x, float y)
    {
        // The touch stays set for one step only and is then cleared, so each phase is seen once.
        Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, y) } };
        Island.Run(0.1f);
        Input.touches = new Touch[0];
    }

    [Fact]
    public void PrefabToolSwapsEachTreeChildOnce()
    {
        Island.Run(0.1f);
        Transform[] old = s.forest.objects.ToArray();
        s.forest.doIt = true;
        Island.Run(0.1f);
        Assert.False(s.forest.doIt);
        Assert.All(old, t => Assert.True(t == null));
        Tree[] trees = s.forest.GetComponentsInChildren<Tree>();
        // One swap turns both children into Palm trees at their old places. It also destroys the
        // old objects and turns doIt off again.
        Assert.Equal(new[] { "Palm", "Palm" }, trees.Select(t => t.name));
        Assert.Equal(new Vector3(-24, 0, 9), trees[1].transform.position);
        Assert.All(trees, t => Assert.Same(s.forest.transform, t.transform.parent));
    }

    [Fact]
    public void TemperatureZoneDropsItsMeshAndSetsTheRegulation()
    {
        Assert.Null(s.coldZone.GetComponent<MeshRenderer>());
        Assert.Null(s.coldZone.GetComponent<MeshFilter>());
        Enter(s.coldZone, s.rock);
        Assert.Equal(0.1f, s.gc.fTempedReg);
        Enter(s.coldZone, s.playerCol);
        // Only the player sets the regulation to the zone's -0.5. The rock leaves it at 0.1, and
        // leaving the zone restores 0.1.
        Assert.Equal(-0.5f, s.gc.fTempedReg);
        Exit(s.coldZone, s.playerCol);
        Assert.Equal(0.1f, s.gc.fTempedReg);
    }

    [Fact]
    public void CraftAreaOpensItsRecipesAndPauses()
    {
        Enter(s.workbench, s.playerCol);
        Assert.Equal(RecipeList.Workbench, s.gc.playerData.recList);
        // Entering opens the workbench recipes, pauses time and swaps the playing panel for the
        // inventory.
        Assert.Equal(0, Time.timeScale);
        Assert.False(s.gc.plaingpanel.activeSelf);
        Assert.True(s.gc.inventorypanel.activeSelf);
        Exit(s.workbench, s.playerCol);
        Assert.Equal(RecipeList.Main, s.gc.playerData.recList);
    }

    [Fact]
    public void FishStaysWhilePausedAndGoesAfterItsTimer()
    {
        s.gc.SetPause(true);
        Island.Run(12);
        s.gc.SetPause(false);
        Island.Run(9.5f);
        Assert.True(s.fish != null);
        Island.Run(1);
        // The 12 paused seconds do not count. The fish is still there after 9.5 seconds of play
        // and gone after 10.5.
        Assert.True(s.fish == null);
    }

    [Fact]
    public void FlowerGrowsHoldsShrinksAndGoes()
    {
        RunUntilDay(25);
        Assert.Equal(new Vector3(0.5f, 0.75f, 0.75f), s.flower.transform.localScale);
        Assert.Equal(1, s.palm.loot.ingredients[0].count);
        // At day 25 the flower has grown and adds nothing yet to the palm's loot.
        Assert.Equal(5, s.flower.gethealthcur);
        RunUntilDay(100);
        Assert.Equal(2, s.palm.loot.ingredients[0].count);
        RunUntilDay(175);
        Assert.Equal(0.5f, s.flower.transform.localScale.x);
        // The palm's loot rises to 2 while the flower holds and drops back to 1 once it shrinks.
        Assert.Equal(1, s.palm.loot.ingredients[0].count);
        RunUntilDay(201);
        Assert.True(s.flower == null);
        // The flower ends of its own accord and leaves health at 100.
        Assert.Equal(100, s.gc.playerData.health);
    }

    [Fact]
    public void FlowerPaysItsValueOnceItsTreeIsGone()
    {
        RunUntilDay(30);
        Object.Destroy(s.palm.gameObject);
        Island.Run(1.2f);
        Assert.True(s.flower == null);
        // Once its palm is destroyed, the flower is gone within 1.2 seconds and all five stats
        // read 106.
        Assert.Equal(new[] { 106f, 106, 106, 106, 106 },
            new[] { s.gc.playerData.health, s.gc.playerData.food, s.gc.playerData.water, s.gc.playerData.energy, s.gc.playerData.warmth });
    }

    void RunUntilDay(int day)
    {
        while (s.flower != null && s.flower.ilife < day) Island.Run(0.1f);
    }

    [Fact]
    public void ResourceBarLabelsFillsAndHides()
    {
        Island.Run(0.1f);
        Assert.False(s.resBar.bar.activeSelf);
        s.resBar.ActivateBar(s.stone);
        Island.Run(0.1f);
        Assert.Equal("Stone", s.resBar.text.text);
        Assert.Equal(0.4f, s.resBar.ind.fillAmount);
        var planks = new GameObject("BPlanks").AddComponent<TreeController>();
        planks.loot = s.stone.loot;
        s.resBar.ActivateBar(planks);
        // The label comes from the object: an object named BPlanks reads Wood even with stone
        // loot, and the palm reads Tree.
        Assert.Equal("Wood", s.resBar.text.text);
        s.resBar.ActivateBar(s.palm);
        Assert.Equal("Tree", s.resBar.text.text);
        Island.Run(3.9f);
        Assert.True(s.resBar.bar.activeSelf);
        Island.Run(0.2f);
        // Each activation keeps the bar shown for between 3.9 and 4.1 seconds.
        Assert.False(s.resBar.bar.activeSelf);

        s.resBar.ActivateBar(s.palm);
        Object.Destroy(s.palm.gameObject);
        Island.Run(0.2f);
        // Destroying the target hides the bar within 0.2 seconds.
        Assert.False(s.resBar.bar.activeSelf);
    }

    [Fact]
    public void HintHidesAfterItsTimerOfUnscaledTimeEvenPaused()
    {
        s.gc.SetPause(true);
        Island.Run(0.9f);
        Assert.True(s.hint.gameObject.activeSelf);
        Island.Run(0.3f);
        // Pausing does not stop the hint's timer, which ends between 0.9 and 1.2 seconds.
        Assert.False(s.hint.gameObject.activeSelf);
        s.hint.gameObject.SetActive(true);
        Island.Run(0.9f);
        // Re-enabling the hint starts its timer again from the beginning.
        Assert.True(s.hint.gameObject.activeSelf);
    }

    [Fact]
    public void PhraseHidesAfterItsTimeCountsAgainWhenReenabledAndHidesAtOnce()
    {
        Island.Run(4.9f);
        Assert.True(s.phrase.gameObject.activeSelf);
        Island.Run(0.2f);
        Assert.False(s.phrase.gameObject.activeSelf);
        s.phrase.gameObject.SetActive(true);
        // Once re-enabled, the phrase counts its time from zero again, so it is still shown after
        // 4.8 seconds.
        Island.Run(4.8f);
        Assert.True(s.phrase.gameObject.activeSelf);
        s.phrase.Hide();
        Assert.False(s.phrase.gameObject.activeSelf);
    }
}
