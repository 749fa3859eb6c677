/*
 * Checks three scenery scripts against the engine that Host drives: the cloud spawner's rotation
 * through its three templates, the floater's vertical bob, and the drop shadow's copy of its
 * sprite. Each test wires its objects by hand, steps time with Host.Frame or Host.Run, and reads
 * transforms, tags or renderer state back. HostTest clears the engine before each test, so objects
 * from one test never leak into the next.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneryTests : HostTest
{
    [Fact]
    public void CloudsComeEveryTwelveSecondsInTurnDriftRightAndGoAtTen()
    {
        cloudSpawnScript spawner = new GameObject("Clouds", typeof(cloudSpawnScript)).GetComponent<cloudSpawnScript>();
        spawner.spawnPoint = new GameObject("spawnPoint");
        spawner.spawnPoint.transform.position = new Vector3(0, 3, 0);
        spawner.cloud1 = Scenes.Make("cloud1", typeof(cloudScript));
        spawner.cloud2 = Scenes.Make("cloud2", typeof(cloudScript));
        spawner.cloud3 = Scenes.Make("cloud3", typeof(cloudScript));
        // The templates sit at x -1000, so only a spawned clone can be at the spawn point (0, 3)
        // or drift from it.
        foreach (GameObject cloud in new[] { spawner.cloud1, spawner.cloud2, spawner.cloud3 }) cloud.transform.position = new Vector3(-1000, 0, 0);

        Host.Frame();
        // The template also carries the cloud1 tag, so Last() relies on the clone being listed
        // after it.
        GameObject first = GameObject.FindGameObjectsWithTag("cloud1").Last();
        Assert.Equal(new Vector3(0, 3, 0), first.transform.position);
        Host.Run(11.9f);
        Assert.Single(GameObject.FindGameObjectsWithTag("cloud2"));
        // At 11.9 s the clone has moved 5.95 to the right, which is 0.5 units a second.
        Assert.Equal(5.95f, first.transform.position.x, 1);
        Host.Run(0.2f);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("cloud2").Length);
        Host.Run(8);
        // Unity's bool conversion is false for a destroyed object. At 0.5 units a second the clone
        // reaches x 10 at 20 s, and by 20.1 s it is expected to be gone.
        Assert.False(first);
        Assert.Single(GameObject.FindGameObjectsWithTag("cloud1"));
        Host.Run(4);
        // cloud3 comes at 24 s and cloud1 again at 36 s, so the templates are used in turn, one
        // every twelve seconds.
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("cloud3").Length);
        Host.Run(12);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("cloud1").Length);
    }

    [Fact]
    public void FloaterBobsAroundItsStartOnATwoSecondPeriod()
    {
        GameObject floater = new GameObject("floater", typeof(Floater));
        floater.transform.position = new Vector3(1, 2, 0);
        Host.Run(0.5f);
        // The bob is 0.02 around the start y of 2: a peak at a quarter period (0.5 s), a trough at
        // three quarters (1.5 s), and back to 2 at 2 s, with x unchanged.
        Assert.Equal(2.02f, floater.transform.position.y, 4);
        Host.Run(1);
        Assert.Equal(1.98f, floater.transform.position.y, 4);
        Host.Run(0.5f);
        Assert.Equal(2, floater.transform.position.y, 4);
        Assert.Equal(1, floater.transform.position.x);
    }

    [Fact]
    public void DropShadowFollowsOneOrderBelowAndHidesWithTheSprite()
    {
        GameObject thing = new GameObject("thing", typeof(SpriteRenderer), typeof(dropShadow));
        SpriteRenderer sprite = thing.GetComponent<SpriteRenderer>();
        sprite.sprite = new Sprite();
        sprite.sortingLayerName = "Players";
        sprite.sortingOrder = 5;
        dropShadow shadow = thing.GetComponent<dropShadow>();
        shadow.ShadowOffset = new Vector2(0.1f, -0.2f);
        shadow.ShadowMaterial = new Material();
        Host.Frame();

        // The shadow is the only untagged object named Shadow, since the scene holds nothing else.
        GameObject copy = GameObject.FindGameObjectsWithTag("Untagged").Single(o => o.name == "Shadow");
        SpriteRenderer shadowSprite = copy.GetComponent<SpriteRenderer>();
        Assert.Same(sprite.sprite, shadowSprite.sprite);
        Assert.Same(shadow.ShadowMaterial, shadowSprite.material);
        Assert.Equal("Players", shadowSprite.sortingLayerName);
        // The shadow takes order 4, one below the sprite's 5, in the same layer, so it draws
        // underneath.
        Assert.Equal(4, shadowSprite.sortingOrder);

        thing.transform.position = new Vector3(3, 4, 0);
        thing.transform.eulerAngles = new Vector3(0, 0, 90);
        thing.transform.localScale = new Vector3(2, 2, 1);
        Host.Frame();
        // The offset (0.1, -0.2) is added to (3, 4) without being turned, even though the object
        // is rotated 90 degrees.
        Assert.Equal(3.1f, copy.transform.position.x, 4);
        Assert.Equal(3.8f, copy.transform.position.y, 4);
        Assert.Equal(90, copy.transform.eulerAngles.z);
        // A scale of 2 gives 2.2, a tenth larger than the sprite.
        Assert.Equal(2.2f, copy.transform.localScale.x, 4);
        Assert.True(shadowSprite.enabled);

        sprite.sprite = null;
        Host.Frame();
        // Once the sprite is cleared, the shadow is disabled on the next frame.
        Assert.False(shadowSprite.enabled);
    }
}
