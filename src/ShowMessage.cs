/*
 * Shows a message on a UI panel and fades its alpha tweens in over half a second, then plays them
 * in reverse over one second; Awake stores the instance in a static field so other code can call
 * it.
 */
using UnityEngine;

public class ShowMessage : MonoBehaviour {
    private float showTime = 4.0f;
    private bool bShow = false;
    private float startTime;
    public UILabel guiText;
    public GameObject msgPanel;
    public TweenAlpha[] ta;
    public static ShowMessage msg;
    void Awake() {
        msg = this;
    }
	// Update is called once per frame
	void Update () {
    }

    public void showMsg(string msg) {
        Debug.Log(msg);
        guiText.text = msg;
 
        // show the message
        bShow = true;
 
        startTime = Time.time;
        msgPanel.SetActive(true);
        for (int i = 0; i < ta.Length; i++)
        {
            ta[i].duration = 0.5f;
            ta[i].Play();
        }
        // Cancelling first restarts the fade-out timer for each new message; with showTime 4 the
        // reverse fade begins 2 seconds after showing.
        CancelInvoke("PlayAlphaBack");
        Invoke("PlayAlphaBack", showTime - 2);
    }

    public void HideMsg() // remove the GUI text
    {
        bShow = false;
        guiText.text = string.Empty;
        msgPanel.SetActive(false);
    }

    public void PlayAlphaBack()
    {
        for (int i = 0; i < ta.Length; i++)
        {
            ta[i].duration = 1.0f;
            ta[i].PlayReverse();
        }
    }
}
