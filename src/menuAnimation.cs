/*
 * Runs a looping menu animation in which two walker objects take turns crossing a fixed grid of
 * waypoints. Awake puts both on their start points, and Start gives player1 the first turn. Each
 * frame, Update advances a sprite cycle shared by both walkers. It then moves only the walker
 * whose busy flag is set, choosing its next waypoint from a chain of exact position checks, with
 * fifty-fifty forks at some corners. When a walker reaches one of its end points, it snaps back to
 * its start and hands the turn to the other walker.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class menuAnimation : MonoBehaviour
{
    /// <summary>
    /// Walker that gets the first turn; its sprite steps through player1Sprites while player2's
    /// steps through player2Sprites.
    /// </summary>
    public GameObject player1;
    public GameObject player2;
    /// <summary>
    /// Each sprite array needs at least four entries, which changeSprite reads in the order front,
    /// right, back, left; a walker showing any other sprite is not advanced.
    /// </summary>
    public Sprite[] player1Sprites;
    public Sprite[] player2Sprites;
    /// <summary>
    /// Current waypoint target of each walker: MoveTowards in Update steps toward it, and the
    /// waypoint checks replace it on arrival.
    /// </summary>
    private Vector3 player1Pos, player2Pos;

    /// <summary>
    /// Roll used at every fork; Random.Range with int bounds excludes the upper bound, so (1, 101)
    /// yields 1 to 100, and a roll of 50 or less takes the first branch exactly half the time.
    /// </summary>
    private int randomPercentage;
    /// <summary>
    /// True while a sprite change is waiting out its 0.1 second delay; Update starts a new change
    /// only when it is false, and either coroutine clears it.
    /// </summary>
    public bool busyChanging;
    /// <summary>
    /// Turn flags: every reset sets one true and the other false, and because Update tests
    /// player1Busy first, player1 would be the one to move if both were ever true.
    /// </summary>
    private bool player1Busy, player2Busy;



    /// <summary>
    /// Puts both walkers on their start waypoints and aims their targets there too, so the first
    /// Update finds player1 exactly on its first waypoint and takes the opening branch.
    /// </summary>
    private void Awake()
    {
        player1.transform.position = new Vector3(-9.23f, 0.319f, 0f);
        player2.transform.position = new Vector3(-6.69f, -5.28f, 0f);

        player1Pos = new Vector3(-9.23f, 0.319f, 0f);
        player2Pos = new Vector3(-6.69f, -5.28f, 0f);
    }

    /// <summary>
    /// busyChanging starts false, so the very first Update begins the sprite cycle.
    /// </summary>
    void Start()
    {
        player1Busy = true;
        player2Busy = false;

        busyChanging = false;
    }

    /// <summary>
    /// Advances each walker's sprite one step around front, right, back, left and then front again,
    /// judged by which array entry is displayed now. The two chains are independent, each starting
    /// its own coroutine.
    /// </summary>
    public void changeSprite()
    {
        if (player1.GetComponent<SpriteRenderer>().sprite == player1Sprites[0]) //front
        {
            StopCoroutine(changeSpriteTo(1));
            StartCoroutine(changeSpriteTo(1));
        }
        else if (player1.GetComponent<SpriteRenderer>().sprite == player1Sprites[1]) //right
        {
            StopCoroutine(changeSpriteTo(2));
            StartCoroutine(changeSpriteTo(2));
        }
        else if (player1.GetComponent<SpriteRenderer>().sprite == player1Sprites[2]) //back
        {
            StopCoroutine(changeSpriteTo(3));
            StartCoroutine(changeSpriteTo(3));
        }
        else if (player1.GetComponent<SpriteRenderer>().sprite == player1Sprites[3]) //left
        {
            StopCoroutine(changeSpriteTo(0));
            StartCoroutine(changeSpriteTo(0));
        }

        if (player2.GetComponent<SpriteRenderer>().sprite == player2Sprites[0]) //front
        {
            StopCoroutine(changeSprite2To(1));
            StartCoroutine(changeSprite2To(1));
        }
        else if (player2.GetComponent<SpriteRenderer>().sprite == player2Sprites[1]) //right
        {
            StopCoroutine(changeSprite2To(2));
            StartCoroutine(changeSprite2To(2));
        }
        else if (player2.GetComponent<SpriteRenderer>().sprite == player2Sprites[2]) //back
        {
            StopCoroutine(changeSprite2To(3));
            StartCoroutine(changeSprite2To(3));
        }
        else if (player2.GetComponent<SpriteRenderer>().sprite == player2Sprites[3]) //left
        {
            StopCoroutine(changeSprite2To(0));
            StartCoroutine(changeSprite2To(0));
        }
    }

    /// <summary>
    /// StartCoroutine runs this up to the yield before returning, so the sprite changes in the same
    /// frame; after 0.1 seconds it clears busyChanging so Update can start the next step.
    /// </summary>
    IEnumerator changeSpriteTo(int index)
    {
        player1.GetComponent<SpriteRenderer>().sprite = player1Sprites[index];
        yield return new WaitForSeconds(0.1f);
        busyChanging = false;
    }

    /// <summary>
    /// Same as changeSpriteTo but for player2; both coroutines clear the one shared busyChanging
    /// flag, so whichever finishes first allows the next step.
    /// </summary>
    IEnumerator changeSprite2To(int index)
    {
        player2.GetComponent<SpriteRenderer>().sprite = player2Sprites[index];
        yield return new WaitForSeconds(0.1f);
        busyChanging = false;
    }

    // Update is called once per frame
    void Update()
    {
        // busyChanging is set true only after changeSprite returns and is cleared by a coroutine
        // about 0.1 seconds later, so the sprites advance roughly ten times a second. If neither
        // walker's sprite matched, no coroutine runs to clear it and the cycle stays halted.
        if (!busyChanging)
        {
            changeSprite();
            busyChanging = true;
        }

        // Each branch below matches one exact waypoint and sets the heading and the next target.
        // MoveTowards returns the target itself once it is within one step, so the walker lands
        // exactly on the waypoint and these equality checks can match. Every check must repeat its
        // target's literals digit for digit; otherwise the walker stops on that point, no branch
        // fires, and the turn never passes. Z rotation follows the leg: 0 up, 180 down, 90 left,
        // -90 right.
        if (player1Busy)
        {
            // Start point; the first leg runs 1 unit right to (-8.23, 0.319), which at 2 units per
            // second takes 0.5 seconds, about 30 frames at 60 frames per second.
            if (player1.transform.position.x == -9.23f && player1.transform.position.y == 0.319f)
            {                   
                player1.transform.eulerAngles = new Vector3(0f, 0f, -90f);
                // Each new target keeps the walker's current z, so only x and y change along the
                // route.
                player1Pos = new Vector3(-8.23f, 0.319f, player1.transform.position.z);
            }
            else if (player1.transform.position.x == -8.23f && player1.transform.position.y == 0.319f)
            {
                player1.transform.eulerAngles = new Vector3(0f, 0f, 180f);
                player1Pos = new Vector3(-8.23f, -1.222f, player1.transform.position.z);
            }
            else if (player1.transform.position.x == -8.23f && player1.transform.position.y == -1.222f)
            {
                player1.transform.eulerAngles = new Vector3(0f, 0f, -90f);
                player1Pos = new Vector3(-7.212f, -1.222f, player1.transform.position.z);
            }
            else if (player1.transform.position.x == -7.212f && player1.transform.position.y == -1.222f)
            {
                player1.transform.eulerAngles = new Vector3(0f, 0f, 180f);
                player1Pos = new Vector3(-7.212f, -2.23f, player1.transform.position.z);
            }else if (player1.transform.position.x == -7.212f && player1.transform.position.y == -2.23f)
            {
                // First fork: half the time the walker turns left to the end point (-9.18, -2.23);
                // otherwise it continues down to (-7.212, -2.73) and onto the longer route.
                randomPercentage = Random.Range(1, 101);

                if(randomPercentage <= 50)
                {
                    player1.transform.eulerAngles = new Vector3(0f, 0f, 90f);
                    player1Pos = new Vector3(-9.18f, -2.23f, player1.transform.position.z);
                }
                else
                {
                    player1.transform.eulerAngles = new Vector3(0f, 0f, 180f);

                    player1Pos = new Vector3(-7.212f, -2.73f, player1.transform.position.z);
                }
            }else if (player1.transform.position.x == -9.18f && player1.transform.position.y == -2.23f)
            {
                // End point: the turn passes to player2, and player1 is put back on its start with
                // a matching target, so the MoveTowards below leaves it there.
                player1Busy = false;
                player2Busy = true;

                player1.transform.position = new Vector3(-9.23f, 0.319f, 0f);
                player1Pos = new Vector3(-9.23f, 0.319f, 0f);
            }

            //second path
            else if (player1.transform.position.x == -7.212f && player1.transform.position.y == -2.73f)
            {
                // Longer route: right, up, right, down and right again to the fork at (-4.11,
                // -3.29).
                player1.transform.eulerAngles = new Vector3(0f, 0f, -90f);
                player1Pos = new Vector3(-6.18f, -2.73f, player1.transform.position.z);
            }else if (player1.transform.position.x == -6.18f && player1.transform.position.y == -2.73f)
            {
                player1.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                player1Pos = new Vector3(-6.18f, -2.23f, player1.transform.position.z);
            }else if (player1.transform.position.x == -6.18f && player1.transform.position.y == -2.23f)
            {
                player1.transform.eulerAngles = new Vector3(0f, 0f, -90f);
                player1Pos = new Vector3(-5.17f, -2.23f, player1.transform.position.z);
            }else if( player1.transform.position.x == -5.17f && player1.transform.position.y == -2.23f)
            {
                player1.transform.eulerAngles = new Vector3(0f, 0f, 180f);
                player1Pos = new Vector3(-5.17f, -3.29f, player1.transform.position.z);
            }else if (player1.transform.position.x == -5.17f && player1.transform.position.y == -3.29f)
            {
                player1.transform.eulerAngles = new Vector3(0f, 0f, -90f);
                player1Pos = new Vector3(-4.11f, -3.29f, player1.transform.position.z);
            }else if(player1.transform.position.x == -4.11f && player1.transform.position.y == -3.29f)
            {
                // Second fork: up to (-4.11, -1.74) or down to (-4.11, -4.32); the upper branch
                // and the lower one's right-hand exit both rejoin at (-2.58, -3.27).
                randomPercentage = Random.Range(1, 101);

                if(randomPercentage <= 50)
                {
                    player1.transform.eulerAngles = new Vector3(0f, 0f, 0f);

                    player1Pos = new Vector3(-4.11f, -1.74f, player1.transform.position.z);
                }
                else
                {
                    player1.transform.eulerAngles = new Vector3(0f, 0f, 180f);
                    player1Pos = new Vector3(-4.11f, -4.32f, player1.transform.position.z);
                }
            }
            else if(player1.transform.position.x == -4.11f && player1.transform.position.y == -1.74f)
            {
                // Upper branch: right to x -2.58, then down to the shared point (-2.58, -3.27).
                player1.transform.eulerAngles = new Vector3(0f, 0f, -90f);
                player1Pos = new Vector3(-2.58f, -1.74f, player1.transform.position.z);
            }else if(player1.transform.position.x == -2.58f && player1.transform.position.y == -1.74f)
            {
                player1.transform.eulerAngles = new Vector3(0f, 0f, 180f);

                player1Pos = new Vector3(-2.58f, -3.27f, player1.transform.position.z);
            }
            
            else if(player1.transform.position.x == -4.11f && player1.transform.position.y == -4.32f)
            {
                // Third fork: a roll of 50 or less goes down to the end point (-4.11, -5.28);
                // otherwise the walker goes right to (-3.08, -4.32), then up and right to (-2.58,
                // -3.27). Reaching this end point takes three rolls in a row going the same way,
                // 0.5 × 0.5 × 0.5, so one walk in eight ends here.
                randomPercentage = Random.Range(1, 101);

                if(randomPercentage <= 50)
                {
                    player1.transform.eulerAngles = new Vector3(0f, 0f, 180);
                    player1Pos = new Vector3(-4.11f, -5.28f, player1.transform.position.z);
                }
                else
                {
                    player1.transform.eulerAngles = new Vector3(0f, 0f, -90f);
                    player1Pos = new Vector3(-3.08f, -4.32f, player1.transform.position.z);
                }
            }else if(player1.transform.position.x == -4.11f && player1.transform.position.y == -5.28f)
            {
                // Second end point, reset the same way as the first.
                player1Busy = false;
                player2Busy = true;
                player1.transform.position = new Vector3(-9.23f, 0.319f, 0f);
                player1Pos = new Vector3(-9.23f, 0.319f, 0f);
            }else if(player1.transform.position.x == -3.08f && player1.transform.position.y == -4.32f)
            {
                player1.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                player1Pos = new Vector3(-3.08f, -3.27f, player1.transform.position.z);
            }else if(player1.transform.position.x == -3.08f && player1.transform.position.y == -3.27f)
            {
                player1.transform.eulerAngles = new Vector3(0f, 0f, -90f);
                player1Pos = new Vector3(-2.58f, -3.27f, player1.transform.position.z);
            }else if(player1.transform.position.x == -2.58f && player1.transform.position.y == -3.27f)
            {
                // Shared point for both branches: the walker goes right 2.57 units to the loop
                // fork at (-0.01, -3.27), about 1.3 seconds at 2 units per second.
                player1.transform.eulerAngles = new Vector3(0f, 0f, -90f);

                player1Pos = new Vector3(-0.01f, -3.27f, player1.transform.position.z);
            }
            else if(player1.transform.position.x == -0.01f && player1.transform.position.y == -3.27f)
            {
                // Loop fork, rolled afresh on every arrival: half the time the walker circles
                // right, up, left and down back to this point and rolls again; otherwise it heads
                // down toward the last end point. It leaves on the first arrival half the time,
                // after exactly one loop a quarter of the time, and so on.
                randomPercentage = Random.Range(1, 101);

                if(randomPercentage <= 50)
                {
                    player1.transform.eulerAngles = new Vector3(0f, 0f, -90f);
                    player1Pos = new Vector3(1.05f, -3.27f, player1.transform.position.z);
                }
                else
                {
                    player1.transform.eulerAngles = new Vector3(0f, 0f, 180f);
                    player1Pos = new Vector3(-0.01f, -4.28f, player1.transform.position.z);
                }
            }else if(player1.transform.position.x == 1.05f && player1.transform.position.y == -3.27f)
            {
                player1.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                player1Pos = new Vector3(1.05f, -2.27f, player1.transform.position.z);
            }else if( player1.transform.position.x == 1.05f && player1.transform.position.y == -2.27f)
            {
                player1.transform.eulerAngles = new Vector3(0f, 0f, 90f);

                player1Pos = new Vector3(-0.01f, -2.27f, player1.transform.position.z);
            }
            else if(player1.transform.position.x == -0.01f && player1.transform.position.y == -2.27f)
            {
                // Closes the loop by going down to (-0.01, -3.27), where the fork rolls again.
                player1.transform.eulerAngles = new Vector3(0f, 0f, 180f);
                player1Pos = new Vector3(-0.01f, -3.27f, player1.transform.position.z);
            }

            else if(player1.transform.position.x == -0.01f && player1.transform.position.y == -4.28f)
            {
                // Exit leg: left to x -1.5, then down to the third end point at (-1.5, -5.28).
                player1.transform.eulerAngles = new Vector3(0f, 0f, 90f);
                player1Pos = new Vector3(-1.5f, -4.28f, player1.transform.position.z);
            }else if(player1.transform.position.x == -1.5f && player1.transform.position.y == -4.28f)
            {
                player1.transform.eulerAngles = new Vector3(0f, 0f, 180f);
                player1Pos = new Vector3(-1.5f, -5.28f, player1.transform.position.z);
            }else if(player1.transform.position.x == -1.5f && player1.transform.position.y == -5.28f)
            {
                // Third end point; like the other two, it hands the turn to player2 and resets
                // player1 to its start.
                player1Busy = false;
                player2Busy = true;
                player1.transform.position = new Vector3(-9.23f, 0.319f, 0f);
                player1Pos = new Vector3(-9.23f, 0.319f, 0f);
            }

            // Moves at most 2 units per second toward the target. When a branch has just changed
            // the target, the walker steps off the waypoint in this same frame, so each branch
            // runs once per arrival unless Time.deltaTime is zero.
            player1.transform.position = Vector3.MoveTowards(new Vector3(player1.transform.position.x, player1.transform.position.y, player1.transform.position.z),
            player1Pos, 2 * Time.deltaTime);
        }
        else if(player2Busy)
        {
            // player2 starts at (-6.69, -5.28) and goes up 0.94 units to its first fork at (-6.69,
            // -4.34).
            if(player2.transform.position.x == -6.69f && player2.transform.position.y == -5.28f)
            {
                player2.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                player2Pos = new Vector3(-6.69f, -4.34f, player2.transform.position.z);
            }else if(player2.transform.position.x == -6.69f && player2.transform.position.y == -4.34f)
            {
                // First fork for player2: left toward the short route ending at (-9.19, -3.32), or
                // right to a second fork at (-4.12, -4.34).
                randomPercentage = Random.Range(1, 101);

                if(randomPercentage <= 50)
                {
                    player2.transform.eulerAngles = new Vector3(0f, 0f, 90f);
                    player2Pos = new Vector3(-8.21f, -4.34f, player2.transform.position.z);
                }
                else
                {
                    player2.transform.eulerAngles = new Vector3(0f, 0f, -90f);
                    player2Pos = new Vector3(-4.12f, -4.34f, player2.transform.position.z);
                }
            }else if(player2.transform.position.x == -8.21f && player2.transform.position.y == -4.34f)
            {
                player2.transform.eulerAngles = new Vector3(0f, 0f,0f);
                player2Pos = new Vector3(-8.21f, -3.32f, player2.transform.position.z);
            }else if(player2.transform.position.x == -8.21f && player2.transform.position.y == -3.32f)
            {
                player2.transform.eulerAngles = new Vector3(0f, 0f,90f);
                player2Pos = new Vector3(-9.19f, -3.32f, player2.transform.position.z);
            }else if(player2.transform.position.x == -9.19f && player2.transform.position.y == -3.32f)
            {
                // player2's first end point: the turn passes back to player1, and player2 snaps to
                // its start with a matching target.
                player1Busy = true;
                player2Busy = false;
                player2.transform.position = new Vector3(-6.69f, -5.28f, 0f);
                player2Pos = new Vector3(-6.69f, -5.28f, 0f);
            }

            else if(player2.transform.position.x == -4.12f && player2.transform.position.y == -4.34f)
            {
                // Second fork: up into a zigzag of left and up legs ending at (-9.15, -2.26), or
                // right toward the loop section.
                randomPercentage = Random.Range(1, 101);
                if(randomPercentage <= 50)
                {
                    player2.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                    player2Pos = new Vector3(-4.12f, -3.29f, player2.transform.position.z);
                }
                else
                {
                    player2.transform.eulerAngles = new Vector3(0f, 0f, -90f);
                    player2Pos = new Vector3(-3.07f, -4.34f, player2.transform.position.z);
                }
            }else if(player2.transform.position.x == -4.12f && player2.transform.position.y == -3.29f)
            {
                player2.transform.eulerAngles = new Vector3(0f, 0f, 90f);
                player2Pos = new Vector3(-5.14f, -3.29f, player2.transform.position.z);
            }else if(player2.transform.position.x == -5.14f && player2.transform.position.y == -3.29f)
            {
                player2.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                player2Pos = new Vector3(-5.14f, -2.24f, player2.transform.position.z);
            }else if(player2.transform.position.x == -5.14f && player2.transform.position.y == -2.24f)
            {
                player2.transform.eulerAngles = new Vector3(0f, 0f, 90f);
                player2Pos = new Vector3(-6.16f, -2.24f, player2.transform.position.z);
            }else if(player2.transform.position.x == -6.16f && player2.transform.position.y == -2.24f)
            {
                player2.transform.eulerAngles = new Vector3(0f, 0f, 180f);
                player2Pos = new Vector3(-6.16f, -2.76f, player2.transform.position.z);
            }else if(player2.transform.position.x == -6.16f && player2.transform.position.y == -2.76f)
            {
                player2.transform.eulerAngles = new Vector3(0f, 0f, 90f);
                player2Pos = new Vector3(-7.18f, -2.76f, player2.transform.position.z);
            }else if(player2.transform.position.x == -7.18f && player2.transform.position.y == -2.76f)
            {
                player2.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                player2Pos = new Vector3(-7.18f, -2.26f, player2.transform.position.z);
            }else if(player2.transform.position.x == -7.18f && player2.transform.position.y == -2.26f)
            {
                // Last zigzag leg: left 1.97 units to the end point at x -9.15.
                player2.transform.eulerAngles = new Vector3(0f, 0, 90f);
                player2Pos = new Vector3(-9.15f, -2.26f, player2.transform.position.z);
            }else if(player2.transform.position.x == -9.15f && player2.transform.position.y == -2.26f)
            {
                // Second end point, reset the same way.
                player1Busy = true;
                player2Busy = false;
                player2.transform.position = new Vector3(-6.69f, -5.28f, 0f);
                player2Pos = new Vector3(-6.69f, -5.28f, 0f);
            }

            //2nd path
            else if(player2.transform.position.x == -3.07f && player2.transform.position.y == -4.34f)
            {
                // Right-hand route: up to (-3.07, -3.32), then right to the loop fork at (0.01,
                // -3.32).
                player2.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                player2Pos = new Vector3(-3.07f, -3.32f, player2.transform.position.z);
            }else if(player2.transform.position.x == -3.07f && player2.transform.position.y == -3.32f)
            {
                player2.transform.eulerAngles = new Vector3(0f, 0f, -90f);
                player2Pos = new Vector3(0.01f, -3.32f, player2.transform.position.z);
            }else if(player2.transform.position.x == 0.01f && player2.transform.position.y == -3.32f)
            {
                // Loop fork, rolled again on every arrival: going up leads right, down and left
                // back here; going down leads to the last end point. As with player1, the walker
                // leaves on its first arrival half the time.
                randomPercentage = Random.Range(1, 101);

                if(randomPercentage <= 50)
                {
                    player2.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                    player2Pos = new Vector3(0.01f, -2.27f, player2.transform.position.z);
                }
                else
                {
                    player2.transform.eulerAngles = new Vector3(0f, 0f, 180f);
                    player2Pos = new Vector3(0.01f, -4.28f, player2.transform.position.z);
                }
            }else if(player2.transform.position.x == 0.01f && player2.transform.position.y == -2.27f)
            {
                player2.transform.eulerAngles = new Vector3(0f, 0f, -90f);
                player2Pos = new Vector3(1.04f, -2.27f, player2.transform.position.z);
            }else if(player2.transform.position.x == 1.04f && player2.transform.position.y == -2.27f)
            {
                player2.transform.eulerAngles = new Vector3(0f, 0f, 180f);
                player2Pos = new Vector3(1.04f, -3.32f, player2.transform.position.z);
            }else if(player2.transform.position.x == 1.04f && player2.transform.position.y == -3.32f)
            {
                player2.transform.eulerAngles = new Vector3(0f, 0f, 90f);
                // Back at the loop fork, which rolls again.
                player2Pos = new Vector3(0.01f, -3.32f, player2.transform.position.z);
            }

            else if(player2.transform.position.x == 0.01f && player2.transform.position.y == -4.28f)
            {
                // Exit leg: left 0.48 units, then down to the end point at (-0.47, -5.31).
                player2.transform.eulerAngles = new Vector3(0f, 0f, 90f);
                player2Pos = new Vector3(-0.47f, -4.28f, player2.transform.position.z);
            }else if(player2.transform.position.x == -0.47f && player2.transform.position.y == -4.28f)
            {
                player2.transform.eulerAngles = new Vector3(0f, 0f, 180f);
                player2Pos = new Vector3(-0.47f, -5.31f, player2.transform.position.z);
            }else if(player2.transform.position.x == -0.47f && player2.transform.position.y == -5.31f)
            {
                // Third end point for player2; its y of -5.31 differs from the other rows, so this
                // check and the target set just before it must keep the same literal.
                player1Busy = true;
                player2Busy = false;
                player2.transform.position = new Vector3(-6.69f, -5.28f, 0f);
                player2Pos = new Vector3(-6.69f, -5.28f, 0f);
            }

            // Same 2 units per second as player1, so a 1-unit leg takes half a second.
            player2.transform.position = Vector3.MoveTowards(new Vector3(player2.transform.position.x, player2.transform.position.y, player2.transform.position.z),
            player2Pos, 2 * Time.deltaTime);
        }
    }
}
