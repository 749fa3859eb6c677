/*
 * Exercises the level pickups and the two spawner types they work with. Each pickup test builds
 * two players, a timer spawner with five hidden slots per side and the default icons, then adds
 * that pickup's icons and effects by tag. It touches the pickup with one player and runs the host
 * to follow the effect on the affected player over time. An effect shows on the side of the player
 * it hits: player 1 uses the left slots and player 2 the right. The last two tests drive the timer
 * spawner directly and check the item spawners.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PickupTests : HostTest
{
    /// <summary>
    /// Set by Scene within each test. xUnit builds a new test object for every test, so nothing
    /// carries over between tests.
    /// </summary>
    player1Script player1;
    player2Script player2;
    lvl_TimerSpawner timers;
    Image p1Default, p2Default;

    /// <summary>What every pickup finds by tag: the players, the timer spawner and the default icons.</summary>
    void Scene()
    {
        // Both players stay at a moveSpeed of 25 and a spriteChangeRate of 0.1 until a pickup
        // changes them, as the restore checks show.
        player1 = Scenes.Player<player1Script>("Player1");
        player2 = Scenes.Player<player2Script>("Player2");
        timers = Scenes.Make("TimerSpawners", typeof(lvl_TimerSpawner)).GetComponent<lvl_TimerSpawner>();
        // Each side gets its own five slots, so left and right timers never share one.
        timers.leftSpawners = Slots();
        timers.rightSpawners = Slots();
        p1Default = Icon("P1DefaultIcon", true);
        p2Default = Icon("P2DefaultIcon", true);
    }

    /// <summary>Five hidden timer slots, each with its five hidden item icons.</summary>
    static GameObject[] Slots()
    {
        // Item icon indexes used across the tests are 0 carrot, 1 snow, 2 dirt, 3 slime and 4
        // rock.
        GameObject[] slots = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            slots[i] = Scenes.Hidden();
            slots[i].AddComponent<lvl_ShowTimerItem>().timerItems = new[] { Scenes.Hidden(), Scenes.Hidden(), Scenes.Hidden(), Scenes.Hidden(), Scenes.Hidden() };
        }
        return slots;
    }

    static Image Icon(string tag, bool enabled)
    {
        Image icon = Scenes.Make(tag, typeof(Image)).GetComponent<Image>();
        icon.enabled = enabled;
        return icon;
    }

    static SpriteRenderer Effect(string tag)
    {
        SpriteRenderer effect = Scenes.Make(tag, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        // Effects start disabled so a test can see a pickup switch them on.
        effect.enabled = false;
        return effect;
    }

    static T Pickup<T>() where T : Component
    {
        // The sprite is set so Touch can see it cleared, and the circle collider is what
        // Host.Trigger hits.
        GameObject pickup = new GameObject(typeof(T).Name, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(AudioSource), typeof(T));
        pickup.GetComponent<SpriteRenderer>().sprite = new Sprite();
        return pickup.GetComponent<T>();
    }

    /// <summary>The first touch spends the pickup; a second one changes nothing.</summary>
    internal static void Touch(Component pickup, Component player)
    {
        Host.Trigger(pickup.gameObject, player.gameObject);
        Assert.Null(pickup.GetComponent<SpriteRenderer>().sprite);
        Assert.False(pickup.GetComponent<CircleCollider2D>().enabled);
        // The assertions that follow in each test are what show this second touch changed nothing.
        Host.Trigger(pickup.gameObject, player.gameObject);
    }

    static GameObject Icon(GameObject slot, int item)
    {
        return slot.GetComponent<lvl_ShowTimerItem>().timerItems[item];
    }

    [Fact]
    public void CarrotBoostsTheTakerForThreeSecondsAndASecondBoostWaitsItsTurn()
    {
        Scene();
        Image p1Boost = Icon("P1Boost", false);
        Icon("P2Boost", false);
        SpriteRenderer speedLines = Effect("speedLines1");
        Effect("speedLines2");
        lvl_BoostScript carrot = Pickup<lvl_BoostScript>();
        lvl_BoostScript another = Pickup<lvl_BoostScript>();
        Host.Frame();

        // Carrot acts on the player who takes it. Player 1 gets moveSpeed 16 and sprite rate 0.05,
        // the speed lines and boost icon show, and left slot 0 shows item 0, while player 2 keeps
        // 25.
        Touch(carrot, player1);
        Assert.Equal(16, player1.moveSpeed);
        Assert.Equal(0.05f, player1.spriteChangeRate);
        Assert.True(speedLines.enabled && p1Boost.enabled);
        Assert.False(p1Default.enabled);
        Assert.True(timers.leftSpawnerFlags[0] && Icon(timers.leftSpawners[0], 0).activeSelf);
        Assert.False(timers.leftSpawnerFlags[1]);
        Assert.Equal(25, player2.moveSpeed);

        // A second carrot taken at 1 s adds no second slot. Player 1 is still boosted at 3.5 s,
        // past the first boost's three seconds, and is back to 25 and 0.1 with the default icon by
        // 6.5 s.
        Host.Run(1);
        Host.Trigger(another.gameObject, player1.gameObject);
        Assert.False(timers.leftSpawnerFlags[1]);
        Host.Run(2.5f);
        Assert.Equal(16, player1.moveSpeed);
        Assert.True(p1Boost.enabled);
        Host.Run(3);
        Assert.Equal(25, player1.moveSpeed);
        Assert.Equal(0.1f, player1.spriteChangeRate);
        Assert.False(speedLines.enabled || p1Boost.enabled);
        Assert.True(p1Default.enabled);
    }

    [Fact]
    public void SnowSlowsTheRivalForThreeSecondsAndGrowsTheirOverlay()
    {
        Scene();
        Image p2Snow = Icon("P2Snow", false);
        Icon("P1Snow", false);
        GameObject overlay = Scenes.Make("Player2SnowEffect");
        overlay.transform.localScale = new Vector3(0, 0, 1);
        Scenes.Make("Player1SnowEffect");
        lvl_SnowScript snow = Pickup<lvl_SnowScript>();
        Host.Frame();

        // Snow taken by player 1 hits player 2: moveSpeed 50, sprite rate 0.2, and item 1 in right
        // slot 0.
        Touch(snow, player1);
        Assert.Equal(50, player2.moveSpeed);
        Assert.Equal(0.2f, player2.spriteChangeRate);
        Assert.Equal(25, player1.moveSpeed);
        Assert.True(p2Snow.enabled);
        Assert.False(p2Default.enabled);
        Assert.True(timers.rightSpawnerFlags[0] && Icon(timers.rightSpawners[0], 1).activeSelf);
        // The overlay grows from 0 to about 0.95 at 2.9 s. Between 2.9 s and 3.2 s the slow ends
        // and the slot is freed, yet the overlay goes on to 1.5 by 6.2 s.
        Host.Run(2.9f);
        Assert.Equal(0.95f, overlay.transform.localScale.x, 2);
        Host.Run(0.3f);
        Assert.Equal(25, player2.moveSpeed);
        Assert.Equal(0.1f, player2.spriteChangeRate);
        Assert.True(p2Default.enabled);
        Assert.False(timers.rightSpawnerFlags[0]);
        Host.Run(3);
        Assert.Equal(1.5f, overlay.transform.localScale.x, 2);
    }

    [Fact]
    public void DirtSplatsTheRivalsScreenThenSlidesItAwayAndHidesIt()
    {
        Scene();
        Image p1Dirt = Icon("P1Dirt", false);
        Icon("P2Dirt", false);
        Image splat = Icon("Player1SplatEffect", false);
        splat.transform.position = new Vector3(480, 540, 0);
        splat.transform.localScale = new Vector3(0, 0, 1);
        Icon("Player2SplatEffect", false);
        lvl_DirtScript dirt = Pickup<lvl_DirtScript>();
        Host.Frame();

        // Dirt taken by player 2 splats player 1's screen, with item 2 in left slot 0.
        Touch(dirt, player2);
        Assert.True(splat.enabled && p1Dirt.enabled);
        Assert.False(p1Default.enabled);
        Assert.True(timers.leftSpawnerFlags[0] && Icon(timers.leftSpawners[0], 2).activeSelf);
        // The splat grows to 0.9 by 2.9 s without moving, and the slot is still held at 4.9 s. By
        // 5.2 s it has slid down 955 to y −415 and the slot is freed. By 6.1 s it is hidden, with
        // scale and y reset to 0 and 540 and the default icon back.
        Host.Run(2.9f);
        Assert.Equal(0.9f, splat.transform.localScale.x, 2);
        Assert.Equal(540, splat.transform.position.y);
        Host.Run(2);
        Assert.True(timers.leftSpawnerFlags[0]);
        Host.Run(0.3f);
        Assert.Equal(540 - 955, splat.transform.position.y);
        Assert.False(timers.leftSpawnerFlags[0]);
        Host.Run(0.9f);
        Assert.False(splat.enabled || p1Dirt.enabled);
        Assert.True(p1Default.enabled);
        Assert.Equal(0, splat.transform.localScale.x);
        Assert.Equal(540, splat.transform.position.y);
    }

    [Fact]
    public void SlimeFreezesTheRivalForThreeSecondsUnderTheStuckSprite()
    {
        Scene();
        Image p2Slime = Icon("P2Slime", false);
        Icon("P1Slime", false);
        GameObject overlay = Scenes.Make("Player2SlimeEffect");
        overlay.transform.localScale = new Vector3(0, 0, 1);
        Scenes.Make("Player1SlimeEffect");
        SpriteRenderer stuck = Effect("slimeStuck2");
        Effect("slimeStuck1");
        // Player 2 is moved off the origin so the stuck sprite can be seen placed at (3, 4).
        player2.transform.position = new Vector3(3, 4, 0);
        lvl_SlimeScript slime = Pickup<lvl_SlimeScript>();
        Host.Frame();

        // Slime taken by player 1 freezes only player 2, with item 3 in right slot 0. The freeze,
        // stuck sprite and icon are gone between 2.9 s and 3.1 s, while the overlay goes on to 1.5
        // by 6.1 s.
        Touch(slime, player1);
        Assert.True(player2.freeze && stuck.enabled && p2Slime.enabled);
        Assert.False(player1.freeze || p2Default.enabled);
        Assert.True(timers.rightSpawnerFlags[0] && Icon(timers.rightSpawners[0], 3).activeSelf);
        Host.Run(2.9f);
        Assert.Equal(new Vector3(3, 4, 0), stuck.transform.position);
        Assert.Equal(0.95f, overlay.transform.localScale.x, 2);
        Host.Run(0.2f);
        Assert.False(player2.freeze || stuck.enabled || p2Slime.enabled);
        Assert.True(p2Default.enabled);
        Host.Run(3);
        Assert.Equal(1.5f, overlay.transform.localScale.x, 2);
    }

    [Fact]
    public void RockReversesTheRivalsKeysForFiveSecondsWithASpinningStar()
    {
        Scene();
        Image p1Rock = Icon("P1Rock", false);
        Icon("P2Rock", false);
        SpriteRenderer star = Effect("dizzyEffect1");
        Effect("dizzyEffect2");
        // Player 1 is moved so the star's x can be checked against it.
        player1.transform.position = new Vector3(-3, 2, 0);
        lvl_RockScript rock = Pickup<lvl_RockScript>();
        Host.Frame();

        Touch(rock, player2);
        Assert.True(player1.concussion && star.enabled && p1Rock.enabled);
        Assert.False(player2.concussion || p1Default.enabled);
        Assert.True(timers.leftSpawnerFlags[0] && Icon(timers.leftSpawners[0], 4).activeSelf);
        // The star turns 310 degrees in one second. Taking the sum modulo 360 matches eulerAngles,
        // which Unity keeps between 0 and 360. For example, a start of 100 expects 50.
        float angle = star.transform.eulerAngles.z;
        Host.Run(1);
        Assert.Equal((angle + 310) % 360, star.transform.eulerAngles.z, 1);
        Assert.Equal(-3, star.transform.position.x);
        // The reversed keys last five seconds: still on at 4.9 s, and cleared along with the star,
        // icon and slot by 5.1 s.
        Host.Run(3.9f);
        Assert.True(player1.concussion);
        Assert.True(timers.leftSpawnerFlags[0]);
        Host.Run(0.2f);
        Assert.False(player1.concussion || star.enabled || p1Rock.enabled);
        Assert.True(p1Default.enabled);
        Assert.False(timers.leftSpawnerFlags[0]);
    }

    /// <summary>
    /// The tag sets the direction: a top door moves 0.485 down, a bottom door up, a left door right
    /// and a right door left, all within 0.3 s.
    /// </summary>
    [Theory]
    [InlineData("topDoor", 0, -0.485f)]
    [InlineData("bottomDoor", 0, 0.485f)]
    [InlineData("leftDoor", 0.485f, 0)]
    [InlineData("rightDoor", -0.485f, 0)]
    public void DoorSwitchSlidesItsDoorTheWayItsTagSays(string tag, float x, float y)
    {
        player1Script player = Scenes.Player<player1Script>("Player1");
        lvl_DoorScript doorSwitch = Pickup<lvl_DoorScript>();
        doorSwitch.tag = tag;
        doorSwitch.door = new GameObject("door");
        doorSwitch.door.transform.position = new Vector3(2, 3, 0);
        Host.Frame();

        Touch(doorSwitch, player);
        Host.Run(0.3f);
        Assert.Equal(2 + x, doorSwitch.door.transform.position.x, 4);
        Assert.Equal(3 + y, doorSwitch.door.transform.position.y, 4);
    }

    [Fact]
    public void TntOpensTheTunnelAndTheExplosionGrowsShrinksAndHides()
    {
        player1Script player = Scenes.Player<player1Script>("Player1");
        tntScript tnt = Pickup<tntScript>();
        // tnt refers to the pickup's own object.
        tnt.tnt = tnt.gameObject;
        tnt.tunnel = new GameObject("tunnel", typeof(SpriteRenderer));
        tnt.tunnel.GetComponent<SpriteRenderer>().enabled = false;
        tnt.block = new GameObject("block", typeof(BoxCollider2D));
        tnt.explosionEffect = new GameObject("explosion", typeof(SpriteRenderer));
        tnt.explosionEffect.transform.localScale = new Vector3(0, 0, 1);
        SpriteRenderer explosion = tnt.explosionEffect.GetComponent<SpriteRenderer>();
        explosion.enabled = false;
        Host.Frame();

        // Touching opens the tunnel and turns off the block's collider at once. The explosion
        // peaks above 0.95 by 0.45 s, is nearly gone but still shown at 0.95 s, and is hidden by
        // 1.05 s.
        Touch(tnt, player);
        Assert.True(tnt.tunnel.GetComponent<SpriteRenderer>().enabled && explosion.enabled);
        Assert.False(tnt.block.GetComponent<BoxCollider2D>().enabled);
        Host.Run(0.45f);
        Assert.True(tnt.explosionEffect.transform.localScale.x > 0.95f);
        Host.Run(0.5f);
        Assert.True(explosion.enabled);
        Assert.True(tnt.explosionEffect.transform.localScale.x < 0.05f);
        Host.Run(0.1f);
        Assert.False(explosion.enabled);
    }

    [Fact]
    public void ItemTimersTakeTheFirstFreeSlotSlideOutwardThenComeBack()
    {
        Scene();
        Host.Frame();
        // Rock for player 1 fills left slot 0 with item 4. After one second the slot has slid left
        // to about −31.67, half of 63.34.
        timers.itemHit(player1.gameObject, 2, "rock");
        GameObject slot = timers.leftSpawners[0];
        Assert.True(slot.activeSelf && Icon(slot, 4).activeSelf);
        Host.Run(1);
        Assert.Equal(-63.34f / 2, slot.transform.position.x, 0);
        // A second item takes the next free slot, 1. By 2.1 s slot 0 is hidden, freed and back
        // within 63.34/60 of x 0.
        timers.itemHit(player1.gameObject, 2, "snow");
        Assert.True(timers.leftSpawnerFlags[1] && Icon(timers.leftSpawners[1], 1).activeSelf);
        Host.Run(1.1f);
        Assert.False(slot.activeSelf || Icon(slot, 4).activeSelf || timers.leftSpawnerFlags[0]);
        Assert.InRange(slot.transform.position.x, -63.34f / 60, 63.34f / 60);
        Assert.True(timers.leftSpawnerFlags[1]);

        // The freed slot 0 is the first free one again, so the carrot lands there rather than in
        // slot 2.
        timers.itemHit(player1.gameObject, 2, "carrot");
        Assert.True(timers.leftSpawnerFlags[0] && Icon(slot, 0).activeSelf);

        // Five dirt hits fill all five right slots. A sixth hit, slime, takes none: no slot shows
        // item 3, and slot 0 only moves on by 63.34/180 in the next frame.
        for (int i = 0; i < 5; i++) timers.itemHit(player2.gameObject, 3, "dirt");
        Host.Frame();
        float x = timers.rightSpawners[0].transform.position.x;
        timers.itemHit(player2.gameObject, 3, "slime");
        Host.Frame();
        Assert.Equal(x + 63.34f / 180, timers.rightSpawners[0].transform.position.x, 2);
        Assert.All(timers.rightSpawners, s => Assert.False(Icon(s, 3).activeSelf));
    }

    [Fact]
    public void SpawnersPlaceACopyOfOneItemOfTheirSideAfterATenthOfASecond()
    {
        GameObject[] left = { Scenes.Make("leftItem", typeof(SpriteRenderer)), Scenes.Make("leftItem", typeof(SpriteRenderer)) };
        GameObject[] right = { Scenes.Make("rightItem", typeof(SpriteRenderer)), Scenes.Make("rightItem", typeof(SpriteRenderer)) };
        tier1SpawnerScript tier1 = Scenes.Make("leftSpawner", typeof(tier1SpawnerScript)).GetComponent<tier1SpawnerScript>();
        tier1.leftTier1Items = left;
        tier1.rightTier1Items = right;
        tier1.transform.position = new Vector3(-4, 2, 0);
        tier2SpawnerScript tier2 = Scenes.Make("rightSpawner", typeof(tier2SpawnerScript)).GetComponent<tier2SpawnerScript>();
        tier2.leftTier2Items = left;
        tier2.rightTier2Items = right;
        tier2.transform.position = new Vector3(4, 5, 0);

        // At 0.05 s there are still only the two left items. By 0.15 s each side has one more
        // copy, placed at its spawner: left at (−4, 2) and right at (4, 5).
        Host.Run(0.05f);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("leftItem").Length);
        Host.Run(0.1f);
        GameObject[] leftItems = GameObject.FindGameObjectsWithTag("leftItem");
        GameObject[] rightItems = GameObject.FindGameObjectsWithTag("rightItem");
        Assert.Equal(3, leftItems.Length);
        Assert.Equal(3, rightItems.Length);
        Assert.Equal(new Vector3(-4, 2, 0), leftItems[2].transform.position);
        Assert.Equal(new Vector3(4, 5, 0), rightItems[2].transform.position);
    }
}
