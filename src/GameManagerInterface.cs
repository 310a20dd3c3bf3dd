/*
 * Runs two server calls as Unity coroutines: a login that sends a device value, and an exchange
 * that sends a code. Each posts a JSON body and parses the reply into an RMD. Results go into
 * static fields shared by every instance: ret holds the reply code, login fills session and the
 * player's details, and the exchange fills good_id. Each call runs Reset, waits for the WWW
 * request, parses the text only when there is no transport error, and then sends method to go.
 * Callers must start these with StartCoroutine for the request to run.
 */
using System;
using UnityEngine;
using System.Collections;
using LitJson;
using System.Collections.Generic;
using System.Text;
using Object = UnityEngine.Object;

public class GameManagerInterface
{

    public static string session = null;
    public static string good_id = null;
    public static ArrayList usersArray = new ArrayList();
    public static ArrayList rankUsersArray = new ArrayList();
    /// <summary>
    /// -1 means there is no usable reply or the parse failed; otherwise this is the server's rc,
    /// and 0 is treated as success.
    /// </summary>
    public static int ret = -1;
    public static RMD rmd = null;
    public const string Server = "http://game.example:8080/games3/api?func=";

    /// <summary>
    /// Clears per-call results before a request. session and rmd keep their old values, so a failed
    /// login leaves an earlier session in place.
    /// </summary>
    void Reset()
    {
        good_id = null;
        usersArray = new ArrayList();
        rankUsersArray = new ArrayList();
        ret = -1;
    }

    public IEnumerator loginByDevNo(int gid, string devn, int init, int himg, string name, GameObject go, string method) {
        Debug.Log("devn:" + devn);
        Reset();
        Hashtable data = new Hashtable();
        // Numbers are sent as JSON strings, so gid 5 becomes "5" rather than 5.
        data["gid"] = String.Empty + gid;
        data["devn"] = devn;
        data["jdtm"] = "2014-10-20 10:30:30";
        data["init"] = String.Empty + init;
        data["himg"] = String.Empty + himg;
        data["name"] = name;
        data["data"] = U3dCallAndroid.a;
        string str_params = LitJson.JsonMapper.ToJson(data);
        byte[] post_data = System.Text.Encoding.UTF8.GetBytes(str_params);
        WWW www_instance = new WWW(Server + "loginByDevNo", post_data);
        yield return www_instance;
        if (www_instance.error != null)
        {
            Debug.Log(www_instance.error);
        }
        else
        {
            loginByDevNoRet(www_instance.text);
        }
        // This also runs after a network error, when ret is still -1 from Reset, so the receiver
        // must check ret.
        if (go != null && method != null)
        {
            go.SendMessage(method);
        }
    }

    private void loginByDevNoRet(string postRet) {
        // If rc is 0 but a field is missing or fails to parse, ret is forced to -1. Any session or
        // player values set before the failure stay changed.
        try
        {
            rmd = getRMD(postRet);
            Debug.Log(rmd.rc);
            Debug.Log(rmd.msg);
            ret = rmd.rc;
            if (rmd.rc == 0)
            {
                JsonData jd = rmd.data;
                session = jd["sesn"].ToString();
                PlayerRManager.player.setPid(jd["id"].ToString());
                PlayerRManager.player.setName(jd["name"].ToString());
                PlayerRManager.player.setHead(int.Parse(jd["himg"].ToString()));
                PlayerRManager.player.data = bool.Parse(jd["data"].ToString());
                PlayerRManager.player.setData(PlayerRManager.player.data);
                Debug.Log("PlayerRManager.player.data:" + PlayerRManager.player.data);

                Debug.Log("session received");
            }
        }
        catch (Exception ex) {
            ret = -1;
        }
    }


    public IEnumerator exchangeGood(string code, long gid, GameObject go, string method)
    {
        Reset();
        Hashtable data = new Hashtable();
        data["code"] = code;
        data["gid"] = String.Empty + gid;
        string str_params = LitJson.JsonMapper.ToJson(data);
        byte[] post_data = System.Text.Encoding.UTF8.GetBytes(str_params);
        WWW www_instance = new WWW(Server + "exchangeGood_NS", post_data);
        yield return www_instance;
        if (www_instance.error != null)
        {
            Debug.Log(www_instance.error);
            ShowMessage.msg.showMsg(www_instance.error);
        }
        else
        {
            exchangeGoodRet(www_instance.text);
        }
        // Unlike login there is no null check here, so go and method must be given.
        go.SendMessage(method);
    }

    private void exchangeGoodRet(string postRet)
    {
        try
        {
            rmd = getRMD(postRet);
            Debug.Log(rmd.rc);
            Debug.Log(rmd.msg);
            Debug.Log(rmd.data);
            ret = rmd.rc;
            if (rmd.rc == 0)
            {
                JsonData jd = rmd.data;
                good_id = jd["good_id"].ToString();
                Debug.Log("good_id:" + good_id);
            }
        }
        catch (Exception ex)
        {
            ret = -1;
        }
    }

    /// <summary>
    /// Replaces the static rmd and returns it. If the text is not valid JSON or lacks a field, the
    /// fields filled so far are kept, and rc stays -1 unless it was already read.
    /// </summary>
    private RMD getRMD(string postRet)
    {
        rmd = new RMD();
        try
        {
            JsonData jd = JsonMapper.ToObject(postRet);
            rmd.setRc(int.Parse(jd["rc"].ToString()));
            rmd.setMsg(jd["msg"].ToString());
            rmd.setData(jd["data"]);
        }
        catch (Exception ex)
        {

        }
        return rmd;
    }
}
