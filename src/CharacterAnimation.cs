/*
 * Turns arrow-key press and release events into Animator run and facing bools, and tracks which
 * way the character points. Each frame, Update clears the run bools and updates the held and
 * facing flags from key events. It then derives coordPosition from those flags, sets run bools for
 * held keys, writes the facing bools and mirrors the parent horizontally. coordPosition is public
 * so Fire1 can read it.
 */
using UnityEngine;

public class CharacterAnimation : MonoBehaviour {
    public Animator anim;

    /// <summary>
    /// Held flags: set by a key's press event and cleared by its release; several may be true at
    /// once.
    /// </summary>
    private bool leftActive = false;
    private bool rightActive = false;
    private bool downActive = false;
    private bool upActive = false;

    /// <summary>
    /// Idle facing: any press clears all of them, and one is set only when a release leaves no
    /// arrow key held.
    /// </summary>
    private bool leftFace = false;
    private bool rightFace = false;
    private bool downFace = false;
    private bool upFace = false;

    public Coordenadas coordPosition;

    // Use this for initialization
    void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        // The run flags are cleared each frame and set again below from the held keys; the facing
        // flags are set below from the last facing.
        anim.SetBool("runLeft", false);
        anim.SetBool("runRight", false);
        anim.SetBool("runDown", false);
        anim.SetBool("runUp", false);

        // direction() runs first so the later calls see this frame's key events.
        direction();
        checkCoords();
        checkIdle();
        anim.SetBool("facingLeft", leftFace);
        anim.SetBool("facingRight", rightFace);
        anim.SetBool("facingDown", downFace);
        anim.SetBool("facingUp", upFace);

        // Mathf.Abs keeps the flip stable across frames: Leste forces a negative x scale, Oeste a
        // positive one, and Norte or Sul keep the last side.
        Vector3 tempVect = transform.parent.localScale;
        switch (coordPosition)
        {
            case Coordenadas.Leste:

                transform.parent.transform.localScale = new Vector3(-Mathf.Abs(tempVect.x),
                                                        tempVect.y,
                                                        tempVect.z);
                break;
            case Coordenadas.Oeste:
                transform.parent.transform.localScale = new Vector3(Mathf.Abs(tempVect.x),
                                                        tempVect.y,
                                                        tempVect.z);
                break;
        }

    }

    /// <summary>
    /// Later checks override earlier ones, so left beats down, down beats right and right beats up;
    /// for example, up and left held gives Oeste. With no flag set, the value is kept.
    /// </summary>
    void checkCoords()
    {
        if (upActive || upFace)
            coordPosition = Coordenadas.Norte;
        if (rightActive || rightFace)
            coordPosition = Coordenadas.Leste;
        if (downActive || downFace)
            coordPosition = Coordenadas.Sul;
        if (leftActive || leftFace)
            coordPosition = Coordenadas.Oeste;
    }

    /// <summary>
    /// Returns true when no arrow key is held; otherwise it also sets the held run bools through
    /// howActive(), a side effect on every call.
    /// </summary>
    bool checkIdle() {

        if (downActive || upActive || leftActive || rightActive)
        {
            howActive();
            return false;
        }

        return true;
    }

    void howActive()
    {
        if (downActive)
            anim.SetBool("runDown", true);

        if (upActive)
            anim.SetBool("runUp", true);

        if (leftActive)
            anim.SetBool("runLeft", true);

        if (rightActive)
            anim.SetBool("runRight", true);
    }

    void direction()
    {
        // A press clears all facing flags, so while moving, coordPosition follows the held keys
        // only.
        if (Input.GetKeyDown("down"))
        {
            downActive = true;
            downFace = false;
            upFace = false;
            leftFace = false;
            rightFace = false;
            anim.SetBool("runDown", true);
            
        }
        if (Input.GetKeyDown("up"))
        {
            upActive = true;
            downFace = false;
            upFace = false;
            leftFace = false;
            rightFace = false;
            anim.SetBool("runUp", true);
        }
        if (Input.GetKeyDown("left"))
        {
            leftActive = true;
            downFace = false;
            upFace = false;
            leftFace = false;
            rightFace = false;
            anim.SetBool("runLeft", true);
        }
        if (Input.GetKeyDown("right"))
        {
            rightActive = true;
            downFace = false;
            upFace = false;
            leftFace = false;
            rightFace = false;
            anim.SetBool("runRight", true);
        }
        // Example: hold right, press up, release right (up is still held, so no facing is set),
        // then release up: upFace is set and coordPosition stays Norte.
        if (Input.GetKeyUp("down"))
        {
            downActive = false;
            if (checkIdle())
            {
                anim.SetBool("facingDown", true);
                leftFace = false;
                rightFace = false;
                downFace = true;
                upFace = false;


            }
            
        }
        if (Input.GetKeyUp("up"))
        {
            upActive = false;
            checkIdle();
            if (checkIdle())
            {
                anim.SetBool("facingUp", true);
                leftFace = false;
                rightFace = false;
                downFace = false;
                upFace = true;
            }

        }
        if (Input.GetKeyUp("left"))
        {
            leftActive = false;
            checkIdle();
            if (checkIdle())
            {
                anim.SetBool("facingLeft", true);
                leftFace = true;
                rightFace = false;
                downFace = false;
                upFace = false;
            }
        }
        if (Input.GetKeyUp("right"))
        {
            rightActive = false;
            checkIdle();
            if (checkIdle())
            {
                anim.SetBool("facingRight", true);
                leftFace = false;
                rightFace = true;
                downFace = false;
                upFace = false;
            }

        }
    }

    /// <summary>
    /// Only Norte, Leste, Sul and Oeste are ever assigned by checkCoords.
    /// </summary>
    public enum Coordenadas{
        Norte,
        Nordeste,
        Leste,
        Suldeste,
        Sul,
        Suldoeste,
        Oeste,
        Noroeste
    }

}
