/*
 * Holds one parsed server reply: the reply code rc, which stays -1 until set, the message text,
 * and the raw data object.
 */
using UnityEngine;
using LitJson;

public class RMD {
    public int rc = -1;
    public string msg;
    public JsonData data;

    public void setRc(int rc) {
        this.rc = rc;
    }

    public void setMsg(string msg) {
        this.msg = msg;
    }

    public void setData(JsonData data) {
        this.data = data;
    }

}
