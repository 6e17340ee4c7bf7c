/*
 * Keeps up to eight player save slots and the game's display and volume options in one ES2 save
 * file, storing each value under its own tag. Start picks the file path, starts LoadOptions, loads
 * every slot with LoadAll, then after a short wait either sets up a preset current player or picks
 * the first slot whose playerList entry is 1. Apart from SaveCurr, the Save methods write a single
 * slot's values. SaveName and DeletePlayer act on hilight, and the other per-slot saves act on
 * currPlayer. Both get the slot's digit from the twelfth character of the object's name, so each
 * key lines up with the index LoadAll uses.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

[Serializable]
public class Player_List : MonoBehaviour
{
    //transform para
    public Transform gm;
    /// <summary>
    /// One integer per slot, loaded from the "playerList" tag when the save file exists; Start
    /// takes the first entry equal to 1 as the slot to select.
    /// </summary>
    public int[] playerList;
    /// <summary>
    /// Slot objects, each with a Player component; the loops index 0 to 7, so at least eight are
    /// needed, and the position of each must equal the digit at index 11 of its name.
    /// </summary>
    public Transform[] players;
    /// <summary>
    /// Labels with a GUIText component; CurrPlayerSetup copies each slot's playerName into the
    /// label at the same index, so at least eight are needed.
    /// </summary>
    public Transform[] playTxt;
    /// <summary>
    /// Selected slot; every per-slot Save method except SaveName takes its tag digit from this
    /// object's name, so it must be set before they run.
    /// </summary>
    public Transform currPlayer;
    /// <summary>
    /// Slot that SaveName and DeletePlayer act on; CurrPlayerSetup points it at currPlayer, and
    /// other code may move it to another slot.
    /// </summary>
    public Transform hilight;
    /// <summary>
    /// Marker that CurrPlayerSetup moves onto the current player's position.
    /// </summary>
    public Transform hilightBar;
    //paras for Options
    public bool fullScreen = true;
    /// <summary>
    /// Saved music level, copied into the options music slider when it is loaded.
    /// </summary>
    public float musicLvl;
    public float fxLvl;
    /// <summary>
    /// Object with the Options_Controls component, which LoadOptions updates so the options screen
    /// shows the loaded values.
    /// </summary>
    public Transform optCtrl;
    //obfuscator paras - must be filled under "Obfuscator" tab in ES2 Inspector
    string saveFile;
    /// <summary>
    /// Joins the file path to a tag name, so many values share one file and each one is reached by
    /// its own tag, e.g. saveFile + "?tag=player3_rank".
    /// </summary>
    string tagParam = "?tag=";
    /// <summary>
    /// Appended only when saving; the Exists, Load and Delete calls build their keys without it.
    /// </summary>
    string encryptParam = "&encrypt=true";

    /// <summary>
    /// Runs as a coroutine so it can wait before choosing a player; the file path must be chosen
    /// first because LoadOptions and LoadAll build all their keys from it.
    /// </summary>
    public IEnumerator Start ()
    {
        // In the web player the path is fixed; otherwise it depends on the Windows user folder
        // layout.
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

        // StartCoroutine runs LoadOptions at once up to its first yield, so a saved fullScreen
        // value is already read before LoadAll runs; the rest of the options finish on a later
        // frame.
        StartCoroutine (LoadOptions ());
        // Fills playerList and every slot's fields from the file before the choice below reads
        // playerList.
        LoadAll ();
        // Waits 0.6 seconds before the player is chosen and the screen texts are set.
        yield return new WaitForSeconds (0.6f);
        //check for preset player
        if (currPlayer != null)
        {CurrPlayerSetup ();}
        //test for loadable player
        else
        {
            // Array.IndexOf returns the first index holding 1, or -1 when none does; with
            // {0,1,1,0,0,0,0,0} it returns 1, so players[1] becomes current.
            var playerSearch = Array.IndexOf (playerList, 1);

            // When no entry is 1, nothing is selected and currPlayer stays null.
            if (playerSearch > -1)
            {
                currPlayer = players[playerSearch];
                // Marks the chosen Player as current before SaveCurr writes the currPlayer flag of
                // all eight slots.
                currPlayer.GetComponent<Player> ().currPlayer = 1;
                // Level progress is loaded only on this path, so a preset currPlayer skips
                // LoadLevelProgress in Start.
                SaveCurr();
                LoadLevelProgress();
                CurrPlayerSetup();
            }
        }
        
    }
    /// <summary>
    /// Needs currPlayer to be set, since it reads its position and Player component.
    /// </summary>
    public void CurrPlayerSetup ()
    {
        // Making the current player the highlighted one means SaveName and DeletePlayer act on it
        // until hilight is moved.
        hilight = currPlayer;
        hilightBar.transform.position = currPlayer.position;
        gm.GetComponent<Curr_Level> ().SetPlayerText ();

        // The loop runs for indices 0 to 7 inclusive, eight slots, and rewrites every label with
        // the loaded names.
        for (var i=0; i<=7; i++)
        {playTxt[i].GetComponent<GUIText> ().text = players[i].GetComponent<Player> ().playerName;}

        // The working bank starts from the saved bank, then Curr_Level refreshes its display from
        // it.
        currPlayer.GetComponent<Player> ().currBank = currPlayer.GetComponent<Player> ().savedBank;
        gm.GetComponent<Curr_Level> ().BankUpdate();
    }
    /// <summary>
    /// Each value is read only when its tag exists, so a slot with no saved data keeps the values
    /// its Player component already has.
    /// </summary>
    public void LoadAll ()
    {
        // Without the file, playerList keeps the array it already holds.
        if( ES2.Exists( saveFile ) ) 
        {
            playerList = ES2.LoadArray<int>( saveFile + tagParam + "playerList" ); 
        }

        // Slots 0 to 7; a builds tags such as "player0_playerName", the same form the Save methods
        // produce from the name digit.
        for(var a=0; a<=7; a++)
        {
            if ( ES2.Exists( saveFile + tagParam + "player" + a + "_playerName") ) 
            {
                // Loads the name that CurrPlayerSetup later shows in playTxt.
                players[a].GetComponent<Player> ().playerName = 
                            ES2.Load<string> ( saveFile + tagParam + "player" + a + "_playerName"); 
            }
            // Loads the flag that Start sets to 1 for the chosen slot and SaveCurr writes back.
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_currPlayer"))
            { players[a].GetComponent<Player> ().currPlayer =
                            ES2.Load<int> (saveFile + tagParam + "player" + a + "_currPlayer");
            }
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_savedScore"))
            {players[a].GetComponent<Player> ().savedScore = 
                            ES2.Load<int> (saveFile + tagParam + "player" + a + "_savedScore");
            }
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_rank"))
            {players[a].GetComponent<Player> ().rank = 
                            ES2.Load<int> (saveFile + tagParam + "player" + a + "_rank");
            }
            // savedBank is loaded here and copied into currBank by CurrPlayerSetup.
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_savedBank"))
            {players[a].GetComponent<Player> ().savedBank = 
                            ES2.Load<int> (saveFile + tagParam + "player" + a + "_savedBank");
            }
            // items and tournLocks are bool arrays and are replaced whole by the loaded arrays.
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_items"))
            {players[a].GetComponent<Player> ().items = 
                            ES2.LoadArray<bool> (saveFile + tagParam + "player" + a + "_items");
            }
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_tournLocks"))
            {players[a].GetComponent<Player> ().tournLocks = 
                            ES2.LoadArray<bool> (saveFile + tagParam + "player" + a + "_tournLocks");
            }
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_pShopMessage"))
            {players[a].GetComponent<Player> ().pShopMessage = 
                            ES2.Load<bool> (saveFile + tagParam + "player" + a + "_pShopMessage");
            }
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_survivalLock"))
            {players[a].GetComponent<Player> ().survivalLock = 
                            ES2.Load<bool> (saveFile + tagParam + "player" + a + "_survivalLock");
            }
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_survivalScore"))
            {players[a].GetComponent<Player> ().survivalScore =
                            ES2.Load<int> (saveFile + tagParam + "player" + a + "_survivalScore");
            }
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_miniGameLock"))
            {players[a].GetComponent<Player> ().miniGameLock =
                            ES2.Load<bool> (saveFile + tagParam + "player" + a + "_miniGameLock");
            }
            // Six progress values follow, three with G in the tag and three without, matching what
            // SaveTournaments writes.
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_normTournProg"))
            {players[a].GetComponent<Player> ().normTournProg = 
                            ES2.Load<int> (saveFile + tagParam + "player" + a + "_normTournProg");
            }
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_advTournProg"))
            {players[a].GetComponent<Player> ().advTournProg = 
                            ES2.Load<int> (saveFile + tagParam + "player" + a + "_advTournProg");
            }
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_hardTournProg"))
            {players[a].GetComponent<Player> ().hardTournProg = 
                            ES2.Load<int> (saveFile + tagParam + "player" + a + "_hardTournProg");
            }
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_normGTournProg"))
            {players[a].GetComponent<Player> ().normGTournProg = 
                            ES2.Load<int> (saveFile + tagParam + "player" + a + "_normGTournProg");
            }
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_advGTournProg"))
            {players[a].GetComponent<Player> ().advGTournProg = 
                            ES2.Load<int> (saveFile + tagParam + "player" + a + "_advGTournProg");
            }
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_hardGTournProg"))
            {players[a].GetComponent<Player> ().hardGTournProg = 
                            ES2.Load<int> (saveFile + tagParam + "player" + a + "_hardGTournProg");
            }
            // Six tournament scores in the same order as the progress values.
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_normTournScore"))
            {players[a].GetComponent<Player> ().normTournScore = 
                            ES2.Load<int> (saveFile + tagParam + "player" + a + "_normTournScore");
            }
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_advTournScore"))
            {players[a].GetComponent<Player> ().advTournScore = 
                            ES2.Load<int> (saveFile + tagParam + "player" + a + "_advTournScore");
            }
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_hardTournScore"))
            {players[a].GetComponent<Player> ().hardTournScore = 
                            ES2.Load<int> (saveFile + tagParam + "player" + a + "_hardTournScore");
            }
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_normGTournScore"))
            {players[a].GetComponent<Player> ().normGTournScore = 
                            ES2.Load<int> (saveFile + tagParam + "player" + a + "_normGTournScore");
            }
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_advGTournScore"))
            {players[a].GetComponent<Player> ().advGTournScore = 
                            ES2.Load<int> (saveFile + tagParam + "player" + a + "_advGTournScore");
            }
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_hardGTournScore"))
            {players[a].GetComponent<Player> ().hardGTournScore = 
                            ES2.Load<int> (saveFile + tagParam + "player" + a + "_hardGTournScore");
            }
            // Six trophy values, again in norm, adv, hard order, then the G set.
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_normTrophy"))
            {players[a].GetComponent<Player> ().normTrophy = 
                            ES2.Load<int> (saveFile + tagParam + "player" + a + "_normTrophy");
            }
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_advTrophy"))
            {players[a].GetComponent<Player> ().advTrophy = 
                            ES2.Load<int> (saveFile + tagParam + "player" + a + "_advTrophy");
            }
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_hardTrophy"))
            {players[a].GetComponent<Player> ().hardTrophy = 
                            ES2.Load<int> (saveFile + tagParam + "player" + a + "_hardTrophy");
            }
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_normGTrophy"))
            {players[a].GetComponent<Player> ().normGTrophy = 
                            ES2.Load<int> (saveFile + tagParam + "player" + a + "_normGTrophy");
            }
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_advGTrophy"))
            {players[a].GetComponent<Player> ().advGTrophy = 
                            ES2.Load<int> (saveFile + tagParam + "player" + a + "_advGTrophy");
            }
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_hardGTrophy"))
            {players[a].GetComponent<Player> ().hardGTrophy = 
                            ES2.Load<int> (saveFile + tagParam + "player" + a + "_hardGTrophy");
            }
        }
    }
    /// <summary>
    /// Reads only levelProgress for every slot; LoadAll does not read this tag.
    /// </summary>
    public void LoadLevelProgress ()
    {
        for(var a=0; a<=7; a++)
        {
            if (ES2.Exists (saveFile + tagParam + "player" + a + "_levelProgress"))
            { players[a].GetComponent<Player> ().levelProgress = 
                ES2.Load<int> (saveFile + tagParam + "player" + a + "_levelProgress"); 
            }
        }
    }
    /// <summary>
    /// Writes the whole array under one tag, which LoadAll reads back only when the save file
    /// exists.
    /// </summary>
    public void SavePlayerList ()
    {ES2.Save( playerList, saveFile + tagParam + "playerList" + encryptParam );}

    /// <summary>
    /// Uses hilight, not currPlayer, so it saves the name of whichever slot is highlighted.
    /// </summary>
    public void SaveName ()
    {
        // Indexing a string gives a char, and concatenating it puts the character itself in the
        // tag, e.g. '3' gives "player3_playerName"; a name shorter than twelve characters throws
        // IndexOutOfRangeException.
        var save = hilight.name[11];  
        ES2.Save( hilight.GetComponent<Player> ().playerName, saveFile + tagParam + "player" + save + "_playerName" + encryptParam ); 
    }
    /// <summary>
    /// Writes the currPlayer flag of all eight slots, so the earlier current slot's stored flag is
    /// also overwritten.
    /// </summary>
    public void SaveCurr ()
    {
        for (var a=0; a<=7; a++)
        {
        ES2.Save( players[a].GetComponent<Player> ().currPlayer,
                saveFile + tagParam + "player" + a + "_currPlayer" + encryptParam);
        }
    }
    /// <summary>
    /// Writes the tag that LoadLevelProgress reads.
    /// </summary>
    public void SaveLevelProgress ()
    {
        // Same name-digit rule as SaveName, but taken from currPlayer.
        var save = currPlayer.name[11];  
        ES2.Save( currPlayer.GetComponent<Player> ().levelProgress, saveFile + tagParam + "player"
                 + save + "_levelProgress" + encryptParam ); 
    }
    public void SaveScore ()
    {
        // Writes savedScore, the value LoadAll reads under "_savedScore".
        var save = currPlayer.name[11];  
        ES2.Save( currPlayer.GetComponent<Player> ().savedScore, saveFile + tagParam + "player"
                 + save + "_savedScore" + encryptParam ); 
    }
    public void SaveRank ()
    {
        var save = currPlayer.name[11];
        ES2.Save( currPlayer.GetComponent<Player> ().rank, saveFile + tagParam + "player" + save + "_rank" + encryptParam );
    }
    /// <summary>
    /// The three tags here have no player prefix, so options are shared by all slots; LoadOptions
    /// reads them back.
    /// </summary>
    public void SaveOptions ()
    {
        ES2.Save( fullScreen, saveFile + tagParam + "fullScreen" + encryptParam );
        ES2.Save( musicLvl, saveFile + tagParam + "musicLvl" + encryptParam );
        ES2.Save( fxLvl, saveFile + tagParam + "fxLvl" + encryptParam );
    }
    /// <summary>
    /// Saves savedBank, not currBank, so a change in the working bank is stored only after other
    /// code copies it into savedBank.
    /// </summary>
    public void SaveBank ()
    {
        var save = currPlayer.name[11]; 
        ES2.Save (currPlayer.GetComponent<Player> ().savedBank, saveFile + tagParam + "player" + 
                    save + "_savedBank" + encryptParam ); 
    }
    /// <summary>
    /// Writes the whole items array, which LoadAll replaces whole when it reads it back.
    /// </summary>
    public void SaveItems ()
    {
        var save = currPlayer.name[11];
        ES2.Save (currPlayer.GetComponent<Player> ().items, saveFile + tagParam + "player" +
                    save + "_items" + encryptParam);
    }
    /// <summary>
    /// Stores the bool that LoadAll reads under "_pShopMessage".
    /// </summary>
    public void SavePShopMessage ()
    {
        var save = currPlayer.name[11];
        ES2.Save (currPlayer.GetComponent<Player> ().pShopMessage, saveFile + tagParam + "player" +
                    save + "_pShopMessage" + encryptParam );
    }
    /// <summary>
    /// Stores survivalLock, which LoadAll reads under the same tag.
    /// </summary>
    public void SaveSurvivalUnlock ()
    {
        var save = currPlayer.name[11];
        ES2.Save (currPlayer.GetComponent<Player> ().survivalLock, saveFile + tagParam + "player" + save +
                    "_survivalLock" + encryptParam );
    }
    /// <summary>
    /// Stores miniGameLock under the tag LoadAll reads.
    /// </summary>
    public void SaveMiniGameUnlock ()
    {
        var save = currPlayer.name[11];
        ES2.Save (currPlayer.GetComponent<Player> ().miniGameLock, saveFile + tagParam + "player" + save +
                    "_miniGameLock" + encryptParam );
    }
    /// <summary>
    /// Writes the whole tournLocks bool array.
    /// </summary>
    public void SaveTournLocks ()
    {
        var save = currPlayer.name[11];
        ES2.Save (currPlayer.GetComponent<Player> ().tournLocks, saveFile + tagParam + "player" +
                    save + "_tournLocks" + encryptParam);
    }
    /// <summary>
    /// Stores survivalScore under the tag LoadAll reads.
    /// </summary>
    public void SaveSurvivalScore ()
    {
        var save = currPlayer.name[11];
        ES2.Save (currPlayer.GetComponent<Player> ().survivalScore, saveFile + tagParam + "player" + save + "_survivalScore" + encryptParam );
    }
    /// <summary>
    /// Writes 18 values for the current slot, six progress, six score and six trophy, using the
    /// same tags LoadAll reads.
    /// </summary>
    public void SaveTournaments ()
    {
        // All 18 tags share this one digit from currPlayer's name.
        var save = currPlayer.name[11];
        //save normal tournament progress
        ES2.Save (currPlayer.GetComponent<Player> ().normTournProg, saveFile + tagParam + "player" + save +
                    "_normTournProg" + encryptParam );
        //save advanced tournament progress
        ES2.Save (currPlayer.GetComponent<Player> ().advTournProg, saveFile + tagParam + "player" + save +
                    "_advTournProg" + encryptParam );
        //save hard tournament progress
         ES2.Save (currPlayer.GetComponent<Player> ().hardTournProg, saveFile + tagParam + "player" + save +
                    "_hardTournProg" + encryptParam );

       //save normal tournament progress
        ES2.Save (currPlayer.GetComponent<Player> ().normGTournProg, saveFile + tagParam + "player" + save +
                    "_normGTournProg" + encryptParam );
        //save advanced tournament progress
        ES2.Save (currPlayer.GetComponent<Player> ().advGTournProg, saveFile + tagParam + "player" + save +
                    "_advGTournProg" + encryptParam );
        //save hard tournament progress
         ES2.Save (currPlayer.GetComponent<Player> ().hardGTournProg, saveFile + tagParam + "player" + save +
                    "_hardGTournProg" + encryptParam );

        //save normTournScore
        ES2.Save (currPlayer.GetComponent<Player> ().normTournScore, saveFile + tagParam + "player" + save +
                    "_normTournScore" + encryptParam);
        //save advTournScore
        ES2.Save (currPlayer.GetComponent<Player> ().advTournScore, saveFile + tagParam + "player" + save +
                    "_advTournScore" + encryptParam);
        //save hardTournScore
        ES2.Save (currPlayer.GetComponent<Player> ().hardTournScore, saveFile + tagParam + "player" + save +
                    "_hardTournScore" + encryptParam);

        //save normGTournScore
        ES2.Save (currPlayer.GetComponent<Player> ().normGTournScore, saveFile + tagParam + "player" + save +
                    "_normGTournScore" + encryptParam);
        //save advGTournScore
        ES2.Save (currPlayer.GetComponent<Player> ().advGTournScore, saveFile + tagParam + "player" + save +
                    "_advGTournScore" + encryptParam);
        //save hardGTournScore
        ES2.Save (currPlayer.GetComponent<Player> ().hardGTournScore, saveFile + tagParam + "player" + save +
                    "_hardGTournScore" + encryptParam);

        //save normTrophy
        ES2.Save (currPlayer.GetComponent<Player> ().normTrophy, saveFile + tagParam + "player" + save +
                    "_normTrophy" + encryptParam);
        //save advTrophy
        ES2.Save (currPlayer.GetComponent<Player> ().advTrophy, saveFile + tagParam + "player" + save +
                    "_advTrophy" + encryptParam);
        //save hardTrophy
        ES2.Save (currPlayer.GetComponent<Player> ().hardTrophy, saveFile + tagParam + "player" + save +
                    "_hardTrophy" + encryptParam);

        //save normGTrophy
        ES2.Save (currPlayer.GetComponent<Player> ().normGTrophy, saveFile + tagParam + "player" + save +
                    "_normGTrophy" + encryptParam);
        //save advGTrophy
        ES2.Save (currPlayer.GetComponent<Player> ().advGTrophy, saveFile + tagParam + "player" + save +
                    "_advGTrophy" + encryptParam);
        //save hardGTrophy
        ES2.Save (currPlayer.GetComponent<Player> ().hardGTrophy, saveFile + tagParam + "player" + save +
                    "_hardGTrophy" + encryptParam);
    }
    /// <summary>
    /// Each option is applied only if its tag exists; fullScreen falls back to true, while the
    /// music and effects sliders keep their values when nothing is saved.
    /// </summary>
    public IEnumerator LoadOptions ()
    {

        //load fullScreen setting
        if(ES2.Exists( saveFile + tagParam + "fullScreen" ))
        { 
            // The yield right after this delays applying the value by one frame, so the
            // Options_Controls toggle and the screen mode change on the next frame.
            fullScreen = ES2.Load<bool>( saveFile + tagParam + "fullScreen" ); 
            yield return null;

            // The toggle and Screen.fullScreen are set together so the options screen matches the
            // real display mode.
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
            // With no saved setting the game goes full screen and the field is set back to true.
            fullScreen = true;
            optCtrl.GetComponent<Options_Controls> ().fScrnTogl = true;
            Screen.fullScreen = true;
        }

        //load musicLvl setting
        if(ES2.Exists( saveFile + tagParam + "musicLvl" ))
        { 
            // The loaded level is copied into the slider so the options screen shows it.
            musicLvl = ES2.Load<float>( saveFile + tagParam + "musicLvl" ); 
            optCtrl.GetComponent<Options_Controls> ().musicSlider = musicLvl;
        }
        //load fxLvl setting
        if(ES2.Exists( saveFile + tagParam + "fxLvl" ))
        { 
            // Same as the music level, for the effects slider.
            fxLvl = ES2.Load<float>( saveFile + tagParam + "fxLvl" ); 
            optCtrl.GetComponent<Options_Controls> ().fxSlider = fxLvl;
        }
    }
    /// <summary>
    /// Removes every per-slot tag for the highlighted slot, including "_levelProgress", but does
    /// not change that slot's Player fields, playerList or the labels.
    /// </summary>
    public void DeletePlayer ()
    {
        // Same name-digit rule as SaveName; the slot comes from hilight.
        var del = hilight.name[11];

        // Each Delete runs only when its tag exists.
        if ( ES2.Exists( saveFile + tagParam + "player" + del + "_playerName" ) ) 
        { ES2.Delete( saveFile + tagParam + "player" + del + "_playerName" ); }

        // Removes the stored current flag, which SaveCurr writes again for every slot the next
        // time it runs.
        if ( ES2.Exists( saveFile + tagParam + "player" + del + "_currPlayer" ) ) 
        { ES2.Delete( saveFile + tagParam + "player" + del + "_currPlayer" ); }

        // levelProgress is removed here even though only LoadLevelProgress reads it.
        if ( ES2.Exists( saveFile + tagParam + "player" + del + "_levelProgress" ) ) 
        { ES2.Delete( saveFile + tagParam + "player" + del + "_levelProgress" ); }

        if ( ES2.Exists( saveFile + tagParam + "player" + del + "_savedScore" ) ) 
        { ES2.Delete( saveFile + tagParam + "player" + del + "_savedScore" ); }

        if ( ES2.Exists( saveFile + tagParam + "player" + del + "_rank" ) ) 
        { ES2.Delete( saveFile + tagParam + "player" + del + "_rank" ); }

        if ( ES2.Exists( saveFile + tagParam + "player" + del + "_savedBank" ) ) 
        { ES2.Delete( saveFile + tagParam + "player" + del + "_savedBank" ); }

        if ( ES2.Exists( saveFile + tagParam + "player" + del + "_items" ) ) 
        { ES2.Delete( saveFile + tagParam + "player" + del + "_items" ); }

        if ( ES2.Exists( saveFile + tagParam + "player" + del + "_tournLocks" ) ) 
        { ES2.Delete( saveFile + tagParam + "player" + del + "_tournLocks" ); }

        if ( ES2.Exists( saveFile + tagParam + "player" + del + "_pShopMessage" ) ) 
        { ES2.Delete( saveFile + tagParam + "player" + del + "_pShopMessage" ); }

        if ( ES2.Exists( saveFile + tagParam + "player" + del + "_survivalLock" ) ) 
        { ES2.Delete( saveFile + tagParam + "player" + del + "_survivalLock" ); }

        if ( ES2.Exists( saveFile + tagParam + "player" + del + "_survivalScore" ) ) 
        { ES2.Delete( saveFile + tagParam + "player" + del + "_survivalScore" ); }

        if ( ES2.Exists( saveFile + tagParam + "player" + del + "_miniGameLock" ) ) 
        { ES2.Delete( saveFile + tagParam + "player" + del + "_miniGameLock" ); }

        // Removes the six tournament progress tags, matching what SaveTournaments writes.
        if ( ES2.Exists( saveFile + tagParam + "player" + del + "_normTournProg" ) ) 
        { ES2.Delete( saveFile + tagParam + "player" + del + "_normTournProg" ); }

        if ( ES2.Exists( saveFile + tagParam + "player" + del + "_advTournProg" ) ) 
        { ES2.Delete( saveFile + tagParam + "player" + del + "_advTournProg" ); }

        if ( ES2.Exists( saveFile + tagParam + "player" + del + "_hardTournProg" ) ) 
        { ES2.Delete( saveFile + tagParam + "player" + del + "_hardTournProg" ); }
        
       if ( ES2.Exists( saveFile + tagParam + "player" + del + "_normGTournProg" ) ) 
        { ES2.Delete( saveFile + tagParam + "player" + del + "_normGTournProg" ); }

        if ( ES2.Exists( saveFile + tagParam + "player" + del + "_advGTournProg" ) ) 
        { ES2.Delete( saveFile + tagParam + "player" + del + "_advGTournProg" ); }

        if ( ES2.Exists( saveFile + tagParam + "player" + del + "_hardGTournProg" ) ) 
        { ES2.Delete( saveFile + tagParam + "player" + del + "_hardGTournProg" ); }

        // Removes the six tournament score tags.
        if ( ES2.Exists( saveFile + tagParam + "player" + del + "_normTournScore" ) ) 
        { ES2.Delete( saveFile + tagParam + "player" + del + "_normTournScore" ); }

        if ( ES2.Exists( saveFile + tagParam + "player" + del + "_advTournScore" ) ) 
        { ES2.Delete( saveFile + tagParam + "player" + del + "_advTournScore" ); }

        if ( ES2.Exists( saveFile + tagParam + "player" + del + "_hardTournScore" ) ) 
        { ES2.Delete( saveFile + tagParam + "player" + del + "_hardTournScore" ); }      

        if ( ES2.Exists( saveFile + tagParam + "player" + del + "_normGTournScore" ) ) 
        { ES2.Delete( saveFile + tagParam + "player" + del + "_normGTournScore" ); }

        if ( ES2.Exists( saveFile + tagParam + "player" + del + "_advGTournScore" ) ) 
        { ES2.Delete( saveFile + tagParam + "player" + del + "_advGTournScore" ); }

        if ( ES2.Exists( saveFile + tagParam + "player" + del + "_hardGTournScore" ) ) 
        { ES2.Delete( saveFile + tagParam + "player" + del + "_hardGTournScore" ); }      

        // Removes the six trophy tags, the last per-slot values LoadAll reads.
        if (ES2.Exists (saveFile + tagParam + "player" + del + "_normTrophy"))
            { ES2.Delete( saveFile + tagParam + "player" + del + "_normTrophy" ); }
        if (ES2.Exists (saveFile + tagParam + "player" + del + "_advTrophy"))
            { ES2.Delete( saveFile + tagParam + "player" + del + "_advTrophy" ); }
        if (ES2.Exists (saveFile + tagParam + "player" + del + "_hardTrophy"))
            { ES2.Delete( saveFile + tagParam + "player" + del + "_hardTrophy" ); }
        
        if (ES2.Exists (saveFile + tagParam + "player" + del + "_normGTrophy"))
            { ES2.Delete( saveFile + tagParam + "player" + del + "_normGTrophy" ); }
        if (ES2.Exists (saveFile + tagParam + "player" + del + "_advGTrophy"))
            { ES2.Delete( saveFile + tagParam + "player" + del + "_advGTrophy" ); }
        if (ES2.Exists (saveFile + tagParam + "player" + del + "_hardGTrophy"))
            { ES2.Delete( saveFile + tagParam + "player" + del + "_hardGTrophy" );}
    }
}
