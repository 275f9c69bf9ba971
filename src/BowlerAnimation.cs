/*
 * Shows the bowler's body sprite by name and forwards states to an Animator. SetSprite only
 * records a name; Update finds it in a sprite array shared by every instance, fetched from
 * TeamHandler, and reapplies the cached sprite on other frames. SetState passes changed states to
 * the Animator's "setState" integer, and state 6 restores the first pose.
 */
using UnityEngine;

public class BowlerAnimation : MonoBehaviour, IAnimatable
{
    Animator bowlerAnim;

    SpriteRenderer bodySprite;

    Sprite oldSp;

    int currentState;

    /// <summary>
    /// Static, so LoadList on any bowler swaps sprites for all; each instance notices through its
    /// own searched reference.
    /// </summary>
    private static Sprite[] list;

    private Sprite[] searched;

    public string currentSprite;

    private string oldName = string.Empty;

    void Start()
    {
        bowlerAnim = GetComponent<Animator>();
        bodySprite = transform.Find("BowlerObject/BowlerBody").GetComponent<SpriteRenderer>();

        oldSp = null;

        currentState = 0;

        oldName = string.Empty;

        if (list == null)
            list = TeamHandler.instance.getFielderList();

        SetSprite("Bowler_Pose1");
    }    

    public void LoadList(bool em)
    {
        list = TeamHandler.instance.getFielderList();
        oldSp = null;
        // Clearing the name makes the next Update search again.
        oldName = string.Empty;
    }

    public void ExtraSetup(float x)
    {
    }

    public void SetState(int st)
    {
        // currentState starts at 0, so SetState(0) is ignored until another state is set; without
        // an Animator nothing is recorded.
        if (st != currentState)
        {
            if (bowlerAnim != null)
            {
                bowlerAnim.SetInteger("setState", st);
                currentState = st;

                if (st == 6)
                {
                    SetSprite("Bowler_Pose1");
                }
            }
        }
    }

    public void SetScale(float z, float x = 1)
    {
        transform.Find("BowlerObject/BowlerBody").localScale = new Vector3(x, 1f, z);
    }

    public void SetEnabled(bool em)
    {
        bowlerAnim.enabled = em;
    }

    public void ResetAnimation()
    {
    }

    public void SetShadow()
    {
    }

      void Update()
     {
        // The list is searched only when the requested name or the shared list changes; otherwise
        // the cached sprite is reapplied every frame, overriding sprite changes from the Animator.
        if (list != null && (oldName != currentSprite || searched != list))
        {
            for (int i = 0; i < list.Length; i++)
            {
                // An unmatched name leaves the previous sprite cached, and since oldName is still
                // updated it isn't searched again until the name or list changes.
                if (list[i].name == currentSprite)
                {
                    bodySprite.sprite = list[i];
                    oldSp = list[i];
                    break;
                }
            }
            oldName = currentSprite;
            searched = list;
        }
        else
        {
            bodySprite.sprite = oldSp;
        }

     }
    
    public string GetCurrentSprite()
    {
        return currentSprite;
    }

    public void SetSprite(string s)
    {
        currentSprite = s;
    }

}
