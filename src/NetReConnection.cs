/*
 * Runs a timed socket reconnect. startReconnet marks the game as reconnecting and asks NetManager
 * to connect. OnUpdate, called once per frame, counts down a 10-second window. Either
 * onReconnectSuccess restores the in-game state, or the countdown runs out, which resets the game
 * and returns to the start screen.
 */
using UnityEngine;
public class NetReConnection : Singleton<NetReConnection>
{
    float _currentTime;
    public bool isReconneting = false;
    private float outTime = 10f;//10s

    public void startReconnet()
    {
        Singleton<TempNetData>.Instance.gameState = GameState.E_Game_Reconnecting;

        Debugger.Log("-----startReconnet-------");
        // A connect is attempted on every call, but only the first call starts the timer and the
        // loading screen, so repeat calls do not extend the window.
        Singleton<NetManager>.Instance.onConnectSocket();
        if (isReconneting==false)
        {
            isReconneting = true;
            _currentTime = outTime;
            UIManager.showLoading(true);
        }
    }
    public void stopReconnet()
    {
        // Clears only the flag; the loading screen and game state stay as they are.
        isReconneting = false;
    }

    public void OnUpdate()
    {
        if (isReconneting == true)
        {
            // Time.deltaTime is seconds since the last frame, so at 60 fps the 10 seconds last
            // about 600 frames.
            _currentTime -= Time.deltaTime;
            Debugger.Log("_currentTime ===="+_currentTime);
            if (_currentTime < 0)
            {
                Debugger.Log("quit  重连失败");
                //fail
                Singleton<GameValues>.Instance.resetAndPause(true);
                Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("off_server_again"), new Vector3(0, GameConfigs.height / 10f * 2f, 0));

                UIManager.CreateUI(UIType.UI_Start);

                isReconneting = false;
         
                // onReconnectSuccess sets this back to E_Type_None.
                Singleton<TempNetData>.Instance.closeType = CloseType.E_Type_ReCon_Fail;
                UIManager.showLoading(false);
                Debugger.Log("--------E_Type_ReCon_Fail");
            }
        }
    }


    public void onReconnectSuccess()
    {
        Debugger.Log("--------onReconnectSuccess");
        isReconneting = false;
        Singleton<TempNetData>.Instance.closeType = CloseType.E_Type_None;
        Singleton<TempNetData>.Instance.gameState = GameState.E_Game_In_Game;

        EventDispatcher.instance.InvokeEvent(EventNameList.eEventUIWarningEnd, null);

        UIManager.showLoading(false);
    }
}
