/*
 * Tests each pickup against the players, the timer spawner and the power icons. Scene must run
 * first, because Pickup reads the players, the spawner and the icons from the fields it sets. Each
 * test lets one player touch a pickup, then runs time and checks the player, the effect sprites,
 * the icons and the first timer slot. The slot side follows the player who is affected, not the
 * one who touched: player1 uses leftSpawners and player2 uses rightSpawners. Within a slot, the
 * icon index is 0 for boost, 1 snow, 2 dirt, 3 slime and 4 rock.
 */
using UnityEngine;
using Xunit;

public class TutorialPickupTests : HostTest
{
    player1Script player1;
    player2Script player2;
    timerSpawnerScript timers;
    /// <summary>
    /// The default icons start active and the power icons start hidden. The tests check that they
    /// swap while an effect lasts.
    /// </summary>
    GameObject p1Default, p2Default, p1Power, p2Power;

    /// <summary>The players, the timer spawner with five slots a side, and the icons a pickup is given.</summary>
    void Scene()
    {
        player1 = Scenes.Player<player1Script>("Player1");
        player2 = Scenes.Player<player2Script>("Player2");
        timers = new GameObject("TimerSpawners", typeof(timerSpawnerScript)).GetComponent<timerSpawnerScript>();
        for (int i = 0; i < 5; i++)
        {
            // There are five slots a side. The timer test fills three of them on the right.
            timers.leftSpawners[i] = Slot();
            timers.rightSpawners[i] = Slot();
        }
        p1Default = new GameObject("p1Default");
        p2Default = new GameObject("p2Default");
        p1Power = Scenes.Hidden();
        p2Power = Scenes.Hidden();
    }

    static GameObject Slot()
    {
        GameObject slot = new GameObject("slot", typeof(SpriteRenderer), typeof(showTimerItemScript));
        // The slot's own renderer starts hidden. The timer test expects it to be enabled when an
        // item hit starts the slot.
        slot.GetComponent<SpriteRenderer>().enabled = false;
        // There are five hidden icons, one per item kind, at the indexes Shows reads.
        slot.GetComponent<showTimerItemScript>().timerItems = new[] { Hidden().gameObject, Hidden().gameObject, Hidden().gameObject, Hidden().gameObject, Hidden().gameObject };
        return slot;
    }

    static SpriteRenderer Hidden()
    {
        SpriteRenderer sprite = new GameObject("sprite", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        sprite.enabled = false;
        return sprite;
    }

    /// <summary>
    /// dynamic lets one helper set the same-named fields on every pickup script. A field a script
    /// lacks fails only at run time, with a RuntimeBinderException.
    /// </summary>
    dynamic Pickup<T>() where T : Component
    {
        GameObject gameObject = new GameObject(typeof(T).Name, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(AudioSource), typeof(T));
        gameObject.GetComponent<SpriteRenderer>().sprite = new Sprite();
        dynamic pickup = gameObject.GetComponent<T>();
        pickup.player1 = player1.gameObject;
        pickup.player2 = player2.gameObject;
        pickup.timerSpawner = timers.gameObject;
        pickup.p1DefualtIcon = p1Default;
        pickup.p2DefualtIcon = p2Default;
        pickup.p1PowerIcon = p1Power;
        pickup.p2PowerIcon = p2Power;
        return pickup;
    }

    static bool Shows(GameObject slot, int item)
    {
        // The result is true when the slot's icon at that item index is enabled.
        return slot.GetComponent<showTimerItemScript>().timerItems[item].GetComponent<SpriteRenderer>().enabled;
    }

    [Fact]
    public void BoostSpeedsTheTakerForThreeSecondsWithAFiveSecondTimer()
    {
        Scene();
        dynamic boost = Pickup<boostScript>();
        boost.boostEffect1 = Hidden().gameObject;
        boost.boostEffect2 = Hidden().gameObject;
        Host.Frame();

        PickupTests.Touch(boost, player1);
        // Player1 took the boost and is the one changed: moveSpeed is 16 and the sprite rate 0.05
        // while boosted, then back to 25 and 0.1 at 3.1 s.
        Assert.Equal(16, player1.moveSpeed);
        Assert.Equal(0.05f, player1.spriteChangeRate);
        Assert.True(boost.boostEffect1.GetComponent<SpriteRenderer>().enabled && p1Power.activeSelf);
        Assert.False(p1Default.activeSelf);
        Assert.True(timers.leftSpawnerFlags[0] && Shows(timers.leftSpawners[0], 0));
        Host.Run(3.1f);
        Assert.Equal(25, player1.moveSpeed);
        Assert.Equal(0.1f, player1.spriteChangeRate);
        Assert.False(boost.boostEffect1.GetComponent<SpriteRenderer>().enabled || p1Power.activeSelf);
        Assert.True(p1Default.activeSelf && timers.leftSpawnerFlags[0]);
        Host.Run(2);
        // The flag is still set at 3.1 s and clear at 5.1 s, so the slot outlasts the three-second
        // effect.
        Assert.False(timers.leftSpawnerFlags[0]);
    }

    [Fact]
    public void SnowSlowsTheRivalForThreeSecondsAndItsOverlayGrowsThenGoes()
    {
        Scene();
        dynamic snow = Pickup<snowScript>();
        SpriteRenderer overlay = Hidden();
        overlay.transform.localScale = new Vector3(0, 0, 1);
        snow.snowEffect = overlay.gameObject;
        Host.Frame();

        PickupTests.Touch(snow, player1);
        // The snow was taken by player1 but hits player2: moveSpeed 50 and sprite rate 0.2, double
        // the 25 and 0.1 it returns to.
        Assert.Equal(50, player2.moveSpeed);
        Assert.Equal(0.2f, player2.spriteChangeRate);
        Assert.True(overlay.enabled && p2Power.activeSelf);
        Assert.True(timers.rightSpawnerFlags[0] && Shows(timers.rightSpawners[0], 1));
        Host.Run(2.9f);
        // The overlay grows from 0 to 0.94 by 2.9 s and to 1.5 by 5.9 s, and is hidden by 6.1 s.
        Assert.Equal(0.94f, overlay.transform.localScale.x, 2);
        Host.Run(0.2f);
        Assert.Equal(25, player2.moveSpeed);
        Assert.Equal(0.1f, player2.spriteChangeRate);
        Assert.True(p2Default.activeSelf);
        Host.Run(2.8f);
        Assert.Equal(1.5f, overlay.transform.localScale.x, 2);
        Assert.True(overlay.enabled);
        Host.Run(0.2f);
        Assert.False(overlay.enabled);
    }

    [Fact]
    public void DirtSplatsTheRivalThenSlidesNineDownWithATenSecondTimer()
    {
        Scene();
        dynamic dirt = Pickup<dirtScript>();
        SpriteRenderer splat = Hidden();
        splat.transform.position = new Vector3(-4, 1, 0);
        splat.transform.localScale = new Vector3(0, 0, 1);
        dirt.splatEffect = splat.gameObject;
        Host.Frame();

        // Player2 takes the dirt, so player1 is hit and the left slot is used.
        PickupTests.Touch(dirt, player2);
        Assert.True(splat.enabled && p1Power.activeSelf);
        Assert.True(timers.leftSpawnerFlags[0] && Shows(timers.leftSpawners[0], 2));
        Host.Run(2.9f);
        Assert.Equal(0.9f, splat.transform.localScale.x, 2);
        Assert.Equal(1, splat.transform.position.y);
        Host.Run(3.2f);
        // The splat stays at y 1 while it grows, then by 6.1 s it is at -8, nine below.
        Assert.Equal(-8, splat.transform.position.y);
        Assert.False(splat.enabled || p1Power.activeSelf);
        Assert.True(p1Default.activeSelf && timers.leftSpawnerFlags[0]);
        Host.Run(4);
        // The flag clears only between 6.1 s and 10.1 s.
        Assert.False(timers.leftSpawnerFlags[0]);
    }

    [Fact]
    public void SlimeSticksTheRivalForThreeSeconds()
    {
        Scene();
        dynamic slime = Pickup<slimeScript>();
        SpriteRenderer overlay = Hidden();
        overlay.transform.localScale = new Vector3(0, 0, 1);
        slime.slimeEffect = overlay.gameObject;
        slime.stuckEffect1 = Hidden().gameObject;
        slime.stuckEffect2 = Hidden().gameObject;
        Host.Frame();

        PickupTests.Touch(slime, player1);
        // While stuck, player2's moveSpeed is 10000. stuckEffect2 is the effect that shows for
        // player2.
        Assert.Equal(10000, player2.moveSpeed);
        Assert.True(slime.stuckEffect2.GetComponent<SpriteRenderer>().enabled && overlay.enabled && p2Power.activeSelf);
        Assert.True(timers.rightSpawnerFlags[0] && Shows(timers.rightSpawners[0], 3));
        Host.Run(2.9f);
        Assert.Equal(0.94f, overlay.transform.localScale.x, 2);
        Host.Run(0.2f);
        Assert.Equal(25, player2.moveSpeed);
        Assert.False(slime.stuckEffect2.GetComponent<SpriteRenderer>().enabled || p2Power.activeSelf);
        Host.Run(3);
        // The overlay is at 0.94 at 2.9 s, and by 6.1 s it is at 1.3 and hidden.
        Assert.Equal(1.3f, overlay.transform.localScale.x, 2);
        Assert.False(overlay.enabled);
    }

    [Fact]
    public void RockReversesTheRivalForFiveSecondsWithAnEightAndAHalfSecondTimer()
    {
        Scene();
        dynamic rock = Pickup<rockScript>();
        rock.dizzyEffect1 = Hidden().gameObject;
        rock.dizzyEffect2 = Hidden().gameObject;
        player1.transform.position = new Vector3(2, 0, 0);
        Host.Frame();

        PickupTests.Touch(rock, player2);
        // dizzyEffect1 is the effect that shows for player1, the player the rock hits.
        SpriteRenderer star = rock.dizzyEffect1.GetComponent<SpriteRenderer>();
        Assert.True(player1.concussion && star.enabled && p1Power.activeSelf);
        Assert.True(timers.leftSpawnerFlags[0] && Shows(timers.leftSpawners[0], 4));
        float angle = star.transform.eulerAngles.z;
        Host.Run(1);
        // The star turns 310 degrees a second (50 backwards), so the check wraps modulo 360 as
        // eulerAngles does.
        Assert.Equal((angle + 310) % 360, star.transform.eulerAngles.z, 1);
        // With player1 at x 2, the star is expected at x 1.
        Assert.Equal(1, star.transform.position.x, 1);
        Host.Run(4.1f);
        Assert.False(player1.concussion || star.enabled || p1Power.activeSelf);
        Assert.True(p1Default.activeSelf && timers.leftSpawnerFlags[0]);
        Host.Run(3.5f);
        // The flag clears between 5.1 s and 8.6 s, after the five-second effect ends at 5.1 s.
        Assert.False(timers.leftSpawnerFlags[0]);
    }

    [Fact]
    public void DoorSwitchSlidesItsDoorHalfAUnit()
    {
        player1 = Scenes.Player<player1Script>("Player1");
        doorScript doorSwitch = new GameObject("switch", typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(AudioSource), typeof(doorScript)).GetComponent<doorScript>();
        doorSwitch.tag = "leftDoor";
        doorSwitch.door = new GameObject("door");
        doorSwitch.door.transform.position = new Vector3(2, 3, 0);
        Host.Frame();

        PickupTests.Touch(doorSwitch, player1);
        Host.Run(0.3f);
        // Within 0.3 s the door has moved 0.5 along x and is unchanged in y and z.
        Assert.Equal(new Vector3(2.5f, 3, 0), doorSwitch.door.transform.position);
    }

    [Fact]
    public void TimerBlocksSlideOutAndShowTheirIconForTheTimeLessTheItemsShare()
    {
        Scene();
        Host.Frame();
        // Three hits on player2 fill right slots 0, 1 and 2 in call order. They show icons 0, 4
        // and 2 for "carrot", "rock" and "dirt".
        timers.itemHit(player2.gameObject, 5, "carrot");
        timers.itemHit(player2.gameObject, 5, "rock");
        timers.itemHit(player2.gameObject, 5, "dirt");
        GameObject[] slots = timers.rightSpawners;
        Assert.True(slots[0].GetComponent<SpriteRenderer>().enabled);
        Host.Run(1.45f);
        // All three icons show at 1.45 s. Slot 2's icon is gone by 1.55 s, slot 1's by 2.05 s and
        // slot 0's by 3.55 s, so the later slots show for less time.
        Assert.True(Shows(slots[0], 0) && Shows(slots[1], 4) && Shows(slots[2], 2));
        Host.Run(0.1f);
        Assert.False(Shows(slots[2], 2));
        Host.Run(0.5f);
        Assert.False(Shows(slots[1], 4));
        Assert.True(Shows(slots[0], 0));
        Host.Run(1.5f);
        Assert.False(Shows(slots[0], 0));
        // At 3.55 s, slot 0 is expected at x 0.632 × 3.55 / 5, about 0.449.
        Assert.Equal(0.632f * 3.55f / 5, slots[0].transform.position.x, 2);
        Host.Run(1.5f);
        Assert.False(slots[0].GetComponent<SpriteRenderer>().enabled || timers.rightSpawnerFlags[0]);
        // By 5.05 s the block is hidden, its flag is cleared and it is back at x 0.
        Assert.Equal(0, slots[0].transform.position.x, 4);
    }
}
