using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// Plays GamePlay the way a user does with the stick and the fire zone; reads the screen and the saved game.
public static class Play
{
    public static DataStateGame Data { get { return SaveLoadStateGame.Instance().dataStateGame; } }
    public static MainGamePlay Game { get { return MainGamePlay.Instance; } }
    public static string Text(string path) { return Host.Find(path).GetComponent<tk2dTextMesh>().text; }
    public static string SpriteName(string path) { return Host.Find(path).GetComponent<tk2dSprite>().spriteName; }
    public static bool On(string path) { return Host.Find(path).GetComponent<Collider>().enabled; }

    public static void SeenTutorials()
    {
        // Marks each in-game tutorial as already shown, so GamePlay goes straight into the fight.
        foreach (string seen in new[] { "turtFirstPlay", "firstDeff", "firstTonTai", "firstRun", "firstEndless" }) PlayerPrefs.SetInt(seen, 1);
    }

    // Starts the day's campaign of this type from the map (its first sign), the in-game tutorials already seen.
    public static void StartDay(int type)
    {
        SeenTutorials();
        Begin(type);
    }

    // Starts the day's campaign of this type from the map as it is, tutorials and all.
    public static void Begin(int type)
    {
        // The requested type goes on the first sign, and the other three signs get 1, 2 and 3.
        SaveLoadStateGame.Instance().dataStateGame.itemCampaignRandomIndex = new[] { type, 1, 2, 3 };
        Host.Start("MapScreen");
        Host.Frames(2);
        Host.Click("MapScreen/campaign1/sign");
        Host.Wait(1f);
        Host.Click("CampaignPopup(Clone)/btnPlay");
        Host.Frames(2);
    }

    /// <summary>
    /// The fight counts as over once the scene has left GamePlay or the result popup is up.
    /// </summary>
    public static bool Over() { return SceneManager.current != "GamePlay" || MainGamePlay.Instance.popupKetQua.gameObject.activeSelf; }

    // Until the result or the save-me popup shows (or the time runs out): drinks a potion when low, goes to the rescue plane once it lands, keeps near the girl
    // that is to be protected, otherwise faces the nearest zombie, lines up with it and shoots.
    public static void Fight(float seconds)
    {
        Host.Zone(0, true);
        // A Time.timeScale of zero also ends the loop, so a frozen game does not use up the whole
        // time.
        for (float t = 0f; t < seconds && !Over() && Time.timeScale > 0f; t += Host.FrameTime)
        {
            MainGamePlay game = MainGamePlay.Instance;
            MotaVatThe body = game.controlPlayer.motaChinhMinh;
            // A potion is drunk below a third of max health. With maxHp 90, that means below 30.
            if (body.hp < body.maxHp / 3) Host.Click("items/itemHp");
            Vector3 me = game.controlPlayer.transform.position;
            GameObject plane = Host.Find("mayBayDon(Clone)/bodyLeo");
            Transform girl = game.targetEndDeffect;
            // The plane comes before the girl, and the girl is only chased when she is more than
            // 250 units away on x.
            Transform goal = plane != null ? plane.transform : girl != null && Math.Abs(girl.position.x - me.x) > 250f ? girl : null;
            if (goal != null)
            {
                // Height gaps of 10 units or less give no vertical push.
                Host.Stick(Math.Sign(goal.position.x - me.x), Math.Abs(goal.position.y - me.y) > 10f ? Math.Sign(goal.position.y - me.y) : 0f);
            }
            else
            {
                Transform near = null;
                foreach (Transform e in game.listEnemyInMap)
                    if (near == null || Math.Abs(e.position.x - me.x) < Math.Abs(near.position.x - me.x)) near = e;
                float dx = near == null ? 0f : near.position.x - me.x, dy = near == null ? 0f : near.position.y - me.y;
                // When already facing the nearest zombie, x stays at zero so the player holds
                // still and fires. Otherwise one push turns it around.
                bool facing = game.controlPlayer.isRight == dx > 0f;
                Host.Stick(near == null || facing ? 0f : Math.Sign(dx), Math.Abs(dy) > 15f ? Math.Sign(dy) : 0f);
            }
            Host.Frames(1);
        }
        // The fire zone and stick are released so the next step starts from rest.
        Host.Zone(0, false);
        Host.Stick(0f, 0f);
    }
}
