/*
 * Reorders the form's team list and each team's player list by one scoreboard statistic.
 * SortMasTeams2 first maps a column code to an internal key code and returns early on unknown
 * codes. It then builds a new ArrayList of teams by stable insertion, walks that new order to
 * rebuild every team's MassPlayers the same way, and finally swaps MassTeams for the new list. The
 * key field, and for damage columns the DamageShow value, are read from the form's state at call
 * time. A type_sort of 1 means ascending and any other value means descending; any exception is
 * swallowed and reported through a LangReplace message box.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Classes;

namespace RalvoTra
{
    public partial class GameForm : Form
    {
        /// <summary>
        /// Сортировка игроков команд
        /// </summary>
        private void SortMasTeams2(int elem_sort, int type_sort)
        {
            // The switch turns the incoming column code into the internal key code that both later
            // switches read, and it overwrites the parameter itself, so after this point elem_sort
            // no longer holds the caller's value. Only 1, 3, 4, 5, 6, 10 and 11 have entries; a
            // call with 4, for example, continues with elem_sort equal to 2.
            switch (elem_sort)
            {
                //По имени
                case 1:
                    {
                        // Code 1 becomes 0, which the team pass reads as ordering by Id_team and
                        // the player pass reads as ordering by Name, so one code drives two
                        // different keys.
                        elem_sort = 0;
                        break;
                    }
                //По баллам
                case 3:
                    {
                        // Code 3 becomes 1, which orders both teams and players by Frags.
                        elem_sort = 1;
                        break;
                    }
                //Причиненный урон
                case 4:
                    {
                        // Code 4 becomes 2. Whether DamageDone or Hit is compared is decided later
                        // by DamageShow, separately in the team pass and in the player pass.
                        elem_sort = 2;
                        break;
                    }
                //Потери
                case 5:
                    {
                        // Code 5 becomes 3, ordering by Deaths in both passes.
                        elem_sort = 3;
                        break;
                    }
                //Полученный урон
                case 6:
                    {
                        // Code 6 becomes 4. As with code 4, the compared field, ReceivedDamage or
                        // Injured, depends on DamageShow.
                        elem_sort = 4;
                        break;
                    }
                //Точность
                case 10:
                    {
                        // Code 10 becomes 8, so the internal codes jump from 4 to 8. Values 5
                        // through 7 are never produced here, and the inner switches have no cases
                        // for them either.
                        elem_sort = 8;
                        break;
                    }
                //Контрольные точки
                case 11:
                    {
                        // Code 11 becomes 9, the highest internal code, ordering by
                        // CP_count_kepts.
                        elem_sort = 9;
                        break;
                    }
                // An unlisted code, such as 0, 2 or 7, leaves the method before the try block, so
                // MassTeams and every MassPlayers list stay as they were and no message appears.
                // This return also keeps the two inner switches, which have no default, from
                // seeing a code they lack. If a new mapping were added here without matching inner
                // cases, no team would be inserted and MassTeams would end up empty.
                default:
                    return;
            }
            // Everything from building the new list to publishing it runs inside this try. A
            // failure anywhere, such as a null element or one that is not a TeamInfo, ends in the
            // error box and does not propagate to the caller.
            try
            {
                // mas_tmp becomes the new ordered team list. MassTeams is only read during sorting
                // and is replaced by this list at the very end, so a failure before that point
                // leaves the team order unchanged.
                ArrayList mas_tmp = new ArrayList();
                //Сортировка команд
                for (int i = 0; i < MassTeams.Count; i++)
                {
                    // The as cast yields null instead of throwing when an element is not a
                    // TeamInfo. The first field read on that null then throws, and control jumps
                    // to the catch.
                    TeamInfo team_1 = MassTeams[i] as TeamInfo;
                    // Each case runs the same insertion step: given mas_tmp already ordered,
                    // team_1 goes into the first slot that keeps it ordered, behind any teams with
                    // an equal key. Teams arrive in their old MassTeams order, so equal keys keep
                    // their old relative order. That makes the whole pass a stable insertion sort
                    // with at most n*(n-1)/2 comparisons for n teams.
                    switch (elem_sort)
                    {
                        //По номеру команды
                        case 0:
                            {
                                // The first team has nothing to compare against and is simply
                                // added. The scan below needs at least one element because it
                                // reads mas_tmp[j] before anything else.
                                if (mas_tmp.Count == 0)
                                {
                                    mas_tmp.Add(team_1);
                                }
                                else
                                {
                                    // The scan stops at the first Insert through break. This
                                    // matters because Insert grows mas_tmp and the loop bound is
                                    // re-read on each pass; without the break, the same team could
                                    // be compared again and inserted a second time. Both branches
                                    // at the final index insert, so every team enters the list
                                    // exactly once.
                                    for (int j = 0; j < mas_tmp.Count; j++)
                                    {
                                        if (j < mas_tmp.Count - 1)
                                        {
                                            // Interior test: the team belongs between j and j+1
                                            // when its Id_team is at least the one at j and
                                            // strictly below the next. Example: with Ids [1, 3, 3,
                                            // 7], a new Id 3 fails at j=0 and j=1 because 3 < 3 is
                                            // false, then succeeds at j=2. The result is [1, 3, 3,
                                            // 3, 7], with the newcomer after the older 3s.
                                            if (team_1.Id_team >= (mas_tmp[j] as TeamInfo).Id_team && team_1.Id_team < (mas_tmp[j + 1] as TeamInfo).Id_team)
                                            {
                                                mas_tmp.Insert(j + 1, team_1);
                                                break;
                                            }
                                            else if (team_1.Id_team < (mas_tmp[j] as TeamInfo).Id_team && j == 0)
                                            {
                                                // Only the front slot needs this test. Once j=0 is
                                                // passed without inserting, the key is at least
                                                // mas_tmp[0] and mas_tmp[1], and by the same step at
                                                // least every element reached later, so a smaller
                                                // key can only show up at j equal to 0. Example:
                                                // with Ids [4, 6], a new Id 2 goes straight to index
                                                // 0.
                                                mas_tmp.Insert(0, team_1);
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            // With two or more teams placed, reaching the last
                                            // index means the key is already at least the last
                                            // element, so the team is appended. Example: [2, 5]
                                            // and a new Id 9 give [2, 5, 9].
                                            if (team_1.Id_team >= (mas_tmp[j] as TeamInfo).Id_team)
                                            {
                                                mas_tmp.Insert(j + 1, team_1);
                                                break;
                                            }
                                            else
                                            {
                                                // Inserting at j puts the team in front of the last
                                                // element. This is reached only when a single team
                                                // is placed and the new Id is smaller; for example,
                                                // [5] and Id 2 give [2, 5].
                                                mas_tmp.Insert(j, team_1);
                                                break;
                                            }
                                        }
                                    }
                                }
                                // This case never reads type_sort, so teams always come out in
                                // ascending Id_team order. The player pass for the same code does
                                // honor type_sort and orders names either way.
                                break;
                            }
                        //По результативности
                        case 1:
                            {
                                // A type_sort of 1 selects ascending order, with the fewest Frags
                                // first. Every other value, including 0 and negatives, falls to
                                // the descending branch below.
                                if (type_sort == 1)
                                {
                                    if (mas_tmp.Count == 0)
                                    {
                                        mas_tmp.Add(team_1);
                                    }
                                    else
                                    {
                                        for (int j = 0; j < mas_tmp.Count; j++)
                                        {
                                            if (j < mas_tmp.Count - 1)
                                            {
                                                // Ascending Frags example: with [2, 5, 5, 9] already
                                                // placed, a new 5 passes j=0 and j=1 without
                                                // inserting, because 5 < 5 fails. It lands at index
                                                // 3, behind the two existing 5s.
                                                if (team_1.Frags >= (mas_tmp[j] as TeamInfo).Frags && team_1.Frags < (mas_tmp[j + 1] as TeamInfo).Frags)
                                                {
                                                    mas_tmp.Insert(j + 1, team_1);
                                                    break;
                                                }
                                                else if (team_1.Frags < (mas_tmp[j] as TeamInfo).Frags && j == 0)
                                                {
                                                    // A team with fewer Frags than the current first
                                                    // team becomes the new head; for example, Frags 0
                                                    // goes ahead of [2, 5].
                                                    mas_tmp.Insert(0, team_1);
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                // At the last index the team goes after that element
                                                // when its Frags are equal or larger. For a list of
                                                // two or more this is the only outcome; for example,
                                                // 12 after [2, 9] gives [2, 9, 12].
                                                if (team_1.Frags >= (mas_tmp[j] as TeamInfo).Frags)
                                                {
                                                    mas_tmp.Insert(j + 1, team_1);
                                                    break;
                                                }
                                                else
                                                {
                                                    mas_tmp.Insert(j, team_1);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Descending branch: the same scan with every comparison
                                    // flipped, so larger Frags move toward the front and equal
                                    // Frags still queue behind the teams already placed.
                                    if (mas_tmp.Count == 0)
                                    {
                                        mas_tmp.Add(team_1);
                                    }
                                    else
                                    {
                                        for (int j = 0; j < mas_tmp.Count; j++)
                                        {
                                            if (j < mas_tmp.Count - 1)
                                            {
                                                // Descending example: with Frags [9, 5, 5, 2], a new
                                                // 5 fails at j=0 and j=1 because 5 > 5 is false. At
                                                // j=2 it passes, since 5 <= 5 and 5 > 2, and lands
                                                // at index 3 behind both earlier 5s.
                                                if (team_1.Frags <= (mas_tmp[j] as TeamInfo).Frags && team_1.Frags > (mas_tmp[j + 1] as TeamInfo).Frags)
                                                {
                                                    mas_tmp.Insert(j + 1, team_1);
                                                    break;
                                                }
                                                else if (team_1.Frags > (mas_tmp[j] as TeamInfo).Frags && j == 0)
                                                {
                                                    // A team with more Frags than the head takes index
                                                    // 0; for example, 11 goes ahead of [9, 5].
                                                    mas_tmp.Insert(0, team_1);
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                // In descending order, a team that reaches the last
                                                // index goes after it when its Frags are equal or
                                                // smaller; for example, 1 after [9, 2] gives [9, 2,
                                                // 1].
                                                if (team_1.Frags <= (mas_tmp[j] as TeamInfo).Frags)
                                                {
                                                    mas_tmp.Insert(j + 1, team_1);
                                                    break;
                                                }
                                                else
                                                {
                                                    // This is reached only when a single team is placed
                                                    // and the new one has more Frags; for example, [4]
                                                    // and 7 give [7, 4].
                                                    mas_tmp.Insert(j, team_1);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            }
                        //По урону
                        case 2:
                            {
                                // Damage ordering reads DamageShow once per team inside the loop.
                                // Nothing in this method writes it, so all teams in one call are
                                // compared on the same field, chosen by its value when the method
                                // runs.
                                if (type_sort == 1)
                                {
                                    // A DamageShow of 0 compares DamageDone, and any other value
                                    // compares Hit instead. Example: with DamageDone [100, 250], a
                                    // new 250 fails the interior test at j=0 because 250 < 250 is
                                    // false, then is appended at index 2 after the existing 250.
                                    if (DamageShow == 0)
                                    {
                                        if (mas_tmp.Count == 0)
                                        {
                                            mas_tmp.Add(team_1);
                                        }
                                        else
                                        {
                                            for (int j = 0; j < mas_tmp.Count; j++)
                                            {
                                                if (j < mas_tmp.Count - 1)
                                                {
                                                    if (team_1.DamageDone >= (mas_tmp[j] as TeamInfo).DamageDone && team_1.DamageDone < (mas_tmp[j + 1] as TeamInfo).DamageDone)
                                                    {
                                                        mas_tmp.Insert(j + 1, team_1);
                                                        break;
                                                    }
                                                    else if (team_1.DamageDone < (mas_tmp[j] as TeamInfo).DamageDone && j == 0)
                                                    {
                                                        mas_tmp.Insert(0, team_1);
                                                        // A team with less DamageDone than the head is
                                                        // placed first; for example, 40 ahead of [100, 250]
                                                        // goes to index 0 at j=0.
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    if (team_1.DamageDone >= (mas_tmp[j] as TeamInfo).DamageDone)
                                                    {
                                                        mas_tmp.Insert(j + 1, team_1);
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        mas_tmp.Insert(j, team_1);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // When DamageShow is nonzero, the same ascending insertion
                                        // is keyed on Hit instead.
                                        if (mas_tmp.Count == 0)
                                        {
                                            mas_tmp.Add(team_1);
                                        }
                                        else
                                        {
                                            for (int j = 0; j < mas_tmp.Count; j++)
                                            {
                                                if (j < mas_tmp.Count - 1)
                                                {
                                                    // Example: with Hit [3, 8, 12], a new Hit 10 fails
                                                    // at j=0 because 10 < 8 is false, then passes at j=1
                                                    // and lands at index 2, between 8 and 12.
                                                    if (team_1.Hit >= (mas_tmp[j] as TeamInfo).Hit && team_1.Hit < (mas_tmp[j + 1] as TeamInfo).Hit)
                                                    {
                                                        mas_tmp.Insert(j + 1, team_1);
                                                        break;
                                                    }
                                                    else if (team_1.Hit < (mas_tmp[j] as TeamInfo).Hit && j == 0)
                                                    {
                                                        mas_tmp.Insert(0, team_1);
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    if (team_1.Hit >= (mas_tmp[j] as TeamInfo).Hit)
                                                    {
                                                        mas_tmp.Insert(j + 1, team_1);
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        mas_tmp.Insert(j, team_1);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Descending damage: DamageShow again chooses the field, and
                                    // the comparisons are flipped so the team with the most
                                    // DamageDone or Hit ends up first.
                                    if (DamageShow == 0)
                                    {
                                        if (mas_tmp.Count == 0)
                                        {
                                            mas_tmp.Add(team_1);
                                        }
                                        else
                                        {
                                            for (int j = 0; j < mas_tmp.Count; j++)
                                            {
                                                if (j < mas_tmp.Count - 1)
                                                {
                                                    // Example: with DamageDone [300, 120], a new 200
                                                    // satisfies 200 <= 300 and 200 > 120 at j=0 and goes
                                                    // to index 1, giving [300, 200, 120].
                                                    if (team_1.DamageDone <= (mas_tmp[j] as TeamInfo).DamageDone && team_1.DamageDone > (mas_tmp[j + 1] as TeamInfo).DamageDone)
                                                    {
                                                        mas_tmp.Insert(j + 1, team_1);
                                                        break;
                                                    }
                                                    else if (team_1.DamageDone > (mas_tmp[j] as TeamInfo).DamageDone && j == 0)
                                                    {
                                                        mas_tmp.Insert(0, team_1);
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    if (team_1.DamageDone <= (mas_tmp[j] as TeamInfo).DamageDone)
                                                    {
                                                        mas_tmp.Insert(j + 1, team_1);
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        mas_tmp.Insert(j, team_1);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Descending by Hit for nonzero DamageShow. Ties stay in
                                        // the incoming MassTeams order, so two teams with Hit 7
                                        // keep the order they had before the call.
                                        if (mas_tmp.Count == 0)
                                        {
                                            mas_tmp.Add(team_1);
                                        }
                                        else
                                        {
                                            for (int j = 0; j < mas_tmp.Count; j++)
                                            {
                                                if (j < mas_tmp.Count - 1)
                                                {
                                                    // Example: with Hit [9, 9, 1], a new 9 fails at j=0
                                                    // because 9 > 9 is false, then passes at j=1 and
                                                    // lands at index 2, after both existing 9s.
                                                    if (team_1.Hit <= (mas_tmp[j] as TeamInfo).Hit && team_1.Hit > (mas_tmp[j + 1] as TeamInfo).Hit)
                                                    {
                                                        mas_tmp.Insert(j + 1, team_1);
                                                        break;
                                                    }
                                                    else if (team_1.Hit > (mas_tmp[j] as TeamInfo).Hit && j == 0)
                                                    {
                                                        mas_tmp.Insert(0, team_1);
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    if (team_1.Hit <= (mas_tmp[j] as TeamInfo).Hit)
                                                    {
                                                        mas_tmp.Insert(j + 1, team_1);
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        mas_tmp.Insert(j, team_1);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            }
                        //По потерям
                        case 3:
                            {
                                // Ascending by Deaths uses the same stable insertion, with the
                                // fewest losses first. A type_sort other than 1 goes to the
                                // flipped branch below.
                                if (type_sort == 1)
                                {
                                    if (mas_tmp.Count == 0)
                                    {
                                        mas_tmp.Add(team_1);
                                    }
                                    else
                                    {
                                        for (int j = 0; j < mas_tmp.Count; j++)
                                        {
                                            if (j < mas_tmp.Count - 1)
                                            {
                                                // Example: with Deaths [0, 4, 9], a new 4 fails at
                                                // j=0 because 4 < 4 is false. It passes at j=1,
                                                // since 4 >= 4 and 4 < 9, and lands at index 2
                                                // behind the existing 4.
                                                if (team_1.Deaths >= (mas_tmp[j] as TeamInfo).Deaths && team_1.Deaths < (mas_tmp[j + 1] as TeamInfo).Deaths)
                                                {
                                                    mas_tmp.Insert(j + 1, team_1);
                                                    break;
                                                }
                                                else if (team_1.Deaths < (mas_tmp[j] as TeamInfo).Deaths && j == 0)
                                                {
                                                    mas_tmp.Insert(0, team_1);
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                if (team_1.Deaths >= (mas_tmp[j] as TeamInfo).Deaths)
                                                {
                                                    mas_tmp.Insert(j + 1, team_1);
                                                    break;
                                                }
                                                else
                                                {
                                                    mas_tmp.Insert(j, team_1);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Descending by Deaths, with the most losses first.
                                    if (mas_tmp.Count == 0)
                                    {
                                        mas_tmp.Add(team_1);
                                    }
                                    else
                                    {
                                        for (int j = 0; j < mas_tmp.Count; j++)
                                        {
                                            if (j < mas_tmp.Count - 1)
                                            {
                                                // Example: with Deaths [9, 4, 0], a new 6 satisfies
                                                // 6 <= 9 and 6 > 4 at j=0 and is inserted at index
                                                // 1.
                                                if (team_1.Deaths <= (mas_tmp[j] as TeamInfo).Deaths && team_1.Deaths > (mas_tmp[j + 1] as TeamInfo).Deaths)
                                                {
                                                    mas_tmp.Insert(j + 1, team_1);
                                                    break;
                                                }
                                                else if (team_1.Deaths > (mas_tmp[j] as TeamInfo).Deaths && j == 0)
                                                {
                                                    mas_tmp.Insert(0, team_1);
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                if (team_1.Deaths <= (mas_tmp[j] as TeamInfo).Deaths)
                                                {
                                                    mas_tmp.Insert(j + 1, team_1);
                                                    break;
                                                }
                                                else
                                                {
                                                    mas_tmp.Insert(j, team_1);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            }
                        //По заноса
                        case 4:
                            {
                                // Ordering by damage received mirrors the damage-dealt case:
                                // DamageShow picks ReceivedDamage when 0 and Injured otherwise,
                                // and a type_sort of 1 keeps the ascending branch.
                                if (type_sort == 1)
                                {
                                    if (DamageShow == 0)
                                    {
                                        if (mas_tmp.Count == 0)
                                        {
                                            mas_tmp.Add(team_1);
                                        }
                                        else
                                        {
                                            for (int j = 0; j < mas_tmp.Count; j++)
                                            {
                                                if (j < mas_tmp.Count - 1)
                                                {
                                                    // Example: with ReceivedDamage [50, 80], a new 60 is
                                                    // inserted at index 1 on the first step, because 60
                                                    // >= 50 and 60 < 80.
                                                    if (team_1.ReceivedDamage >= (mas_tmp[j] as TeamInfo).ReceivedDamage && team_1.ReceivedDamage < (mas_tmp[j + 1] as TeamInfo).ReceivedDamage)
                                                    {
                                                        mas_tmp.Insert(j + 1, team_1);
                                                        break;
                                                    }
                                                    else if (team_1.ReceivedDamage < (mas_tmp[j] as TeamInfo).ReceivedDamage && j == 0)
                                                    {
                                                        mas_tmp.Insert(0, team_1);
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    if (team_1.ReceivedDamage >= (mas_tmp[j] as TeamInfo).ReceivedDamage)
                                                    {
                                                        mas_tmp.Insert(j + 1, team_1);
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        mas_tmp.Insert(j, team_1);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A nonzero DamageShow keys this ascending branch on
                                        // Injured.
                                        if (mas_tmp.Count == 0)
                                        {
                                            mas_tmp.Add(team_1);
                                        }
                                        else
                                        {
                                            for (int j = 0; j < mas_tmp.Count; j++)
                                            {
                                                if (j < mas_tmp.Count - 1)
                                                {
                                                    // Example: an Injured value below the head, say 0
                                                    // before [2, 5], fails the interior test at j=0 and
                                                    // is placed at index 0 by the next test.
                                                    if (team_1.Injured >= (mas_tmp[j] as TeamInfo).Injured && team_1.Injured < (mas_tmp[j + 1] as TeamInfo).Injured)
                                                    {
                                                        mas_tmp.Insert(j + 1, team_1);
                                                        break;
                                                    }
                                                    else if (team_1.Injured < (mas_tmp[j] as TeamInfo).Injured && j == 0)
                                                    {
                                                        mas_tmp.Insert(0, team_1);
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    if (team_1.Injured >= (mas_tmp[j] as TeamInfo).Injured)
                                                    {
                                                        mas_tmp.Insert(j + 1, team_1);
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        mas_tmp.Insert(j, team_1);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Descending ReceivedDamage: the team that took the most
                                    // damage ends up first.
                                    if (DamageShow == 0)
                                    {
                                        if (mas_tmp.Count == 0)
                                        {
                                            mas_tmp.Add(team_1);
                                        }
                                        else
                                        {
                                            for (int j = 0; j < mas_tmp.Count; j++)
                                            {
                                                if (j < mas_tmp.Count - 1)
                                                {
                                                    // Example: with ReceivedDamage [80, 50], a new 80
                                                    // satisfies 80 <= 80 and 80 > 50 at j=0 and goes to
                                                    // index 1, behind the existing 80.
                                                    if (team_1.ReceivedDamage <= (mas_tmp[j] as TeamInfo).ReceivedDamage && team_1.ReceivedDamage > (mas_tmp[j + 1] as TeamInfo).ReceivedDamage)
                                                    {
                                                        mas_tmp.Insert(j + 1, team_1);
                                                        break;
                                                    }
                                                    else if (team_1.ReceivedDamage > (mas_tmp[j] as TeamInfo).ReceivedDamage && j == 0)
                                                    {
                                                        mas_tmp.Insert(0, team_1);
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    if (team_1.ReceivedDamage <= (mas_tmp[j] as TeamInfo).ReceivedDamage)
                                                    {
                                                        mas_tmp.Insert(j + 1, team_1);
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        mas_tmp.Insert(j, team_1);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Descending by Injured for nonzero DamageShow. With a
                                        // single placed team whose Injured is 3, a new team with 5
                                        // reaches the final else and goes to index 0, giving [5,
                                        // 3].
                                        if (mas_tmp.Count == 0)
                                        {
                                            mas_tmp.Add(team_1);
                                        }
                                        else
                                        {
                                            for (int j = 0; j < mas_tmp.Count; j++)
                                            {
                                                if (j < mas_tmp.Count - 1)
                                                {
                                                    // Example: with Injured [6, 2], a new 4 satisfies 4
                                                    // <= 6 and 4 > 2 at j=0 and is inserted at index 1.
                                                    if (team_1.Injured <= (mas_tmp[j] as TeamInfo).Injured && team_1.Injured > (mas_tmp[j + 1] as TeamInfo).Injured)
                                                    {
                                                        mas_tmp.Insert(j + 1, team_1);
                                                        break;
                                                    }
                                                    else if (team_1.Injured > (mas_tmp[j] as TeamInfo).Injured && j == 0)
                                                    {
                                                        mas_tmp.Insert(0, team_1);
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    if (team_1.Injured <= (mas_tmp[j] as TeamInfo).Injured)
                                                    {
                                                        mas_tmp.Insert(j + 1, team_1);
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        mas_tmp.Insert(j, team_1);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            }
                        //По точности
                        case 8:
                            {
                                // Ascending by Accuracy, lowest first. The field is compared with
                                // the same relational operators as the other statistics, so
                                // ordering follows its plain value.
                                if (type_sort == 1)
                                {
                                    if (mas_tmp.Count == 0)
                                    {
                                        mas_tmp.Add(team_1);
                                    }
                                    else
                                    {
                                        for (int j = 0; j < mas_tmp.Count; j++)
                                        {
                                            if (j < mas_tmp.Count - 1)
                                            {
                                                // Example: with Accuracy [40, 75], a new 75 fails at
                                                // j=0 because 75 < 75 is false, then is appended at
                                                // the last index after the existing 75.
                                                if (team_1.Accuracy >= (mas_tmp[j] as TeamInfo).Accuracy && team_1.Accuracy < (mas_tmp[j + 1] as TeamInfo).Accuracy)
                                                {
                                                    mas_tmp.Insert(j + 1, team_1);
                                                    break;
                                                }
                                                else if (team_1.Accuracy < (mas_tmp[j] as TeamInfo).Accuracy && j == 0)
                                                {
                                                    mas_tmp.Insert(0, team_1);
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                if (team_1.Accuracy >= (mas_tmp[j] as TeamInfo).Accuracy)
                                                {
                                                    mas_tmp.Insert(j + 1, team_1);
                                                    break;
                                                }
                                                else
                                                {
                                                    mas_tmp.Insert(j, team_1);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Descending by Accuracy, highest first, with ties kept in
                                    // arrival order.
                                    if (mas_tmp.Count == 0)
                                    {
                                        mas_tmp.Add(team_1);
                                    }
                                    else
                                    {
                                        for (int j = 0; j < mas_tmp.Count; j++)
                                        {
                                            if (j < mas_tmp.Count - 1)
                                            {
                                                // Example: with Accuracy [90, 60, 30], a new 45
                                                // fails at j=0 because 45 > 60 is false, then passes
                                                // at j=1 and lands at index 2, giving [90, 60, 45,
                                                // 30].
                                                if (team_1.Accuracy <= (mas_tmp[j] as TeamInfo).Accuracy && team_1.Accuracy > (mas_tmp[j + 1] as TeamInfo).Accuracy)
                                                {
                                                    mas_tmp.Insert(j + 1, team_1);
                                                    break;
                                                }
                                                else if (team_1.Accuracy > (mas_tmp[j] as TeamInfo).Accuracy && j == 0)
                                                {
                                                    mas_tmp.Insert(0, team_1);
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                if (team_1.Accuracy <= (mas_tmp[j] as TeamInfo).Accuracy)
                                                {
                                                    mas_tmp.Insert(j + 1, team_1);
                                                    break;
                                                }
                                                else
                                                {
                                                    mas_tmp.Insert(j, team_1);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            }
                        //По контрольным точкам
                        case 9:
                            {
                                // Ascending by CP_count_kepts, with the same stable insertion rule
                                // as the other team keys.
                                if (type_sort == 1)
                                {
                                    if (mas_tmp.Count == 0)
                                    {
                                        mas_tmp.Add(team_1);
                                    }
                                    else
                                    {
                                        for (int j = 0; j < mas_tmp.Count; j++)
                                        {
                                            if (j < mas_tmp.Count - 1)
                                            {
                                                // Example: with CP_count_kepts [0, 2, 2], a new 1
                                                // satisfies 1 >= 0 and 1 < 2 at j=0 and is inserted
                                                // at index 1.
                                                if (team_1.CP_count_kepts >= (mas_tmp[j] as TeamInfo).CP_count_kepts && team_1.CP_count_kepts < (mas_tmp[j + 1] as TeamInfo).CP_count_kepts)
                                                {
                                                    mas_tmp.Insert(j + 1, team_1);
                                                    break;
                                                }
                                                else if (team_1.CP_count_kepts < (mas_tmp[j] as TeamInfo).CP_count_kepts && j == 0)
                                                {
                                                    mas_tmp.Insert(0, team_1);
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                if (team_1.CP_count_kepts >= (mas_tmp[j] as TeamInfo).CP_count_kepts)
                                                {
                                                    mas_tmp.Insert(j + 1, team_1);
                                                    break;
                                                }
                                                else
                                                {
                                                    mas_tmp.Insert(j, team_1);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Descending by CP_count_kepts, largest first.
                                    if (mas_tmp.Count == 0)
                                    {
                                        mas_tmp.Add(team_1);
                                    }
                                    else
                                    {
                                        for (int j = 0; j < mas_tmp.Count; j++)
                                        {
                                            if (j < mas_tmp.Count - 1)
                                            {
                                                // Example: with CP_count_kepts [3, 1], a new 3
                                                // satisfies 3 <= 3 and 3 > 1 at j=0 and goes to
                                                // index 1, behind the existing 3.
                                                if (team_1.CP_count_kepts <= (mas_tmp[j] as TeamInfo).CP_count_kepts && team_1.CP_count_kepts > (mas_tmp[j + 1] as TeamInfo).CP_count_kepts)
                                                {
                                                    mas_tmp.Insert(j + 1, team_1);
                                                    break;
                                                }
                                                else if (team_1.CP_count_kepts > (mas_tmp[j] as TeamInfo).CP_count_kepts && j == 0)
                                                {
                                                    mas_tmp.Insert(0, team_1);
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                if (team_1.CP_count_kepts <= (mas_tmp[j] as TeamInfo).CP_count_kepts)
                                                {
                                                    mas_tmp.Insert(j + 1, team_1);
                                                    break;
                                                }
                                                else
                                                {
                                                    mas_tmp.Insert(j, team_1);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            }
                    }
                }
                //Когда отсортили команды сортируем игроков
                for (int i = 0; i < mas_tmp.Count; i++)
                {
                    // Players are sorted only after every team is placed, and in the new team
                    // order. mas_tmp holds the same TeamInfo objects as MassTeams, so changing a
                    // team here is visible through either list.
                    TeamInfo team = mas_tmp[i] as TeamInfo;
                    // team_two is a fresh list for each team. The team's current MassPlayers is
                    // only read while team_two fills, so players are never compared against a
                    // half-rebuilt list.
                    ArrayList team_two = new ArrayList();
                    // Players are taken in their current MassPlayers order, which is what keeps
                    // ties in their previous relative order. A team with no players gets an empty
                    // team_two, and that empty list is assigned back.
                    for (int j = 0; j < team.MassPlayers.Count; j++)
                    {
                        // As with teams, an element that is not a PlayerInfo becomes null, and the
                        // first property read on it throws into the catch.
                        PlayerInfo player = team.MassPlayers[j] as PlayerInfo;

                        // The same internal codes select the player key, except that code 0 means
                        // Name here instead of a team number. There is again no default, so the
                        // early return above is what guarantees a match.
                        switch (elem_sort)
                        {
                            //По имени
                            case 0:
                                {
                                    // Names are ordered ascending when type_sort is 1 and
                                    // descending otherwise; unlike the team pass for this code,
                                    // the direction is honored.
                                    if (type_sort == 1)
                                    {
                                        if (team_two.Count == 0)
                                        {
                                            team_two.Add(player);
                                        }
                                        else
                                        {
                                            for (int k = 0; k < team_two.Count; k++)
                                            {
                                                if (k < team_two.Count - 1)
                                                {
                                                    // Names are compared with String.CompareTo, which
                                                    // uses the current culture, and a result of 1 or 0
                                                    // counts as not before. Example: with [amber, bolt,
                                                    // crow], a new bolt follows amber at k=0 but is not
                                                    // before bolt, so the scan goes on. At k=1 it equals
                                                    // bolt and is before crow, so it lands at index 2,
                                                    // behind the existing bolt.
                                                    if (player.Name.CompareTo((team_two[k] as PlayerInfo).Name) == 1 || player.Name.CompareTo((team_two[k] as PlayerInfo).Name) == 0)
                                                    {
                                                        // Unlike the numeric cases, a failed inner test here
                                                        // has no else, so the loop simply continues with
                                                        // k+1.
                                                        if (player.Name.CompareTo((team_two[k + 1] as PlayerInfo).Name) == -1)
                                                        {
                                                            team_two.Insert(k + 1, player);
                                                            break;
                                                        }
                                                    }
                                                    else if (player.Name.CompareTo((team_two[k] as PlayerInfo).Name) == -1 && k == 0)
                                                    {
                                                        // A name ordered before the current head goes to
                                                        // index 0; for example, able goes ahead of [bolt,
                                                        // crow].
                                                        team_two.Insert(0, player);
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    // At the last index, a name that equals or follows
                                                    // it is appended. Otherwise it goes in front, which
                                                    // happens only when one player is already placed.
                                                    if (player.Name.CompareTo((team_two[k] as PlayerInfo).Name) == 1 || player.Name.CompareTo((team_two[k] as PlayerInfo).Name) == 0)
                                                    {
                                                        team_two.Insert(k + 1, player);
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        team_two.Insert(k, player);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Descending names: a CompareTo result of -1 or 0 counts
                                        // as not after, so later names move toward the front and
                                        // equal names still queue behind earlier arrivals.
                                        if (team_two.Count == 0)
                                        {
                                            team_two.Add(player);
                                        }
                                        else
                                        {
                                            for (int k = 0; k < team_two.Count; k++)
                                            {
                                                if (k < team_two.Count - 1)
                                                {
                                                    // Example: with [crow, bolt, amber], a new bolt is
                                                    // before crow at k=0 but not after bolt, so the scan
                                                    // continues. At k=1 it equals bolt and comes after
                                                    // amber, so it lands at index 2, giving [crow, bolt,
                                                    // bolt, amber].
                                                    if (player.Name.CompareTo((team_two[k] as PlayerInfo).Name) == -1 || player.Name.CompareTo((team_two[k] as PlayerInfo).Name) == 0)
                                                    {
                                                        if (player.Name.CompareTo((team_two[k + 1] as PlayerInfo).Name) == 1)
                                                        {
                                                            team_two.Insert(k + 1, player);
                                                            break;
                                                        }
                                                    }
                                                    else if (player.Name.CompareTo((team_two[k] as PlayerInfo).Name) == 1 && k == 0)
                                                    {
                                                        // A name ordered after the head takes index 0; for
                                                        // example, delta goes before [crow, bolt].
                                                        team_two.Insert(0, player);
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    if (player.Name.CompareTo((team_two[k] as PlayerInfo).Name) == -1 || player.Name.CompareTo((team_two[k] as PlayerInfo).Name) == 0)
                                                    {
                                                        team_two.Insert(k + 1, player);
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        team_two.Insert(k, player);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                }
                            //По результативности
                            case 1:
                                {
                                    // Players ordered ascending by Frags, with the same stable
                                    // insertion as the team pass.
                                    if (type_sort == 1)
                                    {
                                        if (team_two.Count == 0)
                                        {
                                            team_two.Add(player);
                                        }
                                        else
                                        {
                                            for (int k = 0; k < team_two.Count; k++)
                                            {
                                                if (k < team_two.Count - 1)
                                                {
                                                    // Example: with Frags [1, 1, 4], a new 1 fails at
                                                    // k=0 because 1 < 1 is false, then passes at k=1 and
                                                    // is inserted at index 2, after both existing 1s.
                                                    if (player.Frags >= (team_two[k] as PlayerInfo).Frags && player.Frags < (team_two[k + 1] as PlayerInfo).Frags)
                                                    {
                                                        team_two.Insert(k + 1, player);
                                                        break;
                                                    }
                                                    else if (player.Frags < (team_two[k] as PlayerInfo).Frags && k == 0)
                                                    {
                                                        team_two.Insert(0, player);
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    if (player.Frags >= (team_two[k] as PlayerInfo).Frags)
                                                    {
                                                        team_two.Insert(k + 1, player);
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        team_two.Insert(k, player);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Descending Frags for players, most first.
                                        if (team_two.Count == 0)
                                        {
                                            team_two.Add(player);
                                        }
                                        else
                                        {
                                            for (int k = 0; k < team_two.Count; k++)
                                            {
                                                if (k < team_two.Count - 1)
                                                {
                                                    // Example: with Frags [7, 3], a new 5 satisfies 5 <=
                                                    // 7 and 5 > 3 at k=0 and goes to index 1.
                                                    if (player.Frags <= (team_two[k] as PlayerInfo).Frags && player.Frags > (team_two[k + 1] as PlayerInfo).Frags)
                                                    {
                                                        team_two.Insert(k + 1, player);
                                                        break;
                                                    }
                                                    else if (player.Frags > (team_two[k] as PlayerInfo).Frags && k == 0)
                                                    {
                                                        team_two.Insert(0, player);
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    if (player.Frags <= (team_two[k] as PlayerInfo).Frags)
                                                    {
                                                        team_two.Insert(k + 1, player);
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        team_two.Insert(k, player);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                }
                            //По урону
                            case 2:
                                {
                                    // Players' damage uses the same DamageShow test as the team
                                    // pass. Nothing here changes DamageShow between the two
                                    // passes, so teams and their players are ordered by the same
                                    // field within one call.
                                    if (type_sort == 1)
                                    {
                                        if (DamageShow == 0)
                                        {
                                            if (team_two.Count == 0)
                                            {
                                                team_two.Add(player);
                                            }
                                            else
                                            {
                                                for (int k = 0; k < team_two.Count; k++)
                                                {
                                                    if (k < team_two.Count - 1)
                                                    {
                                                        // Example: with DamageDone [0, 0], a new 0 fails at
                                                        // k=0 because 0 < 0 is false, then is appended at
                                                        // index 2, so zero values keep arrival order.
                                                        if (player.DamageDone >= (team_two[k] as PlayerInfo).DamageDone && player.DamageDone < (team_two[k + 1] as PlayerInfo).DamageDone)
                                                        {
                                                            team_two.Insert(k + 1, player);
                                                            break;
                                                        }
                                                        else if (player.DamageDone < (team_two[k] as PlayerInfo).DamageDone && k == 0)
                                                        {
                                                            team_two.Insert(0, player);
                                                            break;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (player.DamageDone >= (team_two[k] as PlayerInfo).DamageDone)
                                                        {
                                                            team_two.Insert(k + 1, player);
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            team_two.Insert(k, player);
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // For nonzero DamageShow, players are ordered
                                            // ascending by Hit.
                                            if (team_two.Count == 0)
                                            {
                                                team_two.Add(player);
                                            }
                                            else
                                            {
                                                for (int k = 0; k < team_two.Count; k++)
                                                {
                                                    if (k < team_two.Count - 1)
                                                    {
                                                        // Example: with Hit [2, 6, 6], a new 6 fails at k=0
                                                        // and k=1 because 6 < 6 is false, then is appended
                                                        // at index 3 by the last-index branch.
                                                        if (player.Hit >= (team_two[k] as PlayerInfo).Hit && player.Hit < (team_two[k + 1] as PlayerInfo).Hit)
                                                        {
                                                            team_two.Insert(k + 1, player);
                                                            break;
                                                        }
                                                        else if (player.Hit < (team_two[k] as PlayerInfo).Hit && k == 0)
                                                        {
                                                            team_two.Insert(0, player);
                                                            break;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (player.Hit >= (team_two[k] as PlayerInfo).Hit)
                                                        {
                                                            team_two.Insert(k + 1, player);
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            team_two.Insert(k, player);
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Descending player damage, with DamageShow choosing
                                        // DamageDone when 0.
                                        if (DamageShow == 0)
                                        {
                                            if (team_two.Count == 0)
                                            {
                                                team_two.Add(player);
                                            }
                                            else
                                            {
                                                for (int k = 0; k < team_two.Count; k++)
                                                {
                                                    if (k < team_two.Count - 1)
                                                    {
                                                        // Example: with DamageDone [500, 200], a new 350
                                                        // satisfies 350 <= 500 and 350 > 200 at k=0 and is
                                                        // inserted at index 1.
                                                        if (player.DamageDone <= (team_two[k] as PlayerInfo).DamageDone && player.DamageDone > (team_two[k + 1] as PlayerInfo).DamageDone)
                                                        {
                                                            team_two.Insert(k + 1, player);
                                                            break;
                                                        }
                                                        else if (player.DamageDone > (team_two[k] as PlayerInfo).DamageDone && k == 0)
                                                        {
                                                            team_two.Insert(0, player);
                                                            break;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (player.DamageDone <= (team_two[k] as PlayerInfo).DamageDone)
                                                        {
                                                            team_two.Insert(k + 1, player);
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            team_two.Insert(k, player);
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Descending by Hit when DamageShow is nonzero.
                                            if (team_two.Count == 0)
                                            {
                                                team_two.Add(player);
                                            }
                                            else
                                            {
                                                for (int k = 0; k < team_two.Count; k++)
                                                {
                                                    if (k < team_two.Count - 1)
                                                    {
                                                        // Example: with Hit [9, 9, 1], a new 9 fails at k=0
                                                        // because 9 > 9 is false, then passes at k=1 and
                                                        // lands at index 2, after both existing 9s.
                                                        if (player.Hit <= (team_two[k] as PlayerInfo).Hit && player.Hit > (team_two[k + 1] as PlayerInfo).Hit)
                                                        {
                                                            team_two.Insert(k + 1, player);
                                                            break;
                                                        }
                                                        else if (player.Hit > (team_two[k] as PlayerInfo).Hit && k == 0)
                                                        {
                                                            team_two.Insert(0, player);
                                                            break;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (player.Hit <= (team_two[k] as PlayerInfo).Hit)
                                                        {
                                                            team_two.Insert(k + 1, player);
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            team_two.Insert(k, player);
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                }
                            //По смертям
                            case 3:
                                {
                                    // Players ordered ascending by Deaths, fewest first.
                                    if (type_sort == 1)
                                    {
                                        if (team_two.Count == 0)
                                        {
                                            team_two.Add(player);
                                        }
                                        else
                                        {
                                            for (int k = 0; k < team_two.Count; k++)
                                            {
                                                if (k < team_two.Count - 1)
                                                {
                                                    // Example: with a single player at Deaths 3, a new 3
                                                    // reaches the last-index branch at once and is
                                                    // appended, giving [3, 3] in arrival order.
                                                    if (player.Deaths >= (team_two[k] as PlayerInfo).Deaths && player.Deaths < (team_two[k + 1] as PlayerInfo).Deaths)
                                                    {
                                                        team_two.Insert(k + 1, player);
                                                        break;
                                                    }
                                                    else if (player.Deaths < (team_two[k] as PlayerInfo).Deaths && k == 0)
                                                    {
                                                        team_two.Insert(0, player);
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    if (player.Deaths >= (team_two[k] as PlayerInfo).Deaths)
                                                    {
                                                        team_two.Insert(k + 1, player);
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        team_two.Insert(k, player);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Descending Deaths for players, most first.
                                        if (team_two.Count == 0)
                                        {
                                            team_two.Add(player);
                                        }
                                        else
                                        {
                                            for (int k = 0; k < team_two.Count; k++)
                                            {
                                                if (k < team_two.Count - 1)
                                                {
                                                    // Example: with a single player at Deaths 2, a new 6
                                                    // fails 6 <= 2 at the last index and goes in front,
                                                    // giving [6, 2].
                                                    if (player.Deaths <= (team_two[k] as PlayerInfo).Deaths && player.Deaths > (team_two[k + 1] as PlayerInfo).Deaths)
                                                    {
                                                        team_two.Insert(k + 1, player);
                                                        break;
                                                    }
                                                    else if (player.Deaths > (team_two[k] as PlayerInfo).Deaths && k == 0)
                                                    {
                                                        team_two.Insert(0, player);
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    if (player.Deaths <= (team_two[k] as PlayerInfo).Deaths)
                                                    {
                                                        team_two.Insert(k + 1, player);
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        team_two.Insert(k, player);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                }
                            //По заноса
                            case 4:
                                {
                                    // Players ordered by damage received, with DamageShow picking
                                    // ReceivedDamage when 0 and Injured otherwise, ascending for a
                                    // type_sort of 1.
                                    if (type_sort == 1)
                                    {
                                        if (DamageShow == 0)
                                        {
                                            if (team_two.Count == 0)
                                            {
                                                team_two.Add(player);
                                            }
                                            else
                                            {
                                                for (int k = 0; k < team_two.Count; k++)
                                                {
                                                    if (k < team_two.Count - 1)
                                                    {
                                                        // Example: with ReceivedDamage [10, 40, 70], a new
                                                        // 55 fails at k=0 because 55 < 40 is false, then
                                                        // passes at k=1 and lands at index 2.
                                                        if (player.ReceivedDamage >= (team_two[k] as PlayerInfo).ReceivedDamage && player.ReceivedDamage < (team_two[k + 1] as PlayerInfo).ReceivedDamage)
                                                        {
                                                            team_two.Insert(k + 1, player);
                                                            break;
                                                        }
                                                        else if (player.ReceivedDamage < (team_two[k] as PlayerInfo).ReceivedDamage && k == 0)
                                                        {
                                                            team_two.Insert(0, player);
                                                            break;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (player.ReceivedDamage >= (team_two[k] as PlayerInfo).ReceivedDamage)
                                                        {
                                                            team_two.Insert(k + 1, player);
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            team_two.Insert(k, player);
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Ascending by Injured for nonzero DamageShow.
                                            if (team_two.Count == 0)
                                            {
                                                team_two.Add(player);
                                            }
                                            else
                                            {
                                                for (int k = 0; k < team_two.Count; k++)
                                                {
                                                    if (k < team_two.Count - 1)
                                                    {
                                                        // Example: with Injured [1, 3], a new 0 fails the
                                                        // interior test at k=0 and is placed at index 0 by
                                                        // the next test.
                                                        if (player.Injured >= (team_two[k] as PlayerInfo).Injured && player.Injured < (team_two[k + 1] as PlayerInfo).Injured)
                                                        {
                                                            team_two.Insert(k + 1, player);
                                                            break;
                                                        }
                                                        else if (player.Injured < (team_two[k] as PlayerInfo).Injured && k == 0)
                                                        {
                                                            team_two.Insert(0, player);
                                                            break;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (player.Injured >= (team_two[k] as PlayerInfo).Injured)
                                                        {
                                                            team_two.Insert(k + 1, player);
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            team_two.Insert(k, player);
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Descending ReceivedDamage for players, most damage taken
                                        // first.
                                        if (DamageShow == 0)
                                        {
                                            if (team_two.Count == 0)
                                            {
                                                team_two.Add(player);
                                            }
                                            else
                                            {
                                                for (int k = 0; k < team_two.Count; k++)
                                                {
                                                    if (k < team_two.Count - 1)
                                                    {
                                                        // Example: with ReceivedDamage [70, 40, 10], a new 5
                                                        // fails the interior test at k=0 and k=1, then is
                                                        // appended at index 3 because 5 <= 10.
                                                        if (player.ReceivedDamage <= (team_two[k] as PlayerInfo).ReceivedDamage && player.ReceivedDamage > (team_two[k + 1] as PlayerInfo).ReceivedDamage)
                                                        {
                                                            team_two.Insert(k + 1, player);
                                                            break;
                                                        }
                                                        else if (player.ReceivedDamage > (team_two[k] as PlayerInfo).ReceivedDamage && k == 0)
                                                        {
                                                            team_two.Insert(0, player);
                                                            break;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (player.ReceivedDamage <= (team_two[k] as PlayerInfo).ReceivedDamage)
                                                        {
                                                            team_two.Insert(k + 1, player);
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            team_two.Insert(k, player);
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Descending Injured for nonzero DamageShow.
                                            if (team_two.Count == 0)
                                            {
                                                team_two.Add(player);
                                            }
                                            else
                                            {
                                                for (int k = 0; k < team_two.Count; k++)
                                                {
                                                    if (k < team_two.Count - 1)
                                                    {
                                                        // Example: with Injured [4, 2], a new 4 satisfies 4
                                                        // <= 4 and 4 > 2 at k=0 and goes to index 1, behind
                                                        // the existing 4.
                                                        if (player.Injured <= (team_two[k] as PlayerInfo).Injured && player.Injured > (team_two[k + 1] as PlayerInfo).Injured)
                                                        {
                                                            team_two.Insert(k + 1, player);
                                                            break;
                                                        }
                                                        else if (player.Injured > (team_two[k] as PlayerInfo).Injured && k == 0)
                                                        {
                                                            team_two.Insert(0, player);
                                                            break;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (player.Injured <= (team_two[k] as PlayerInfo).Injured)
                                                        {
                                                            team_two.Insert(k + 1, player);
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            team_two.Insert(k, player);
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                }
                            //По точности
                            case 8:
                                {
                                    // Players ordered ascending by Accuracy, lowest first.
                                    if (type_sort == 1)
                                    {
                                        if (team_two.Count == 0)
                                        {
                                            team_two.Add(player);
                                        }
                                        else
                                        {
                                            for (int k = 0; k < team_two.Count; k++)
                                            {
                                                if (k < team_two.Count - 1)
                                                {
                                                    // Example: with Accuracy [20, 50], a new 35
                                                    // satisfies 35 >= 20 and 35 < 50 at k=0 and is
                                                    // inserted at index 1.
                                                    if (player.Accuracy >= (team_two[k] as PlayerInfo).Accuracy && player.Accuracy < (team_two[k + 1] as PlayerInfo).Accuracy)
                                                    {
                                                        team_two.Insert(k + 1, player);
                                                        break;
                                                    }
                                                    else if (player.Accuracy < (team_two[k] as PlayerInfo).Accuracy && k == 0)
                                                    {
                                                        team_two.Insert(0, player);
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    if (player.Accuracy >= (team_two[k] as PlayerInfo).Accuracy)
                                                    {
                                                        team_two.Insert(k + 1, player);
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        team_two.Insert(k, player);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Descending Accuracy for players, highest first.
                                        if (team_two.Count == 0)
                                        {
                                            team_two.Add(player);
                                        }
                                        else
                                        {
                                            for (int k = 0; k < team_two.Count; k++)
                                            {
                                                if (k < team_two.Count - 1)
                                                {
                                                    // Example: with Accuracy [80, 20], a new 90 fails
                                                    // the interior test at k=0, then 90 > 80 with k
                                                    // equal to 0 places it at index 0.
                                                    if (player.Accuracy <= (team_two[k] as PlayerInfo).Accuracy && player.Accuracy > (team_two[k + 1] as PlayerInfo).Accuracy)
                                                    {
                                                        team_two.Insert(k + 1, player);
                                                        break;
                                                    }
                                                    else if (player.Accuracy > (team_two[k] as PlayerInfo).Accuracy && k == 0)
                                                    {
                                                        team_two.Insert(0, player);
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    if (player.Accuracy <= (team_two[k] as PlayerInfo).Accuracy)
                                                    {
                                                        team_two.Insert(k + 1, player);
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        team_two.Insert(k, player);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                }
                            //По контрольным точкам
                            case 9:
                                {
                                    // Players ordered ascending by CP_count_kepts.
                                    if (type_sort == 1)
                                    {
                                        if (team_two.Count == 0)
                                        {
                                            team_two.Add(player);
                                        }
                                        else
                                        {
                                            for (int k = 0; k < team_two.Count; k++)
                                            {
                                                if (k < team_two.Count - 1)
                                                {
                                                    // Example: with CP_count_kepts [0, 0, 1], a new 0
                                                    // fails at k=0 because 0 < 0 is false, then passes
                                                    // at k=1 and lands at index 2, after both existing
                                                    // 0s.
                                                    if (player.CP_count_kepts >= (team_two[k] as PlayerInfo).CP_count_kepts && player.CP_count_kepts < (team_two[k + 1] as PlayerInfo).CP_count_kepts)
                                                    {
                                                        team_two.Insert(k + 1, player);
                                                        break;
                                                    }
                                                    else if (player.CP_count_kepts < (team_two[k] as PlayerInfo).CP_count_kepts && k == 0)
                                                    {
                                                        team_two.Insert(0, player);
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    if (player.CP_count_kepts >= (team_two[k] as PlayerInfo).CP_count_kepts)
                                                    {
                                                        team_two.Insert(k + 1, player);
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        team_two.Insert(k, player);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Descending CP_count_kepts for players, largest first.
                                        if (team_two.Count == 0)
                                        {
                                            team_two.Add(player);
                                        }
                                        else
                                        {
                                            for (int k = 0; k < team_two.Count; k++)
                                            {
                                                if (k < team_two.Count - 1)
                                                {
                                                    // Example: with CP_count_kepts [2, 0], a new 1
                                                    // satisfies 1 <= 2 and 1 > 0 at k=0 and is inserted
                                                    // at index 1.
                                                    if (player.CP_count_kepts <= (team_two[k] as PlayerInfo).CP_count_kepts && player.CP_count_kepts > (team_two[k + 1] as PlayerInfo).CP_count_kepts)
                                                    {
                                                        team_two.Insert(k + 1, player);
                                                        break;
                                                    }
                                                    else if (player.CP_count_kepts > (team_two[k] as PlayerInfo).CP_count_kepts && k == 0)
                                                    {
                                                        team_two.Insert(0, player);
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    if (player.CP_count_kepts <= (team_two[k] as PlayerInfo).CP_count_kepts)
                                                    {
                                                        team_two.Insert(k + 1, player);
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        team_two.Insert(k, player);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Every player case ends in break, so each player is inserted
                                    // once before the loop moves to the next player.
                                    break;
                                }
                        }
                    }
                    // The sorted list replaces the team's MassPlayers reference, and this method
                    // does not modify the old list object, so anything else holding it still sees
                    // the old order. If a later team fails, teams already handled here keep their
                    // new player order while MassTeams keeps its old team order.
                    team.MassPlayers = team_two;
                }
                // The team list is swapped in only after every team's players are rebuilt, so the
                // team order changes all at once. With an empty MassTeams, this assigns an empty
                // new list.
                MassTeams = mas_tmp;
            }
            catch (Exception)
            {
                // The message text and caption both go through replace on a LangReplace built from
                // LangConf. The caught exception is not kept, so its type and message are not
                // shown.
                LangReplace script = new LangReplace(LangConf);
                // MessageBox.Show blocks until the user dismisses it, and the method then returns
                // normally, so a caller cannot tell from the call itself that sorting failed.
                MessageBox.Show(script.replace("Ошибка C-40"), script.replace("Ошибка"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
