/*
 * Runs Simplify over every line of one CSV text file and writes each input with its result,
 * separated by a comma, to a second file. It uses the Scripting runtime's FileSystemObject, and
 * all results are computed before the output file is opened.
 */
using Scripting;
using System.Collections.Generic;
namespace Differentiation
{
    public static class FileSystem
    {
        public static void TestFile()
        {

            List<string> Inputs = new List<string>();
            List<string> Solution = new List<string>();
            FileSystemObject fso = new FileSystemObject();
            TextStream streamHandler = fso.OpenTextFile(@"D:\Simplify.csv");
            while (streamHandler.AtEndOfStream == false)
            {
                Inputs.Add(streamHandler.ReadLine());
                Solution.Add(cSimplify.Simplify(Inputs[Inputs.Count-1]));
            }
            streamHandler.Close();
            // The third argument lets OpenTextFile create the output file, and ForWriting replaces
            // any existing content.
            TextStream streamHandler2 = fso.OpenTextFile(@"D:\SimplifySol.csv",IOMode.ForWriting,true);
            int i=0;
            foreach(string temp in Inputs)
            {
               streamHandler2.WriteLine(temp+ "," + Solution[i]);
               i = i + 1;
            }
            streamHandler2.Close();

        }
    }
}
