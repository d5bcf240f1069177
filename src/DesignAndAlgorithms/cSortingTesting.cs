using System;
using System.Linq;

// This file is use to test different array sorting algorithm, it generate file based on different possibility of combination  of number and 
// sort based on those number, the result are stored in out file so that anaylsis could be done on those

namespace DesignAndAlgorithms
{
    /// <summary>
    /// Test helpers read and write fixed paths under D:\Sorting, so the folder must exist on the
    /// host.
    /// </summary>
    public static class cSortingTesting
    {
        // This function read numbers from a specific files, sorts them and writes the result in respected files 
        public static void ReadSortTestingFile()
        {
            Scripting.FileSystemObject fso = new Scripting.FileSystemObject();

            Scripting.TextStream input;
            Scripting.TextStream output;
            Random r = new Random();
            string sinput;
            string soutput;
            // Files Sort_3 to Sort_11 hold rows of 3 to 11 numbers; OpenTextFile with create false
            // throws if any is missing.
            for (int i = 3; i < 12; i++)
            {
                fso = new Scripting.FileSystemObject();
                input = fso.OpenTextFile("D:\\Sorting\\Sort_" + i + ".csv", Scripting.IOMode.ForReading, false, Scripting.Tristate.TristateFalse);
                output = fso.OpenTextFile("D:\\Sorting\\SortA_" + i + ".csv", Scripting.IOMode.ForWriting, true, Scripting.Tristate.TristateFalse);

                while (input.AtEndOfStream == false)
                {
                    sinput = input.ReadLine();
                    soutput = cSelectionSort.SortArray(sinput, true);
                    // Each output line is the original row, a $$ marker column, then the sorted
                    // result, so input and answer can be compared column by column.
                    output.WriteLine($"{sinput},$$,{soutput}");
                }
                output.Close();
                input.Close();
            }

        }
        // This function wrtie sorting numbers   to a specific  in csv files 
        public static void WriteSortTestingFile()
        {
            Random r = new Random();
            Scripting.FileSystemObject fso = new Scripting.FileSystemObject();

            string sinput;
            for (int i = 3; i < 12; i++)
            {
                // Create file for writing the result, associating fso with output, overwriting if the file already exists
                Scripting.TextStream output = fso.OpenTextFile("D:\\Sorting\\Sort_" + i + ".csv", Scripting.IOMode.ForWriting, true, Scripting.Tristate.TristateFalse);
                // Writes 1000 random rows per file; the row length equals i, from 3 to 11.
                for (int j = 0; j < 1000; j++)
                {
                    sinput = "";
                    for (int k = 0; k < i; k++)
                    {
                        // Random.Next excludes the upper bound, so values range from 0 to 998.
                        int l = r.Next(0, 999);
                        sinput = sinput + l + ",";
                    }
                    // Drops the trailing comma so the row parses back without an empty field.
                    cMaths.RemoveLastChar( ref sinput);
                    output.WriteLine(sinput);
                }
                output.Close();

            }
        }
    }
}
