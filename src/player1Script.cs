/*
 * Moves the first player from the W, A, S and D keys and cycles four sprite frames while any of
 * them is held. FixedUpdate reads the keys each physics step, calls changeSprite when the
 * busyChanging latch is clear, and steps the Rigidbody2D once per held key. The changeSpriteTo
 * coroutine shows the new frame and clears the latch after spriteChangeRate seconds. Other scripts
 * steer it through freeze and concussion; rockScript sets concussion, which mirrors the controls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class player1Script : MonoBehaviour
{
    public Rigidbody2D player;
    public SpriteRenderer playerSprite;
    public Sprite[] playerSprites;
    /// <summary>
    /// Start sets this to 25, overriding any Inspector value; as a divisor it makes each held key
    /// move the body 1/25 = 0.04 units per physics step.
    /// </summary>
    public int moveSpeed;
    public float spriteChangeRate;
    public bool concussion;
    public bool freeze;
    /// <summary>
    /// Set by FixedUpdate after each frame change and cleared by changeSpriteTo, so a new frame can
    /// start at most once per spriteChangeRate.
    /// </summary>
    public bool busyChanging;
    /// <summary>
    /// These five flags are reset in Start but not read anywhere in this class.
    /// </summary>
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

        // changeSprite only recognises the first four sprites, so the renderer must start on one
        // of them and playerSprites needs at least four entries.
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
    /// Steps the frame forward, 0 to 1 to 2 to 3 and back to 0, by comparing the shown sprite to
    /// each entry in turn; if it matches none, no coroutine runs and busyChanging stays set.
    /// </summary>
    public void changeSprite()
    {
        if(playerSprite.sprite == playerSprites[0])
        {
            StopCoroutine(changeSpriteTo(1));
            StartCoroutine(changeSpriteTo(1));
            return;
        }
        if(playerSprite.sprite == playerSprites[1])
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
        playerSprite.sprite = playerSprites[index];
        // The coroutine runs up to here inside StartCoroutine, so the sprite changes at once and
        // only the latch release waits.
        yield return new WaitForSeconds(spriteChangeRate);
        busyChanging = false;
    }

    private void FixedUpdate()
    {
        if(freeze == false)
        {
            if (Input.GetKey("w") || Input.GetKey("a") || Input.GetKey("s") || Input.GetKey("d"))
            {
                if (busyChanging == false)
                {
                    changeSprite();
                    busyChanging = true;
                }

            }

            //Move the player
            Vector2 movePosition = player.position;
            // movePosition accumulates across the key checks below and MovePosition is called
            // again after each; the last call in a step wins, so W plus D moves (0.04, 0.04) and
            // the facing ends at 270 degrees, set by the last key checked.
            if (concussion == false)
            {
                if (Input.GetKey("w"))
                {
                    transform.rotation = Quaternion.Euler(0, 0, 0);
                    movePosition += Vector2.up / moveSpeed;
                    player.MovePosition(movePosition);
                }
                if (Input.GetKey("a"))
                {
                    transform.rotation = Quaternion.Euler(0, 0, 90);
                    movePosition += Vector2.left / moveSpeed;
                    player.MovePosition(movePosition);
                }
                if (Input.GetKey("s"))
                {
                    transform.rotation = Quaternion.Euler(0, 0, 180);
                    movePosition += Vector2.down / moveSpeed;
                    player.MovePosition(movePosition);
                }
                if (Input.GetKey("d"))
                {
                    transform.rotation = Quaternion.Euler(0, 0, 270);
                    movePosition += Vector2.right / moveSpeed;
                    player.MovePosition(movePosition);
                }
            }
            // Concussion mirrors the mapping: S moves up, W down, D left and A right, each with
            // the rotation of the direction actually taken.
            if (concussion == true)
            {
                if (Input.GetKey("s"))
                {
                    transform.rotation = Quaternion.Euler(0, 0, 0);
                    movePosition += Vector2.up / moveSpeed;
                    player.MovePosition(movePosition);
                }
                if (Input.GetKey("d"))
                {
                    transform.rotation = Quaternion.Euler(0, 0, 90);
                    movePosition += Vector2.left / moveSpeed;
                    player.MovePosition(movePosition);
                }
                if (Input.GetKey("w"))
                {
                    transform.rotation = Quaternion.Euler(0, 0, 180);
                    movePosition += Vector2.down / moveSpeed;
                    player.MovePosition(movePosition);
                }
                if (Input.GetKey("a"))
                {
                    transform.rotation = Quaternion.Euler(0, 0, 270);
                    movePosition += Vector2.right / moveSpeed;
                    player.MovePosition(movePosition);
                }
            }
        }
    }
}
