/*
 * Chooses award holders from team or player statistics and reads two display colours from the
 * active game template. GetListNagrPlayers walks MassTeams and, for each award code in MasNagr,
 * compares either whole teams or every player of every team. One SortedList keeps the best value
 * seen so far and a second keeps the team or player holding it, both keyed by the award code. The
 * two lists are returned together as a two-element array. GetMasColors parses two hex colour
 * strings from the current GameTemplates entry and falls back to fixed colours if anything fails.
 * Both methods only read form state (MassTeams, GameTemplates, currtempgame) and change none of
 * it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Microsoft.Win32;
using RalvoTra;

namespace RalvoTra
{
    public partial class GameForm : Form
    {
        //
        // Метод возвращает лист отличившихся
        //
        private SortedList[] GetListNagrPlayers(ArrayList MasNagr, int is_nagr_teams)
        {
            // sl maps each award code to the best value found so far, stored boxed as an int or,
            // for accuracy and KAMIKAZE, a double. Each MasNagr element is expected to be an
            // ArrayList whose element 0 is the award code; no other element is read here.
            SortedList sl = new SortedList();
            // sl2 maps the same codes to the TeamInfo or PlayerInfo holding the value in sl. The
            // DEATH-NULL, INJURED-NULL and COWARD codes write only to sl2, so a key can be present
            // in sl2 without a matching key in sl.
            SortedList sl2 = new SortedList();
            // Any exception during the scan, such as a null from a failed "as" cast, is logged in
            // the catch below. The lists filled up to that point are still returned, so a caller
            // may get a partial result rather than an error.
            try
            {
                // Teams form the outer loop and award codes the inner loop, so every award is
                // decided over all of MassTeams in list order. Because every comparison is strict,
                // the first holder found keeps a tie. For example, if teams A and B both have 10
                // frags, A keeps FRAGS-MAX.
                for (int i = 0; i < MassTeams.Count; i++)
                {
                    // A MassTeams element that is not a TeamInfo becomes null here and throws on
                    // its first member access, which ends the whole scan through the catch.
                    Classes.TeamInfo currt = MassTeams[i] as Classes.TeamInfo;
                    // A value of 1 makes teams compete with their own totals. Any other value
                    // sends control to the player branch, where individual players from all teams
                    // compete.
                    if (is_nagr_teams == 1)
                    {
                        for (int j = 0; j < MasNagr.Count; j++)
                        {
                            // The same code can appear in MasNagr more than once. Every repeat
                            // takes the ContainsKey path, so it finds the same winner and adds no
                            // new entry.
                            ArrayList mas = MasNagr[j] as ArrayList;
                            // Codes are matched as exact, case-sensitive strings. Any code not
                            // listed here falls through the switch and gets no entry in either
                            // list.
                            switch (mas[0].ToString())
                            {
                                case "FRAGS-MAX":
                                    // The first team seen for a code seeds the entry without any
                                    // test. Each later team replaces it only if its value is
                                    // strictly greater.
                                    if (sl.ContainsKey(mas[0].ToString()))
                                    {
                                        // The stored value is read back with Convert.ToInt32
                                        // because the SortedList holds it as a boxed object.
                                        if (currt.Frags > Convert.ToInt32(sl[mas[0].ToString()]))
                                        {
                                            sl[mas[0].ToString()] = currt.Frags;
                                            sl2[mas[0].ToString()] = currt;
                                        }
                                    }
                                    else
                                    {
                                        // Both lists are seeded together, so each "-MAX" and
                                        // "-MIN" key that exists in sl also exists in sl2.
                                        sl.Add(mas[0].ToString(), currt.Frags);
                                        sl2.Add(mas[0].ToString(), currt);
                                    }
                                    break;
                                case "KILLS-MAX":
                                    if (sl.ContainsKey(mas[0].ToString()))
                                    {
                                        if (currt.Kills > Convert.ToInt32(sl[mas[0].ToString()]))
                                        {
                                            sl[mas[0].ToString()] = currt.Kills;
                                            sl2[mas[0].ToString()] = currt;
                                        }
                                    }
                                    else
                                    {
                                        sl.Add(mas[0].ToString(), currt.Kills);
                                        sl2.Add(mas[0].ToString(), currt);
                                    }
                                    break;
                                // Ranks teams by the Hit field.
                                case "HITS-MAX":
                                    if (sl.ContainsKey(mas[0].ToString()))
                                    {
                                        if (currt.Hit > Convert.ToInt32(sl[mas[0].ToString()]))
                                        {
                                            sl[mas[0].ToString()] = currt.Hit;
                                            sl2[mas[0].ToString()] = currt;
                                        }
                                    }
                                    else
                                    {
                                        sl.Add(mas[0].ToString(), currt.Hit);
                                        sl2.Add(mas[0].ToString(), currt);
                                    }
                                    break;
                                case "ACCURACY-MAX":
                                    if (sl.ContainsKey(mas[0].ToString()))
                                    {
                                        if (currt.Accuracy > Convert.ToDouble(sl[mas[0].ToString()]))
                                        {
                                            sl[mas[0].ToString()] = currt.Accuracy;
                                            sl2[mas[0].ToString()] = currt;
                                        }
                                    }
                                    else
                                    {
                                        sl.Add(mas[0].ToString(), currt.Accuracy);
                                        sl2.Add(mas[0].ToString(), currt);
                                    }
                                    break;
                                // Goes to the first team in list order with zero deaths. Later
                                // teams with zero deaths are skipped by the ContainsKey test. If
                                // no team qualifies, the key is absent from both lists.
                                case "DEATH-NULL":
                                    if (currt.Deaths == 0 && !sl2.ContainsKey(mas[0].ToString()))
                                    {
                                        sl2.Add(mas[0].ToString(), currt);
                                    }
                                    break;
                                // Lowest death count wins. A team that appears later with an equal
                                // count does not replace the current holder.
                                case "DEATH-MIN":
                                    if (sl.ContainsKey(mas[0].ToString()))
                                    {
                                        if (currt.Deaths < Convert.ToInt32(sl[mas[0].ToString()]))
                                        {
                                            sl[mas[0].ToString()] = currt.Deaths;
                                            sl2[mas[0].ToString()] = currt;
                                        }
                                    }
                                    else
                                    {
                                        sl.Add(mas[0].ToString(), currt.Deaths);
                                        sl2.Add(mas[0].ToString(), currt);
                                    }
                                    break;
                                // Uses the same first-qualifier rule as DEATH-NULL, but tests the
                                // Injured count instead.
                                case "INJURED-NULL":
                                    if (currt.Injured == 0 && !sl2.ContainsKey(mas[0].ToString()))
                                    {
                                        sl2.Add(mas[0].ToString(), currt);
                                    }
                                    break;
                                // Lowest Injured value wins, and the first team seen keeps a tie.
                                case "INJURED-MIN":
                                    if (sl.ContainsKey(mas[0].ToString()))
                                    {
                                        if (currt.Injured < Convert.ToInt32(sl[mas[0].ToString()]))
                                        {
                                            sl[mas[0].ToString()] = currt.Injured;
                                            sl2[mas[0].ToString()] = currt;
                                        }
                                    }
                                    else
                                    {
                                        sl.Add(mas[0].ToString(), currt.Injured);
                                        sl2.Add(mas[0].ToString(), currt);
                                    }
                                    break;
                                // The score is |Frags − Deaths| / (Frags + Deaths), and the lowest
                                // score wins. For example, 6 frags and 4 deaths score 2/10 = 0.2,
                                // while 5 frags and 5 deaths score 0 and would take the award. The
                                // score is 1 when one of the two counts is zero.
                                case "KAMIKAZE":
                                    if (sl.ContainsKey(mas[0].ToString()))
                                    {
                                        if (currt.Frags + currt.Deaths > 0 && Math.Abs((double)(currt.Frags - currt.Deaths) / (currt.Frags + currt.Deaths)) < Convert.ToDouble(sl[mas[0].ToString()]))
                                        {
                                            sl[mas[0].ToString()] = Math.Abs((double)(currt.Frags - currt.Deaths)) / (currt.Frags + currt.Deaths);
                                            sl2[mas[0].ToString()] = currt;
                                        }
                                    }
                                    else
                                    {
                                        // A first team with Frags + Deaths == 0 creates no entry.
                                        // The next team with a nonzero sum seeds the key instead.
                                        if (currt.Frags + currt.Deaths > 0)
                                        {
                                            sl.Add(mas[0].ToString(), Math.Abs((double)(currt.Frags - currt.Deaths)) / (currt.Frags + currt.Deaths));
                                            sl2.Add(mas[0].ToString(), currt);
                                        }
                                    }
                                    break;

                                // The "-MIN" codes mirror the "-MAX" codes with a strict less-than
                                // test. The first team seen always seeds the entry, even when its
                                // value is zero.
                                case "FRAGS-MIN":
                                    if (sl.ContainsKey(mas[0].ToString()))
                                    {
                                        if (currt.Frags < Convert.ToInt32(sl[mas[0].ToString()]))
                                        {
                                            sl[mas[0].ToString()] = currt.Frags;
                                            sl2[mas[0].ToString()] = currt;
                                        }
                                    }
                                    else
                                    {
                                        sl.Add(mas[0].ToString(), currt.Frags);
                                        sl2.Add(mas[0].ToString(), currt);
                                    }
                                    break;
                                // Lowest Kills value wins.
                                case "KILLS-MIN":
                                    if (sl.ContainsKey(mas[0].ToString()))
                                    {
                                        if (currt.Kills < Convert.ToInt32(sl[mas[0].ToString()]))
                                        {
                                            sl[mas[0].ToString()] = currt.Kills;
                                            sl2[mas[0].ToString()] = currt;
                                        }
                                    }
                                    else
                                    {
                                        sl.Add(mas[0].ToString(), currt.Kills);
                                        sl2.Add(mas[0].ToString(), currt);
                                    }
                                    break;
                                // Lowest Hit value wins.
                                case "HITS-MIN":
                                    if (sl.ContainsKey(mas[0].ToString()))
                                    {
                                        if (currt.Hit < Convert.ToInt32(sl[mas[0].ToString()]))
                                        {
                                            sl[mas[0].ToString()] = currt.Hit;
                                            sl2[mas[0].ToString()] = currt;
                                        }
                                    }
                                    else
                                    {
                                        sl.Add(mas[0].ToString(), currt.Hit);
                                        sl2.Add(mas[0].ToString(), currt);
                                    }
                                    break;
                                // Lowest accuracy wins, with values compared as doubles just as in
                                // ACCURACY-MAX.
                                case "ACCURACY-MIN":
                                    if (sl.ContainsKey(mas[0].ToString()))
                                    {
                                        if (currt.Accuracy < Convert.ToDouble(sl[mas[0].ToString()]))
                                        {
                                            sl[mas[0].ToString()] = currt.Accuracy;
                                            sl2[mas[0].ToString()] = currt;
                                        }
                                    }
                                    else
                                    {
                                        sl.Add(mas[0].ToString(), currt.Accuracy);
                                        sl2.Add(mas[0].ToString(), currt);
                                    }
                                    break;
                                // Goes to the first team in list order with both Hit and Injured
                                // equal to zero. Nothing is written to sl for this code.
                                case "COWARD":
                                    if (currt.Hit == 0 && currt.Injured == 0 && !sl2.ContainsKey(mas[0].ToString()))
                                    {
                                        sl2.Add(mas[0].ToString(), currt);
                                    }
                                    break;

                            }

                        }
                    }
                    else
                    {
                        // sl and sl2 are declared outside the team loop, so players from every
                        // team compete in one shared pool. For example, a player in the third team
                        // can replace a FRAGS-MAX holder found in the first team.
                        for (int j = 0; j < currt.MassPlayers.Count; j++)
                        {
                            // A MassPlayers element that is not a PlayerInfo becomes null and
                            // throws on its first member access. The exception lands in the catch,
                            // and no players or teams after it are checked.
                            Classes.PlayerInfo currp = currt.MassPlayers[j] as Classes.PlayerInfo;
                            for (int k = 0; k < MasNagr.Count; k++)
                            {
                                ArrayList mas = MasNagr[k] as ArrayList;
                                switch (mas[0].ToString())
                                {
                                    // The player cases repeat the team cases field by field, using
                                    // the PlayerInfo values in place of the team totals. A change
                                    // to one award rule has to be made in both branches to keep
                                    // them consistent.
                                    case "FRAGS-MAX":
                                        if (sl.ContainsKey(mas[0].ToString()))
                                        {
                                            if (currp.Frags > Convert.ToInt32(sl[mas[0].ToString()]))
                                            {
                                                sl[mas[0].ToString()] = currp.Frags;
                                                // In this branch sl2 holds PlayerInfo objects, while
                                                // in the team branch it holds TeamInfo objects. The
                                                // caller has to cast according to the is_nagr_teams
                                                // value it passed.
                                                sl2[mas[0].ToString()] = currp;
                                            }
                                        }
                                        else
                                        {
                                            sl.Add(mas[0].ToString(), currp.Frags);
                                            sl2.Add(mas[0].ToString(), currp);
                                        }
                                        break;
                                    case "KILLS-MAX":
                                        if (sl.ContainsKey(mas[0].ToString()))
                                        {
                                            if (currp.Kills > Convert.ToInt32(sl[mas[0].ToString()]))
                                            {
                                                sl[mas[0].ToString()] = currp.Kills;
                                                sl2[mas[0].ToString()] = currp;
                                            }
                                        }
                                        else
                                        {
                                            sl.Add(mas[0].ToString(), currp.Kills);
                                            sl2.Add(mas[0].ToString(), currp);
                                        }
                                        break;
                                    case "HITS-MAX":
                                        if (sl.ContainsKey(mas[0].ToString()))
                                        {
                                            if (currp.Hit > Convert.ToInt32(sl[mas[0].ToString()]))
                                            {
                                                sl[mas[0].ToString()] = currp.Hit;
                                                sl2[mas[0].ToString()] = currp;
                                            }
                                        }
                                        else
                                        {
                                            sl.Add(mas[0].ToString(), currp.Hit);
                                            sl2.Add(mas[0].ToString(), currp);
                                        }
                                        break;
                                    case "ACCURACY-MAX":
                                        if (sl.ContainsKey(mas[0].ToString()))
                                        {
                                            if (currp.Accuracy > Convert.ToDouble(sl[mas[0].ToString()]))
                                            {
                                                sl[mas[0].ToString()] = currp.Accuracy;
                                                sl2[mas[0].ToString()] = currp;
                                            }
                                        }
                                        else
                                        {
                                            sl.Add(mas[0].ToString(), currp.Accuracy);
                                            sl2.Add(mas[0].ToString(), currp);
                                        }
                                        break;
                                    // Goes to the first player, in team order and then player
                                    // order, who has zero deaths.
                                    case "DEATH-NULL":
                                        if (currp.Deaths == 0 && !sl2.ContainsKey(mas[0].ToString()))
                                        {
                                            sl2.Add(mas[0].ToString(), currp);
                                        }
                                        break;
                                    // Lowest deaths among all players, with ties kept by the
                                    // earliest player.
                                    case "DEATH-MIN":
                                        if (sl.ContainsKey(mas[0].ToString()))
                                        {
                                            if (currp.Deaths < Convert.ToInt32(sl[mas[0].ToString()]))
                                            {
                                                sl[mas[0].ToString()] = currp.Deaths;
                                                sl2[mas[0].ToString()] = currp;
                                            }
                                        }
                                        else
                                        {
                                            sl.Add(mas[0].ToString(), currp.Deaths);
                                            sl2.Add(mas[0].ToString(), currp);
                                        }
                                        break;
                                    // Goes to the first player with zero Injured.
                                    case "INJURED-NULL":
                                        if (currp.Injured == 0 && !sl2.ContainsKey(mas[0].ToString()))
                                        {
                                            sl2.Add(mas[0].ToString(), currp);
                                        }
                                        break;
                                    // Lowest Injured among all players.
                                    case "INJURED-MIN":
                                        if (sl.ContainsKey(mas[0].ToString()))
                                        {
                                            if (currp.Injured < Convert.ToInt32(sl[mas[0].ToString()]))
                                            {
                                                sl[mas[0].ToString()] = currp.Injured;
                                                sl2[mas[0].ToString()] = currp;
                                            }
                                        }
                                        else
                                        {
                                            sl.Add(mas[0].ToString(), currp.Injured);
                                            sl2.Add(mas[0].ToString(), currp);
                                        }
                                        break;
                                    // Uses the same lowest |Frags − Deaths| / (Frags + Deaths)
                                    // score as the team branch. For example, a player with 3 frags
                                    // and 1 death scores 2/4 = 0.5.
                                    case "KAMIKAZE":
                                        if (sl.ContainsKey(mas[0].ToString()))
                                        {
                                            // The guard skips players with no frags and no deaths,
                                            // so the score is never 0/0.
                                            if (currp.Frags + currp.Deaths > 0 && (Math.Abs((double)(currp.Frags - currp.Deaths) / ((currp.Frags + currp.Deaths)))) < Convert.ToDouble(sl[mas[0].ToString()]))
                                            {
                                                sl[mas[0].ToString()] = Math.Abs((double)(currp.Frags - currp.Deaths)) / (currp.Frags + currp.Deaths);
                                                sl2[mas[0].ToString()] = currp;
                                            }
                                        }
                                        else
                                        {
                                            // A player with no frags and no deaths cannot seed the
                                            // entry. The first player with a nonzero sum does so
                                            // instead.
                                            if (currp.Frags + currp.Deaths > 0)
                                            {
                                                sl.Add(mas[0].ToString(), Math.Abs((double)(currp.Frags - currp.Deaths)) / (currp.Frags + currp.Deaths));
                                                sl2.Add(mas[0].ToString(), currp);
                                            }
                                        }
                                        break;

                                    // Lowest frags wins. A player with 0 frags seeds or replaces
                                    // the entry like any other value.
                                    case "FRAGS-MIN":
                                        if (sl.ContainsKey(mas[0].ToString()))
                                        {
                                            if (currp.Frags < Convert.ToInt32(sl[mas[0].ToString()]))
                                            {
                                                sl[mas[0].ToString()] = currp.Frags;
                                                sl2[mas[0].ToString()] = currp;
                                            }
                                        }
                                        else
                                        {
                                            sl.Add(mas[0].ToString(), currp.Frags);
                                            sl2.Add(mas[0].ToString(), currp);
                                        }
                                        break;
                                    case "KILLS-MIN":
                                        if (sl.ContainsKey(mas[0].ToString()))
                                        {
                                            if (currp.Kills < Convert.ToInt32(sl[mas[0].ToString()]))
                                            {
                                                sl[mas[0].ToString()] = currp.Kills;
                                                sl2[mas[0].ToString()] = currp;
                                            }
                                        }
                                        else
                                        {
                                            sl.Add(mas[0].ToString(), currp.Kills);
                                            sl2.Add(mas[0].ToString(), currp);
                                        }
                                        break;
                                    case "HITS-MIN":
                                        if (sl.ContainsKey(mas[0].ToString()))
                                        {
                                            if (currp.Hit < Convert.ToInt32(sl[mas[0].ToString()]))
                                            {
                                                sl[mas[0].ToString()] = currp.Hit;
                                                sl2[mas[0].ToString()] = currp;
                                            }
                                        }
                                        else
                                        {
                                            sl.Add(mas[0].ToString(), currp.Hit);
                                            sl2.Add(mas[0].ToString(), currp);
                                        }
                                        break;
                                    // Lowest player accuracy, compared as a double.
                                    case "ACCURACY-MIN":
                                        if (sl.ContainsKey(mas[0].ToString()))
                                        {
                                            if (currp.Accuracy < Convert.ToDouble(sl[mas[0].ToString()]))
                                            {
                                                sl[mas[0].ToString()] = currp.Accuracy;
                                                sl2[mas[0].ToString()] = currp;
                                            }
                                        }
                                        else
                                        {
                                            sl.Add(mas[0].ToString(), currp.Accuracy);
                                            sl2.Add(mas[0].ToString(), currp);
                                        }
                                        break;
                                    // Goes to the first player with no hits and no injuries. Later
                                    // players who qualify are ignored.
                                    case "COWARD":
                                        if (currp.Hit == 0 && currp.Injured == 0 && !sl2.ContainsKey(mas[0].ToString()))
                                        { 
                                            sl2.Add(mas[0].ToString(), currp);
                                        }
                                        break;

                                }

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is written through ErrorLog with the application's startup path and
                // the exception message only. Nothing is shown to the user, and the method
                // continues to return whatever was collected.
                Classes.ErrorLog err = new Classes.ErrorLog();
                err.startpath = Application.StartupPath;
                err.AddError("Ошибка GetListNagrPlayers", "", ex.Message);
            }
            // Index 0 holds the values and index 1 holds the holders. Both lists are always
            // non-null, even after an exception or when MassTeams or MasNagr is empty, in which
            // case both are simply empty.
            SortedList[] rs = new SortedList[2];
            rs[0] = sl;
            rs[1] = sl2;
            return rs;
        }

        /// <summary>
        /// Returns a two-element array of colours read from the current game template, or a fixed
        /// pair of colours when they cannot be read.
        /// </summary>
        private Color[] GetMasColors()
        {
            Color[] mass = new Color[2];
            try
            {
                // currtempgame selects the active entry in GameTemplates, and elements 8 and 9 of
                // that entry hold the two colour strings. A bad index or a null entry throws, and
                // the fallback colours are used.
                string col1 = (GameTemplates[currtempgame] as ArrayList)[8].ToString();
                string col2 = (GameTemplates[currtempgame] as ArrayList)[9].ToString();
                // Substring(1, 2), (3, 2) and (5, 2) skip the first character and read three
                // two-digit hex pairs as red, green and blue. For example, "#FF8000" gives 255,
                // 128 and 0. A string shorter than seven characters throws
                // ArgumentOutOfRangeException, and non-hex digits throw FormatException.
                int rte11 = Convert.ToInt32(col1.Substring(1, 2), 16);
                int rte12 = Convert.ToInt32(col1.Substring(3, 2), 16);
                int rte13 = Convert.ToInt32(col1.Substring(5, 2), 16);

                int rte21 = Convert.ToInt32(col2.Substring(1, 2), 16);
                int rte22 = Convert.ToInt32(col2.Substring(3, 2), 16);
                int rte23 = Convert.ToInt32(col2.Substring(5, 2), 16);

                // The three-argument Color.FromArgb produces fully opaque colours. Both colours
                // are assigned only after all six parses succeed, so a failure in either string
                // leaves both colours to the catch.
                mass[0] = Color.FromArgb(rte11, rte12, rte13);
                mass[1] = Color.FromArgb(rte21, rte22, rte23);
            }
            catch (Exception)
            {
                // Both fallback colours are set together, so the caller never receives one parsed
                // colour paired with a default Color.
                mass[0] = Color.FromArgb(255, 255, 255);
                mass[1] = Color.FromArgb(244, 66, 54);
            }
            return mass;
        }
    }
}
