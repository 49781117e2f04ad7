using System;
using System.Windows.Forms;
using Classes;

namespace RalvoTra
{
    public partial class GameForm : Form
    {
        /// <summary>
        /// Щелчок по заголовку колонки таблицы игроков - сортировка команд и игроков по этой колонке
        /// (номер колонки = код SortMasTeams2); повторный щелчок по той же колонке меняет порядок.
        /// </summary>
        private void dataGridView_Game_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == index_column_last_sort)
                    the_last_sort_order = the_last_sort_order == 1 ? 2 : 1;
                else
                    the_last_sort_order = e.ColumnIndex == 1 ? 1 : 2;
                index_column_last_sort = e.ColumnIndex;
                SortMasTeams2(e.ColumnIndex, the_last_sort_order);
                dataSetGame.Tables[0].Clear();
                AddTeamsToDataGrid();
            }
            catch (Exception ex)
            {
                ErrorLog er = new ErrorLog();
                er.startpath = Application.StartupPath;
                er.AddError("Ошибка dataGridView_Game_ColumnHeaderMouseClick", "", ex.Message);
            }
        }
    }
}
