/*
 * Transposes a table: each input column becomes a row holding the column name, then that column's
 * value from each input row.
 */
using System.Data;

namespace F_RunMate_II.Data
{
    public static class Data
    {
        public static DataTable TransposeDataTableRow(DataTable Original)
        {
            DataTable Transposed = new DataTable();
            Transposed.Columns.Add("Property");
            // This adds Value1 to ValueN, one per input row, so an input with no rows gives only
            // Property.
            for (int i = 0; i < Original.Rows.Count; i++)
                Transposed.Columns.Add("Value" + (i + 1));
            foreach (DataColumn column in Original.Columns)
            {
                DataRow row = Transposed.NewRow();
                row[0] = column.ColumnName;
                for (int i = 0; i < Original.Rows.Count; i++)
                    row[i + 1] = Original.Rows[i][column];
                Transposed.Rows.Add(row);
            }
            return Transposed;
        }
    }
}
