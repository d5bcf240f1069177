/*
 * Writes the first Row by Col cells of a two-dimensional array to a text file as comma-separated
 * lines. Each value is rounded to DecimalPlace digits, and every value, including the last on a
 * line, is followed by a comma.
 */
using System;
using Scripting;

namespace MathWebsite.FileSystem
{
    public static class cReadWriteCsv
    {
        public static void WriteCSVFile<T>(T[,] Data, int Row, int Col, int DecimalPlace, string sFilePath)
        {
            Scripting.FileSystemObject FSO = new Scripting.FileSystemObject();
            // Opens the file for writing and creates it if missing. Tristate false writes it as
            // ASCII rather than Unicode.
            Scripting.TextStream file = FSO.OpenTextFile(sFilePath, Scripting.IOMode.ForWriting, true, Tristate.TristateFalse);
            for (int i = 0; i < Row; i++)
            {
                string sLine = "";
                for (int j = 0; j < Col; j++)
                {
                    // The dynamic cast lets Math.Round pick its overload from the runtime type of
                    // each element.
                    sLine += Math.Round((dynamic)Data[i, j], DecimalPlace);
                    sLine += ",";
                }
                file.WriteLine(sLine);
            }


            file.Close();
        }
    }
}
