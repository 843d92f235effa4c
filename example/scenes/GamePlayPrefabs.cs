// The prefabs that GamePlay loads by Resources path: heroes, helper, mechs, zombies, the girl, the planes,
// bullets, effects, items, hazards, barricades, backgrounds and the tutorials. Animation, slot and bone
// names are the fields' own names; sizes are in screen pixels, depth (z) follows y.
using System;
using System.Reflection;
using SimpleJSON;
using Spine.Unity;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Each entry maps a Resources path to a factory, and every load through that path builds a new
    /// object tree.
    /// </summary>
    static void RegisterGamePlayPrefabs()
    {
        for (int i = 1; i <= 14; i++)
        {
            // Copying the loop variable gives each delegate its own id, so "Player/P4" builds hero
            // 4 and not the last value of i. All 14 heroes use the P1 component, and Ability makes
            // them differ.
            int id = i;
            Resources.prefabs["Player/P" + id] = delegate { return Ability(Hero<P1>("P" + id, MotaVatThe.TYPE_VATTHE.Player).GetComponent<P1>(), id); };
        }
        Resources.prefabs["Ai/AI1"] = delegate { return AiHelper(); };
        Resources.prefabs["ControlRobot/RobotMele"] = delegate { return Robot(1); };
        Resources.prefabs["ControlRobot/RobotRange"] = delegate { return Robot(2); };
        for (int i = 1; i <= 9; i++)
        {
            int id = i;
            // E1 to E9 map to ids 1 to 9, and Enemy picks the component class from that id.
            Resources.prefabs["Enemy/E" + id] = delegate { return Enemy(id); };
        }
        Resources.prefabs["Ai/AiGirl"] = Girl;
        Resources.prefabs["Ai/mayBayDon"] = RescuePlane;
        // A bomber sprite with MoveMayBay set to go right.
        Resources.prefabs["Ai/maybaythabom"] = delegate { MoveMayBay bomber = Sprite("maybaythabom", null, "bomber").gameObject.AddComponent<MoveMayBay>(); bomber.isRight = true; return bomber.gameObject; };
        // Shot sets the type to AttackPlayer, and MoveBullet then moves it.
        Resources.prefabs["Bullets/BulletMachine"] = delegate { return Shot("BulletMachine", new Vector3(40, 20, 40)).gameObject.AddComponent<MoveBullet>().gameObject; };
        // The rocket deals area damage through isAoeDam.
        Resources.prefabs["Bullets/BulletRocket"] = delegate { MotaVatThe m = Shot("BulletRocket", new Vector3(60, 30, 40)); m.isAoeDam = true; m.gameObject.AddComponent<BulletRocket>(); return m.gameObject; };
        Resources.prefabs["Bullets/BulletGrenade"] = Grenade;
        Resources.prefabs["Bullets/BulletLaser"] = Laser;
        // AutoHideAnim gets the SkeletonAnimation on the same object.
        Resources.prefabs["Effect/EffectGunHit"] = delegate { GameObject go = Obj("EffectGunHit", null); go.AddComponent<AutoHideAnim>().skeletonAnimation = go.AddComponent<SkeletonAnimation>(); return go; };
        Resources.prefabs["Item/congCoinEnemy"] = delegate { GameObject go = Obj("congCoinEnemy", null); CongCoinEnemy c = go.AddComponent<CongCoinEnemy>(); c.spriteCoin = Sprite("coin", go.transform, "coin"); c.txtCoin = Text("txtCoin", go.transform); return go; };
        Resources.prefabs["Item/itemBuff"] = delegate { return ItemPickup("itemBuff"); };
        Resources.prefabs["Item/itemHelp"] = delegate { return ItemPickup("itemHelp"); };
        Resources.prefabs["Item/lightningHero"] = delegate { return Sprite("lightningHero", null, "lightning").gameObject; };
        foreach (string txt in new[] { "txtX2Dam", "txtMiss", "txtBlock", "txtThieuTien" })
        {
            string name = txt;
            // The text is the name without its first three letters, upper-cased: "txtMiss" becomes
            // "MISS" and "txtX2Dam" becomes "X2DAM".
            Resources.prefabs["Item/" + name] = delegate { tk2dTextMesh text = Text(name, null); text.text = name.Substring(3).ToUpper(); return text.gameObject; };
        }
        Resources.prefabs["Item/txtHelp"] = delegate { tk2dTextMesh help = Text("txtHelp", null); help.text = "HELP!"; help.gameObject.AddComponent<CtrTalkHelp>(); return help.gameObject; };
        Resources.prefabs["ItemEnemy/GiotMau"] = BloodDrop;
        Resources.prefabs["ItemEnemy/HatArmor"] = delegate { return ArmorPiece("HatArmor"); };
        Resources.prefabs["ItemEnemy/ShieldArmor"] = delegate { return ArmorPiece("ShieldArmor"); };
        Resources.prefabs["ItemEnemy/bulletE6"] = delegate
        {
            MotaVatThe m = Shot("bulletE6", new Vector3(30, 30, 40));
            // Changes the AttackPlayer type that Shot set, making this an enemy projectile.
            m.typeVatThe = MotaVatThe.TYPE_VATTHE.AttackEnemy;
            m.isRangeDam = true;
            m.gameObject.AddComponent<MoveScript>();
            return m.gameObject;
        };
        for (int i = 1; i <= 4; i++)
        {
            // Both strings are made inside the loop, so each delegate keeps its own special and
            // background name.
            string special = "special" + i, bg = "MainBg" + i;
            Resources.prefabs["Special/" + special] = delegate { return Special(special); };
            Resources.prefabs["Background/" + bg] = delegate { return Background(bg); };
        }
        Resources.prefabs["VatCan/VCDeffent"] = Barricades;
        Resources.prefabs["Toturial/TurtorialG"] = TutorialPopup;
        Resources.prefabs["Toturial/turFirstGame"] = FirstGameTutorial;
    }

    // Animation, slot, attachment and bone names as the inspector would hold them: the field's name;
    // the skeleton starts looping the first animation.
    static void Names(Component c)
    {
        // Callers must add a SkeletonAnimation first; each caller here does so through Body or
        // directly.
        SkeletonAnimation skeleton = c.GetComponent<SkeletonAnimation>();
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            if (f.FieldType == typeof(string) && f.GetCustomAttribute<SpineAnimation>() != null)
            {
                // Replace drops every "Animation" from the field name, so a field named
                // runAnimation gets "run".
                f.SetValue(c, f.Name.Replace("Animation", ""));
                // The first animation field, in the order GetFields returns them, becomes the
                // skeleton's starting animation and loops.
                if (skeleton._animationName == null) { skeleton._animationName = (string)f.GetValue(c); skeleton.loop = true; }
            }
            else if (f.FieldType == typeof(string) && (f.GetCustomAttribute<SpineSlot>() != null || f.GetCustomAttribute<SpineAttachment>() != null || f.GetCustomAttribute<SpineBone>() != null)) f.SetValue(c, f.Name);
    }

    static BoxCollider Box(string name, Transform parent, Vector3 center, Vector3 size, bool trigger)
    {
        // The collider sits on a new child object, not on the parent.
        BoxCollider box = Obj(name, parent).AddComponent<BoxCollider>();
        box.center = center;
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }
    static MotaVatThe Hit(string name, Transform parent, MotaVatThe.TYPE_VATTHE type, Vector3 center, Vector3 size)
    {
        // A trigger box with MotaVatThe whose isDestroy is off.
        MotaVatThe mota = Box(name, parent, center, size, true).gameObject.AddComponent<MotaVatThe>();
        mota.typeVatThe = type;
        mota.isDestroy = false;
        return mota;
    }
    static MotaVatThe Body(GameObject go, MotaVatThe.TYPE_VATTHE type)
    {
        // The kinematic body is moved by scripts and not by physics.
        go.AddComponent<Rigidbody>().isKinematic = true;
        go.AddComponent<SkeletonAnimation>();
        MotaVatThe mota = go.AddComponent<MotaVatThe>();
        mota.typeVatThe = type;
        // Gives a default 40 by 150 size, which Enemy widens for id 9.
        mota.widthVatThe = 40;
        mota.heightVatThe = 150;
        return mota;
    }

    static GameObject Hero<T>(string name, MotaVatThe.TYPE_VATTHE type) where T : ControlPlayer
    {
        GameObject go = Obj(name, null);
        // Body runs before Names because Names needs the SkeletonAnimation that Body adds.
        Body(go, type);
        HelpSpine spine = go.AddComponent<HelpSpine>();
        spine.skeletonAnimation = go.GetComponent<SkeletonAnimation>();
        T player = go.AddComponent<T>();
        Names(player);
        player.moveSpeed = 250;
        player.timeDelayAttackVk = 0.5f;
        player.helpSpine = spine;
        // Center y 75 with height 150 makes the box run from the feet (0) up to 150.
        player.bodyCollider = Box("body", go.transform, new Vector3(0, 75, 0), new Vector3(60, 150, 40), false).gameObject;
        // Center x 60 and width 100 put the melee box from 10 to 110 in front of the hero.
        MotaVatThe melee = Hit("attackCollider", go.transform, MotaVatThe.TYPE_VATTHE.AttackPlayer, new Vector3(60, 75, 0), new Vector3(100, 120, 40));
        melee.isVkPlayer = true;
        player.attackCollider = melee.gameObject;
        // A one-unit box at the origin stored as the gun collider.
        player.colliderBulletGun = Hit("colliderBulletGun", go.transform, MotaVatThe.TYPE_VATTHE.AttackPlayer, Vector3.zero, Vector3.one).GetComponent<BoxCollider>();
        player.boneBullet = Obj("boneBullet", go.transform).transform;
        player.boneBullet.localPosition = new Vector3(40, 80, 0);
        player.controllEffectItem = Obj("effectItem", go.transform).AddComponent<ControlEffectItem>();
        player.controllEffectItem.anim = player.controllEffectItem.gameObject.AddComponent<tk2dSpriteAnimator>();
        return go;
    }
    // What each hero's ability sets on his prefab (hp, melee damage, coins, rush and AoE are in the data or the code).
    static GameObject Ability(P1 hero, int id)
    {
        MotaVatThe mota = hero.GetComponent<MotaVatThe>();
        switch (id)
        {
            // Hero 3 moves at 250 × 1.2 = 300.
            case 3: hero.moveSpeed *= 1.2f; break;
            case 5: mota.tileCrit = 20; break;
            // Hero 6's melee hitbox pushes targets back 100 along x for 0.2 s.
            case 6: MotaVatThe melee = hero.attackCollider.GetComponent<MotaVatThe>(); melee.lucDayLai = new Vector2(100, 0); melee.timeLucDay = 0.2f; break;
            case 7: mota.tileNeAttack = 20; break;
            // Hero 8 attacks twice as often: 0.5 s becomes 0.25 s.
            case 8: hero.timeDelayAttackVk /= 2; break;
            case 9: mota.regenAShield = 1; break;
            case 10: mota.tileBlockRangerAttack = 100; break;
            // Ids not listed keep the defaults from Hero.
            case 11: mota.regenAmmo = 1; break;
        }
        return hero.gameObject;
    }

    static GameObject AiHelper()
    {
        GameObject go = Hero<AiControlPlayer>("AI1", MotaVatThe.TYPE_VATTHE.AiHelper);
        AiControlPlayer ai = go.GetComponent<AiControlPlayer>();
        ai.isAiControler = true;
        ai.isFollower = true;
        // Local position sets z equal to y (168), following the file's rule that depth follows y.
        ai.transform.localPosition = new Vector3(0, 168, 168);
        ai.iconHetDan = Sprite("iconHetDan", go.transform, "no_ammo").gameObject;
        ai.txtTimeCountBoDi = Text("txtTime", go.transform);
        return go;
    }
    static GameObject Robot(int type)
    {
        // Type 1 gets the melee name, and any other type gets the ranged name.
        GameObject go = Hero<ControlRobot>(type == 1 ? "RobotMele" : "RobotRange", MotaVatThe.TYPE_VATTHE.Player);
        ControlRobot robot = go.GetComponent<ControlRobot>();
        robot.isRobotControler = true;
        robot.typeRobotControl = type;
        robot.txtCountTime = Text("txtCountTime", go.transform);
        MotaVatThe armour = go.GetComponent<MotaVatThe>();
        // Sets hp and maxHp to 500 after Hero has built the robot.
        armour.hp = armour.maxHp = 500;
        return go;
    }

    static GameObject Enemy(int id)
    {
        GameObject go = Obj("E" + id, null);
        MotaVatThe mota = Body(go, MotaVatThe.TYPE_VATTHE.Enemy);
        // Ids 1 to 8 get their own class, and any other id falls through to E9.
        AbstractEnemy e = id == 1 ? go.AddComponent<E1>() : id == 2 ? go.AddComponent<E2>() : id == 3 ? go.AddComponent<E3>()
            : id == 4 ? go.AddComponent<E4>() : id == 5 ? go.AddComponent<E5>() : id == 6 ? go.AddComponent<E6>()
            : id == 7 ? go.AddComponent<E7>() : id == 8 ? go.AddComponent<E8>() : (AbstractEnemy)go.AddComponent<E9>();
        Names(e);
        // Reads JSON/Zombie/<id>. If that asset is missing or is not a TextAsset, the cast gives
        // null and .text throws.
        JSONNode config = JSON.Parse((Resources.Load("JSON/Zombie/" + id) as TextAsset).text);
        e.idEnemy = id;
        // The data's speed is multiplied by 40; for example, a speed of 1.5 gives 60.
        e.moveSpeed = 40 * config["speed"].AsFloat;
        e.coinKillEnemy = config["coinDrop"].AsInt;
        e.rangeXAttack = 20;
        e.rangeYAttack = 10;
        if (id == 9) mota.widthVatThe = 80;
        e.colliderBody = Box("body", go.transform, new Vector3(0, 75, 0), new Vector3(60, 150, 40), false).gameObject;
        // Centered at x −60, the enemy's hit box lies on its left side, the mirror of the hero's.
        e.colliderAttack = Hit("attack", go.transform, MotaVatThe.TYPE_VATTHE.AttackEnemy, new Vector3(-60, 75, 0), new Vector3(100, 120, 40)).gameObject;
        // Only E6 gets a point its shots start from.
        if (e is E6) ((E6)e).toaDoStartBan = Obj("toaDoStartBan", go.transform).transform;
        return go;
    }

    static GameObject Girl()
    {
        GameObject go = Obj("AiGirl", null);
        Body(go, MotaVatThe.TYPE_VATTHE.AiGirl);
        // Starts at x 640, with z equal to y (250).
        go.transform.localPosition = new Vector3(640, 250, 250);
        ControlGirlDeffect girl = go.AddComponent<ControlGirlDeffect>();
        Names(girl);
        girl.bodyCollider = Box("body", go.transform, new Vector3(0, 75, 0), new Vector3(60, 150, 40), false).gameObject;
        return go;
    }
    static GameObject RescuePlane()
    {
        GameObject go = Obj("mayBayDon", null);
        go.AddComponent<Rigidbody>().isKinematic = true;
        go.AddComponent<SkeletonAnimation>();
        ControlMayBay plane = go.AddComponent<ControlMayBay>();
        Names(plane);
        // A trigger box stored as bodyLeo.
        plane.bodyLeo = Box("bodyLeo", go.transform, new Vector3(0, 75, 0), new Vector3(120, 150, 60), true).gameObject;
        return go;
    }

    static MotaVatThe Shot(string name, Vector3 size)
    {
        // The sprite uses the same name as its object.
        GameObject go = Sprite(name, null, name).gameObject;
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = true;
        MotaVatThe mota = go.AddComponent<MotaVatThe>();
        mota.typeVatThe = MotaVatThe.TYPE_VATTHE.AttackPlayer;
        return mota;
    }
    static GameObject Grenade()
    {
        GameObject go = Sprite("BulletGrenade", null, "grenade").gameObject;
        go.AddComponent<Rigidbody>().useGravity = false;
        go.AddComponent<MotaVatThe>();
        // A 200 by 200 blast area that starts inactive and is handed to BulletGrenade.
        MotaVatThe blast = Hit("colliderNo", go.transform, MotaVatThe.TYPE_VATTHE.AttackPlayer, Vector3.zero, new Vector3(200, 200, 120));
        blast.isAoeDam = true;
        blast.isSpecial = true;
        blast.gameObject.SetActive(false);
        go.AddComponent<BulletGrenade>().colliderNo = blast.gameObject;
        return go;
    }
    static GameObject Laser()
    {
        GameObject go = Obj("BulletLaser", null);
        GameObject beam = Sprite("beam", go.transform, "laser").gameObject;
        // Centered at x 300 and 600 wide, the ray covers 0 to 600 from the beam's origin.
        MotaVatThe ray = Hit("collider", beam.transform, MotaVatThe.TYPE_VATTHE.AttackPlayer, new Vector3(300, 0, 0), new Vector3(600, 30, 40));
        // Sets isLazeGun on the ray's MotaVatThe.
        ray.isLazeGun = true;
        go.AddComponent<LazeEffect>().colliderAttack = ray.gameObject;
        return go;
    }

    static GameObject ItemPickup(string name)
    {
        GameObject go = Obj(name, null);
        go.AddComponent<Rigidbody>().isKinematic = true;
        // The pickup's trigger box sits on a child of the kinematic root.
        Box("box", go.transform, new Vector3(0, 30, 0), new Vector3(60, 60, 40), true);
        // Both item prefabs that use this get ItemCallHelp with the "help" icon.
        go.AddComponent<ItemCallHelp>().iconSprite = Sprite("icon", go.transform, "help");
        return go;
    }
    static GameObject BloodDrop()
    {
        GameObject go = Obj("GiotMau", null);
        go.AddComponent<Rigidbody>().mass = 10;
        ControlGiotMau drop = go.AddComponent<ControlGiotMau>();
        drop.spBullet = Sprite("drop", go.transform, "blood_drop").transform;
        drop.mau1 = Sprite("mau1", go.transform, "blood1").gameObject;
        drop.mau2 = Sprite("mau2", go.transform, "blood2").gameObject;
        foreach (GameObject stain in new[] { drop.mau1, drop.mau2 })
        {
            stain.AddComponent<AutoDestroyTkSpire>().sprite = stain.GetComponent<tk2dSprite>();
            // Each stain starts hidden, and its AutoDestroyTkSpire is linked to its own sprite.
            stain.SetActive(false);
        }
        return go;
    }
    static GameObject ArmorPiece(string name)
    {
        GameObject go = Sprite(name, null, name).gameObject;
        go.AddComponent<Rigidbody>().mass = 10;
        go.AddComponent<HelpItemEnemy>();
        return go;
    }

    static GameObject Special(string name)
    {
        GameObject go = Sprite(name, null, name).gameObject;
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.center = new Vector3(0, 60, 0);
        box.size = new Vector3(200, 120, 80);
        box.isTrigger = true;
        MotaVatThe mota = go.AddComponent<MotaVatThe>();
        mota.typeVatThe = MotaVatThe.TYPE_VATTHE.AttackAll;
        // AttackAll with isSpecial and damage 20; isDestroy is off and ControlSpecial holds the
        // same MotaVatThe.
        mota.isSpecial = true;
        mota.isDestroy = false;
        mota.indexDam = 20;
        mota.widthVatThe = 200;
        go.AddComponent<ControlSpecial>().motaChinhMinh = mota;
        return go;
    }
    static GameObject Barricades()
    {
        GameObject go = Obj("VCDeffent", null);
        for (int i = 0; i < 3; i++)
        {
            GameObject vc = Sprite("vc" + (i + 1), go.transform, "barricade").gameObject;
            vc.layer = 13;
            // Lays the barricades out diagonally: i 0, 1, 2 give x 390, 640, 890 and y 170, 250,
            // 330, with z equal to y.
            vc.transform.localPosition = new Vector3(640 + (i - 1) * 250, 170 + 80 * i, 170 + 80 * i);
            vc.AddComponent<Rigidbody>().isKinematic = true;
            BoxCollider box = vc.AddComponent<BoxCollider>();
            box.center = new Vector3(0, 40, 0);
            box.size = new Vector3(120, 80, 60);
            // Each barricade's vcDefence holds a MotaVatThe on the same object.
            vc.AddComponent<vcDefence>().motaChinhMinh = vc.AddComponent<MotaVatThe>();
        }
        return go;
    }
    static GameObject Background(string name)
    {
        GameObject go = Obj(name, null);
        ControlBg bg = go.AddComponent<ControlBg>();
        Transform t = go.transform;
        // Sprite names come from the background name plus a layer suffix, so MainBg2 uses
        // "MainBg2_lv3", "MainBg2_sky" and so on. Most layers come in pairs of the same sprite.
        bg.trBgMapLv3_1 = Sprite("lv3_1", t, name + "_lv3").transform;
        bg.trBgMapLv3_2 = Sprite("lv3_2", t, name + "_lv3").transform;
        bg.trBgLv1_1 = Sprite("lv1_1", t, name + "_lv1").transform;
        bg.trBgLv1_2 = Sprite("lv1_2", t, name + "_lv1").transform;
        bg.trBgLv4 = Sprite("lv4", t, name + "_sky").transform;
        bg.trLv11_1 = Sprite("lv11_1", t, name + "_lv11").transform;
        bg.trLv11_2 = Sprite("lv11_2", t, name + "_lv11").transform;
        bg.trLv2_1 = Sprite("lv2_1", t, name + "_lv2").transform;
        bg.trLv2_2 = Sprite("lv2_2", t, name + "_lv2").transform;
        bg.listLv0 = new System.Collections.Generic.List<Transform>();
        // Three ground pieces share one sprite name.
        for (int i = 0; i < 3; i++) bg.listLv0.Add(Sprite("lv0_" + i, t, name + "_ground").transform);
        return go;
    }

    static GameObject TutorialPopup()
    {
        GameObject go = Obj("TurtorialG", null);
        ControlTurtoGamePlay tut = go.AddComponent<ControlTurtoGamePlay>();
        tut.vitriSang = Obj("vitriSang", go.transform).transform;
        // The mask and its BoxCollider are on vitriSang, and the gray sliced sprite is a child of
        // it.
        tut.depMask = tut.vitriSang.gameObject.AddComponent<tk2dUIMask>();
        tut.boxDefMask = tut.vitriSang.gameObject.AddComponent<BoxCollider>();
        tut.khoangXam = Obj("khoangXam", tut.vitriSang).AddComponent<tk2dSlicedSprite>();
        tut.hoiThoai = Obj("hoiThoai", go.transform);
        tut.txtHoiThoai = Text("text", tut.hoiThoai.transform);
        // btnNext sends clickSceneTur to the popup's root.
        Button("btnNext", tut.hoiThoai.transform, go, "clickSceneTur");
        return go;
    }
    static GameObject FirstGameTutorial()
    {
        GameObject go = Obj("turFirstGame", null);
        ControlFirstTurGame tut = go.AddComponent<ControlFirstTurGame>();
        tut.caKhung = Obj("caKhung", go.transform);
        Text("text", tut.caKhung.transform).text = "MOVE WITH THE STICK, SHOOT AND HIT WITH THE BUTTONS";
        // Three skeletons sit under caKhung, and HelpSpine runs on skA.
        tut.skMove = Obj("skMove", tut.caKhung.transform).AddComponent<SkeletonAnimation>();
        tut.skA = Obj("skA", tut.caKhung.transform).AddComponent<SkeletonAnimation>();
        tut.skB = Obj("skB", tut.caKhung.transform).AddComponent<SkeletonAnimation>();
        tut.helpSpine = tut.skA.gameObject.AddComponent<HelpSpine>();
        tut.helpSpine.skeletonAnimation = tut.skA;
        Button("btnClose", tut.caKhung.transform, go, "clickClose");
        return go;
    }
}
