/*
 * Runs the in-game pause screen. On enable it hides RESTART in tournaments and clears the resume
 * flag. Until resume is chosen, Update pauses the game again on any frame where GameManager is not
 * in the Paused state. Resuming by the button or by the escape handler returns to the HUD,
 * unpauses, and sets the flag so Update stops re-pausing. Leaving for the main menu goes through a
 * confirmation popup whose wording depends on the game type.
 */
using UnityEngine;
using Privador.UI;
using Privador;
using UnityEngine.Events;
using UnityEngine.UI;

public class PauseMenu : UIScreen {


    GameObject restartButton;
    // Use this for initialization
    public override void Awake()
    {
        base.Awake();
        // Looked up once here, because OnEnable toggles it every time the screen is shown.
        restartButton = GlobalHelper.FindChildGameObject(this.transform, "RESTART", true);
    }

    void OnEnable()
    {
        if (SingleTon<GameManager>.Instance.gameType == GameConsts.Enums.GameType.Tournament)
            restartButton.SetActive(false);
        else
            restartButton.SetActive(true);

        // Cleared on every show, so the pause enforcement in Update is active again each time the
        // screen opens.
        _resumePressed = false;
    }

    bool _resumePressed;
    void Update ()
    {
        if (SingleTon<GameManager>.Instance.gameState != GameManager.GameState.Paused)
        {
            if (_resumePressed == false)
            {
                SingleTon<GameManager>.Instance.Pause(true);
            }
        }
    }

    void Start()
    {
        // Escape first closes any open HUD description popup. Only when neither that nor a
        // UIPopUpManager popup is open does it resume, the same way the RESUME button does.
        onEscape = () =>
        {
            if (SingleTon<HudUIDescription>.Instance.IsAnyPopUpActive())
            {
                SingleTon<HudUIDescription>.Instance.Close();
            }
            else if (!UIPopUpManager.Instance.IsAnyPopupActive)
            {
                UIScreenManager.Instance.GoToScreen(UIEnums.UIScreenID.HUD, true);
                if (SingleTon<GameManager>.Instance.gameState == GameManager.GameState.Paused)
                {
                    SingleTon<GameManager>.Instance.Pause(false);
                }
                _resumePressed = true;
            }
        };
    }

    public override void OnClick(Button button)
    {
        base.OnClick(button);

        switch (button.name)
        {
            case "RESUME":
                UIScreenManager.Instance.GoToScreen(UIEnums.UIScreenID.HUD, true);
                if (SingleTon<GameManager>.Instance.gameState == GameManager.GameState.Paused)
                {
                    SingleTon<GameManager>.Instance.Pause(false);
                }
                // Set after unpausing so that Update does not pause the game again before the
                // screen switches.
                _resumePressed = true;
                break;

            case "RESTART":
                SingleTon<GameManager>.Instance.RestartLevel();
                SingleTon<GameManager>.Instance.DisableAllPowerups();
                break;

            case "MAIN MENU":
                if (SingleTon<GameManager>.Instance.gameType == GameConsts.Enums.GameType.Tournament)
                {
                    UIPopUpManager.Instance.ShowPopup("ARE YOU SURE YOU WANT TO LEAVE TOURNAMENT?", YesEvent, NoEvent);
                }
                else
                {
                    UIPopUpManager.Instance.ShowPopup("ARE YOU SURE YOU WANT TO QUIT?", YesEvent, NoEvent);
                }
                break;
        }
    }

    void YesEvent()
    {
        // The level load is requested before the interstitial is shown, and the ad is skipped when
        // no ads instance exists.
        SingleTon<GameManager>.Instance.LoadLevel(GameConsts.Enums.Scenes.MainMenu);
        // Try to show interstitial
        if (PrivadorAds.GetInstance())
        {
            PrivadorAds.GetInstance().ShowInterstitial();
        }
    }

    void NoEvent()
    {

    }
}
