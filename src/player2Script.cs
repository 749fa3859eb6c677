/*
 * Moves the second player with the arrow keys and cycles four sprite frames while any arrow is
 * held, in the same way as player1Script. Each FixedUpdate step requests the next frame through
 * changeSprite if busyChanging is clear, then moves the Rigidbody2D by 1/moveSpeed per held arrow.
 * changeSpriteTo clears busyChanging after spriteChangeRate seconds. rockScript flips concussion
 * for five seconds to reverse the arrows, and setFreeze halts both animation and movement.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class player2Script : MonoBehaviour
{
    public Rigidbody2D player;
    public SpriteRenderer playerSprite;
    public Sprite[] playerSprites;
    /// <summary>
    /// Overwritten with 25 in Start; as a divisor it gives 0.04 units per arrow per physics step,
    /// so larger values mean slower movement.
    /// </summary>
    public int moveSpeed;
    public float spriteChangeRate;
    public bool concussion;
    /// <summary>
    /// Not set in Start, so the Inspector value holds until setFreeze is called; while true,
    /// FixedUpdate neither animates nor moves.
    /// </summary>
    public bool freeze;
    public bool busyChanging;
    public bool boostActive;
    public bool snowActive;
    public bool rockActive;
    public bool slimeActive;
    public bool mudActive;

    // Start is called before the first frame update
    void Start()
    {
        player = GetComponent<Rigidbody2D>();
        playerSprite = GetComponent<SpriteRenderer>();
        moveSpeed = 25;

        concussion = false;

        busyChanging = false;

        // changeSprite recognises only the first four sprites, so the renderer must start on one
        // of them.
        playerSprite.sprite = playerSprites[0];

        spriteChangeRate = 0.1f;

        boostActive = false;

        snowActive = false;

        rockActive = false;

        slimeActive = false;

        mudActive = false;
    }

    public void setFreeze(bool val)
    {
        freeze = val;
    }

    /// <summary>
    /// Picks the frame after the one shown, wrapping from index 3 to 0; each branch returns, so
    /// only one step happens per call.
    /// </summary>
    public void changeSprite()
    {
        if (playerSprite.sprite == playerSprites[0])
        {
            StopCoroutine(changeSpriteTo(1));
            StartCoroutine(changeSpriteTo(1));
            return;
        }
        if (playerSprite.sprite == playerSprites[1])
        {
            StopCoroutine(changeSpriteTo(2));
            StartCoroutine(changeSpriteTo(2));
            return;
        }
        if (playerSprite.sprite == playerSprites[2])
        {
            StopCoroutine(changeSpriteTo(3));
            StartCoroutine(changeSpriteTo(3));
            return;
        }
        if (playerSprite.sprite == playerSprites[3])
        {
            StopCoroutine(changeSpriteTo(0));
            StartCoroutine(changeSpriteTo(0));
            return;
        }
    }

    IEnumerator changeSpriteTo(int index)
    {
        // Runs synchronously inside StartCoroutine, so the frame changes in the same physics step;
        // the latch clears spriteChangeRate seconds later, giving at most about ten frame changes
        // a second with the default 0.1.
        playerSprite.sprite = playerSprites[index];
        yield return new WaitForSeconds(spriteChangeRate);
        busyChanging = false;
    }

    private void FixedUpdate()
    {
        if (freeze == false)
        {
            if (Input.GetKey("up") || Input.GetKey("left") || Input.GetKey("down") || Input.GetKey("right"))
            {
                if (busyChanging == false)
                {
                    changeSprite();
                    // Set after changeSprite so no further frame is requested until changeSpriteTo
                    // clears it.
                    busyChanging = true;
                }
            }

            //Move the player
            Vector2 movePosition = player.position;
            // All arrow checks share movePosition, so with two arrows held both steps add up and
            // the last MovePosition call applies, e.g. up and right give (0.04, 0.04); the
            // rotation of the last checked arrow wins.
            if (concussion == false)
            {
                if (Input.GetKey("up"))
                {
                    transform.rotation = Quaternion.Euler(0, 0, 0);
                    movePosition += Vector2.up / moveSpeed;
                    player.MovePosition(movePosition);
                }
                if (Input.GetKey("left"))
                {
                    transform.rotation = Quaternion.Euler(0, 0, 90);
                    movePosition += Vector2.left / moveSpeed;
                    player.MovePosition(movePosition);
                }
                if (Input.GetKey("down"))
                {
                    transform.rotation = Quaternion.Euler(0, 0, 180);
                    movePosition += Vector2.down / moveSpeed;
                    player.MovePosition(movePosition);
                }
                if (Input.GetKey("right"))
                {
                    transform.rotation = Quaternion.Euler(0, 0, 270);
                    movePosition += Vector2.right / moveSpeed;
                    player.MovePosition(movePosition);
                }
            }

            // Reversed controls: down moves up, right moves left, up moves down and left moves
            // right.
            if (concussion == true)
            {
                if (Input.GetKey("down"))
                {
                    transform.rotation = Quaternion.Euler(0, 0, 0);
                    movePosition += Vector2.up / moveSpeed;
                    player.MovePosition(movePosition);
                }
                if (Input.GetKey("right"))
                {
                    transform.rotation = Quaternion.Euler(0, 0, 90);
                    movePosition += Vector2.left / moveSpeed;
                    player.MovePosition(movePosition);
                }
                if (Input.GetKey("up"))
                {
                    transform.rotation = Quaternion.Euler(0, 0, 180);
                    movePosition += Vector2.down / moveSpeed;
                    player.MovePosition(movePosition);
                }
                if (Input.GetKey("left"))
                {
                    transform.rotation = Quaternion.Euler(0, 0, 270);
                    movePosition += Vector2.right / moveSpeed;
                    player.MovePosition(movePosition);
                }
            }

        }
    }
}
