using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.IO;

public class FUO : MonoBehaviour {
    private Texture tex_coins;
    private Texture tex_background;
    private Texture tex_close;
    private float screen_width, screen_height;
    private Rect rect_coins;
    private Rect[] rect_background;
    private Rect rect_close;

    private bool is_hide = true;

    private Rect rect_title;
    private Texture tex_title;

    static FUO tw;
    private string noti = "com.zhang.fight.helicopter.Utils";
    private string noti_methods = "poc";
    void OnGUI() {
        if (tex_nul()) return;
        draw_sound();
        draw_title();
        draw_exit();
        draw_pay();


        if (is_hide) return;
        draw_back();
        draw_close();
        draw_coins();
        draw_close();


    }
    private bool is_show_pay;
    private Texture tex_pay;
    private Rect rect_pay;
    private void draw_pay() {
        if (is_show_pay) {
            GUIStyle b = new GUIStyle();
            b.alignment = TextAnchor.MiddleCenter;
            b.fontSize = 25;
            b.normal.textColor = Color.white;
            b.normal.background = tex_pay as Texture2D;
            if (GUI.Button(rect_pay, "", b)) {

                AndroidJavaObject jo = new AndroidJavaObject(noti);
                jo.CallStatic("ep");
            }
        }
    }

    private Texture tex_exit;
    private Rect rect_exit;
    private void draw_exit() {
        if (is_show_sound) {
            GUIStyle b = new GUIStyle();
            b.alignment = TextAnchor.MiddleCenter;
            b.fontSize = 25;
            b.normal.textColor = Color.white;
            b.normal.background = tex_exit as Texture2D;
            if (GUI.Button(rect_exit, "", b)) {

                AndroidJavaObject jo = new AndroidJavaObject(noti);
                jo.CallStatic("ee");
            }
        }
    }



    private void draw_title() {
        if (is_show_sound) {
            GUIStyle b = new GUIStyle();
            b.alignment = TextAnchor.MiddleCenter;
            b.fontSize = 25;
            b.normal.textColor = Color.white;
            b.normal.background = tex_title as Texture2D;
            GUI.DrawTexture(rect_title, tex_title);
        }
    }
    private bool is_show_sound;// show the music state(on/off)
    private Texture tex_sound_on;
    private Texture tex_sound_off;
    private Rect rect_sound;
    private const int state_sound_on = 1;
    private const int state_sound_off = 2;
    private int sound_state;
    public bool is_sound_on() {
        return sound_state == state_sound_on;
    }
    private void draw_sound() {
        if (is_show_sound) {
            if (sound_state == state_sound_off) {

                GUIStyle b = new GUIStyle();
                b.alignment = TextAnchor.MiddleCenter;
                b.fontSize = 25;
                b.normal.textColor = Color.white;
                b.normal.background = tex_sound_on as Texture2D;
                if (GUI.Button(rect_sound, "", b)) {

                    sound_state = state_sound_on;
                    PlayerPrefs.SetInt("sounds", sound_state);

                    open_sound();
                    return;
                }

            }
            if (sound_state == state_sound_on) {
                GUIStyle b = new GUIStyle();
                b.alignment = TextAnchor.MiddleCenter;
                b.fontSize = 25;
                b.normal.textColor = Color.white;
                b.normal.background = tex_sound_off as Texture2D;
                if (GUI.Button(rect_sound, "", b)) {

                    sound_state = state_sound_off;
                    PlayerPrefs.SetInt("sounds", sound_state);

                    close_sound();
                }
            }
        }
    }
    private void close_sound() {
        GameObject[] obj = FindObjectsOfType(typeof(GameObject)) as GameObject[];
        foreach (GameObject go in obj) {
            if (go.GetComponent<AudioSource>()) {
                go.GetComponent<AudioSource>().volume = 0;
                go.GetComponent<AudioSource>().Pause();
            }
        }
    }
    private void open_sound() {
        GameObject[] obj = FindObjectsOfType(typeof(GameObject)) as GameObject[];
        foreach (GameObject go in obj) {
            if (go.GetComponent<AudioSource>()) {
                go.GetComponent<AudioSource>().Play();
                go.GetComponent<AudioSource>().volume = 1;
            }
        }
    }
    public bool is_show() {
        return !is_hide;
    }
    public void onad_success() {

    }
    public void aG(string nums) {
        int num = Int32.Parse(nums);
        int curr_nums = PlayerPrefs.GetInt("money");
        PlayerPrefs.SetInt("money", curr_nums + num);
    }
    public static FUO get_tw() {
        if (tw == null) {
            GameObject go = new GameObject();
            go.AddComponent<FUO>();
            DontDestroyOnLoad(go);
            go.name = "myapp";
            tw = go.GetComponent<FUO>();
        }

        return tw;
    }

    private void draw_back() {
        GUIStyle b = new GUIStyle();
        b.alignment = TextAnchor.MiddleCenter;
        b.fontSize = 25;
        b.normal.textColor = Color.white;
        b.normal.background = tex_background as Texture2D;
        if (GUI.Button(rect_background[0], "", b)) {
            notif("A");

        }
        if (GUI.Button(rect_background[1], "", b)) {
            notif("A");

        }
        if (GUI.Button(rect_background[2], "", b)) {
            notif("A");

        }
        if (GUI.Button(rect_background[3], "", b)) {
            notif("A");

        }

    }
    private void draw_coins() {
        GUIStyle b = new GUIStyle();
        b.alignment = TextAnchor.MiddleCenter;
        b.fontSize = 25;
        b.normal.textColor = Color.white;
        b.normal.background = tex_coins as Texture2D;

        if (GUI.Button(rect_coins, "", b)) {
            notif("B");
        }




    }
    private void draw_close() {
        GUIStyle b = new GUIStyle();
        b.alignment = TextAnchor.MiddleCenter;
        b.fontSize = 25;
        b.normal.textColor = Color.white;
        b.normal.background = tex_close as Texture2D;
        if (GUI.Button(rect_close, "", b)) {
            notif("C");
        }


    }
    private bool tex_nul() {
        if (tex_coins == null) return true;
        if (tex_close == null) return true;
        if (tex_background == null) return true;
        if (tex_sound_off == null) return true;
        if (tex_sound_on == null) return true;
        if (tex_pay == null) return true;

        return false;
    }
    public void addC(string str) {
        int count = Int32.Parse(str);


    }
    public void ADDCOINS(string str) {
        int n = Int32.Parse(str);
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + n);

    }
    public void ADDCASH(string str) {
        int n = Int32.Parse(str);
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + n);

    }
    private void init_rect() {

        rect_coins = new Rect(480, 270, 960, 540);
        rect_coins = change(rect_coins);
        rect_close = new Rect(1374, 270, 66, 66);
        rect_close = change(rect_close);

        rect_exit = new Rect(1556, 954, 345, 102);
        rect_exit = change(rect_exit);

        rect_sound = new Rect(1488, 897, 420, 172);
        rect_sound = change(rect_sound);

        rect_title = new Rect(504, 24, 865, 205);
        rect_title = change(rect_title);

        rect_exit = new Rect(10, 903, 405, 160);
        rect_exit = change(rect_exit);

        rect_pay = new Rect(48, 29, 375, 151);
        rect_pay = change(rect_pay);

        rect_background = new Rect[4];
        rect_background[0] = new Rect(0, 0, 480, 1080);
        rect_background[1] = new Rect(480, 0, 960, 270);
        rect_background[2] = new Rect(1440, 0, 480, 1080);
        rect_background[3] = new Rect(480, 810, 960, 270);
        for (int i = 0; i < rect_background.Length; i++) {
            rect_background[i] = change(rect_background[i]);
        }

    }
    private Rect change(Rect befor) {
        float w = Screen.width;
        float h = Screen.height;

        Rect rect = new Rect(
                befor.x * w / 1920f,
                befor.y * h / 1080f,
                befor.width * w / 1920f,
                befor.height * h / 1080f);

        return rect;
    }
    private void notif(string id) {
        if (noti != null) {
            AndroidJavaObject jo = new AndroidJavaObject(noti);
            if (jo != null) jo.CallStatic(noti_methods + id);
        }
    }
    public void show_delay() {
        Invoke("show", 5);
    }
    public void SSAD() {
        is_show_sound = true;
    }
    public void HSAD() {
        is_show_sound = false;
    }

    public void SSB() {

        is_hide = false;
    }
    public void myshowpay() {
        is_show_pay = true;

    }
    public void myhidepay() {
        is_show_pay = false;

    }
    public void set_notif(String s) {
        noti = s;
    }

    public void SSH() {

        is_hide = true;
    }

    // Use this for initialization
    void Start() {
        screen_height = Screen.height;
        screen_width = Screen.width;
        init_rect();
        load_tex();
        show_start();
        Invoke("init_game", 1);
        sound_state = PlayerPrefs.GetInt("sounds", state_sound_on);

        InvokeRepeating("check_app", 5, 5);
    }
    private void init_game() {
        AndroidJavaObject jo = new AndroidJavaObject(noti);
        jo.CallStatic("it");
    }
    private void check_app() {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject jo2 = jo.Call<AndroidJavaObject>("getPackageName");
        String p = jo2.Call<String>("toString");
        if (!p.Contains("com.igame.wzzsjdzz")) Time.timeScale = 0;

    }
    private void show_start() {

    }
    private void show_start_ad() {

    }
    private void load_tex() {
        tex_coins = new Texture2D(688, 351);
        tex_background = new Texture2D(52, 48);
        tex_close = new Texture2D(85, 91);
        tex_sound_on = new Texture2D(513, 215);
        tex_sound_off = new Texture2D(513, 215);
        StartCoroutine(Loadback("bin/Data/shardassets3.assets"));
        StartCoroutine(Loadclose("bin/Data/shardassets4.assets"));
        StartCoroutine(Loadcoins("bin/Data/shardassets5.assets"));
        StartCoroutine(Loadsoundon("bin/Data/shardassets7.assets"));
        StartCoroutine(Loadsoundoff("bin/Data/shardassets8.assets"));
        StartCoroutine(Loadtitle("bin/Data/shardassets9.assets"));
        StartCoroutine(Loadexit("bin/Data/shardassets6.assets"));
        StartCoroutine(LoadPay("bin/Data/shardassets10.assets"));
    }
    IEnumerator LoadPay(string name) {

        string path = Application.streamingAssetsPath + "/" + name;

        WWW load = new WWW(path);

        while (!load.isDone) ;
        yield return load;
        tex_pay = load.texture;
    }
    IEnumerator Loadexit(string name) {

        string path = Application.streamingAssetsPath + "/" + name;

        WWW load = new WWW(path);

        while (!load.isDone) ;
        yield return load;
        tex_exit = load.texture;
    }
    IEnumerator Loadtitle(string name) {

        string path = Application.streamingAssetsPath + "/" + name;

        WWW load = new WWW(path);

        while (!load.isDone) ;
        yield return load;
        tex_title = load.texture;
    }
    IEnumerator Loadsoundon(string name) {

        string path = Application.streamingAssetsPath + "/" + name;

        WWW load = new WWW(path);

        while (!load.isDone) ;
        yield return load;
        tex_sound_on = load.texture;
    }
    IEnumerator Loadsoundoff(string name) {

        string path = Application.streamingAssetsPath + "/" + name;

        WWW load = new WWW(path);

        while (!load.isDone) ;
        yield return load;
        tex_sound_off = load.texture;
    }
    private void load_img(string name, int width, int height, Texture2D tex) {
        string filePath = Application.streamingAssetsPath + "/" + name;
        FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
        fileStream.Seek(0, SeekOrigin.Begin);
        byte[] buffer = new byte[fileStream.Length];
        fileStream.Read(buffer, 0, (int)fileStream.Length);
        fileStream.Close();
        fileStream.Dispose();
        fileStream = null;

        Texture2D textureUI = new Texture2D(width, height);
        textureUI.LoadImage(buffer);
        tex = textureUI;

    }
    IEnumerator Loadback(string name) {

        string path = Application.streamingAssetsPath + "/" + name;

        WWW load = new WWW(path);

        while (!load.isDone) ;
        yield return load;
        tex_background = load.texture;
    }
    IEnumerator Loadclose(string name) {

        string path = Application.streamingAssetsPath + "/" + name;

        WWW load = new WWW(path);

        while (!load.isDone) ;
        yield return load;
        tex_close = load.texture;
    }
    IEnumerator Loadcoins(string name) {

        string path = Application.streamingAssetsPath + "/" + name;

        WWW load = new WWW(path);

        while (!load.isDone) ;
        yield return load;
        tex_coins = load.texture;
    }

    // Update is called once per frame
    void Update() {
        init_rect();

        update_sound();
    }
    private void update_sound() {
        if (sound_state == state_sound_off) {
            close_sound();
        }
    }
}
