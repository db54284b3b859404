/*
 * The start: builds the game's first screen (FirstScreen), runs the stand-in engine's loop for a
 * few seconds so its startup runs, and prints what the game's scripts loaded or wrote.
 * persistentDataPath is $PERSISTENT_DATA_PATH, else the stand-in's folder under the home folder.
 * Run it twice: the first start creates the save files, the second loads them.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Example;
using UnityEngine;

string dataPath = Application.persistentDataPath;
bool firstStart = !Directory.EnumerateFileSystemEntries(dataPath).Any();
Console.WriteLine("persistentDataPath: " + dataPath + (firstStart ? " (empty: first start)" : " (saved files found)"));

var screen = FirstScreen.Build();
Host.Run(3f);

var basic = screen.Settings.basicSettings.Data1;
var cards = screen.Cards;
var holder = screen.Holder;
var agents = screen.Agents;
Console.WriteLine();
Console.WriteLine("language:  " + screen.Language.Current + " (first choice made: " + screen.Language.InitialSelection + ")");
Console.WriteLine("settings:  Music " + basic.Music + ", NoiseEffect " + basic.NoiseEffect);
Console.WriteLine("credits:   " + screen.Economy.PlayerGlobalCredits + " (player's economy), " + screen.WalletManager.GetCredits() + " (wallet)");
Console.WriteLine("cards:     BlastAttack " + cards.BlastAttack.SavedData.Cant + ", Cheating " + cards.Cheating.SavedData.Cant
    + (cards.Cheating.SavedData.Active ? "" : " (locked)") + ", KeepPlaying " + cards.KeepPlaying.SavedData.Cant
    + ", SpeedUp state " + cards.SpeedUp.SavedData.ActualState + (cards.SpeedUp.SavedData.Active ? "" : " (locked)")
    + ", ScoreBoost state " + cards.ScoreBoost.SavedData.ActualState + ", x2Coins state " + cards.x2Coins.SavedData.ActualState);
Console.WriteLine("holder:    BlastAttack " + holder.CardsHolderData.BlastAttack.AvailableForUse + ", Cheating " + holder.CardsHolderData.Cheating.AvailableForUse
    + "; slots " + holder.CardHolderLocal.ScreenOne.SlotA + ", " + holder.CardHolderLocal.ScreenOne.SlotB);
Console.WriteLine("levels:    " + string.Join(", ", screen.Levels.Levels.Select(l =>
    l.levelNumber + (l.Progress.Active ? " open" : " locked") + " " + l.Progress.State + " best " + l.BasicStatistics.Score)));
Console.WriteLine("agents:    primary " + agents.PrimaryCharacter.NameCharacter + "; available " + string.Join(", ", FirstScreen.AgentNames.Where((n, i) =>
    new[] { agents.AvailabilityCharacters.Bite, agents.AvailabilityCharacters.Dargy, agents.AvailabilityCharacters.Lilith, agents.AvailabilityCharacters.MrLeo, agents.AvailabilityCharacters.Owen }[i])));

Console.WriteLine();
Console.WriteLine("files under persistentDataPath:");
foreach (string file in Directory.GetFiles(dataPath, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
{
    byte[] bytes = File.ReadAllBytes(file);
    string shown = bytes.All(b => b >= 32 && b < 127 || b == 9 || b == 10 || b == 13) ? Encoding.ASCII.GetString(bytes).Trim()
        : bytes.Length <= 8 ? "binary " + BitConverter.ToString(bytes) : "binary, " + bytes.Length + " bytes";
    Console.WriteLine("  " + file.Substring(dataPath.Length) + "  " + shown);
}
