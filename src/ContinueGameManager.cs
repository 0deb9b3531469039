/*
 * Two static actions let other code turn on a continue mode and later ask for a continue. The
 * request reaches GameOverManager.continueLevel only if the mode was turned on first.
 */
using UnityEngine;

public class ContinueGameManager : MonoBehaviour
{
    public static System.Action activeContinueMode;
    public static System.Action runContinue;
    
    public static ContinueGameManager instance;

    private bool isContinueGameMode;

    private void Start ()
    {
        instance = this;
    }

    private void ActiveContinueMode ()
    {
        isContinueGameMode = true;
    }

    private void OnEnable ()
    {
        activeContinueMode += ActiveContinueMode;

        runContinue += RunContinue;
    }

    private void OnDisable ()
    {
        activeContinueMode -= ActiveContinueMode;

        runContinue -= RunContinue;
    }

    private void RunContinue ()
    {
        // Stays false until activeContinueMode is raised while this component is enabled.
        if (isContinueGameMode)
        {
            GameOverManager.continueLevel();
        }
    }
}
