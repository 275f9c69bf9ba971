/*
 * Runs the animated main menu. activeGameObject puts the titles and buttons at off-screen start
 * points, and Stage_1 slides them in with DOTween. A stored PlayerPrefs flag chooses the path.
 * With the flag unset, a scripted exchange between two speech bubbles plays and team selection
 * opens. ShowPlayButton then sets the flag, raises the buttons and plays the returning-player
 * exchange, which names both teams from TeamHandler. PlayButton hides the menu and starts the
 * game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class MainMenuDirector : MonoBehaviour
{
    public GameObject TeamSelection;

    public GameObject head1SpeechBubble;
    public GameObject head2SpeechBubble;

    public Text head1Text;
    public Text head2Text;

    public Image titleLine;
    public Image head1SpeechBubble_Image;
    public Image head2SpeechBubble_Image;

    public GameObject buttons;
    public GameObject sprintTitle;
    public GameObject cricketTitle;
    public GameObject sprintCricketObject;

    public bool firstTime;

    TeamHandler teamHandler;


   

    public void activeGameObject()
    {
        // A fade with zero duration hides the line at once.
        titleLine.DOFade(0f, 0f);
        // These are the start points that Stage_1 and AfterTeamPicked tween from: titles offset
        // sideways by 350, and buttons below their final height.
        sprintCricketObject.transform.localPosition = new Vector3(0, -220f, 0);
        buttons.transform.localPosition = new Vector3(0, -350f, 0);
        sprintTitle.transform.localPosition = new Vector3(350f, 26f, 0);
        cricketTitle.transform.localPosition = new Vector3(-350f, -22f, 0);

        buttons.SetActive(true);
        sprintCricketObject.SetActive(true);
        head1SpeechBubble.SetActive(false);
        head2SpeechBubble.SetActive(false);

        // The object must be active before Stage_1, because its callbacks start coroutines and
        // Unity cannot start a coroutine on an inactive object.
        this.gameObject.SetActive(true);
        Stage_1();
    }

    public void DeActivateGameObject()
    {
        this.gameObject.SetActive(false);
    }

    public void PlayButton()
    {
        this.gameObject.SetActive(false);
        GST.instance.GameStart();
    }

    void Stage_1()
    {
        Sequence sq = DOTween.Sequence();

        // A missing or zero flag selects the first-time path.
        if (PlayerPrefs.GetInt("isTeamSelection_champions", 0) == 0)
        {
            sq.Append(sprintTitle.transform.DOLocalMoveX(0, 0.7f));
            sq.Join(cricketTitle.transform.DOLocalMoveX(0, 0.7f));
            // Append returns the sequence, so OnComplete fires after the whole sequence and starts
            // the dialogue.
            sq.Append(titleLine.DOFade(1f, 0.7f)).OnComplete(()=>StartCoroutine(Stage_2_1()));
        }
        else
        {
            sq.Append(sprintTitle.transform.DOLocalMoveX(0, 0.7f));
            sq.Join(cricketTitle.transform.DOLocalMoveX(0, 0.7f));
            sq.Append(titleLine.DOFade(1f, 0.7f));


            // On the returning path, the buttons rise right after the title line fades in.
            sq.Append(buttons.transform.DOLocalMoveY(-260, 0.5f));
            sq.Join(sprintCricketObject.transform.DOLocalMoveY(-180, 0.5f)).OnComplete(()=>StartCoroutine(Stage_2_2()));
        }
    }

    /// <summary>
    /// Fades the bubble image and text together, then deactivates the bubble after the text fade
    /// ends.
    /// </summary>
    void ResetBubble_Head1()
    {
        head1SpeechBubble_Image.DOFade(0, 0.3f);
        head1Text.DOFade(0, 0.3f).OnComplete(() => head1SpeechBubble.SetActive(false));
    }

    void ResetBubble_Head2()
    {
        head2SpeechBubble_Image.DOFade(0, 0.3f);
        head2Text.DOFade(0, 0.3f).OnComplete(() => head2SpeechBubble.SetActive(false));
    }

     /// <summary>
     /// Restores full alpha at once, collapses the Y scale to 0, then grows it to 0.6 over 0.5 s,
     /// so each bubble pops open vertically.
     /// </summary>
     void StartBubble_Head1(string s)
    {
        head1Text.DOFade(1, 0f);
        head1Text.text = s;
        head1SpeechBubble_Image.DOFade(1, 0f);
        head1SpeechBubble.transform.localScale = new Vector3(0.6f, 0, 0.6f);
        head1SpeechBubble.SetActive(true);
        Sequence sq = DOTween.Sequence();
        sq.Append(head1SpeechBubble.transform.DOScaleY(0.6f, 0.5f).SetEase(Ease.OutExpo));
    }

    void StartBubble_Head2(string s)
    {
        head2Text.DOFade(1, 0f);
        head2Text.text = s;
        head2SpeechBubble_Image.DOFade(1, 0f);


        // The negative X scale mirrors the second bubble.
        head2SpeechBubble.transform.localScale = new Vector3(-0.6f, 0, 0.6f);
        head2SpeechBubble.SetActive(true);
        Sequence sq = DOTween.Sequence();
        sq.Append(head2SpeechBubble.transform.DOScaleY(0.6f, 0.5f).SetEase(Ease.OutExpo));
    }

    /// <summary>
    /// Each line stays up 3 s with 0.5 s gaps. The last bubble stays open while team selection
    /// shows, and AfterTeamPicked closes it.
    /// </summary>
    IEnumerator Stage_2_1()
    {

        yield return new WaitForSeconds(0.5f);
        
        StartBubble_Head1("HI I’M ALEX");

        yield return new WaitForSeconds(3f);
        ResetBubble_Head1();

        yield return new WaitForSeconds(0.5f);
        StartBubble_Head2("THIS IS NINA COMING TO YOU LIVE!");

        yield return new WaitForSeconds(3f);
        ResetBubble_Head2();

        yield return new WaitForSeconds(0.5f);
        StartBubble_Head1("WELCOME TO SPRINT CRICKET!");

        yield return new WaitForSeconds(3f);
        ResetBubble_Head1();

        yield return new WaitForSeconds(0.5f);
        
        StartBubble_Head2("ARE YOU THE NEXT BIG SPRINTSTAR?");
        
        yield return new WaitForSeconds(3f);
        ResetBubble_Head2();

        yield return new WaitForSeconds(0.5f);

        StartBubble_Head1("LET'S GET STARTED! CHOOSE YOUR TEAM");

        TeamSelection.SetActive(true);
    }

    IEnumerator Stage_2_2()
    {
        string bubbleString = string.Empty;
        yield return new WaitForSeconds(0.5f);
        
        // The integer Random.Range gives 1..3, so one of the three cases always runs.
        int randomInt = Random.Range(1, 4);

        switch (randomInt)
        {
            case 1:
                bubbleString = "HI NINA! ARE YOU READY FOR AN EXCITING DAY OF CRICKET?";
                break;

            case 2:
                bubbleString = "WE HAVE SOME EXCITING GAMES LINED UP TODAY NINA";
                break;

            case 3:
                bubbleString = "LOTS OF CRICKET COMING YOUR WAY TODAY";
                break;

            default:
                bubbleString = "HI NINA! ARE YOU READY FOR AN EXCITING DAY OF CRICKET?";
                break;
        }
        StartBubble_Head1(bubbleString);


        yield return new WaitForSeconds(3f);
        ResetBubble_Head1();

        yield return new WaitForSeconds(0.5f);
        // TeamHandler is fetched lazily and cached.
        if (teamHandler == null)
        {
            teamHandler = TeamHandler.instance;
        }
        SpacialPackID teamName = teamHandler.currentBattingTeam;
        int currentId = teamHandler.GetSpacialPackID_ForMainMenuName(teamName);
        bubbleString = "FIRST UP WE HAVE " + teamHandler.teamNameBatsmen + " GOING AGAINST " + teamHandler.teamNameFielders;
        // Pack id 2 adds a sentence naming the special player for the batting team.
        if (currentId==2)
        {
            bubbleString += ". " + teamHandler.spacialPlayerName + " IS PLAYING FOR " + teamHandler.teamNameBatsmen;
        }
        StartBubble_Head2(bubbleString);
        

        yield return new WaitForSeconds(3f);
        ResetBubble_Head2();

        yield return new WaitForSeconds(0.5f);
        randomInt = Random.Range(1, 4);
        switch (randomInt)
        {
            case 1:
                bubbleString = "CAN WE EXPECT FIREWORKS ALEX?";
                break;

            case 2:
                bubbleString = "THIS WILL BE FUN ALEX";
                break;

            case 3:
                bubbleString = "I CAN’T WAIT";
                break;

            default:
                bubbleString = "I CAN’T WAIT";
                break;
        }
        StartBubble_Head2(bubbleString);

        yield return new WaitForSeconds(3f);
        ResetBubble_Head2();




        yield return new WaitForSeconds(0.5f);
        randomInt = Random.Range(1, 4);


        switch (randomInt)
        {
            case 1:
                bubbleString = "REMEMBER, SLOW AND STEADY DOESN'T WIN THE RACE";
                break;

            case 2:
                bubbleString = "WHO WILL PREVAIL? ELECTRIFYING FIELDING OR AUDACIOUS RUNNING?";
                break;

            case 3:
                bubbleString = "DO YOU HAVE WHAT IT TAKES TO GO TO THE TOP?";
                break;

            default:
                bubbleString = "DO YOU HAVE WHAT IT TAKES TO GO TO THE TOP?";
                break;
        }
        // The last bubble is left open.
        StartBubble_Head1(bubbleString);
        

    }
    public void ShowPlayButton() {
        // Stores the flag, so the next activeGameObject takes the returning path.
        PlayerPrefs.SetInt("isTeamSelection_champions", 1);
        StartCoroutine(AfterTeamPicked());
    }

    /// <summary>
    /// Closes the team-selection bubble, raises the buttons as Stage_1's returning path does, then
    /// plays the returning dialogue.
    /// </summary>
    IEnumerator AfterTeamPicked() {
        ResetBubble_Head1();

        yield return new WaitForSeconds(0.5f);
        buttons.transform.DOLocalMoveY(-260, 0.5f);
        sprintCricketObject.transform.DOLocalMoveY(-180, 0.5f);

        StartCoroutine(Stage_2_2());
    }

}
