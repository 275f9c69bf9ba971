/*
 * Scrolls a line of hint text from right to left across the bottom of the screen with
 * immediate-mode GUI, and restarts it at the right edge once it has fully passed the left. On its
 * first enable it requests replacement text over the network, while Start keeps the inspector-set
 * text in oldMessage. Each OnGUI pass measures cont to size the label rectangle but draws message,
 * and restores oldMessage whenever message is empty.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class TickerControl : MonoBehaviour {
    public string oldMessage;

    public string message = "PERFECT RUNS GIVE YOU A SPEED BOOST ON THE NEXT RUN\t\tEARN POWER SHOTS BY SCORING PERFECT RUNS\t\tDON'T FORGET TO COLLECT YOUR MAN OF THE MATCH AWARDS\t\tUNLOCK NEW TEAMS IN THE STORE OR BY WINNING A PRIZE\t\tA PERFECT RUN IS SCORED WHEN YOU TAP JUST AS THE RUNNER REACHES THE CREASE\t\tCOMPETE WITH YOUR FRIENDS BY SIGNING INTO THE LEADERBOARD\t\tA POWER SHOT CAN ONLY BE USED BEFORE THE BALL IS BOWLED\t\tWATCH OUT FOR STAR FIELDERS. THEY ALWAYS SCORE DIRECT HITS\t\tYOU CAN ONLY HOLD ONE POWER SHOT AT A TIME\t\tYOU CAN USE YOUR POWER SHOT BY ALSO SHAKING THE DEVICE\t\tA DIVE CAN BE USED BY EITHER PRESSING THE DIVE BUTTON OR SWIPING\t\tEACH DIVE CONSUMES ONE DIVE TOKEN";//the text in your ticker, use \n to type a carriage return, the text can also 
    /// be retrieved from a site
    public Font square;
    public float scrollSpeed = 50;

    Rect messageRect;
    GUIContent cont;

    void Start(){
        oldMessage = message;
        cont = new GUIContent(message);
    }


    void OnEnable()
    {
        // OnEnable runs before Start on the first enable, so cont is still null and the download
        // starts; once Start has built cont, later enables skip it.
        if (cont == null)
        {
            StartCoroutine(LoadMessage());
        }
    }

    IEnumerator LoadMessage()
    {
        WWW www1 = new WWW("http://gamestudio.example/onemorerun/ticker.txt");
        yield return www1;
        message = www1.text;
        cont = new GUIContent(message);
        cont.text = message;
        StopAllCoroutines();
    }

    void OnGUI()
    {
        messageRect.y = Screen.height * 0.954f ;

        //this is once per game initialisation ...
        if (messageRect.width == 0)
        {
            // Width is zero only before the first pass, since it is set every frame below; the
            // font size is 5% of screen width, e.g. 54 on a 1080-wide screen, and the text starts
            // just past the right edge.
            GUI.skin.font = square;
            GUI.skin.label.fontSize = Mathf.FloorToInt(Screen.width * .05f);
            messageRect.x = Screen.width;
        }

        var contentSize = GUI.skin.label.CalcSize(cont);

        // The quarter-screen padding sets the gap before the text reappears: on a 1080-wide screen
        // with 3000-wide text, width is 3270 and x resets once it passes -3270.
        messageRect.width = contentSize.x + Screen.width / 4;
        messageRect.height = Screen.height * 0.035f;

        //scoll ...
        messageRect.x -= Time.deltaTime * scrollSpeed;

        //cyclic reset ...
        if (messageRect.x < -messageRect.width)
            messageRect.x = Screen.width;

        // The label draws message while its width came from cont; an empty message is swapped for
        // oldMessage after drawing, so the swap shows from the next frame.
        GUI.Label(messageRect, message);
        if (message == string.Empty)
        {
            message = oldMessage;
            cont = new GUIContent(message);
            cont.text = message;
        }
    }

}
