/*
 * Drives the title screen, menu windows, player profiles, options, the pro shop and mode launches
 * through the host's command runner, checking the returned screen dumps and the save file.
 * MenuTest holds the shared steps. NewPlayer starts a run seeded with Seed and walks from the
 * title to the menu, creating the first profile. AddPlayer adds another profile through the
 * change-player window. Rerun edits save keys and starts a fresh run so the game loads them. Each
 * Run acts on whatever the previous one left open, so the order of calls inside a test matters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Menus and profiles, played through the host from the first scene.</summary>
public abstract class MenuTest : HostTest
{
	/// <summary>
	/// The helpers read and rewrite this file directly, one KEY=VALUE pair per line.
	/// </summary>
	protected const string SaveFile = "C:/Alley/Save.txt";
	/// <summary>The random seed of each run this test starts.</summary>
	protected int Seed = 1;
	/// <summary>From the first scene through the title screen to the menu scene.</summary>
	protected static readonly string[] ToMenu = { "wait 5", "key space", "wait 2" };

	/// <summary>A first run that creates the player name with Return; returns the screen.</summary>
	protected string NewPlayer(string name = "Bob")
	{
		// Start must come before any Run, and it reads Seed now, so a test that changes Seed has
		// to do it before calling this.
		Start(Seed);
		// Return confirms the typed name, and the half-second wait lets the window close before
		// show dumps the screen.
		return Run(ToMenu.Concat(new[] { "type " + name, "key return", "wait 0.5", "show" }).ToArray());
	}

	/// <summary>Creates another player through the change-player window and its OK button.</summary>
	protected void AddPlayer(string name) { Run("click GUI_Change Player_button", "click GUI_Create New Player", "type " + name, "click GUI_Ok_New_button"); }

	/// <summary>A new run after setting the save keys given as KEY=VALUE; returns the screen at the menu.</summary>
	protected string Rerun(params string[] keys)
	{
		// Rerun builds on the existing save, so a run that wrote one must come first; ReadAllLines
		// throws if the file is missing.
		Dictionary<string, string> save = Saved();
		// Splitting with a limit of two keeps any later '=' inside the value. A key already saved
		// is overwritten and a new one is added: "player0_rank=50" sets key player0_rank to 50.
		foreach (string[] p in keys.Select(k => k.Split('=', 2))) save[p[0]] = p[1];
		// The file is written before Start, so the new run loads the edited values.
		File.WriteAllLines(SaveFile, save.Select(p => p.Key + "=" + p.Value));
		// With no keys, Rerun only restarts the run on the unchanged save.
		Start(Seed);
		// Unlike NewPlayer, no name is typed, because the save already holds a current player.
		return Run(ToMenu.Append("show").ToArray());
	}

	/// <summary>
	/// Only the first '=' splits a line, so values with commas stay whole; a key repeated in the
	/// file would make ToDictionary throw.
	/// </summary>
	protected static Dictionary<string, string> Saved() { return File.ReadAllLines(SaveFile).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]); }
}

/// <summary>
/// Creating, listing, switching and deleting profiles, and how each step shows up in the save file.
/// </summary>
public class ProfileTests : MenuTest
{
	[Fact]
	public void Start_ShowsTheTitleThenTheNewPlayerWindow()
	{
		Start();
		string title = Run("wait 5", "show");
		Assert.StartsWith("level: Title Screen\n", title);
		Assert.Contains("GUI Text_Version: v 1.0\n", title);
		Assert.Contains("song: Title song\n", title);
		// With no save, Space leaves the title for the menu scene, opening the new-player window
		// instead of the main menu.
		Assert.StartsWith("level: Title-Menu\nwindows: GUI_New Player window\n", Run("key space", "wait 2", "show"));
	}

	[Fact]
	public void CreatePlayer_KeepsLettersAndDigitsAndSavesTheCurrentPlayer()
	{
		// The spaces and the '!' are dropped, so only the letters and the digit reach the name.
		string menu = NewPlayer("B o!b9");
		Assert.Contains("windows: GUI_Main Menu\n", menu);
		Assert.Contains("GUI Text_Menu Player: Bob9\n", menu);
		Dictionary<string, string> save = Saved();
		// playerList holds one flag for each of eight slots; the first player fills slot 0, so
		// only its flag is 1.
		Assert.Equal("1,0,0,0,0,0,0,0", save["playerList"]);
		// A slot's keys are prefixed playerN_; the new player is marked current and starts at
		// level progress 1.
		Assert.Equal(("Bob9", "1", "1"), (save["player0_playerName"], save["player0_currPlayer"], save["player0_levelProgress"]));
	}

	[Fact]
	public void NewPlayerWindow_WithoutAName_OkReturnCancelAndEscapeDoNothing_AndNamesStopAtNine()
	{
		Start();
		// With the name empty, none of the four inputs may close the window.
		string screen = Run(ToMenu.Concat(new[] { "click GUI_Ok_New_button", "key return", "key escape", "click GUI_Cancel_New_button", "show" }).ToArray());
		Assert.Contains("windows: GUI_New Player window\n", screen);
		// Nothing is saved until a player exists.
		Assert.False(File.Exists(SaveFile));
		// Twelve letters are typed but the field keeps only nine.
		Assert.Contains("gui: [abcdefghi]\n", Run("type abcdefghijkl", "show"));
	}

	[Fact]
	public void Profiles_LoadInANewRun()
	{
		NewPlayer();
		AddPlayer("Al2");
		// player1_ is the slot AddPlayer filled, while musicLvl and fxLvl are global keys.
		string menu = Rerun("player1_savedBank=1234", "musicLvl=0.3", "fxLvl=0.7");
		Assert.Contains("windows: GUI_Main Menu\n", menu);
		Assert.Contains("GUI Text_Menu Player: Al2\n", menu);
		// The bank is shown with a thousands separator: 1234 becomes $1,234.
		Assert.Contains("GUI Text_Bank: $1,234\n", menu);
		// The volumes are floats, so they are rounded to three places before being compared with
		// the doubles 0.3 and 0.7.
		Assert.Equal((0.3, 0.7), (Math.Round(GameObject.Find("Music Manager").audio.volume, 3), Math.Round(AudioListener.volume, 3)));	// the splash applies them
		string list = Run("click GUI_Change Player_button", "show");
		Assert.Contains("GUI Text_Player_0: Bob\n", list);
		Assert.Contains("GUI Text_Player_1: Al2\n", list);
	}

	[Fact]
	public void ChangePlayer_MakesThePickedNameCurrent_AnEmptySlotDoesNothing()
	{
		NewPlayer();
		AddPlayer("Al2");
		// Slot 5 is empty, so its click leaves slot 0 picked when OK is pressed.
		string menu = Run("click GUI_Change Player_button", "click GUI_Player_0", "click GUI_Player_5", "click GUI_Ok_Change_button", "show");
		Assert.Contains("windows: GUI_Main Menu\n", menu);
		Assert.Contains("GUI Text_Menu Player: Bob\n", menu);
		// The current flag moves from slot 1, which AddPlayer made current, back to slot 0.
		Assert.Equal(("1", "0"), (Saved()["player0_currPlayer"], Saved()["player1_currPlayer"]));
	}

	[Fact]
	public void CreateNewPlayer_WithAllEightSlotsFull_IsNotOnTheScreen()
	{
		NewPlayer();
		// Setting all eight playerList flags in the save fills the list without creating eight
		// players.
		Rerun("playerList=1,1,1,1,1,1,1,1");
		// Run answers with this message instead of a screen when the clicked control is not
		// showing.
		Assert.Equal("GUI_Create New Player is not on the screen\n", Run("click GUI_Change Player_button", "click GUI_Create New Player"));
		// The typed name and Return then reach no new-player window, so the change-player window
		// stays open alone.
		Assert.StartsWith("level: Title-Menu\nwindows: GUI_Change Player window\n", Run("type Zed", "key return", "show"));
		Assert.DoesNotContain("Zed", File.ReadAllText(SaveFile));
	}

	[Fact]
	public void DeletePlayer_CancelAndEscapeClose_ConfirmErasesTheSlot()
	{
		NewPlayer();
		AddPlayer("Al2");
		// The delete window opens on top of the change-player window.
		Assert.Contains("windows: GUI_Change Player window, GUI_Delete Player window\n", Run("click GUI_Change Player_button", "click GUI_Player_0", "click GUI_Delete Player_button", "show"));
		Assert.Contains("windows: GUI_Change Player window\n", Run("key escape", "show"));
		Assert.Contains("windows: GUI_Change Player window\n", Run("click GUI_Delete Player_button", "click GUI_Delete_Cancel_button", "show"));
		Assert.Contains("GUI Text_Player_0: Bob\n", Run("show"));
		// Only confirming with Yes removes the slot.
		string list = Run("click GUI_Delete Player_button", "click GUI_Delete_Yes_button", "show");
		Assert.DoesNotContain("Bob", list);
		Assert.Contains("GUI Text_Player_1: Al2\n", list);
		Dictionary<string, string> save = Saved();
		// Slot 1 keeps its flag, because remaining players are not shifted down.
		Assert.Equal("0,1,0,0,0,0,0,0", save["playerList"]);
		// Every key of the deleted slot is removed, not just its name.
		Assert.DoesNotContain(save.Keys, k => k.StartsWith("player0_"));
	}

	[Fact]
	public void DeleteLastPlayer_LeavesNone_AndTheNewPlayerWindowCannotBeCancelled()
	{
		NewPlayer();
		// While a player is left, Cancel on the new-player window returns to the change-player
		// window.
		Assert.Contains("windows: GUI_Change Player window\n", Run("click GUI_Change Player_button", "click GUI_Create New Player", "click GUI_Cancel_New_button", "show"));
		// Clicking Delete without first picking a slot still removes the only player; after that,
		// neither Escape nor Cancel closes the new-player window.
		string screen = Run("click GUI_Delete Player_button", "click GUI_Delete_Yes_button", "key escape", "click GUI_Cancel_New_button", "show");
		Assert.Contains("windows: GUI_New Player window\n", screen);
		Assert.DoesNotContain("Bob", screen);
		Assert.Equal("0,0,0,0,0,0,0,0", Saved()["playerList"]);
		Assert.DoesNotContain("player0_playerName", Saved().Keys);
	}
}

/// <summary>
/// Options, credits, the quit window and the pro shop, reached from the main menu.
/// </summary>
public class MenuWindowTests : MenuTest
{
	[Fact]
	public void Options_ApplyVolumesAtOnce_OkSavesThemAndTheFullScreenFlag()
	{
		NewPlayer();
		string screen = Run("click GUI_Options_button", "slider 400 220 0.3", "slider 400 272 0.6", "show");
		// The gui line shows the full-screen toggle, then the music and effects values to two
		// decimals.
		Assert.Contains("gui: toggle on | slider 0.30 | slider 0.60\n", screen);
		// The volumes take effect before OK is pressed.
		Assert.Contains("; music volume 0.30, effects volume 0.60\n", screen);
		// The toggle switches full screen off, and OK saves it as False.
		Assert.Contains("windows: GUI_Main Menu\n", Run("toggle 455 310", "click GUI_Ok_Options_button", "show"));
		Dictionary<string, string> save = Saved();
		// Saved volumes keep no trailing zero: 0.3, not 0.30.
		Assert.Equal(("0.3", "0.6", "False"), (save["musicLvl"], save["fxLvl"], save["fullScreen"]));
	}

	[Fact]
	public void Credits_OpenFromOptionsAndGoBack()
	{
		NewPlayer();
		Assert.Contains("windows: GUI_Credits window\n", Run("click GUI_Options_button", "click GUI_Credits_button", "show"));
		// OK on the credits window goes back to the options window, not the main menu.
		Assert.Contains("windows: GUI_Options window\n", Run("click GUI_Ok_Credits_button", "show"));
	}

	[Fact]
	public void QuitWindow_LocksTheMenu_CancelAndEscapeUnlockOnlyWhatIsUnlocked()
	{
		NewPlayer();
		// While the quit window is open, the Play and Options clicks are ignored, so only the two
		// windows remain.
		Assert.StartsWith("level: Title-Menu\nwindows: GUI_Main Menu, GUI_Quit window\n", Run("click GUI_Quit_button", "click GUI_Play_button", "click GUI_Options_button", "show"));
		Assert.Contains("windows: GUI_Main Menu\n", Run("key escape", "show"));
		// After Cancel, Survival is still locked for a new player, so the main menu stays; the
		// Options click that follows shows the menu answers again.
		Assert.Contains("windows: GUI_Main Menu\n", Run("click GUI_Quit_button", "click GUI_Quit_Cancel_button", "click GUI_Survival_button", "show"));
		Assert.Contains("windows: GUI_Options window\n", Run("click GUI_Options_button", "show"));
	}

	[Fact]
	public void QuitYes_EndsTheProgram()
	{
		// Yes ends the process that runs the game, so the host runs as a child process, fed
		// commands on standard input, one per line.
		ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = Directory.GetCurrentDirectory() };
		// The host assembly sits beside the test assembly and is started through dotnet.
		start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Host.dll"));
		using Process host = Process.Start(start);
		// The trailing empty string ends the last command with a newline, and a show follows Yes
		// to prove nothing runs after it.
		host.StandardInput.Write(string.Join("\n", ToMenu.Concat(new[] { "type Bob", "key return", "wait 0.5", "click GUI_Quit_button", "show", "click GUI_Quit_Yes_button", "show", "" })));
		// Closing the input marks the end of the commands.
		host.StandardInput.Close();
		// The test fails instead of hanging if the host is still running after 60 seconds.
		Assert.True(host.WaitForExit(60000), "the host did not end");
		Assert.NotEqual(0, host.ExitCode);
		// Each screen dump starts with "level: ", so the split gives the text before the first
		// dump plus one piece for each dump.
		string[] screens = host.StandardOutput.ReadToEnd().Split("level: ");
		Assert.Equal(2, screens.Length);	// the show after Yes never ran
		Assert.StartsWith("Title-Menu\nwindows: GUI_Main Menu, GUI_Quit window\n", screens[1]);
	}

	[Fact]
	public void ProShop_BuyTakesTheMoneyAndSavesItemsAndBank()
	{
		NewPlayer();
		// A rank of 50 and a $1,000 bank put Paint Ball within reach.
		Rerun("player0_rank=50", "player0_savedBank=1000", "player0_pShopMessage=True");
		string item = Run("click GUI_Pro Shop_button", "click GUI_Shop_Paint Ball", "show");
		Assert.Contains("windows: GUI_Pro Shop window, GUI_Purchase window\n", item);
		Assert.Contains("GUI Text_Item name: Paint Ball\n  GUI Text_Item price: $100\n  GUI Text_Item description: Paints", item);
		// A second click on the bought item shows it as SOLD instead of a price.
		string sold = Run("click GUI_Buy_button", "click GUI_Shop_Paint Ball", "show");
		// $1,000 less the $100 price leaves $900.
		Assert.Contains("GUI Text_Bank_Pro Shop: $900\n", sold);
		Assert.Contains("GUI Text_Item price: SOLD\n", sold);
		// items holds twelve flags, and Paint Ball is the third.
		Assert.Equal(("900", "False,False,True,False,False,False,False,False,False,False,False,False"), (Saved()["player0_savedBank"], Saved()["player0_items"]));
		Assert.Contains("windows: GUI_Pro Shop window\n", Run("click GUI_Cancel_Purchase_button", "show"));
	}

	[Fact]
	public void ProShop_LocksByRank_RefusesWithoutTheBaseItemOrTheMoney()
	{
		NewPlayer();
		// A rank of 30 keeps the rank-45 items locked, and a $220 bank is enough for the base ball
		// but not the upgrade afterwards.
		Rerun("player0_rank=30", "player0_savedBank=220", "player0_pShopMessage=True");
		string shop = Run("click GUI_Pro Shop_button", "click GUI_Shop_Splatter Ball", "show");
		Assert.Contains("windows: GUI_Pro Shop window\n", shop);
		Assert.Contains("GUI Text_Shop_rank 45: Unlocks at rank 45\n", shop);
		Assert.DoesNotContain(": Splatter", shop);	// neither its name nor its purchase window
		Assert.Contains("  GUI_Shop_Splatter Ball: locked until rank 45\n", shop);
		// Heavy Lead Ball needs Lead Ball owned, so Buy leaves the window open and the bank
		// unchanged.
		string noBase = Run("click GUI_Shop_Heavy Lead Ball", "click GUI_Buy_button", "show");
		Assert.Contains("windows: GUI_Pro Shop window, GUI_Purchase window\n", noBase);
		Assert.Contains("GUI Text_Bank_Pro Shop: $220\n", noBase);
		// Buying Lead Ball takes $50: 220 − 50 = 170.
		Run("click GUI_Cancel_Purchase_button", "click GUI_Shop_Lead Ball", "click GUI_Buy_button");
		// Now the base ball is owned but $170 is too little, so the purchase is refused again.
		string noMoney = Run("click GUI_Shop_Heavy Lead Ball", "click GUI_Buy_button", "show");
		Assert.Contains("windows: GUI_Pro Shop window, GUI_Purchase window\n", noMoney);
		Assert.Contains("GUI Text_Bank_Pro Shop: $170\n", noMoney);
		// Only the first flag, Lead Ball, is set.
		Assert.StartsWith("True,False,False,False,False,False,", Saved()["player0_items"]);
	}
}

/// <summary>
/// Which game modes the main menu opens, and which lane each one loads.
/// </summary>
public class ModeTests : MenuTest
{
	[Fact]
	public void MainMenu_SurvivalTournamentsAndProShopLockedForANewPlayer()
	{
		NewPlayer();
		// A new player's locked modes leave the main menu as the only window.
		Assert.StartsWith("level: Title-Menu\nwindows: GUI_Main Menu\n", Run("click GUI_Survival_button", "click GUI_Tournament_button", "click GUI_Pro Shop_button", "wait 1", "show"));
	}

	[Fact]
	public void Tournaments_ShowTrophies_OpenOnesStartAtTheirStartValue()
	{
		NewPlayer();
		// tournLocks holds six flags, and a True flag keeps that tournament closed.
		Rerun("player0_miniGameLock=False", "player0_normTrophy=2", "player0_hardGTrophy=3", "player0_tournLocks=False,False,True,False,True,True");
		// The window stays open after the Hard click, so that tournament does not start under this
		// save.
		string window = Run("click GUI_Tournament_button", "click GUI_Hard_Tourney_button", "show");
		Assert.StartsWith("level: Title-Menu\nwindows: GUI_Tournament window\n", window);
		// Trophy counts come straight from the save, and keys that are not set show 0.
		Assert.Contains("GUI Text_Trophies_norm: 2\n  GUI Text_Trophies_adv: 0\n  GUI Text_Trophies_hard: 0\n  GUI Text_Trophies_normG: 0\n  GUI Text_Trophies_advG: 0\n  GUI Text_Trophies_hardG: 3\n", window);
		string lane = Run("click GUI_Adv_Tourney_button", "wait 1", "show");
		// The intermediate tournament opens on the gold centre lane.
		Assert.StartsWith("level: Lane_center_gold\n", lane);
		Assert.Contains("GUI Text_Lane Title: Lane 1 - Intermediate / Mini-Game\n", lane);
	}

	[Fact]
	public void TournamentUnderway_OptionsWindowOffersXResumeAndNew()
	{
		NewPlayer();
		// Saved progress and score mark a normal tournament as underway, so its options window
		// opens instead of a lane.
		Rerun("player0_miniGameLock=False", "player0_normTournProg=10", "player0_normTournScore=500");
		Assert.Contains("windows: GUI_Tournament window, GUI_Tournament Options window\n", Run("click GUI_Tournament_button", "click GUI_Normal_Tourney_button", "show"));
		// X closes only the options window; Cancel then closes the tournament window.
		Assert.Contains("windows: GUI_Main Menu\n", Run("click GUI_Tourn_X_button", "click GUI_Cancel_Tournament_button", "show"));
		// Resume loads the lane for the saved progress.
		Assert.StartsWith("level: Lane_puzzle1\n", Run("click GUI_Tournament_button", "click GUI_Normal_Tourney_button", "click GUI_Tourn_Resume_button", "wait 1", "show"));
		// A fresh run gets back to the menu with the save as Resume left it.
		Rerun();
		Assert.StartsWith("level: Lane_center\n", Run("click GUI_Tournament_button", "click GUI_Normal_Tourney_button", "click GUI_Tourn_New_button", "wait 1", "show"));
		// New resets the saved progress to 6, not 0, and the score to 0.
		Assert.Equal(("6", "0"), (Saved()["player0_normTournProg"], Saved()["player0_normTournScore"]));
	}

	[Fact]
	public void Survival_OnceUnlocked_StartsOnTheCenterLaneShowingTheBestScore()
	{
		NewPlayer();
		Rerun("player0_survivalLock=False", "player0_survivalScore=1500");
		string lane = Run("click GUI_Survival_button", "wait 3", "show");
		// Survival opens paused behind the objective window.
		Assert.StartsWith("level: Lane_center (paused)\nwindows: GUI_Objective window\n", lane);
		Assert.Contains("GUI Text_Lane Title: Survival Mode\n", lane);
		Assert.Contains("GUI Text_Hi Score: 1,500\n", lane);
		Assert.DoesNotContain("\nprogress:", lane);	// survival hides the bar
	}

	[Fact]
	public void Play_LoadsTheLaneOfThePlayersLevel()
	{
		NewPlayer();
		// Level progress 40 loads Lane_puzzle4, titled Lane 10.
		Rerun("player0_levelProgress=40");
		string lane = Run("click GUI_Play_button", "wait 1", "show");
		Assert.StartsWith("level: Lane_puzzle4\n", lane);
		Assert.Contains("GUI Text_Lane Title: Lane 10 - Intermediate / Campaign\n", lane);
	}

	[Fact]
	public void Play_WhilePaused_ResumesStoryMode_RestartsItFromSurvival()
	{
		NewPlayer();
		Rerun("player0_levelProgress=40", "player0_survivalLock=False");
		// After the objective window closes and play runs, the Menu button pauses the lane and
		// shows the main menu.
		string[] pause = { "wait 3", "click GUI_Ok_Objectives_button", "wait 4", "click GUI_Menu_button", "show" };
		Assert.StartsWith("level: Lane_puzzle4 (paused)\nwindows: GUI_Main Menu\n", Run(pause.Prepend("click GUI_Play_button").ToArray()));
		// Play on a paused story lane resumes that lane, with no window left open.
		Assert.StartsWith("level: Lane_puzzle4\nwindows: \n", Run("click GUI_Play_button", "wait 3", "show"));
		// Each Prepend goes in front, so the commands run as Menu, Survival, then the pause steps.
		Assert.StartsWith("level: Lane_center (paused)\nwindows: GUI_Main Menu\n", Run(pause.Prepend("click GUI_Survival_button").Prepend("click GUI_Menu_button").ToArray()));
		// From paused survival, Play reloads the player's story lane instead of resuming.
		string lane = Run("click GUI_Play_button", "wait 1", "show");
		Assert.StartsWith("level: Lane_puzzle4\n", lane);
		Assert.Contains("GUI Text_Lane Title: Lane 10 - Intermediate / Campaign\n", lane);
	}

	[Fact]
	public void Play_WhilePausedInATimedTournament_OpensTheStoryLaneWithNoClockBeforeTheFirstThrow()
	{
		NewPlayer();
		Rerun("player0_levelProgress=10", "player0_miniGameLock=False");
		// In the normal tournament, a clock appears once the first ball has been thrown.
		Assert.Contains("gui: Time remaining - ", Run("click GUI_Tournament_button", "click GUI_Normal_Tourney_button", "wait 3", "click GUI_Ok_Objectives_button", "wait 4", "throw 0 0.5", "wait 1", "show"));
		string lane = Run("click GUI_Menu_button", "click GUI_Play_button", "wait 3", "show");
		// The story lane restarts paused at its objective, and the tournament's clock does not
		// carry over.
		Assert.StartsWith("level: Lane_puzzle1 (paused)\nwindows: GUI_Objective window\n", lane);
		Assert.DoesNotContain("Time remaining", lane);
	}
}
