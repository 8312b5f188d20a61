/*
 * Provides helpers for WPF flow documents used in report export. It makes a deep copy of a
 * document by saving its content as a XAML package and loading that into a new FlowDocument. It
 * removes table columns whose width is zero, together with their cells, and it collects every
 * table found by walking tables, rows, cells, sections and the document itself. Removal runs in
 * two passes: it first collects all zero-width columns and the cells each one owns, read from a
 * grid that resolves row and column spans, and only then removes columns and cells, because that
 * grid depends on column positions that are still intact.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Documents;

namespace ReportsHelper
{
    internal static class FlowDocumentManager
    {
        #region GetCopyOfFlowDocument()
        /// <summary>
        /// Returns an independent copy, so callers can strip or rewrite content without changing
        /// the document shown on screen.
        /// </summary>
        internal static FlowDocument GetCopyOfFlowDocument(FlowDocument sourceFlowDocument)
        {
            MemoryStream stream = new MemoryStream();                                     
            TextRange range1 = new TextRange(sourceFlowDocument.ContentStart, sourceFlowDocument.ContentEnd);
            // XamlPackage keeps embedded images along with the markup, which the plain Xaml format
            // does not.
            range1.Save(stream, DataFormats.XamlPackage);            

            FlowDocument destinationFlowDocument = new FlowDocument();

            // The destination range spans the empty new document, so the load fills it entirely.
            TextRange range2 = new TextRange(destinationFlowDocument.ContentStart, destinationFlowDocument.ContentEnd);
            range2.Load(stream, DataFormats.XamlPackage);
            stream.Close();

            return destinationFlowDocument;
        }
        #endregion
        #region TOOLS для деления блоков
        #region DeleteUnVisibleTableColumnsFromFlowDocument()
        /// <summary>
        /// Edits the document it is given in place; SaveAsRTF passes it a copy. Hidden columns are
        /// collected for the whole tree first, nested tables included.
        /// </summary>
        internal static void DeleteUnVisibleTableColumnsFromFlowDocument(FlowDocument document)
        {
            List<TableColumn> unVisibleColumns = new List<TableColumn>();
            GetAllUnVisibleTableColumn(document, ref unVisibleColumns);

            List<KeyValuePair<TableRow, TableCell>> unVisibleCells = new List<KeyValuePair<TableRow, TableCell>>();
            // Cells are gathered for every hidden column before any column is removed, because
            // GetCellsOfColumnInTable finds cells by the column's index in Columns; removing one
            // column first would shift the indices of the rest.
            foreach (TableColumn column in unVisibleColumns)
                unVisibleCells.AddRange(GetCellsOfColumnInTable(column));

            // Each column is removed from the table that owns it, reached through its Parent.
            foreach (TableColumn column in unVisibleColumns)
                (column.Parent as Table).Columns.Remove(column);
            // Each cell is removed from the row recorded with it. A cell spanning several columns
            // is listed only under the column where it starts, so it is removed only when that
            // column is hidden.
            foreach (KeyValuePair<TableRow, TableCell> cell in unVisibleCells)
                cell.Key.Cells.Remove(cell.Value);
        }
        #endregion
        #region GetCellsOfColumnInTable()
        /// <summary>
        /// Returns, for each row of the column's table in order, the row paired with the cell that
        /// starts in that column; rows where that column is covered by another cell's span are
        /// skipped. The column must belong to a Table, and every row's spans must fit within
        /// Columns.Count and the rows below, or the array indexing throws IndexOutOfRangeException.
        /// </summary>
        internal static List<KeyValuePair<TableRow, TableCell>> GetCellsOfColumnInTable(TableColumn column)
        {
            List<KeyValuePair<TableRow, TableCell>> cellsOfColumn = new List<KeyValuePair<TableRow, TableCell>>();

            Table currentTable = column.Parent as Table;
            // Rows of all row groups are flattened in the order the groups hold them, so grid rows
            // follow table order.
            List<TableRow> allRows = currentTable.RowGroups.SelectMany(g => g.Rows).ToList();

            #region Заполняем массив ячеек таблицы с учетом склееных по RowSpan/ColumnSpan ячеек
            // One slot per row and declared column: a slot holds the cell that starts there, the
            // spanCell marker if a span covers it, or null.
            TableCell[,] cellArray = new TableCell[allRows.Count, currentTable.Columns.Count];
            // Shared marker compared by reference; it never belongs to a row and is never
            // returned.
            TableCell spanCell = new TableCell();
            int rowIndex = 0; // индекс текущей строки массива ячеек
            int index;
            foreach (TableRow row in allRows)
            {
                index = 0; // текущий индекс поиска столбца (при ColumnSpan > 0 в этом столбце будет несколько ячеек)
                // Slots already claimed by a RowSpan from an earlier row are skipped first.
                // Example: if cell A in row 0 has RowSpan 2 at column 0, the first cell of row 1
                // lands in column 1.
                foreach (TableCell cell in row.Cells)
                {
                    // ищем свободный элемент в массиве
                    while (cellArray[rowIndex, index] != null)
                    {
                        index++;
                    }

                    // добавляем ячейку в массив и заполняем ее адрес по RowSpan/ColumnSpan
                    for (int i = 0; i < cell.ColumnSpan; i++)
                    {
                        // Every slot of the cell's ColumnSpan × RowSpan rectangle is claimed: the
                        // top-left slot gets the cell and the rest get the marker. Example: a cell
                        // at row 0, column 1 with ColumnSpan 2 and RowSpan 2 puts itself in [0,1]
                        // and the marker in [1,1], [0,2] and [1,2].
                        for (int j = 0; j < cell.RowSpan; j++)
                        {
                            if (i == 0 && j == 0) // для ячейки кладем ее адрес в массиве
                                cellArray[rowIndex, index] = cell;
                            else // для span кладем пустую ячейку, чтобы обозначить, что тут заполнено слиянием ячеек
                                cellArray[rowIndex + j, index + i] = spanCell;
                        }
                    }

                    // переходим к следующему индексу в массиве, чтобы не заролять ячейку
                    index += cell.ColumnSpan;
                }
                rowIndex++; // переход на очередную строку
            }

            #endregion
            #region Ищем ячейки с заданным столбцом в текущей таблице
            // Example: row 0 holds A (ColumnSpan 2) and B, and row 1 holds C, D and E, so the grid
            // is [A, marker, B] over [C, D, E]. Asking for column 1 returns only (row 1, D), while
            // column 0 returns A and C.
            index = currentTable.Columns.IndexOf(column);
            rowIndex = 0;
            foreach (TableRow row in allRows)
            {
                TableCell currentCell = cellArray[rowIndex, index];
                if (currentCell != spanCell)
                    cellsOfColumn.Add(new KeyValuePair<TableRow, TableCell>(row, currentCell));

                rowIndex++;
            }
            #endregion

            return cellsOfColumn;
        }
        #endregion
        #region GetAllUnVisibleTableColumn()
        /// <summary>
        /// Adds to the list every column with a zero width value in any table under the element.
        /// The walk goes from a Table to its rows, cells and their blocks, and also through the
        /// blocks of a Section or FlowDocument. Any other element type, such as a paragraph or
        /// list, ends the descent, so tables inside it are not visited. A null element adds
        /// nothing.
        /// </summary>
        private static void GetAllUnVisibleTableColumn(FrameworkContentElement element, ref List<TableColumn> unVisibleColumns)
        {
            if (element == null)
                return;

            if (element is Table)
            {
                Table table = element as Table;
                TableColumnCollection columns = table.Columns;
                #region Добавляем все скрытые столбцы
                // Width.Value ignores the unit type, so a zero-pixel and a zero-star column both
                // count as hidden, while an Auto width has value 1 and does not.
                unVisibleColumns.AddRange(from TableColumn c in columns where c.Width.Value == 0 select c);
                #endregion

                #region Рекурсивный поиск по строкам (для вложенных таблиц)
                foreach (TableRow row in table.RowGroups.SelectMany(r => r.Rows))
                {
                    GetAllUnVisibleTableColumn(row, ref unVisibleColumns);
                }
                #endregion
            }
            else if (element is TableRow)
            {
                TableRow row = element as TableRow;
                #region Рекурсивный поиск по ячейкам (для вложенных таблиц)
                foreach (TableCell cell in row.Cells)
                {
                    GetAllUnVisibleTableColumn(cell, ref unVisibleColumns);
                }
                #endregion
            }
            else if (element is TableCell)
            {
                TableCell cell = element as TableCell;
                #region Рекурсивный поиск по блокам (для вложенных таблиц)
                foreach (Block block in cell.Blocks)
                {
                    GetAllUnVisibleTableColumn(block, ref unVisibleColumns);
                }
                #endregion
            }
            else if (element is Section) // Блочный элемент для группировки блоков
            {
                Section section = element as Section;
                #region Рекурсивный поиск по блокам (для вложенных таблиц)
                foreach (Block block in section.Blocks)
                {
                    GetAllUnVisibleTableColumn(block, ref unVisibleColumns);
                }
                #endregion
            }
            else if (element is FlowDocument)
            {
                FlowDocument document = element as FlowDocument;
                #region Рекурсивный поиск по блокам (для вложенных таблиц)
                foreach (Block block in document.Blocks)
                {
                    GetAllUnVisibleTableColumn(block, ref unVisibleColumns);
                }
                #endregion
            }
        }
        #endregion
        #endregion
        #region TOOLS для экспорта (сбор всех таблиц)
        /// <summary>
        /// Appends every table under the element in pre-order: a table comes before the tables
        /// nested in its cells, and tables follow their order in the document. The walk descends
        /// through the same element types as GetAllUnVisibleTableColumn, and a null element adds
        /// nothing.
        /// </summary>
        internal static void GetAllTables(FrameworkContentElement element, ref List<Table> tables)
        {
            if (element == null)
                return;

            if (element is Table)
            {
                Table table = element as Table;
                tables.Add(table);
                #region Рекурсивный поиск по строкам (для вложенных таблиц)
                foreach (TableRow row in table.RowGroups.SelectMany(r => r.Rows))
                {
                    GetAllTables(row, ref tables);
                }
                #endregion
            }
            else if (element is TableRow)
            {
                TableRow row = element as TableRow;
                #region Рекурсивный поиск по ячейкам (для вложенных таблиц)
                foreach (TableCell cell in row.Cells)
                {
                    GetAllTables(cell, ref tables);
                }
                #endregion
            }
            else if (element is TableCell)
            {
                TableCell cell = element as TableCell;
                #region Рекурсивный поиск по блокам (для вложенных таблиц)
                foreach (Block block in cell.Blocks)
                {
                    GetAllTables(block, ref tables);
                }
                #endregion
            }
            else if (element is Section) // Блочный элемент для группировки блоков
            {
                Section section = element as Section;
                #region Рекурсивный поиск по блокам (для вложенных таблиц)
                foreach (Block block in section.Blocks)
                {
                    GetAllTables(block, ref tables);
                }
                #endregion
            }
            else if (element is FlowDocument)
            {
                FlowDocument document = element as FlowDocument;
                #region Рекурсивный поиск по блокам (для вложенных таблиц)
                foreach (Block block in document.Blocks)
                {
                    GetAllTables(block, ref tables);
                }
                #endregion
            }
        }
        #endregion        
    }
}
