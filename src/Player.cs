/*
 * Controls the player. While alive, holding the mouse or touching drops it downward; otherwise it
 * swings horizontally between walls at -max and max, and the downward distance becomes the level
 * score. Input also starts the run through StartUp.Begin, and hit or win end it by clearing alive
 * and IsBegin.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    static Player me;
    public static Player Me { get { return Player.me; } }
    AudioSource AudioMoveX, AudioMoveY;
    public Animator anim;
    Vector3 originalPosition;

    public void Awake ()
    {
        me = this;
        anim = GetComponent<Animator> ();
        // Two separate AudioSources are added so the sideways and downward sounds can be stopped
        // and started independently.
        AudioMoveX = gameObject.AddComponent<AudioSource> ();
        AudioMoveX.volume = 0.5f;
        AudioMoveX.clip = SoundManager.Me.Load ("movex");
        AudioMoveY = gameObject.AddComponent<AudioSource> ();
        AudioMoveY.clip = SoundManager.Me.Load ("movey2");
        AudioMoveY.loop = false;
        AudioMoveY.volume = 0.5f;
        originalPosition = transform.position;
    }

    void Start ()
    {
    
    }

    float XMoveYSpeed = 0;
    bool left = true;
    bool XMove = true;
    float speedX = 8.5f;
    float speedY = 20.0f;
    float max = 3.75f;
    float autoY = -1.1f;
    bool alive = true;
    void Update ()
    {
        if (alive) {
            if (Input.GetMouseButton (0) || Input.touchCount > 0) {
                // Negative y moves the player down at speedY per second while pressed; x is zeroed
                // so there is no sideways drift.
                tempMoveOffset.y = -speedY * Time.deltaTime;
                XMove = false;

                StartUp.Me.Begin ();
                tempMoveOffset.x = 0;
                if (AudioMoveX.isPlaying) {
                    AudioMoveX.Stop ();
                }
                if (!AudioMoveY.isPlaying) {
                    AudioMoveY.Play ();
                }
                anim.SetTrigger ("rush");
            } else {
                if (!AudioMoveX.isPlaying) {
                    AudioMoveX.Play ();
                }
                anim.SetTrigger ("idle");
                XMove = true;
                // Releasing clears only y; tempMoveOffset persists between frames, so x keeps its
                // last value until the wall logic sets it again.
                tempMoveOffset.y = 0;
            }

            if (XMove) {
                if (left) {
                    //当X坐标大于左边界
                    if (transform.position.x > max * -1) {
                        tempMoveOffset.x = -speedX * Time.deltaTime;
                        // XMoveYSpeed is 0, so this adds no vertical drift at present.
                        tempMoveOffset.y -= XMoveYSpeed * Time.deltaTime;
                    } else {
                        if (StartUp.Me.IsBegin) {
                            // Sets a one-off drop of 1.1 units on the wall frame once the run has
                            // begun; the next frame overwrites y again.
                            tempMoveOffset.y = autoY;
                        }
                        SoundManager.Me.Play ("hitwall", Camera.main.transform.position + new Vector3 (-2, 0, 0));
                        left = false;
                    }
                } else {
                    //当X坐标小于右边界
                    if (transform.position.x < max) {
                        tempMoveOffset.x = speedX * Time.deltaTime;
                        tempMoveOffset.y -= XMoveYSpeed * Time.deltaTime;
                    } else {
                        if (StartUp.Me.IsBegin) {
                            tempMoveOffset.y = autoY;
                        }
                        SoundManager.Me.Play ("hitwall", Camera.main.transform.position + new Vector3 (2, 0, 0));
                        left = true;
                    }
                }
            }
            transform.position += tempMoveOffset;
            // The y offset is truncated toward zero before Abs, so falling from 0 to -12.7 scores
            // 12.
            DataPool.Me.levelScore = Mathf.Abs ((int)(transform.position.y - originalPosition.y));
        } else {
            if (AudioMoveX.isPlaying) {
                AudioMoveX.Stop ();
            }
        }
    }

    Vector3 tempMoveOffset = new Vector3 ();

    /// <summary>
    /// Ends the run on a collision: counts the game, stops movement sounds and music, shows the
    /// clearing UI and freezes play through StopManager.
    /// </summary>
    public void hit ()
    {
        DataPool.Me.GameCount += 1;
        AdmobScript.instance.RemoveBanner ();
        AudioMoveY.Stop ();
        SoundManager.Me.StopBgm ();
        alive = false;
        AudioMoveX.Stop ();
        StartUp.Me.UI_Clearing.SetActive (true);
        StartUp.Me.IsBegin = false;
        SoundManager.Me.Play ("hitob", Camera.main.transform.position + new Vector3 (0, 0, 5));
        StopManager.Me.Stop ();
        anim.Stop ();
    }

    public void win ()
    {
        alive = false;
        StartUp.Me.IsBegin = false;
        StartUp.Me.UI_Clearing.SetActive (false);
    }


}
