using System;
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// This class keeps the eight player slots and the shared options in one ES2 save file. Keys take
/// the form "player&lt;digit&gt;_&lt;field&gt;".
/// </summary>
[Serializable]
public class Player_List : MonoBehaviour
{
    //transform para
    public Transform gm;
    public int[] playerList;
    public Transform[] players;
    public Transform[] playTxt;
    public Transform currPlayer;
    public Transform hilight;
    public Transform hilightBar;
    //paras for Options
    public bool fullScreen = true;
    public float musicLvl;
    public float fxLvl;
    public Transform optCtrl;
    //obfuscator paras - must be filled under "Obfuscator" tab in ES2 Inspector
    string saveFile;
    /// <summary>
    /// This is the ES2 tag parameter joined between the file path and each key name.
    /// </summary>
    string t = "?tag=";
    /// <summary>
    /// This is appended only when saving, and asks ES2 to encrypt the stored value.
    /// </summary>
    string e = "&encrypt=true";

    public IEnumerator Start ()
    {
        // The save path is chosen before anything is loaded. Every ES2 key below is built from
        // saveFile, so it must be set first.
        if (Application.isWebPlayer)
        //play online
        {saveFile = "D:/Save.txt";}
        else //run locally
        {
            //obtain username
            var user = Environment.UserName;
            //see if windows 7, Vista, or new XP user
            if (user != null && Directory.Exists("C:/Users/" + user + "/AppData/Roaming"))
            {
            //v7 & Vista
            saveFile = "C:/Users/" + user + "/AppData/Roaming/Alley/Save.txt";
            }
            else
            {
            //older Windows XP
            saveFile = "C:/Alley/Save.txt";
            }

        }

        // Options are started as a coroutine and are not awaited. LoadAll runs before the options
        // have finished loading.
        StartCoroutine (LoadOptions ());
        LoadAll ();
        // Player selection waits 0.6 seconds after loading. LoadOptions runs on as a coroutine,
        // since it yields a frame after reading the full-screen flag.
        yield return new WaitForSeconds (0.6f);
        //check for preset player
        if (currPlayer != null)
        {CurrPlayerSetup ();}
        //test for loadable player
        else
        {
            // Only the first slot whose list entry is 1 is chosen. IndexOf returns -1 when none
            // is, and then no player is selected and no setup runs.
            var playerSearch = Array.IndexOf (playerList, 1);

            if (playerSearch > -1)
            {
                // The slot index found in playerList is used directly as the index into players,
                // so both arrays must share slot order.
                currPlayer = players[playerSearch];
                // The flag is set to 1 before SaveCurr, so the chosen slot is stored as current.
                currPlayer.GetComponent<Player> ().currPlayer = 1;
                SaveCurr();
                // Level progress is loaded only here, not in LoadAll. A preset currPlayer skips
                // it.
                LoadLevelProgress();
                CurrPlayerSetup();
            }
        }
        
    }
    public void CurrPlayerSetup ()
    {
        hilight = currPlayer;
        hilightBar.transform.position = currPlayer.position;
        gm.GetComponent<Curr_Level> ().SetPlayerText ();

        // This is fixed at eight slots, so playTxt and players must each hold at least eight
        // entries.
        for (var i=0; i<=7; i++)
        {playTxt[i].GetComponent<GUIText> ().text = players[i].GetComponent<Player> ().playerName;}

        // The working bank is reset from the saved bank, so any unsaved bank change is replaced
        // each time setup runs.
        currPlayer.GetComponent<Player> ().currBank = currPlayer.GetComponent<Player> ().savedBank;
        gm.GetComponent<Curr_Level> ().BankUpdate();
    }
    public void LoadAll ()
    {
        // Without a save file, playerList keeps whatever value it already had.
        if( ES2.Exists( saveFile ) ) 
        {
            // Saves append the encrypt parameter to the tag, while Exists, Load and Delete use
            // only the tag. Every key must keep the same name part in all of them.
            playerList = ES2.LoadArray<int>( saveFile + t + "playerList" ); 
        }

        // Each field is overwritten only when its key exists. A missing key leaves the value the
        // Player component already holds, so new slots keep their defaults.
        for(var a=0; a<=7; a++)
        {
            if ( ES2.Exists( saveFile + t + "player" + a + "_playerName") ) 
            {
                players[a].GetComponent<Player> ().playerName = 
                            ES2.Load<string> ( saveFile + t + "player" + a + "_playerName"); 
            }
            if (ES2.Exists (saveFile + t + "player" + a + "_currPlayer"))
            { players[a].GetComponent<Player> ().currPlayer =
                            ES2.Load<int> (saveFile + t + "player" + a + "_currPlayer");
            }
            if (ES2.Exists (saveFile + t + "player" + a + "_savedScore"))
            {players[a].GetComponent<Player> ().savedScore = 
                            ES2.Load<int> (saveFile + t + "player" + a + "_savedScore");
            }
            if (ES2.Exists (saveFile + t + "player" + a + "_rank"))
            {players[a].GetComponent<Player> ().rank = 
                            ES2.Load<int> (saveFile + t + "player" + a + "_rank");
            }
            if (ES2.Exists (saveFile + t + "player" + a + "_savedBank"))
            {players[a].GetComponent<Player> ().savedBank = 
                            ES2.Load<int> (saveFile + t + "player" + a + "_savedBank");
            }
            if (ES2.Exists (saveFile + t + "player" + a + "_items"))
            {players[a].GetComponent<Player> ().items = 
                            ES2.LoadArray<bool> (saveFile + t + "player" + a + "_items");
            }
            if (ES2.Exists (saveFile + t + "player" + a + "_tournLocks"))
            {players[a].GetComponent<Player> ().tournLocks = 
                            ES2.LoadArray<bool> (saveFile + t + "player" + a + "_tournLocks");
            }
            if (ES2.Exists (saveFile + t + "player" + a + "_pShopMessage"))
            {players[a].GetComponent<Player> ().pShopMessage = 
                            ES2.Load<bool> (saveFile + t + "player" + a + "_pShopMessage");
            }
            if (ES2.Exists (saveFile + t + "player" + a + "_survivalLock"))
            {players[a].GetComponent<Player> ().survivalLock = 
                            ES2.Load<bool> (saveFile + t + "player" + a + "_survivalLock");
            }
            if (ES2.Exists (saveFile + t + "player" + a + "_survivalScore"))
            {players[a].GetComponent<Player> ().survivalScore =
                            ES2.Load<int> (saveFile + t + "player" + a + "_survivalScore");
            }
            if (ES2.Exists (saveFile + t + "player" + a + "_miniGameLock"))
            {players[a].GetComponent<Player> ().miniGameLock =
                            ES2.Load<bool> (saveFile + t + "player" + a + "_miniGameLock");
            }
            if (ES2.Exists (saveFile + t + "player" + a + "_normTournProg"))
            {players[a].GetComponent<Player> ().normTournProg = 
                            ES2.Load<int> (saveFile + t + "player" + a + "_normTournProg");
            }
            if (ES2.Exists (saveFile + t + "player" + a + "_advTournProg"))
            {players[a].GetComponent<Player> ().advTournProg = 
                            ES2.Load<int> (saveFile + t + "player" + a + "_advTournProg");
            }
            if (ES2.Exists (saveFile + t + "player" + a + "_hardTournProg"))
            {players[a].GetComponent<Player> ().hardTournProg = 
                            ES2.Load<int> (saveFile + t + "player" + a + "_hardTournProg");
            }
            if (ES2.Exists (saveFile + t + "player" + a + "_normGTournProg"))
            {players[a].GetComponent<Player> ().normGTournProg = 
                            ES2.Load<int> (saveFile + t + "player" + a + "_normGTournProg");
            }
            if (ES2.Exists (saveFile + t + "player" + a + "_advGTournProg"))
            {players[a].GetComponent<Player> ().advGTournProg = 
                            ES2.Load<int> (saveFile + t + "player" + a + "_advGTournProg");
            }
            if (ES2.Exists (saveFile + t + "player" + a + "_hardGTournProg"))
            {players[a].GetComponent<Player> ().hardGTournProg = 
                            ES2.Load<int> (saveFile + t + "player" + a + "_hardGTournProg");
            }
            if (ES2.Exists (saveFile + t + "player" + a + "_normTournScore"))
            {players[a].GetComponent<Player> ().normTournScore = 
                            ES2.Load<int> (saveFile + t + "player" + a + "_normTournScore");
            }
            if (ES2.Exists (saveFile + t + "player" + a + "_advTournScore"))
            {players[a].GetComponent<Player> ().advTournScore = 
                            ES2.Load<int> (saveFile + t + "player" + a + "_advTournScore");
            }
            if (ES2.Exists (saveFile + t + "player" + a + "_hardTournScore"))
            {players[a].GetComponent<Player> ().hardTournScore = 
                            ES2.Load<int> (saveFile + t + "player" + a + "_hardTournScore");
            }
            if (ES2.Exists (saveFile + t + "player" + a + "_normGTournScore"))
            {players[a].GetComponent<Player> ().normGTournScore = 
                            ES2.Load<int> (saveFile + t + "player" + a + "_normGTournScore");
            }
            if (ES2.Exists (saveFile + t + "player" + a + "_advGTournScore"))
            {players[a].GetComponent<Player> ().advGTournScore = 
                            ES2.Load<int> (saveFile + t + "player" + a + "_advGTournScore");
            }
            if (ES2.Exists (saveFile + t + "player" + a + "_hardGTournScore"))
            {players[a].GetComponent<Player> ().hardGTournScore = 
                            ES2.Load<int> (saveFile + t + "player" + a + "_hardGTournScore");
            }
            if (ES2.Exists (saveFile + t + "player" + a + "_normTrophy"))
            {players[a].GetComponent<Player> ().normTrophy = 
                            ES2.Load<int> (saveFile + t + "player" + a + "_normTrophy");
            }
            if (ES2.Exists (saveFile + t + "player" + a + "_advTrophy"))
            {players[a].GetComponent<Player> ().advTrophy = 
                            ES2.Load<int> (saveFile + t + "player" + a + "_advTrophy");
            }
            if (ES2.Exists (saveFile + t + "player" + a + "_hardTrophy"))
            {players[a].GetComponent<Player> ().hardTrophy = 
                            ES2.Load<int> (saveFile + t + "player" + a + "_hardTrophy");
            }
            if (ES2.Exists (saveFile + t + "player" + a + "_normGTrophy"))
            {players[a].GetComponent<Player> ().normGTrophy = 
                            ES2.Load<int> (saveFile + t + "player" + a + "_normGTrophy");
            }
            if (ES2.Exists (saveFile + t + "player" + a + "_advGTrophy"))
            {players[a].GetComponent<Player> ().advGTrophy = 
                            ES2.Load<int> (saveFile + t + "player" + a + "_advGTrophy");
            }
            if (ES2.Exists (saveFile + t + "player" + a + "_hardGTrophy"))
            {players[a].GetComponent<Player> ().hardGTrophy = 
                            ES2.Load<int> (saveFile + t + "player" + a + "_hardGTrophy");
            }
        }
    }
    public void LoadLevelProgress ()
    {
        for(var a=0; a<=7; a++)
        {
            // A slot with no stored progress keeps its current levelProgress.
            if (ES2.Exists (saveFile + t + "player" + a + "_levelProgress"))
            { players[a].GetComponent<Player> ().levelProgress = 
                ES2.Load<int> (saveFile + t + "player" + a + "_levelProgress"); 
            }
        }
    }
    /// <summary>
    /// The whole list is written as one array under a single key.
    /// </summary>
    public void SavePlayerList ()
    {ES2.Save( playerList, saveFile + t + "playerList" + e );}

    public void SaveName ()
    {
        // The twelfth character of the highlighted transform's name is the slot digit, so names
        // must keep a digit from 0 to 7 at index 11. It is a char, so concatenation inserts the
        // character itself: a '3' there gives keys such as "player3_playerName", matching index 3
        // in LoadAll.
        var save = hilight.name[11];  
        ES2.Save( hilight.GetComponent<Player> ().playerName, saveFile + t + "player" + save + "_playerName" + e ); 
    }
    public void SaveCurr ()
    {
        // The currPlayer flag of all eight slots is written, so the stored flags match the
        // in-memory ones after a switch.
        for (var a=0; a<=7; a++)
        {
        ES2.Save( players[a].GetComponent<Player> ().currPlayer,
                saveFile + t + "player" + a + "_currPlayer" + e);
        }
    }
    public void SaveLevelProgress ()
    {
        // The slot digit is read from index 11 of the current player's name, as in SaveName. The
        // key built here must equal the one LoadLevelProgress builds from its loop index, or the
        // value saves under a slot that is never loaded.
        var save = currPlayer.name[11];  
        ES2.Save( currPlayer.GetComponent<Player> ().levelProgress, saveFile + t + "player"
                 + save + "_levelProgress" + e ); 
    }
    public void SaveScore ()
    {
        var save = currPlayer.name[11];  
        ES2.Save( currPlayer.GetComponent<Player> ().savedScore, saveFile + t + "player"
                 + save + "_savedScore" + e ); 
    }
    public void SaveRank ()
    {
        var save = currPlayer.name[11];
        ES2.Save( currPlayer.GetComponent<Player> ().rank, saveFile + t + "player" + save + "_rank" + e );
    }
    public void SaveOptions ()
    {
        // Options are saved under keys with no slot part, so all players share them.
        ES2.Save( fullScreen, saveFile + t + "fullScreen" + e );
        ES2.Save( musicLvl, saveFile + t + "musicLvl" + e );
        ES2.Save( fxLvl, saveFile + t + "fxLvl" + e );
    }
    public void SaveBank ()
    {
        var save = currPlayer.name[11]; 
        ES2.Save (currPlayer.GetComponent<Player> ().savedBank, saveFile + t + "player" + 
                    save + "_savedBank" + e ); 
    }
    public void SaveItems ()
    {
        var save = currPlayer.name[11];
        ES2.Save (currPlayer.GetComponent<Player> ().items, saveFile + t + "player" +
                    save + "_items" + e);
    }
    public void SavePShopMessage ()
    {
        var save = currPlayer.name[11];
        ES2.Save (currPlayer.GetComponent<Player> ().pShopMessage, saveFile + t + "player" +
                    save + "_pShopMessage" + e );
    }
    public void SaveSurvivalUnlock ()
    {
        var save = currPlayer.name[11];
        ES2.Save (currPlayer.GetComponent<Player> ().survivalLock, saveFile + t + "player" + save +
                    "_survivalLock" + e );
    }
    public void SaveMiniGameUnlock ()
    {
        var save = currPlayer.name[11];
        ES2.Save (currPlayer.GetComponent<Player> ().miniGameLock, saveFile + t + "player" + save +
                    "_miniGameLock" + e );
    }
    public void SaveTournLocks ()
    {
        var save = currPlayer.name[11];
        ES2.Save (currPlayer.GetComponent<Player> ().tournLocks, saveFile + t + "player" +
                    save + "_tournLocks" + e);
    }
    public void SaveSurvivalScore ()
    {
        var save = currPlayer.name[11];
        ES2.Save (currPlayer.GetComponent<Player> ().survivalScore, saveFile + t + "player" + save + "_survivalScore" + e );
    }
    public void SaveTournaments ()
    {
        // All eighteen tournament values are written together for the current slot. LoadAll and
        // DeletePlayer use the same key names.
        var save = currPlayer.name[11];
        //save normal tournament progress
        ES2.Save (currPlayer.GetComponent<Player> ().normTournProg, saveFile + t + "player" + save +
                    "_normTournProg" + e );
        //save advanced tournament progress
        ES2.Save (currPlayer.GetComponent<Player> ().advTournProg, saveFile + t + "player" + save +
                    "_advTournProg" + e );
        //save hard tournament progress
         ES2.Save (currPlayer.GetComponent<Player> ().hardTournProg, saveFile + t + "player" + save +
                    "_hardTournProg" + e );

       //save normal tournament progress
        ES2.Save (currPlayer.GetComponent<Player> ().normGTournProg, saveFile + t + "player" + save +
                    "_normGTournProg" + e );
        //save advanced tournament progress
        ES2.Save (currPlayer.GetComponent<Player> ().advGTournProg, saveFile + t + "player" + save +
                    "_advGTournProg" + e );
        //save hard tournament progress
         ES2.Save (currPlayer.GetComponent<Player> ().hardGTournProg, saveFile + t + "player" + save +
                    "_hardGTournProg" + e );

        //save normTournScore
        ES2.Save (currPlayer.GetComponent<Player> ().normTournScore, saveFile + t + "player" + save +
                    "_normTournScore" + e);
        //save advTournScore
        ES2.Save (currPlayer.GetComponent<Player> ().advTournScore, saveFile + t + "player" + save +
                    "_advTournScore" + e);
        //save hardTournScore
        ES2.Save (currPlayer.GetComponent<Player> ().hardTournScore, saveFile + t + "player" + save +
                    "_hardTournScore" + e);

        //save normGTournScore
        ES2.Save (currPlayer.GetComponent<Player> ().normGTournScore, saveFile + t + "player" + save +
                    "_normGTournScore" + e);
        //save advGTournScore
        ES2.Save (currPlayer.GetComponent<Player> ().advGTournScore, saveFile + t + "player" + save +
                    "_advGTournScore" + e);
        //save hardGTournScore
        ES2.Save (currPlayer.GetComponent<Player> ().hardGTournScore, saveFile + t + "player" + save +
                    "_hardGTournScore" + e);

        //save normTrophy
        ES2.Save (currPlayer.GetComponent<Player> ().normTrophy, saveFile + t + "player" + save +
                    "_normTrophy" + e);
        //save advTrophy
        ES2.Save (currPlayer.GetComponent<Player> ().advTrophy, saveFile + t + "player" + save +
                    "_advTrophy" + e);
        //save hardTrophy
        ES2.Save (currPlayer.GetComponent<Player> ().hardTrophy, saveFile + t + "player" + save +
                    "_hardTrophy" + e);

        //save normGTrophy
        ES2.Save (currPlayer.GetComponent<Player> ().normGTrophy, saveFile + t + "player" + save +
                    "_normGTrophy" + e);
        //save advGTrophy
        ES2.Save (currPlayer.GetComponent<Player> ().advGTrophy, saveFile + t + "player" + save +
                    "_advGTrophy" + e);
        //save hardGTrophy
        ES2.Save (currPlayer.GetComponent<Player> ().hardGTrophy, saveFile + t + "player" + save +
                    "_hardGTrophy" + e);
    }
    public IEnumerator LoadOptions ()
    {

        //load fullScreen setting
        if(ES2.Exists( saveFile + t + "fullScreen" ))
        { 
            fullScreen = ES2.Load<bool>( saveFile + t + "fullScreen" ); 
            // Yielding here spreads the load over frames. The volume levels are read on a later
            // frame than the full-screen flag.
            yield return null;

            if (fullScreen == true)
            {
                optCtrl.GetComponent<Options_Controls> ().fScrnTogl = true;
                Screen.fullScreen = true;
            } 
            else  
            {
                optCtrl.GetComponent<Options_Controls> ().fScrnTogl = false;
                Screen.fullScreen = false;
            }
        } 
        else 
        {
            // With no stored flag, full screen is the default, and the toggle is set to match.
            fullScreen = true;
            optCtrl.GetComponent<Options_Controls> ().fScrnTogl = true;
            Screen.fullScreen = true;
        }

        //load musicLvl setting
        if(ES2.Exists( saveFile + t + "musicLvl" ))
        { 
            // The volume sliders are updated only when a value is stored. Otherwise they keep
            // their current values.
            musicLvl = ES2.Load<float>( saveFile + t + "musicLvl" ); 
            optCtrl.GetComponent<Options_Controls> ().musicSlider = musicLvl;
        }
        //load fxLvl setting
        if(ES2.Exists( saveFile + t + "fxLvl" ))
        { 
            fxLvl = ES2.Load<float>( saveFile + t + "fxLvl" ); 
            optCtrl.GetComponent<Options_Controls> ().fxSlider = fxLvl;
        }
    }
    public void DeletePlayer ()
    {
        // Deletion uses the same index-11 slot digit as SaveName, so it targets the highlighted
        // slot, which need not be the current player.
        var del = hilight.name[11];

        // Each key is checked before deleting, so removing a partly saved slot works.
        // levelProgress is removed here too, even though LoadAll does not read it.
        if ( ES2.Exists( saveFile + t + "player" + del + "_playerName" ) ) 
        { ES2.Delete( saveFile + t + "player" + del + "_playerName" ); }

        if ( ES2.Exists( saveFile + t + "player" + del + "_currPlayer" ) ) 
        { ES2.Delete( saveFile + t + "player" + del + "_currPlayer" ); }

        if ( ES2.Exists( saveFile + t + "player" + del + "_levelProgress" ) ) 
        { ES2.Delete( saveFile + t + "player" + del + "_levelProgress" ); }

        if ( ES2.Exists( saveFile + t + "player" + del + "_savedScore" ) ) 
        { ES2.Delete( saveFile + t + "player" + del + "_savedScore" ); }

        if ( ES2.Exists( saveFile + t + "player" + del + "_rank" ) ) 
        { ES2.Delete( saveFile + t + "player" + del + "_rank" ); }

        if ( ES2.Exists( saveFile + t + "player" + del + "_savedBank" ) ) 
        { ES2.Delete( saveFile + t + "player" + del + "_savedBank" ); }

        if ( ES2.Exists( saveFile + t + "player" + del + "_items" ) ) 
        { ES2.Delete( saveFile + t + "player" + del + "_items" ); }

        if ( ES2.Exists( saveFile + t + "player" + del + "_tournLocks" ) ) 
        { ES2.Delete( saveFile + t + "player" + del + "_tournLocks" ); }

        if ( ES2.Exists( saveFile + t + "player" + del + "_pShopMessage" ) ) 
        { ES2.Delete( saveFile + t + "player" + del + "_pShopMessage" ); }

        if ( ES2.Exists( saveFile + t + "player" + del + "_survivalLock" ) ) 
        { ES2.Delete( saveFile + t + "player" + del + "_survivalLock" ); }

        if ( ES2.Exists( saveFile + t + "player" + del + "_survivalScore" ) ) 
        { ES2.Delete( saveFile + t + "player" + del + "_survivalScore" ); }

        if ( ES2.Exists( saveFile + t + "player" + del + "_miniGameLock" ) ) 
        { ES2.Delete( saveFile + t + "player" + del + "_miniGameLock" ); }

        if ( ES2.Exists( saveFile + t + "player" + del + "_normTournProg" ) ) 
        { ES2.Delete( saveFile + t + "player" + del + "_normTournProg" ); }

        if ( ES2.Exists( saveFile + t + "player" + del + "_advTournProg" ) ) 
        { ES2.Delete( saveFile + t + "player" + del + "_advTournProg" ); }

        if ( ES2.Exists( saveFile + t + "player" + del + "_hardTournProg" ) ) 
        { ES2.Delete( saveFile + t + "player" + del + "_hardTournProg" ); }
        
       if ( ES2.Exists( saveFile + t + "player" + del + "_normGTournProg" ) ) 
        { ES2.Delete( saveFile + t + "player" + del + "_normGTournProg" ); }

        if ( ES2.Exists( saveFile + t + "player" + del + "_advGTournProg" ) ) 
        { ES2.Delete( saveFile + t + "player" + del + "_advGTournProg" ); }

        if ( ES2.Exists( saveFile + t + "player" + del + "_hardGTournProg" ) ) 
        { ES2.Delete( saveFile + t + "player" + del + "_hardGTournProg" ); }

        if ( ES2.Exists( saveFile + t + "player" + del + "_normTournScore" ) ) 
        { ES2.Delete( saveFile + t + "player" + del + "_normTournScore" ); }

        if ( ES2.Exists( saveFile + t + "player" + del + "_advTournScore" ) ) 
        { ES2.Delete( saveFile + t + "player" + del + "_advTournScore" ); }

        if ( ES2.Exists( saveFile + t + "player" + del + "_hardTournScore" ) ) 
        { ES2.Delete( saveFile + t + "player" + del + "_hardTournScore" ); }      

        if ( ES2.Exists( saveFile + t + "player" + del + "_normGTournScore" ) ) 
        { ES2.Delete( saveFile + t + "player" + del + "_normGTournScore" ); }

        if ( ES2.Exists( saveFile + t + "player" + del + "_advGTournScore" ) ) 
        { ES2.Delete( saveFile + t + "player" + del + "_advGTournScore" ); }

        if ( ES2.Exists( saveFile + t + "player" + del + "_hardGTournScore" ) ) 
        { ES2.Delete( saveFile + t + "player" + del + "_hardGTournScore" ); }      

        if (ES2.Exists (saveFile + t + "player" + del + "_normTrophy"))
            { ES2.Delete( saveFile + t + "player" + del + "_normTrophy" ); }
        if (ES2.Exists (saveFile + t + "player" + del + "_advTrophy"))
            { ES2.Delete( saveFile + t + "player" + del + "_advTrophy" ); }
        if (ES2.Exists (saveFile + t + "player" + del + "_hardTrophy"))
            { ES2.Delete( saveFile + t + "player" + del + "_hardTrophy" ); }
        
        if (ES2.Exists (saveFile + t + "player" + del + "_normGTrophy"))
            { ES2.Delete( saveFile + t + "player" + del + "_normGTrophy" ); }
        if (ES2.Exists (saveFile + t + "player" + del + "_advGTrophy"))
            { ES2.Delete( saveFile + t + "player" + del + "_advGTrophy" ); }
        if (ES2.Exists (saveFile + t + "player" + del + "_hardGTrophy"))
            { ES2.Delete( saveFile + t + "player" + del + "_hardGTrophy" );}
    }
}
