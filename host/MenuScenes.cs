/*
 * Builds the menu scenes and the lasting GUI. Register hands Engine one builder per level name,
 * and each builder empties the shared scripts list and refs table, builds its objects, then runs
 * Wire. Objects are made through small helpers: S records each script it adds, and Key files each
 * transform under one or more space-separated key names. Wire then walks the recorded scripts'
 * public fields, fills empty Transform fields whose name matches a key, and gives the rest blank
 * art. A key must spell a field name exactly, and a script added other than through S must be put
 * in scripts by hand to be wired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The menu scenes. "Splash", the first, holds the Game Manager, everything Curr_Level keeps alive
/// with DontDestroyOnLoad (player list and slots, menus, windows, the lane GUI, music, sound,
/// options) and the logo; then "Title Screen", "Title-Menu", "UpSell" and "Restart_trans".
/// Each object is registered under the Inspector field names that point at it, and Wire fills the
/// scripts' Transform fields by those names, giving every other piece of art a blank placeholder.
/// </summary>
public static class MenuScenes
{
	/// <summary>
	/// Every script Wire visits: filled by S, or by hand for types known only at run time, and
	/// emptied each time a scene is built.
	/// </summary>
	static readonly List<Component> scripts = new List<Component>();
	/// <summary>
	/// Key name to object; a name filed twice keeps the later object, since Key overwrites the
	/// entry.
	/// </summary>
	static readonly Dictionary<string, Transform> refs = new Dictionary<string, Transform>();

	// The shop items by element: name|price|description|first note|second note.
	static readonly string[] shop =
	{
		"Lead Ball|50|A heavy ball whose impact pushes the lane back.|(Usable item)|(Recharges in 30 seconds)",
		"Ice Ball|75|Freezes the lane and slows the conveyor.|(Usable item)|(Recharges in 40 seconds)",
		"Paint Ball|100|Paints the pins in its splash the ball's colour.|(Usable item)|(Recharges in 50 seconds)",
		"Ball Key Light|100|A light that follows your ball down the lane.|(Always on)|",
		"Power Ball|150|Knocks the shields off the pins it hits.|(Usable item)|(Recharges in 60 seconds)",
		"Heavy Lead Ball|200|Pushes the lane back twice as long.|(Upgrades the Lead Ball)|(Needs the Lead Ball)",
		"Deep Freeze Ball|200|Freezes the lane almost to a stop.|(Upgrades the Ice Ball)|(Needs the Ice Ball)",
		"Splatter Ball|250|Throws a wider splash of paint.|(Upgrades the Paint Ball)|(Needs the Paint Ball)",
		"Nuke Ball|300|Knocks down every pin on the lane.|(Usable item)|(Needs three Nuke Cells)",
		"EMP Ball|300|Strips the shields from every pin in its blast.|(Upgrades the Power Ball)|(Needs the Power Ball)",
		"Fusion Cell|400|The Nuke Ball starts each lane with one cell.|(Upgrades the Nuke Ball)|",
		"Quick Charge|500|Usable items recharge 15 seconds sooner.|(Always on)|",
	};

	public static void Register()
	{
		// Host.Start loads this level first.
		Scene("Splash", Splash);
		Scene("Title Screen", () =>
		{
			S<Title_Screen>(Build.Visual("Title Screen"));
			Anim(Vis("Title_fader", null, "fader"), "Title_fader");
			// Both title texts are turned white through Text_Color_update; the version text starts
			// empty.
			foreach (var (name, key, text) in new[] { ("GUI Text_Version", "version", ""), ("GUI Text_Any Key", "anyKey", "Press any key") })
				S<Text_Color_update>(Txt(name, null, key, text).gameObject).color = Color.white;
		});
		Scene("Title-Menu", () => S<Normal_Start>(Build.Obj("Title Menu")));
		Scene("UpSell", () => S<Quit_UpSell>(Build.Visual("UpSell")));
		Scene("Restart_trans", () =>
		{
			S<Congrats_window>(Build.Obj("Congrats"));
			// Win builds the congrats window closed and files it as congratsWin; the OK button is
			// built as its child.
			Btn<Ok_Congrats_Button>("GUI_Ok_Congrats_button", Win("GUI_Congrats window", null, "congratsWin"));
		});
	}

	static void Scene(string level, Action build)
	{
		// The predicate matches the exact level name. Clearing first keeps the previous scene's
		// keys from reaching this scene's fields. Wire runs only after build returns, so a script
		// can be wired to an object built after it.
		Engine.Register(n => n == level, n => { scripts.Clear(); refs.Clear(); build(); Wire(); });
	}

	static void Splash()
	{
		GameObject gmObj = Build.Obj("Game Manager");
		// Filed as gm, for any script field of that name.
		Key(gmObj, "gm");
		Curr_Level cl = S<Curr_Level>(gmObj);
		S<Stopwatch>(gmObj);
		// The GUI sits at z 10, away from the lane (z -2.4 to 2), so that no ray from the lane camera
		// meets its buttons; the scripts move them in x and y only.
		Vector3 away = new Vector3(0, 0, 10);
		// Only list and gui take the far-off z; progress, the lane title, music and sfx stay at
		// the origin. The player list is filed under both playList and playerList.
		Transform list = Key(Build.Obj("GUI_Player List", null, null, away), "playList playerList"), gui = Build.Obj("GUI", null, null, away).transform,
			progress = Build.Obj("GUI_Progress").transform, title = Txt("GUI Text_Lane Title", null, null, "", true),
			music = Key(Build.Obj("Music Manager"), "musicManager"), sfx = Key(Build.Obj("SFX Manager"), "sfxManager");
		// The title's shadow text is a child of the title, so it moves with it.
		Txt("GUI Text_Title_shadow", title);
		// Only roots are listed: every window, button and text built under gui or list hangs below
		// one of them.
		cl.dontdestroy = new[] { list, gui, progress, title, music, sfx };
		Player_List pl = S<Player_List>(list.gameObject);
		// Music and effects levels both start at 1.
		pl.musicLvl = pl.fxLvl = 1;

		// The lane GUI: side panels (parked at x 3.5 as GUIOff leaves them; their slide-in ends at
		// x 2.15), texts, popups.
		Action<Transform> slideIn = t => t.position = new Vector3(2.15f, t.position.y, t.position.z);
		// Order matters: later lines reach the objective, reset and menu buttons as elements 2, 4
		// and 5. Names ending in button get a box collider from Build.Button; panels get none.
		cl.leftGUI = new[] { "GUI_Score_panel", "GUI_Bank_panel", "GUI_Objective_button", "GUI_Level_panel", "GUI_Reset_button", "GUI_Menu_button" }
			.Select(n => Anim(n.EndsWith("button") ? Build.Button(n, gui).transform : Vis(n, gui), "default", slideIn)).ToArray();
		Key(S<Objective_Button>(cl.leftGUI[2].gameObject).gameObject, "objBtn");
		S<Reset_Button>(cl.leftGUI[4].gameObject);
		Key(S<Menu_Button>(cl.leftGUI[5].gameObject).gameObject, "menuBtn");
		foreach (Transform t in cl.leftGUI)
		{
			// With gui at x 0, local x 3.5 is world x 3.5, where Host.Seen (x under 3.5) no longer
			// counts the panel.
			t.localPosition = new Vector3(3.5f, 0, 0);
			// Parked buttons take no clicks until a script turns their collider back on.
			if (t.collider) t.collider.enabled = false;
		}
		// The side backgrounds start fully transparent, with alpha 0.
		foreach (string side in new[] { "leftBg", "rightBg" }) Anim(Vis("GUI_" + side, gui, side)).renderer.material.color = new Color(1, 1, 1, 0);
		Anim(Vis("GUI_Streak_progress", gui, "streakProgress"));
		// Five streak markers, built with their renderers off.
		cl.streakMods = Many(5, i => Vis("GUI_Streak_mod " + i, gui, null, false));
		// Host.Screen prints this clip's time over its length as the progress share, so the clip
		// name must stay Progress Bar.
		Anim(Vis("GUI_Progress_bar", progress, "progBar"), "Progress Bar");
		Transform fader = Anim(Vis("GUI_Full Screen_color fader", gui, "fader", false), "Lightning");
		// Set in world space, so the fader sits at z -0.83 rather than at the GUI's z 10.
		fader.position = new Vector3(0, 0, -0.83f);
		// The null slot takes the lane title built above, giving Score, Bank, Player, Lane Title,
		// Progress and Streak at indexes 0 to 5.
		cl.mainScreenTxt = new[] { "Score", "Bank", "Player", null, "Progress", "Streak" }.Select(n => n == null ? title : Txt("GUI Text_" + n, gui, null, "", true)).ToArray();
		S<Score>(cl.mainScreenTxt[0].gameObject);
		Key(cl.mainScreenTxt[2].gameObject, "playerScrnTxt");
		Txt("GUI Text_Player_shadow", gui, "playerTxtShadow playerScrnTxtShd");
		foreach (string n in new[] { " 1", " 2" })
		{
			S<Text_Color_update>(Anim(Txt("GUI Text_Score_Small" + n, gui)).gameObject).color = Color.white;
			Anim(Txt("GUI Text_Score_Small_shadow" + n, gui));
		}
		Anim(Txt("GUI Text_Bonus", gui, "bonusTxt"));
		foreach (var (name, key) in new[] { ("Bonus_shadow", "bonusTxtShad"), ("Tip", "tipTxt"), ("Tip_shadow", "tipTxtShad") }) Txt("GUI Text_" + name, gui, key);
		// Each popup is filed, animated and then switched off, so none shows until a script turns
		// it on; a key pair such as streakPopup streak fills both fields with one object.
		foreach (var (name, key, text) in new[] { ("GUI Text_3", "three", "3"), ("GUI Text_2", "two", "2"), ("GUI Text_1", "one", "1"), ("GUI Text_Bowl", "bowl", "Bowl!"),
			("GUI_Strike", "strike", "STRIKE!"), ("GUI_Streak Ball", "streakPopup streak", "STREAK BALL!"), ("GUI_Gutter Ball", "gutterPopup", "GUTTER BALL"),
			("GUI_Pro Shop unlocked", "proUnlock", "The Pro Shop is now open!"), ("GUI_New items", "proNewItems", "New items in the Pro Shop!"),
			("GUI_Survival unlocked", "survivalUnlock", "Survival mode unlocked!"), ("GUI_Tournaments unlocked", "miniGameUnlock", "Tournaments unlocked!") })
			Anim(Txt(name, gui, key, text)).gameObject.SetActive(false);

		// The usable item buttons, parked at their hidden x of -1.2 (their slide-in ends at x -0.8), and
		// their cooldown bars.
		string[] balls = { "Lead", "Ice", "Paint", "Power", "Nuke" };
		// Four bars only: the Nuke Ball, element 4, has no cooldown bar.
		cl.cooldownBars = new Transform[4];
		cl.usableItems = Many(5, i =>
		{
			Usable_button u = Btn<Usable_button>("GUI_Usable_" + balls[i] + " Ball", gui);
			// Rows 0.3 apart from y 1, so Lead sits at y 1 and Nuke at y -0.2; each starts at the
			// hidden x of -1.2.
			u.transform.localPosition = new Vector3(-1.2f, 1 - 0.3f * i, 0);
			// Parked buttons take no clicks.
			u.collider.enabled = false;
			// Flavors run 9 to 13 and upgrades 14 to 17. Wait times come out as Lead 30, Ice 40,
			// Paint 50 and Power 60 seconds, matching the shop's recharge notes; upWaitTime is 5
			// less, e.g. 25 for Lead.
			u.flavor = 9 + i;
			if (i < 4)
			{
				u.flavorUp = 14 + i;
				u.waitTime = 30 + 10 * i;
				u.upWaitTime = u.waitTime - 5;
				u.coolDownBar = cl.cooldownBars[i] = Anim(Vis("GUI_Cooldown_bar " + i, u.transform, null, false), "Cooldown_animation");
			}
			return Anim(u.transform, "default", t => t.localPosition = new Vector3(-0.8f, t.localPosition.y, 0));
		});
		// The nuke window is built closed, with its OK button run by Ok_Pause_Button.
		Btn<Ok_Pause_Button>("GUI_Ok_Nuke_button", Win("GUI_Nuke window", gui, "nukeWindow"));

		// The objective window shows at y 4.866 and hides at y 9; its texts show at x 0 and hide at x 4.
		Transform obj = Key(Build.Window(Build.Visual("GUI_Objective window", gui)), "objWin");
		obj.localPosition = new Vector3(0, 9, 0);
		Btn<Ok_Objectives_Button>("GUI_Ok_Objectives_button", obj, "okObjBtn");
		Options_Button_Main objShop = Btn<Options_Button_Main>("GUI_Objective_Pro Shop_button", obj, "pShopObjBtn");
		// The pro shop link on this window starts invisible and unclickable.
		objShop.renderer.enabled = objShop.collider.enabled = false;
		// The texts start at x 4, out of Host.Seen's view, until moved to x 0.
		Transform objTxt = Key(Build.Obj("GUI_Objective text", obj, null, new Vector3(4, 0, 0)), "objTxt");
		// An empty key files nothing, since Key drops empty entries.
		foreach (var (name, key) in new[] { ("Objective_main", ""), ("Objective_limit", ""), ("Objective_bonus", ""), ("Rank", "rankTxt"), ("Hi Score", "hiScoreTxt"), ("Result", "resultTxt"), ("Award", "awardTxt") })
			Txt("GUI Text_" + name, objTxt, key);
		Anim(Vis("GUI_Rank_Progress bar", objTxt, "rankBar"), "GUI_Rank_Progress bar");

		Transform vic = Win("GUI_Victory window", gui, "victoryWin vicWindow");
		Btn<Next_Button>("GUI_Next_button", vic, "nextBtn");
		Btn<Reset_Button>("GUI_Victory_Reset_button", vic, "resetVicBtn resetBtn");
		// Each mark starts hidden. Host.Screen strips the owner's name from the texture name, so a
		// shown mark prints as GUI_objCheck: shown.
		foreach (string k in new[] { "objCheck", "objCheckWhite", "bonusCheck", "bonusCheckWhite", "bonusX", "bonusXWhite", "trophy" })
			Vis("GUI_" + k, vic, k, false).renderer.material.mainTexture = Build.Tex("GUI_" + k + " shown");
		(cl.vicWinTex, cl.vicTWinTex, cl.defeat1Tex, cl.defeat2Tex, cl.defeat3Tex) = (Build.Tex("victory"), Build.Tex("victory, trophy"), Build.Tex("pins past the foul line"), Build.Tex("time out"), Build.Tex("balls used up"));
		Btn<Reset_Confirm_Button>("GUI_Defeat_Reset_button", Win("GUI_Defeat window", gui, "defeatWin"));
		Transform reset = Win("GUI_Reset window", gui, "resetWindow");
		Btn<Reset_Confirm_Button>("GUI_Reset_Confirm_button", reset, "conRsetBtn");
		Btn<Cancel_Reset_Button>("GUI_Reset_Cancel_button", reset);

		Transform menu = Win("GUI_Main Menu", gui, "mainWindow");
		Btn<Play_Button>("GUI_Play_button", menu, "playBtn");
		Btn<Change_Player_Button>("GUI_Change Player_button", menu, "changeBtn chngPBtn chngBtn");
		Btn<Survival_Button>("GUI_Survival_button", menu, "survivalBtn");
		Btn<Tournament_Button>("GUI_Tournament_button", menu, "tournamentBtn");
		Btn<Pro_Shop_Button>("GUI_Pro Shop_button", menu, "proBtn");
		Btn<Options_Button>("GUI_Options_button", menu, "optBtn");
		Btn<Quit_Button>("GUI_Quit_button", menu, "quitBtn");
		Btn<Menu_X_Button>("GUI_Menu_X_button", menu, "xBtn");
		Txt("GUI Text_Menu Player", menu, "menuPlayerTxt menuPlayTxt");
		Transform quit = Win("GUI_Quit window", gui, "quitWindow");
		Btn<Quit_Confirm_Button>("GUI_Quit_Yes_button", quit, "conQuitBtn");
		Btn<Cancel_Quit_Button>("GUI_Quit_Cancel_button", quit);

		// Players: the eight slots (rows 0.28 apart, as Change_Player_Button places the create label)
		// and the windows that pick, create and delete them.
		Transform change = Win("GUI_Change Player window", gui, "changeWin changeWindow");
		Vis("GUI_Hilight bar", change, "hilightBar").localPosition = new Vector3(0, 0.06082366f, 0);
		// Made under gui rather than the change window and parked at y 7.556, above Host.Seen's
		// limit of 7, until a script places it.
		Transform create = Btn<Create_Player>("GUI_Create New Player", gui, "createBtn createTxt").transform;
		create.localPosition = new Vector3(0, 7.556386f, 0);
		pl.playerList = new int[8];
		pl.players = Many(8, i =>
		{
			// Slots sit under the player list, y 5.91 down by 0.28 per slot: slot 0 at 5.91, slot
			// 7 at 3.95.
			GameObject p = Build.Obj("GUI_Player_" + i, list, null, new Vector3(0, 5.91f - 0.28f * i, 0));
			p.AddComponent<BoxCollider>();
			S<Player>(p).FillArrays();	// the Inspector's items and tournament locks
			S<Player_Hilight>(p).element = i;
			return p.transform;
		});
		pl.playTxt = Many(8, i => Txt("GUI Text_Player_" + i, change));
		// Eleven colliders, in this order: create, the eight slots, OK and delete.
		cl.chngPlyrWinCol = new[] { create }.Concat(pl.players)
			.Concat(new[] { Btn<Ok_Change_Button>("GUI_Ok_Change_button", change).transform, Btn<Delete_Player_Button>("GUI_Delete Player_button", change).transform }).ToArray();
		// All of them start disabled.
		foreach (Transform t in cl.chngPlyrWinCol) t.collider.enabled = false;
		Transform newWin = Win("GUI_New Player window", gui, "newWindow");
		Btn<Ok_New_Button>("GUI_Ok_New_button", newWin, "okNewBtn");
		Btn<Cancel_New_Button>("GUI_Cancel_New_button", newWin, "cancelBtn cancelNewBtn");
		Transform del = Win("GUI_Delete Player window", gui, "delWindow delWin");
		Btn<Delete_Confirm_Button>("GUI_Delete_Yes_button", del, "conDelBtn");
		Btn<Cancel_Delete_Button>("GUI_Delete_Cancel_button", del);

		Transform opt = Win("GUI_Options window", gui, "optWindow");
		Btn<Ok_Options_Button>("GUI_Ok_Options_button", opt);
		Btn<Credits_Button>("GUI_Credits_button", opt);
		Anim(Vis("GUI_Music_level", opt, "musicBar"), "GUI_Music_level");
		// The effects bar uses the music bar's clip name too.
		Anim(Vis("GUI_FX_level", opt, "fxBar"), "GUI_Music_level");
		Btn<Ok_Credits_Button>("GUI_Ok_Credits_button", Win("GUI_Credits window", gui, "creditsWin"));
		S<Options_Controls>(Key(Build.Obj("GUI_Options controls", gui), "optControls optCtrl").gameObject);

		// The pro shop: twelve items locked by rank tier, and the purchase window.
		Transform pro = Win("GUI_Pro Shop window", gui, "proShopWin");
		// Bank text in the shop, white through Text_Color and moved to local x -1.
		Txt("GUI Text_Bank_Pro Shop", pro, "bankTxtProShop bankTxt", "", true).localPosition = new Vector3(-1, 0, 0);
		Btn<Ok_Quit_Button>("GUI_Ok_Pro Shop_button", pro, "okProShopBtn");
		// Split keeps a trailing empty note, so every row has five parts; Ball Key Light's second
		// note is the empty string.
		string[][] items = shop.Select(s => s.Split('|')).ToArray();
		cl.shopItems = Many(12, i =>
		{
			Shop_Item s = Btn<Shop_Item>("GUI_Shop_" + items[i][0], pro);
			(s.itemName, s.itemPrice, s.itemDescript, s.itemParen1, s.itemParen2, s.itemElement) = (items[i][0], int.Parse(items[i][1]), items[i][2], items[i][3], items[i][4], i);
			return s.transform;
		});
		cl.itemTxt = Many(12, i => Txt("GUI Text_Shop_" + items[i][0], pro, null, items[i][0]));
		cl.itemPriceObj = Many(12, i => Vis("GUI_Shop_price " + i, pro));
		// Rank tiers 15, 30, 45 and 60, from 15 * i + 15.
		cl.pShopRankTxt = Many(4, i => Txt("GUI Text_Shop_rank " + (15 * i + 15), pro, null, "Unlocks at rank " + (15 * i + 15)));
		// The shop's and the tournaments' pictures, named for what they show.
		cl.lockTex = Many(4, i => (Texture)Build.Tex("locked until rank " + (15 * i + 15)));
		// Fifteen pictures: the twelve items, then Nuke Ball cells 1 to 3 at indexes 12 to 14.
		cl.shopItemTex = Many(15, i => (Texture)Build.Tex(i < 12 ? items[i][0] : "Nuke Ball, cells " + (i - 11)));
		// Thirteen price pictures: the twelve prices, then SOLD at index 12.
		cl.itemPriceTex = Many(13, i => (Texture)Build.Tex(i < 12 ? "$" + items[i][1] : "SOLD"));
		(cl.tournLockTex, cl.tournNormTex) = (Many(6, i => (Texture)Build.Tex("locked")), Many(6, i => (Texture)Build.Tex("open")));
		Transform buy = Win("GUI_Purchase window", pro, "purchaseWin");
		foreach (var (name, key) in new[] { ("name", "iNameTxt"), ("price", "iPriceTxt"), ("description", "iDescriptTxt"), ("note 1", "iParen1Txt"), ("note 2", "iParen2Txt") })
			Txt("GUI Text_Item " + name, buy, key, "", key == "iPriceTxt");
		Btn<Buy_Button>("GUI_Buy_button", buy, "buyBtn");
		Btn<Cancel_Purchase_Button>("GUI_Cancel_Purchase_button", buy);

		// Tournaments, in tournLocks order, with their lane lists: the first five lanes from the start
		// value, the four or five lanes before the last, the boss lane, then the start value again.
		Transform tourn = Win("GUI_Tournament window", gui, "tournamentWin"), tournOpt = Win("GUI_Tournament Options window", gui, "optionsWin");
		S<Tourn_Opt_Win>(tournOpt.gameObject);
		Btn<Tourn_New_button>("GUI_Tourn_New_button", tournOpt);
		Btn<Tourn_Resume_button>("GUI_Tourn_Resume_button", tournOpt);
		Btn<Tourn_Opt_X_button>("GUI_Tourn_X_button", tournOpt);
		Type[] tourneys = { typeof(Normal_Tourney_button), typeof(Adv_Tourney_button), typeof(Hard_Tourney_button), typeof(Normal_Gal_Tourney_button), typeof(Adv_Gal_Tourney_button), typeof(Hard_Gal_Tourney_button) };
		// kinds pairs by index with tourneys and names each trophy text's key.
		string[] kinds = { "norm", "adv", "hard", "normG", "advG", "hardG" };
		cl.tournColl = Many(6, i =>
		{
			GameObject b = Build.Button("GUI_" + tourneys[i].Name, tourn);
			// Adding by Type bypasses S, so the script is recorded here to be wired.
			scripts.Add(b.AddComponent(tourneys[i]));
			Txt("GUI Text_Trophies_" + kinds[i], tourn, kinds[i] + "TrophyTxt");
			return b.transform;
		});
		Btn<Cancel_Tournament_Button>("GUI_Cancel_Tournament_button", tourn);
		// Lanes(6, false) gives 6 to 10, 20 to 23, 30, 6; Lanes(11, true) gives 11 to 15, 25 to
		// 29, 11. Both lists hold eleven lanes.
		int[] Lanes(int start, bool galactic) => Enumerable.Range(start, 5).Concat(Enumerable.Range(start + 14, galactic ? 5 : 4))
			.Concat(galactic ? new[] { start } : new[] { start + 24, start }).ToArray();
		(cl.normTournLns, cl.advTournLns, cl.hardTournLns, cl.normGTournLns, cl.advGTournLns, cl.hardGTournLns) =
			(Lanes(6, false), Lanes(36, false), Lanes(66, false), Lanes(11, true), Lanes(41, true), Lanes(71, true));

		// Music: 0 defeat, 1 title, 2 to 6 lane songs. Sound: clip arrays as long as the indexes used.
		S<Music_Manager>(music.gameObject).songs = Many(7, i => Build.Clip(i == 0 ? "Defeat song" : i == 1 ? "Title song" : "Lane song " + i, i == 0 ? 5 : 120));
		// Song 0 lasts 5 seconds and the rest 120. The SFX arrays set below start all null; Wire
		// gives each slot a blank clip named for manager, field and index, e.g. SFX Manager
		// miscSFX 0.
		SFX_Manager fx = S<SFX_Manager>(sfx.gameObject);
		(fx.miscSFX, fx.ballSFX, fx.shrinkBallSFX, fx.pinSFX, fx.pinToppleSFX, fx.pinJumpSFX, fx.shieldHitSFX) =
			(new AudioClip[31], new AudioClip[4], new AudioClip[3], new AudioClip[6], new AudioClip[10], new AudioClip[4], new AudioClip[3]);
		// Three AudioSources: on the music manager, on the SFX manager, and on its gutter child,
		// which is filed as sfxGutter.
		foreach (Transform t in new[] { music, sfx, Key(Build.Obj("SFX_Gutter", sfx), "sfxGutter") }) t.gameObject.AddComponent<AudioSource>();

		S<Logo>(Anim(Vis("Logo", null)).gameObject);
	}

	static Transform Key(GameObject go, string keys)
	{
		// Keys split on spaces; null or empty keys file nothing.
		foreach (string k in (keys ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)) refs[k] = go.transform;
		// Returns the transform, so calls can be chained.
		return go.transform;
	}

	static T S<T>(GameObject go) where T : Component
	{
		T c = go.AddComponent<T>();
		// Every script added here is recorded for Wire.
		scripts.Add(c);
		return c;
	}

	static T[] Many<T>(int n, Func<int, T> make) { return Enumerable.Range(0, n).Select(make).ToArray(); }

	static Transform Vis(string name, Transform parent, string keys = null, bool shown = true)
	{
		GameObject go = Build.Visual(name, parent);
		// With shown false the object stays active but its renderer is off, so it is hidden.
		go.renderer.enabled = shown;
		return Key(go, keys);
	}

	static Transform Txt(string name, Transform parent, string keys = null, string text = "", bool colour = false)
	{
		GameObject go = Build.Text(name, parent, text);
		// With colour set, a white Text_Color is added and recorded for Wire.
		if (colour) S<Text_Color>(go).color = Color.white;
		return Key(go, keys);
	}

	static T Btn<T>(string name, Transform parent, string keys = null) where T : Component
	{
		GameObject go = Build.Button(name, parent);
		// Filed before the script is added, so the keys name the button object itself.
		Key(go, keys);
		return S<T>(go);
	}

	/// <summary>A window: listed in the screen print while open, closed at first.</summary>
	static Transform Win(string name, Transform parent, string keys)
	{
		// Build.Window lists it for Host.Screen, which prints only windows that are active and on
		// screen, so a closed one is left out.
		GameObject go = Build.Window(Build.Visual(name, parent));
		go.SetActive(false);
		return Key(go, keys);
	}

	/// <summary>Adds an Animation whose first (default) clip is named clip.</summary>
	static Transform Anim(Transform t, string clip = "default", Action<Transform> lastFrame = null)
	{
		// The clip's length is 1; lastFrame, when given, is handed to the clip as its end action.
		t.gameObject.AddComponent<Animation>().AddClip(clip, 1, lastFrame);
		return t;
	}

	/// <summary>Fills each script's empty Transform fields with the objects registered under the
	/// field's name, and its empty textures, materials, styles, texture and clip arrays with blanks.</summary>
	static void Wire()
	{
		// Only public instance fields are visited, and only empty ones are filled: a field a
		// builder already set is kept.
		foreach (Component c in scripts)
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object v = f.GetValue(c);
				// Blank names join object and field, as GUI_Play_button normal; array slots add
				// the index.
				string n = c.name + " " + f.Name;
				Type t = f.FieldType;
				// The field must be typed exactly Transform, so arrays such as cl.leftGUI are left
				// as built.
				if (v == null && t == typeof(Transform) && refs.TryGetValue(f.Name, out Transform r)) f.SetValue(c, r);
				else if (v == null && t == typeof(Texture)) f.SetValue(c, Build.Tex(n));
				else if (v == null && t == typeof(Material)) f.SetValue(c, new Material { name = n });
				else if (v == null && t == typeof(GUIStyle)) f.SetValue(c, new GUIStyle());
				else if (v is Texture[] || v is AudioClip[])
					for (int i = 0; i < ((Array)v).Length; i++)
						if (((Array)v).GetValue(i) == null) ((Array)v).SetValue(v is Texture[] ? Build.Tex(n + " " + i) : (object)Build.Clip(n + " " + i), i);
			}
	}
}
