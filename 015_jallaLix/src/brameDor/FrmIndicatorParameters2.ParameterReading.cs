/*
 * Loads a stored binary snapshot for the given key from the open SQLite connection, deserializes
 * it with IndicatorSnapshot.Load, and copies its flags, per-output settings and named parameter
 * values into the form's controls. The blob is first copied in chunks into memory, then rewound
 * and read. Grid rows are matched to parameters by the name in their first cell.
 */
using beeScripts;
using DevComponents.DotNetBar.SuperGrid;
using IndicatorSerialization;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace brameDor;

public partial class FrmIndicatorParameters2
{
    private void LoadParameters(string key)
    {
        // The method returns without changing any control when there is no connection, the
        // connection is not open, or the key is null or empty.
        if (context.connection == null)
            return;

        if (context.connection.State != ConnectionState.Open)
            return;

        if (string.IsNullOrEmpty(key))
            return;

        IndicatorSnapshot snapshot = null;

        using (var command = new SQLiteCommand(jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(15, 0, 1311662420), context.connection))
        {
            var keyParameter = new SQLiteParameter(IndicatorSerialization.LookupException.LookupString(1351683349, 4, null), DbType.String);

            keyParameter.Value = key;

            command.Parameters.Add(keyParameter);

            using (SQLiteDataReader reader = command.ExecuteReader())
            {
                // Only column 0 of the first row is read; a missing row or a NULL value leaves
                // snapshot null, so the method returns early.
                if (reader.Read() && !reader.IsDBNull(0))
                {
                    using (var memoryStream = new MemoryStream())
                    {
                        var buffer = new byte[4096];

                        long bytesRead;

                        // The stream's length serves as the field offset, so each call resumes
                        // where the last chunk ended: a 10000-byte blob arrives as 4096, 4096 and
                        // 1808 bytes, and then 0 ends the loop.
                        while ((bytesRead = reader.GetBytes(0, memoryStream.Length, buffer, 0, 4096)) >= 1)
                            memoryStream.Write(buffer, 0, (int) bytesRead);

                        // Without rewinding, Load would start reading at the end of the stream.
                        memoryStream.Seek(0, SeekOrigin.Begin);

                        using (var binaryReader = new BinaryReader(memoryStream))
                            snapshot = IndicatorSnapshot.Load(binaryReader);
                    }
                }

                reader.Close();
            }
        }

        if (snapshot == null)
            return;

        chkOverlap.Checked = snapshot.IsVisible;

        chkAlternate.Checked = snapshot.IsReversed;

        context.enableCheck.Checked = snapshot.IsEnabled;

        var i = -1;

        // i counts null entries too, so output k always goes to outputControls[k]; outputs beyond
        // the last control are dropped.
        foreach (TIndicatorOutput outputParam in snapshot.Outputs)
        {
            i++;

            if (outputParam == null)
                continue;

            if (i >= outputControls.Length)
                break;

            outputControls[i].Initialize(outputParam);
        }

        foreach (GridElement element in parameterGrid.PrimaryGrid.Rows)
        {
            var gridRow = (GridRow) element;

            GridCell propertyCell = gridRow?.Cells[0];
            GridCell valueCell = gridRow?.Cells[1];

            object cellValue = propertyCell != null ? propertyCell.Value : null;

            var keyValue = cellValue as string;

            if (string.IsNullOrEmpty(keyValue))
                continue;

            if (valueCell == null)
                continue;

            string itemData;

            // Names missing from the snapshot leave their value cell unchanged.
            if (snapshot.Parameters.TryGetValue(keyValue, out itemData))
                valueCell.Value = itemData;
        }
    }
}
